/*
 * Lets a label be picked and edited on screen, keeping its NGUI label and its IWTextLayout record
 * in step. Each setter writes the new value to both the live components and the layout, so the
 * layout must be assigned through TextLayout before any setter is used. Start must also run first,
 * because it fills in the label, localize and outline references. Static state is shared by every
 * instance: the list of registered labels, the one selected instance, and the shared Container
 * object that setCanTouchClick toggles.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DebugDraw : MonoBehaviour
{
	private UISprite mSpriteLine;
    private UILabel mLabel;
    IWTextLayout mTextLayout;
    UILocalize mUILocalize;
    /// <summary>
    /// Filled in by the first instance whose Start finds it empty, from its parent's Container
    /// child, so setCanTouchClick needs at least one started instance.
    /// </summary>
    static GameObject mScreening=null;

    /// <summary>
    /// Entries turn null once their objects are destroyed; Loop prunes them while setClearLine only
    /// skips them.
    /// </summary>
    static List<UILabel> ms_LabelList = new List<UILabel>();
    static void Loop(List<UILabel>labels,Action<UILabel> doing)
    {
        int length = labels.Count;

        // Walking backwards keeps RemoveAt from shifting unvisited entries: with three labels and
        // index 1 destroyed, it visits 2, removes 1, then visits 0.
        while (length-- > 0)
        {
            UILabel label = labels[length];

            if (label == null)
            {
                labels.RemoveAt(length);
            }
            else
            {
                doing(label);
            }
        }
    }

    public static void ReflushLabel(Action<UILabel> doing)
    {
        Loop(ms_LabelList, doing);
    }

    public IWTextLayout TextLayout{
        set{
            mTextLayout = value;
        }
        get{
            return mTextLayout;
        }
    }
    public int Width{
        get{
            return mLabel.width;
        }
        set{
            mLabel.width = value;
            mTextLayout.width = value;
        }
    }

    public int Height
    {
        get
        {
            return mLabel.height;
        }
        set
        {
            mLabel.height =   value;
            mTextLayout.height=value;
        }
    }
    public int Px
    {
        get
        {
            // The float position is truncated toward zero, so x = 12.7 reads back as 12.
            return (int)transform.localPosition.x;
        }
        set
        {
            Vector3 v = transform.localPosition;
            v.x = value;
            transform.localPosition = v;
            mTextLayout.px=value;
        }
    }
    public int Py
    {
        get
        {
            return (int)transform.localPosition.y;
        }
        set
        {
            Vector3 v = transform.localPosition;
            v.y = value;
            transform.localPosition = v;
            mTextLayout.py = value;
        }
    }
    public string KEY
    {
        get
        {
            return mUILocalize.key;
        }
        set
        {
            mUILocalize.key = value;
            // The text is looked up at once so the label shows the new key's string, while the
            // layout stores only the key.
            mUILocalize.value=Localization.Get(value);
            mTextLayout.key = value;
        }
    }
  	public UIWidget.Pivot Pivot
    {
        get
        {
            return mLabel.pivot;
        }
        set
        {
            // The layout keeps the pivot as its enum name, for example "TopLeft".
            mTextLayout.pivot = value.ToString();
            mLabel.pivot = value;
        }
    }

    void Start ()
    {
        // Child 0 must carry the UISprite used as the selection outline.
        mSpriteLine = transform.GetChild(0).GetComponent<UISprite>();
        setHide();
        // The selection is static, so each label that starts clears whatever was selected before.
        m_onClick = null;
        if (mScreening == null)
        {
            mScreening = transform.parent.Find("Container").gameObject;
        }
        mLabel = GetComponent<UILabel>();
        mUILocalize = GetComponent<UILocalize>();
        ms_LabelList.Add(mLabel);
    }

	private static DebugDraw m_onClick = null;
	void OnClick() 
	{
        // Only one outline shows at a time: the previous selection is hidden before this one
        // becomes Current.
        if (m_onClick != null)
        {
            m_onClick.setHide();
        }

		m_onClick = this;
		m_onClick.setShow();

        if (Debug.isDebugBuild)
        {
            Debug.Log("NGUI Click Label >= " + name);
        }
	}
    void OnDoubleClick()
    {
        OnClick();
        DebugMgr.instance.ShowTextConfig();
    }

    public static DebugDraw Current
    {
        get
        {
            return m_onClick;
        }
    }
    public UILabel Label
    {
        get
        {
            return mLabel;
        }
    }
	public static void setClearLine()
	{
        // Hides every outline but leaves Current set, so the text window keeps editing the same
        // label.
        foreach (UILabel item in ms_LabelList)
        {
            if (item != null)
            {
                item.GetComponent<DebugDraw>().setHide();
            }
        }
	}
    public static void setCanTouchClick(bool canClick)
    {
        if (canClick)
        {
            mScreening.SetActive(false);
        }
        else
        {
            mScreening.SetActive(true);
        }
    }

    public void setShow()
    {
        mSpriteLine.gameObject.SetActive(true);
    }
    public void setHide()
    {
        mSpriteLine.gameObject.SetActive(false);
    }

    public void removeMyslef()
    {
        // The list entry for this label becomes null once it is destroyed and is removed on the
        // next Loop.
        IWFontConfig.Singleton.CurrentLevelLayout.levelTexts.Remove(mTextLayout);
        NGUITools.Destroy(this.gameObject);
    }
}
