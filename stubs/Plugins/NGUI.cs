// Stand-in for the NGUI plug-in: its widgets keep what they show (nothing is drawn); a click is
// the OnClick message, which the host's "press" command sends: a UIButton then runs its
// EventDelegates, a UIToggle flips (in a group, the clicked one is checked and the others not).
// Localization reads "key = value" lines.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>True while the host presses a UI object.</summary>
    public static bool isOverUI
    {
        get { return Engine.PressingUI; }
    }
}

/// <summary>A call of the named method, private ones included, on the target script.</summary>
public class EventDelegate
{
    MonoBehaviour m_target;
    string m_methodName;

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        m_target = target;
        m_methodName = methodName;
    }

    public void Execute()
    {
        if (m_target != null)
        {
            Engine.Send(m_target, m_methodName);
        }
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        if (enabled)
        {
            foreach (EventDelegate d in onClick.ToArray())
            {
                d.Execute();
            }
        }
    }
}

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }

    public Pivot pivot = Pivot.Center;
    public int width = 100;
    public int height = 100;
}

public class UILabel : UIWidget
{
    public string text = "";
    public int fontSize = 16;
    public int spacingX;
    public int spacingY;
    public Color color = Color.white;
    public Color effectColor;
    public Vector2 effectDistance;
}

/// <summary>Shows the text of its key in the UILabel beside it.</summary>
public class UILocalize : MonoBehaviour
{
    public string key;

    public string value
    {
        get { return GetComponent<UILabel>().text; }
        set { GetComponent<UILabel>().text = value; }
    }
}

public class UIPanel : MonoBehaviour
{
}

public static class NGUITools
{
    public static void Destroy(Object obj)
    {
        Object.Destroy(obj);
    }
}

public class UISprite : UIWidget
{
    public string spriteName = "";
}

public class UIToggle : MonoBehaviour
{
    public bool value;
    /// <summary>Toggles of one group, other than 0, are checked one at a time.</summary>
    public int group;

    void OnClick()
    {
        if (group == 0)
        {
            value = !value;
            return;
        }
        foreach (UIToggle t in Engine.All<UIToggle>())
        {
            if (t.group == group)
            {
                t.value = t == this;
            }
        }
    }
}

public class UIScrollBar : MonoBehaviour
{
    public float value;
}

public static class Localization
{
    static readonly Dictionary<string, string> s_values = new Dictionary<string, string>();

    public static string language { get; set; }

    /// <summary>The text of the key in the language read; the key itself when it has none.</summary>
    public static string Get(string key)
    {
        string value;
        return s_values.TryGetValue(key, out value) ? value : key;
    }

    /// <summary>Reads the "key = value" lines of the asset in place of the ones read before.</summary>
    public static void Load(TextAsset asset)
    {
        s_values.Clear();
        foreach (string line in asset.text.Split('\n'))
        {
            int i = line.IndexOf('=');
            if (i > 0)
            {
                s_values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
        }
    }
}
