/*
 * A level-select list that, when shown, registers for back-key handling, marks the item for the
 * loaded scene and scrolls to it. A click on the surrounding OtherRect, or the back key, closes
 * the menu through IWNguiMgr.
 */
using UnityEngine;

public class IWPanelMenuSelect : IWPanelBase,IWBackToHome.IOnBackspace {
	private UIScrollBar m_UIScrollBar;
	private IWPanelMenuSelectItem[] m_ListMenuItem;
	
	void Awake () {
		m_UIScrollBar = transform.Find("Scroll Bar").GetComponent<UIScrollBar>();
		m_ListMenuItem = GetComponentsInChildren<IWPanelMenuSelectItem>();
		UIButton m_OtherRect = transform.Find("OtherRect").GetComponent<UIButton>();
        m_OtherRect.onClick.Add(new EventDelegate(this,"OnOtherRectClick"));
	}

    void OnOtherRectClick()
    {
        // Clicks are ignored while the panel is hidden.
        if (!IsVisible()) return;
        if (Debug.isDebugBuild)
        {
            Debug.Log("OnOtherRectClick ... ");
        }
        if (Singleton<IWNguiMgr>.Single != null)
        {
        	Singleton<IWNguiMgr>.Single.CallClickOtherRectToUpdate();
        }
    }
    
	public override void Visible ()
	{
		base.Visible();
		Singleton<IWNguiMgr>.Single.IWBackToHome.AddEvent(this);
		SetCurrentLevelHight();
	}
	
	public override void DisVisible ()
	{
		Singleton<IWNguiMgr>.Single.IWBackToHome.RemoveEvent(this);
		base.DisVisible();
	}

	/// <summary>
	/// Treats each item as 206 units tall and half the visible span as aspect*320. The bar is set
	/// to 0 near the top, to 1 near the bottom, and proportionally in between. Example: at aspect
	/// 1.5, tC is 480; item 5 of 10 gives tA = 1133 and 927 left below, so value = 653/1100 ≈ 0.59.
	/// </summary>
	private void SetCurrentLevelHight()
	{
		var ListCount = 0;
		var Item_n = 0;
		var m = m_ListMenuItem;
		ListCount = m_ListMenuItem.Length;
		var n = m_ListMenuItem.Length;
		// Each item is checked so its sprite updates; when several match, the lowest index wins,
		// and when none match, the scroll targets item 0.
		while(n-->0)
		{
			if( m[n].CheckIsCurrentLevel() )
			{
				Item_n = n;
			}
		}
		// 一个Menu Item 占用的长度
		var tH = 206f;
		var tC = Camera.main.aspect * 320f;
		var tA = Item_n*tH+tH*0.5f;
		if ( tA < tC )
		{
			m_UIScrollBar.value = 0.0f;
		}
		else if( (ListCount*tH-tA ) < tC )
		{
			m_UIScrollBar.value = 1.0f;
		}
		else
		{
			m_UIScrollBar.value = (tA - tC)/(ListCount*tH-tC*2.0f);
		}
	}
	
	public void OnBack ()
	{
		OnOtherRectClick();
	}
}
