// The IW app's placeholder scenes: its first scene Logo, with the managers and the NGUI root
// that stay across scene loads, Home, and the story pages of the level list. The mini-games'
// scenes are in GameScenes.
using System;
using UnityEngine;

public static partial class Scenes
{
    static void Logo()
    {
        Camera2D(3.84f);
        SpriteNode("Logo", null, Vector3.zero, typeof(IWLogoEnter));
        Node("IWGameManager", null, typeof(IWGameManager));

        Transform root = Node("UI Root", null, new Vector3(0, 0, -20), typeof(IWNguiMgr)).transform;
        Node("Camera", root, typeof(Camera)).GetComponent<Camera>().orthographic = true;

        Transform ui = Node("PanelGameUI", root, typeof(IWPanelUI)).transform;
        foreach (string button in new[] { "SpriteHome", "SpriteMenu", "SpriteLeft", "SpriteRight" })
        {
            Widget(button, ui, typeof(UIButton));
        }

        Transform cover = Node("PanelCover", root, typeof(IWPanelCover)).transform;
        Widget("SpriteButton", cover, typeof(UIButton));
        Widget("SpriteSetting", cover, typeof(UIButton));
        Widget("ZH", Widget("SpriteLanguage", cover, typeof(UIButton)));
        Widget("SpriteDB", cover);
        Widget("SpriteIW", cover);

        Transform parent = Node("PanelParent", root, typeof(IWPanelParent)).transform;
        Widget("CloseButton", parent, typeof(UIButton));
        Transform keys = Node("keycode", parent).transform;
        for (int i = 0; i < 10; i++)
        {
            Widget("key" + i, keys, typeof(UIButton));
        }
        Widget("key_", keys, typeof(UIButton));
        Transform result = Node("result", parent).transform;
        Node("sum", result, typeof(UILabel));
        Widget("num1", result);
        Widget("num2", result);

        Transform setting = Node("PanelSetting", root, typeof(IWPanelSetting)).transform;
        Transform head = Node("SpriteHead", setting).transform;
        Widget("SpriteHomeBack", head, typeof(UIButton));
        Widget("CheckSound", head, typeof(UIToggle), typeof(UIButton));
        Transform text = Node("Text1", setting).transform;
        Toggles(Node("ReadMethods", text).transform, 3, 1);
        Toggles(Node("Content", text).transform, 2, 2);
        Transform link = Node("Link", setting).transform;
        foreach (string name in Enum.GetNames(typeof(IWPanelSetting.LinkType)))
        {
            Widget(name, link, typeof(UIButton));
        }

        Transform end = Node("PanelEnd", root, typeof(IWPanelEnd)).transform;
        Widget("Return", end, typeof(UIButton));
        Widget("Repeat", end, typeof(UIButton));

        Transform menu = Node("PanelGameMenu", root, typeof(IWPanelMenu)).transform;
        Menu(Node("PanelGameMenuAll", menu, typeof(IWPanelMenuSelect)).transform, 0);
        Menu(Node("PanelGameMenuOnly", menu, typeof(IWPanelMenuSelect)).transform, 1);
    }

    /// <summary>An NGUI widget: a sprite of its name, and the components given.</summary>
    static Transform Widget(string name, Transform parent, params Type[] components)
    {
        GameObject go = Node(name, parent, components);
        go.AddComponent<UISprite>().spriteName = name;
        return go.transform;
    }

    /// <summary>Containers 0 to count-1, toggles of one group.</summary>
    static void Toggles(Transform parent, int count, int group)
    {
        for (int i = 0; i < count; i++)
        {
            Widget("Container" + i, parent, typeof(UIToggle), typeof(UIButton)).GetComponent<UIToggle>().group = group;
        }
    }

    /// <summary>A level menu: its scroll bar, the rect outside it, and an item per level of the list (0 all, 1 stories).</summary>
    static void Menu(Transform panel, int list)
    {
        Node("Scroll Bar", panel, typeof(UIScrollBar));
        Widget("OtherRect", panel, typeof(UIButton));
        foreach (IWLevelItemData level in IWLevelConfig.Singleton.setGameConfig(list))
        {
            GameObject item = Node("Item_" + level.levelName, panel);
            Widget("select", item.transform);
            IWPanelMenuSelectItem script = item.AddComponent<IWPanelMenuSelectItem>();
            script.m_levelName = level.levelName;
            script.m_selectSpriteName = level.selectName;
            script.m_noselectSpriteName = level.noselectName;
        }
    }

    static void Home()
    {
        Camera2D(3.84f);
        SpriteNode("Cover", null, Vector3.zero);
    }

    /// <summary>A story page: its picture, and its NGUI panel, where the labels of its text boxes go, with the Container that blocks clicks on them while the layout editor's text window is open; the editor's DebugMgr.</summary>
    static void StoryPage(string name)
    {
        Camera2D(3.84f);
        SpriteNode(name, null, Vector3.zero);
        Transform panel = Node("StoryPanel", null, new Vector3(0, 0, -1), typeof(UIPanel), typeof(IWPanelFont)).transform;
        Widget("Container", panel).gameObject.SetActive(false);
        Node("DebugMgr", null, typeof(DebugMgr));
    }
}
