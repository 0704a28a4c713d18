/*
 * The cover panel wires its start, setting and language buttons and switches three sprites between
 * English and Chinese art. Each C_UISprite pairs a sprite with a map from language to sprite name;
 * ResetUILanguageSprite passes the current IWLanguage value to all of them. The language button
 * cycles through the configured languages. The setting button opens the parent panel's question
 * and shows the setting panel only once it is answered.
 */
using UnityEngine;
using System.Collections.Generic;

public class IWPanelCover : IWPanelBase {
	private List<C_UISprite> mLanguageSprite = new List<C_UISprite>();
	static private System.Action ds;
	protected class C_UISprite
	{
		private UISprite sprite;
		private Dictionary<string,string> L = new Dictionary<string, string>();
		public C_UISprite(UISprite s,Dictionary<string,string> l)
		{
			sprite = s;
			L = l;
		}
		/// <summary>
		/// A language missing from the map leaves the sprite unchanged.
		/// </summary>
		public void setLanguage(string s)
		{
			
			if ( L.ContainsKey(s) )
			{
				sprite.spriteName = L[s];
			}
		}
	}

	void Start () {
		// The names must match methods of this class, because EventDelegate resolves them by name.
		setButtonDelegate("SpriteButton","OnClickEnter");
		setButtonDelegate("SpriteSetting","SpriteSettingClk");
		setButtonDelegate("SpriteLanguage","SpriteLanguageClk");
		Dictionary<string,string> m_language;
		UISprite m_sprite;

		m_language = new Dictionary<string, string>();
		m_sprite = transform.Find("SpriteLanguage/ZH").GetComponent<UISprite>();
		m_language.Add("English","start_language_en");
		m_language.Add("Chinese","start_language_ch");
		mLanguageSprite.Add(new C_UISprite(m_sprite,m_language));
		
		m_language = new Dictionary<string, string>();
		m_sprite = transform.Find("SpriteDB").GetComponent<UISprite>();
		m_language.Add("English","start_title_dungbeetle");
		m_language.Add("Chinese","start_title_dungbeetle_ch");
		mLanguageSprite.Add(new C_UISprite(m_sprite,m_language));
		
		m_language = new Dictionary<string, string>();
		m_sprite = transform.Find("SpriteIW").GetComponent<UISprite>();
		m_language.Add("English","start_title_insectworld");
		m_language.Add("Chinese","start_title_insectworld_ch");
		mLanguageSprite.Add(new C_UISprite(m_sprite,m_language));

		ResetUILanguageSprite();
	}
	void setButtonDelegate(string node, string methodName)
	{
		UIButton m_uiButton = transform.Find(node).GetComponent<UIButton>();
		m_uiButton.onClick.Add(new EventDelegate(this,methodName));
	}
	void OnClickEnter()
	{
		if ( Singleton<IWNguiMgr>.Single != null )
		{
			Singleton<IWNguiMgr>.Single.OnClickEnter();
		}
	}
	
	void SpriteSettingClk()
	{
		if ( Debug.isDebugBuild)
		{
			Debug.Log("Clk setting");
		}
		if ( Singleton<IWNguiMgr>.Single != null )
		{
			// The setting panel is shown from the callback MessageBox stores; IWPanelParent runs
			// it only after a correct answer.
			IWGameEventMgr.Instance.Broadcast(IWGameEventMgr.GameEvent.GE_ClkToSetting);
			((IWPanelParent)Singleton<IWNguiMgr>.Single.getPanelBase(IWNguiMgr.NguiPanelType.PanelParent)).MessageBox
			(
				delegate{
					if ( Debug.isDebugBuild)
					{
						Debug.Log("Setting Panel Show ...");
					}
					Singleton<IWNguiMgr>.Single.setPanelVisible(IWNguiMgr.NguiPanelType.PanelSetting,true);
				});
		}
	}
	
	void SpriteLanguageClk()
	{
		if ( Debug.isDebugBuild)
		{
			Debug.Log("Clk Language");
		}
		var cur_lan = IWLanguage.Singleton.Language;
		var lan_list = IWGameManager.Instance.GameLanguage();
		// ct stays 0 when the current language is not in the list, so selection falls back to the
		// first language. Example: with [English, Chinese] and Chinese current, ct becomes 2, and
		// 2 % 2 gives English.
		var ct = 0;
		for ( int i = 0; i < lan_list.Length; i++ )
		{
			if ( cur_lan == lan_list[i] )
			{
				ct = i+1;
				break;
			}
		}
		ct %= lan_list.Length;
		// The setter reloads Localization and saves the config before the sprites are refreshed.
		IWLanguage.Singleton.Language = lan_list[ct];
		ResetUILanguageSprite();
	}

	void ResetUILanguageSprite()
	{
		var cur_lan = IWLanguage.Singleton.Language;
		var ct = mLanguageSprite.Count;
		while(ct-->0)
		{
			mLanguageSprite[ct].setLanguage(cur_lan);
		}
	}
}
