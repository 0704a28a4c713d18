/*
 * One level entry in the select list. It shows its selected or unselected sprite depending on
 * whether its level name matches the loaded scene. When clicked, it asks IWNguiMgr to change to
 * that level, but only when IWGameManager.IsReleasePlayer is true.
 */
using UnityEngine;

public class IWPanelMenuSelectItem : MonoBehaviour {
	public string m_selectSpriteName;
	public string m_noselectSpriteName;
	public string m_levelName;
	
	private UISprite m_sprite;
	
	void Awake () {
		m_sprite = transform.Find("select").GetComponent<UISprite>();
		setSelect(false);
	}
	
	/// <summary>
	/// Also sets the sprite, so this check updates the highlight as a side effect.
	/// </summary>
	public bool CheckIsCurrentLevel()
	{
		if ( m_levelName == Application.loadedLevelName)
		{
			setSelect(true);
			return true;
		}
		else
		{
			setSelect(false);
		}
		return false;
	}

	private void setSelect(bool is_select)
	{
		if ( is_select )
		{
			m_sprite.spriteName = m_selectSpriteName;
		}
		else
		{
			m_sprite.spriteName = m_noselectSpriteName;
		}
	}

	void OnClick()
	{
		if ( Debug.isDebugBuild)
		{
			Debug.Log(transform.name +" id " + gameObject.GetInstanceID() + " " +m_levelName);
		}
		if ( Singleton<IWNguiMgr>.Single != null && IWGameManager.IsReleasePlayer )
		{
			Singleton<IWNguiMgr>.Single.CallClickMenuItem(m_levelName);
		}
	}
}
