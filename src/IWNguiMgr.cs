/*
 * A singleton component that owns the NGUI panels found as children named after NguiPanelType
 * values. It shows one panel at a time or toggles single panels, and turns UI clicks into
 * IWGameEventMgr broadcasts. On Start it registers the panels, survives scene loads, hands its
 * child Camera to listeners and hides every panel. Each later scene load shows the cover for
 * "Home" and the game UI elsewhere. Opening the menu pauses the game, clears touch input, sets
 * timeScale to 0 and stops the ambient listener; closing it reverses these steps.
 */
using UnityEngine;
using System.Collections.Generic;

public class IWNguiMgr : Singleton<IWNguiMgr> {

	/// <summary>
	/// Each value's name is used as a child object name in AddPanelToCollection; PanelGameMenuAll,
	/// PanelGameMenuOnly and None are not registered here.
	/// </summary>
	public enum NguiPanelType
	{
		PanelGameMenu,
		PanelGameUI,
		PanelCover,
		PanelParent,
		PanelSetting,
		PanelEnd,
		PanelGameMenuAll,
		PanelGameMenuOnly,
		None,
	}

	private Dictionary<NguiPanelType,IWPanelBase> m_PanelCollection = new Dictionary<NguiPanelType, IWPanelBase>();
	public IWBackToHome IWBackToHome{private set; get;}
	public override void OnAwakeScript ()
	{
		base.OnAwakeScript();
		// Created in OnAwakeScript so panels can register back-key handlers with it whenever they
		// become visible.
		IWBackToHome = gameObject.AddComponent<IWBackToHome>();
	}
	
	void Start () {
		AddPanelToCollection(NguiPanelType.PanelGameUI);
		AddPanelToCollection(NguiPanelType.PanelCover);
		AddPanelToCollection(NguiPanelType.PanelParent);
		AddPanelToCollection(NguiPanelType.PanelSetting);
		AddPanelToCollection(NguiPanelType.PanelEnd);
		AddPanelToCollection(NguiPanelType.PanelGameMenu);
		DontDestroyOnLoad(this.gameObject);
		Camera m_main = this.transform.Find("Camera").camera;
		if ( m_main )
		{
			IWGameEventMgr.Instance.Broadcast(IWGameEventMgr.GameEvent.GE_MessageToSetCamera,m_main);
		}
		// None matches no key, so this hides every registered panel.
		ChangToPanel(NguiPanelType.None);
	}
	
	void Update () {
	}

	public override void OnDestroyScript ()
	{
		IWBackToHome = null;
		base.OnDestroyScript();
	}

	void OnLevelWasLoaded(int level)
	{
		string levelname = Application.loadedLevelName;
		if ( levelname == "Home")
		{
			Singleton<IWNguiMgr>.Single.ChangToPanel(NguiPanelType.PanelCover);
		}
		else
		{
			Singleton<IWNguiMgr>.Single.ChangToPanel(NguiPanelType.PanelGameUI);
		}
		// After the panel switch, an active game UI panel receives MSGHandleUIShowHide.
		if ( m_PanelCollection.ContainsKey( NguiPanelType.PanelGameUI) )
		{
			IWPanelBase p = m_PanelCollection[NguiPanelType.PanelGameUI];
			if ( p.gameObject.activeSelf)
			{
				p.SendMessage("MSGHandleUIShowHide");
			}
		}
	}

	/// <summary>
	/// The child must exist with an IWPanelBase component, and each type can be added only once
	/// because Dictionary.Add throws on a repeated key.
	/// </summary>
	private void AddPanelToCollection(NguiPanelType m)
	{
		IWPanelBase p = transform.Find(m.ToString()).GetComponent<IWPanelBase>(); 
		m_PanelCollection.Add(m,p);
	}

	/// <summary>
	/// Held true while the top menu switches panels, so a re-entrant open or close request is
	/// ignored.
	/// </summary>
	bool m_isProcessTopMenu;
	/// <summary>
	/// The touch mode saved when the menu opens, merged back in when it closes.
	/// </summary>
	int m_saveTouchState;
	/// <summary>
	/// Real time of the last accepted click, used by IsCanClickResponse.
	/// </summary>
	float m_TempClickTime;
	/// <summary>
	/// The click is debounced; it returns to the game UI and resumes play before broadcasting the
	/// level change.
	/// </summary>
	public void CallClickMenuItem(string level)
	{
		if ( ! IsCanClickResponse())
		{
			return;
		}
		Singleton<IWNguiMgr>.Single.setPanelVisible(NguiPanelType.PanelGameUI,true);
		Singleton<IWNguiMgr>.Single.setPanelVisible(NguiPanelType.PanelGameMenu,false);
		OnExitMenu();
		IWGameEventMgr.Instance.Broadcast(IWGameEventMgr.GameEvent.GE_NguiMessageChangLevel,level);
	}
	public void CallClickOtherRectToUpdate()
	{
		if ( ! m_isProcessTopMenu )
		{
			m_isProcessTopMenu = true;
			setPanelVisible(NguiPanelType.PanelGameUI,true);
			setPanelVisible(NguiPanelType.PanelGameMenu,false);
			OnExitMenu();
			m_isProcessTopMenu = false;
		}
	}
	
	/// <summary>
	/// UI clicks are dropped while a scene is loading.
	/// </summary>
	private bool InterruptedUIEvent()
	{
		return IWGameManager.Instance.IsLoadingScene();
	}

	/// <summary>
	/// Accepts a click only if more than 0.35 s of real time has passed since the last accepted
	/// one; real time still advances while timeScale is 0. Example: clicks at 1.0, 1.2 and 1.4 s
	/// accept 1.0, reject 1.2 (0.2 s), and accept 1.4 (0.4 s).
	/// </summary>
	private bool IsCanClickResponse()
	{
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		if ( realtimeSinceStartup - m_TempClickTime > 0.35f )
		{
			m_TempClickTime = realtimeSinceStartup;
			return true;
		}
		return false;
	}
	public void SpriteHome()
	{
		if ( Debug.isDebugBuild)
		{
			Debug.Log("Ngui OnClick SpriteHome");
		}
		if ( InterruptedUIEvent())
		{
			return;
		}
		IWGameEventMgr.Instance.Broadcast(IWGameEventMgr.GameEvent.GE_NguiMessageBackHome);
	}
	
	public void SpriteMenu()
	{
		if ( Debug.isDebugBuild)
		{
			Debug.Log("Ngui OnClick SpriteMenu");
		}
		if ( InterruptedUIEvent())
		{
			return;
		}
		if ( ! m_isProcessTopMenu )
		{
			IWGameEventMgr.Instance.Broadcast(IWGameEventMgr.GameEvent.GE_ClkSelectMenu);
			OnEnterMenu();
			m_isProcessTopMenu = true;
			setPanelVisible(NguiPanelType.PanelGameUI,false);
			setPanelVisible(NguiPanelType.PanelGameMenu,true);
			m_isProcessTopMenu = false;
		}
	}
	
	public void SpriteLeft()
	{
		if ( Debug.isDebugBuild)
		{
			Debug.Log("Ngui OnClick SpriteLeft");
		}
		if ( InterruptedUIEvent())
		{
			return;
		}
		IWGameEventMgr.Instance.Broadcast(IWGameEventMgr.GameEvent.GE_NguiMessageClickBackward);
	}
	
	public void SpriteRight()
	{
		if ( Debug.isDebugBuild)
		{
			Debug.Log("Ngui OnClick SpriteRight");
		}
		if ( InterruptedUIEvent())
		{
			return;
		}
		IWGameEventMgr.Instance.Broadcast(IWGameEventMgr.GameEvent.GE_NguiMessageClickForward);
	}
	
	private void OnEnterMenu()
	{
		IWGameManager.Instance.setGamePause();
        // The touch state is saved before SetCustomMode(0) clears it, so OnExitMenu can restore
        // it.
        m_saveTouchState = SCTouchBaseRoot2D.GGState;
        SCTouchBaseRoot2D.SetCustomMode(0);
		Time.timeScale = 0.0f;
		// 释放环境音
		if (!IWSoundListener.Single.IsListenerPause()) 
        {
		    IWSoundListener.Single.StopListener();
        }
	}
	
	private void OnExitMenu()
	{
		if (IWSoundListener.Single.IsListenerPause())
        {
            IWSoundListener.Single.BeginListener();
        }
        Time.timeScale = 1.0f;
        // ORing the saved bits into the current state restores what was cleared on entry and keeps
        // any bits set since.
        var touchState = SCTouchBaseRoot2D.GGState;
        touchState |= m_saveTouchState;
		SCTouchBaseRoot2D.SetCustomMode(touchState);
		IWGameManager.Instance.setGameResume();
	}

	public void OnClickEnter()
	{
		IWGameEventMgr.Instance.Broadcast(IWGameEventMgr.GameEvent.GE_MessageClickGameStart);
	}
	
	/// <summary>
	/// Shows the matching registered panel and hides every other one.
	/// </summary>
	public void ChangToPanel(NguiPanelType m)
	{
		foreach (KeyValuePair<NguiPanelType,IWPanelBase> pair in m_PanelCollection)
		{
			if( m == pair.Key )
			{
				pair.Value.Visible();
			}
			else
			{
				pair.Value.DisVisible();
			}
		}
	}

	/// <summary>
	/// Types that are not registered are ignored.
	/// </summary>
	public void setPanelVisible( NguiPanelType m, bool t)
	{
		if (m_PanelCollection.ContainsKey(m) )
		{
			if ( t )
			{
				m_PanelCollection[m].Visible();
			}
			else
			{
				m_PanelCollection[m].DisVisible();
			}
		}
	}

	/// <summary>
	/// Returns null for a type that is not registered.
	/// </summary>
	public IWPanelBase getPanelBase(NguiPanelType m)
	{
		if ( m_PanelCollection.ContainsKey(m) )
		{
			return m_PanelCollection[m];
		}
		return null;
	}
}
