/*
 * On Awake, passes the current language, the loaded scene name and this object's UIPanel to
 * IWFontConfig.ChangToLevel.
 */
using UnityEngine;

public class IWPanelFont : MonoBehaviour {
	private UIPanel mPanel;
	
	void Awake () {
		mPanel = GetComponent<UIPanel>();
		var levelname = Application.loadedLevelName;
		IWFontConfig.Singleton.ChangToLevel(IWLanguage.Singleton.Language,levelname,mPanel);
	}
}
