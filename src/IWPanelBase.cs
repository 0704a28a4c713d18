/*
 * Base class for UI panels: Visible and DisVisible record a flag and turn the GameObject on or
 * off. A helper binds a child UIButton's click to a method of this panel by name.
 */
using UnityEngine;

public class IWPanelBase : MonoBehaviour {
	protected bool m_isVisible;
	public virtual void Visible()
	{
		m_isVisible = true;
		this.gameObject.SetActive(true);
	}
	
	public virtual void DisVisible()
	{
		m_isVisible = false;
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Returns the recorded flag, not activeSelf.
	/// </summary>
	public virtual bool IsVisible()
	{
		return m_isVisible;
	}
	
	protected void setUIButtonDelegate(string node, string methodName)
	{
		UIButton m_uiButton = transform.Find(node).GetComponent<UIButton>();
		m_uiButton.onClick.Add( new EventDelegate(this,methodName));
	}
}
