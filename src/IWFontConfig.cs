using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The app's font, for every story label.
/// </summary>
public class IWAppFont
{
    public int Font_Size = 28;
    public int Font_SpacingX;
    public int Font_SpacingY;
    public Color Font_Color = Color.white;
    public Color Font_EffectColor;
    public int Font_Effx;
    public int Font_Effy;
}

/// <summary>
/// The story text layout, read from Resources: the app font and, per level and language, the
/// text boxes. A page's panel gets a label per text box of its level; SaveDataObject writes the
/// layout back to the file the pages read.
/// </summary>
public class IWFontConfig
{
    private const string LayoutPath = "GameConfig/FontLayout";

    public class LayoutData
    {
        public IWAppFont APPFont = new IWAppFont();
        public List<IWLevelLayout> Levels = new List<IWLevelLayout>();
    }

    private static IWFontConfig m_Singleton;
    public static IWFontConfig Singleton
    {
        get
        {
            if (m_Singleton == null)
            {
                m_Singleton = new IWFontConfig();
            }
            return m_Singleton;
        }
    }

    static IWFontConfig()
    {
        // Colours are kept as "#RRGGBBAA".
        JsonMapper.RegisterExporter<Color>((c, w) => w.Write("#" + ColorByte(c.r) + ColorByte(c.g) + ColorByte(c.b) + ColorByte(c.a)));
        JsonMapper.RegisterImporter<string, Color>(s => new Color(ColorValue(s, 1), ColorValue(s, 3), ColorValue(s, 5), ColorValue(s, 7)));
    }

    static string ColorByte(float v)
    {
        return ((int)Math.Round(Mathf.Clamp01(v) * 255)).ToString("X2");
    }

    static float ColorValue(string hex, int at)
    {
        return Convert.ToInt32(hex.Substring(at, 2), 16) / 255f;
    }

    private LayoutData m_Data;
    private UIPanel m_Panel;

    private IWFontConfig()
    {
        m_Data = JsonMapper.ToObject<LayoutData>(Resources.Load<TextAsset>(LayoutPath).text);
    }

    public IWAppFont APPFont
    {
        get { return m_Data.APPFont; }
    }

    public IWLevelLayout CurrentLevelLayout { get; private set; }

    /// <summary>
    /// Makes the layout of the level in the language current, and gives the panel a label per
    /// text box.
    /// </summary>
    public void ChangToLevel(string language, string level, UIPanel panel)
    {
        m_Panel = panel;
        CurrentLevelLayout = m_Data.Levels.Find(l => l.language == language && l.level == level);
        if (CurrentLevelLayout == null)
        {
            CurrentLevelLayout = new IWLevelLayout { language = language, level = level };
            m_Data.Levels.Add(CurrentLevelLayout);
        }
        foreach (IWTextLayout text in CurrentLevelLayout.levelTexts)
        {
            addOne(text);
        }
    }

    /// <summary>
    /// A label for the text box on the current panel, with its outline for the layout editor in a
    /// debug build.
    /// </summary>
    public void addOne(IWTextLayout text)
    {
        GameObject go = new GameObject(text.key, typeof(UILabel), typeof(UILocalize));
        go.transform.parent = m_Panel.transform;
        go.transform.localPosition = new Vector3(text.px, text.py, 0);
        UILabel label = go.GetComponent<UILabel>();
        label.width = text.width;
        label.height = text.height;
        label.pivot = (UIWidget.Pivot)Enum.Parse(typeof(UIWidget.Pivot), text.pivot);
        setLabelGloal(label);
        UILocalize localize = go.GetComponent<UILocalize>();
        localize.key = text.key;
        localize.value = Localization.Get(text.key);
        if (Debug.isDebugBuild)
        {
            GameObject line = new GameObject("line", typeof(UISprite));
            line.transform.parent = go.transform;
            line.transform.localPosition = Vector3.zero;
            go.AddComponent<DebugDraw>().TextLayout = text;
        }
    }

    /// <summary>
    /// Gives the label the app font.
    /// </summary>
    public void setLabelGloal(UILabel label)
    {
        IWAppFont font = APPFont;
        label.fontSize = font.Font_Size;
        label.spacingX = font.Font_SpacingX;
        label.spacingY = font.Font_SpacingY;
        label.color = font.Font_Color;
        label.effectColor = font.Font_EffectColor;
        label.effectDistance = new Vector2(font.Font_Effx, font.Font_Effy);
    }

    /// <summary>
    /// Writes the layout to the file in the Resources that the pages read.
    /// </summary>
    public void SaveDataObject()
    {
        IWUtils.WriteObjectToJson(m_Data, Path.Combine(Application.dataPath, "Resources", LayoutPath + ".json"));
    }
}
