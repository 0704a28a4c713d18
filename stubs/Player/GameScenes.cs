// The mini-games' placeholder scenes, named as the level list names them.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>The homes of the four pieces of each GL02 puzzle, a 2 x 2 grid.</summary>
    public static readonly Vector3[] GL02Homes = { new Vector3(-1, 0.9f, 0), new Vector3(1, 0.9f, 0), new Vector3(-1, -0.9f, 0), new Vector3(1, -0.9f, 0) };

    static void GL02()
    {
        Camera2D(3.2f);
        Node("SCTouchManager", null, typeof(SCTouchManager));
        Node("G2Effect", null, typeof(ParticleSystem));
        Transform game = Node("Game02", null).transform;
        for (int p = 1; p <= 3; p++)
        {
            Transform model = Node("model", Node("Pintu" + p, game, new Vector3(0, 10, 0)).transform).transform;
            for (int i = 0; i < GL02Homes.Length; i++)
            {
                GameObject piece = SpriteNode("piece" + (i + 1), model, GL02Homes[i]);
                SpriteNode("bg", piece.transform, new Vector3(0, 0, 0.001f));
            }
        }
        Node("GL02_Mgr", null, typeof(GL02_Mgr));
    }

    static void GL07()
    {
        Camera2D(5);
        Node("SCTouchManager", null, typeof(SCTouchManager));
        Node("GL07_mgr", null, typeof(GL07_mgr)).GetComponent<GL07_mgr>().GameData = new GL07_GameData();
        Node("GL07_AI", null, typeof(GL07_AI));

        GL07_Fight fight = SpriteNode("GL07_Fight", null, new Vector3(0, 5, 0), typeof(Animator), typeof(GL07_Fight)).GetComponent<GL07_Fight>();
        fight.m_FightAnim = fight.GetComponent<Animator>();
        foreach (string state in new[] { MT_Base.A_IDLE, MT_Base.A_RUN, "win", "lose" })
        {
            fight.m_FightAnim.AddState(state, 1);
        }
        fight.m_FightAnim.AddState("Empty", 1, 1);
        fight.m_FightAnim.AddState(MT_Base.A_RUN1, 0.5f, 1);
        fight.m_FightAnim.AddState(MT_Base.A_RUN2, 0.5f, 1);
        fight.mFightEffect = Engine.Asset(SpriteNode("FightEffect", null, Vector3.zero));

        GL07_Guidance guidance = Node("GL07_Guidance", null, new Vector3(0, 0, 0.5f), typeof(BoxCollider2D), typeof(GL07_Guidance)).GetComponent<GL07_Guidance>();
        guidance.GetComponent<BoxCollider2D>().size = new Vector2(4, 3);
        guidance.mObjects = new[] { SpriteNode("Hand", guidance.transform, Vector3.zero) };
        guidance.mObjects[0].SetActive(false);

        GL07_Input input = Node("GL07_Input", null, new Vector3(20, 0, 0), typeof(BoxCollider2D), typeof(GL07_Input)).GetComponent<GL07_Input>();
        input.GetComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
        input.m_GuAnimator = SpriteNode("Drum", input.transform, Vector3.zero, typeof(Animator)).GetComponent<Animator>();
        input.m_GuAnimator.AddState(MT_Base.A_IDLE, 1);
        input.m_GuAnimator.AddState(MT_Base.A_RUN, 0.3f);
        GL07_Number number = SpriteNode("Number", null, Vector3.zero, typeof(GL07_Number)).GetComponent<GL07_Number>();
        number.sp = number.GetComponent<SpriteRenderer>();
        number.sprites = new Sprite[11];
        for (int i = 0; i < number.sprites.Length; i++)
        {
            number.sprites[i] = Art("GL07_number_" + i);
        }
        input.mNumber = Engine.Asset(number.gameObject);
        input.LightEffect = Engine.Asset(SpriteNode("LightEffect", null, Vector3.zero));

        GL07_Rect rect = Node("GL07_Rect", null, typeof(GL07_Rect)).GetComponent<GL07_Rect>();
        Node("Area", rect.transform, new Vector3(2, -1.5f, 0));
        rect.many = new[] { new Vector2(4, 2.5f) };

        GL07_Text text = Node("GL07_Text", null, typeof(GL07_Text)).GetComponent<GL07_Text>();
        text.mTextObject = new[]
        {
            new GL07_Text.Matching { type = GL07TextType.Start, mObject = Engine.Asset(SpriteNode("Text_Start", null, Vector3.zero)), initPosition = new Vector3(0, 1, -1), waitTime = 2.5f },
            new GL07_Text.Matching { type = GL07TextType.Win, mObject = Engine.Asset(SpriteNode("Text_Win", null, Vector3.zero)), initPosition = new Vector3(0, 1, -1), waitTime = 1 },
            new GL07_Text.Matching { type = GL07TextType.Lose, mObject = Engine.Asset(SpriteNode("Text_Lose", null, Vector3.zero)), initPosition = new Vector3(0, 1, -1), waitTime = 1 },
        };

        GL07_ViewProcess process = SpriteNode("GL07_ViewProcess", null, Vector3.zero, typeof(GL07_ViewProcess)).GetComponent<GL07_ViewProcess>();
        process.Point = SpriteNode("Point", process.transform, Vector3.zero).transform;

        GL07_WinLate_Mask win = Node("GL07_WinLate_Mask", null, new Vector3(0, 0, -2), typeof(GL07_WinLate_Mask)).GetComponent<GL07_WinLate_Mask>();
        win.views = new[] { SpriteNode("WinMask", win.transform, Vector3.zero), SpriteNode("Photo", win.transform, new Vector3(0, 0, -0.1f)) };
        win.Mantis = win.views[1].transform;
        win.m_ScaleCurver = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

        GL07_LoseLate_Mask lose = Node("GL07_LoseLate_Mask", null, new Vector3(0, 0, 1), typeof(BoxCollider2D), typeof(GL07_LoseLate_Mask)).GetComponent<GL07_LoseLate_Mask>();
        lose.GetComponent<BoxCollider2D>().size = new Vector2(14, 10);
        lose.views = new[] { SpriteNode("LoseMask", lose.transform, Vector3.zero) };
        foreach (GameObject view in win.views)
        {
            view.SetActive(false);
        }
        lose.views[0].SetActive(false);
    }
}
