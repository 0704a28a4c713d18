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
}

public class UILabel : UIWidget
{
    public string text = "";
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
