/*
 * Lazily creates one language manager that, on first access, loads the text asset for each
 * configured language from Resources, logging the asset names in debug builds. It then applies the
 * language saved in IWGameConfig. Setting Language reloads the Localization table from that
 * language's asset and saves the choice back to the config.
 */
using UnityEngine;
using System.Collections;
using Hashtable = System.Collections.Hashtable;
using Locale = Localization;
using uObject = UnityEngine.Object;


public class IWLanguage {
	private IWLanguage(){}
	private static IWLanguage mgr = null;
	public static IWLanguage Singleton
	{
		get{
			if (mgr == null )
			{
				mgr = new IWLanguage();
				mgr.Initstance();
			}
			return mgr;
		}
	}
	
	private void Initstance()
	{
		string[] language_list = IWGameManager.Instance.GameLanguage();
		int nLanguage = language_list.Length;
		TextAsset[] m = new TextAsset[nLanguage];
		while(nLanguage-->0)
		{
			string path = IWGameManager.GameConfigPath() + language_list[nLanguage];
			m[nLanguage] = Resources.Load(path,typeof(TextAsset)) as TextAsset;
			if (Debug.isDebugBuild)
			{
				Debug.Log("Load Language >= " + m[nLanguage].name);
			}
		}
		// Assigning through the property rather than a field means startup also reloads
		// Localization and saves the config.
		Language = IWGameConfig.Singleton.GameCurrentLanguage;
	}

	public string Language 
	{
		get { return Locale.language; }
		set
		{
			Locale.Load( getLanguageTextAsset(value) );
			Locale.language = value;
			IWGameConfig.Singleton.GameCurrentLanguage = value;
			IWGameConfig.Singleton.Save();
		}
	}

	/// <summary>
	/// The asset path is the game config path plus the language name, the same path Initstance
	/// uses.
	/// </summary>
	private TextAsset getLanguageTextAsset(string language)
	{
		string path = IWGameManager.GameConfigPath() + language;
		TextAsset m = Resources.Load(path,typeof(TextAsset)) as TextAsset;
		if (Debug.isDebugBuild)
		{
			Debug.Log("Load Language >= " + m.name);
		}
		return m;
	}
}
