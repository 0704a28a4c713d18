/*
 * Reads the level list JSON from Resources with LitJson into a story list and a game list. It then
 * builds a merged list in which each game level sits right after the level its behindlevel names.
 * A lazily created singleton picks the story list or the merged list from
 * IWGameConfig.GameSelectConfig each time the current list is read. It answers first, last,
 * previous and next questions against the loaded scene name.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;

[System.Serializable]
public class IWLevelItemData
{
	public string levelName;
	public string behindlevel;
	public string selectName;
	public string noselectName;
	public IWLevelItemData(string level,string select,string noselect,string behindlevel = null)
	{
		levelName = level;
		selectName = select;
		noselectName = noselect;
		this.behindlevel = behindlevel;
	}
	public IWLevelItemData(){}
}

[System.Serializable]
public class IWLevelListData
{
	public List<IWLevelItemData> m_StoryList;
	public List<IWLevelItemData> m_GameList;
	public IWLevelListData(){}
	
	/// <summary>
	/// Copies the story list and inserts each game level right after the first entry whose
	/// levelName equals its behindlevel. The search also covers game levels inserted earlier, so
	/// order in m_GameList matters, and a game level with no match is left out. Example: story
	/// [A,B] and game [X behind A, Y behind X] gives [A,X,B], then [A,X,Y,B].
	/// </summary>
	public List<IWLevelItemData> sqrtLevel()
	{
		List<IWLevelItemData> m = new List<IWLevelItemData>(m_StoryList);
		for(int i = 0; i < m_GameList.Count; i++ )
		{
			IWLevelItemData item_b = m_GameList[i];
		    for ( int j = 0; j < m.Count; j++ )
			{
				if (m[j].levelName == item_b.behindlevel)
				{
					m.Insert(j+1,item_b);
					if ( Debug.isDebugBuild)
					{
						Debug.Log(item_b.levelName + " >= " + item_b.behindlevel);
					}
					break;
				}
			}
		}
		return m;
	}
}

public class IWLevelConfig {
	protected List<IWLevelItemData> m_StoryList;
	protected List<IWLevelItemData> m_GameList;
	protected List<IWLevelItemData> m_AllList;
	private List<IWLevelItemData> m_CurrentLevel;
	private IWLevelConfig()
	{
	}
	
	private static IWLevelConfig mgr = null;
	public static IWLevelConfig Singleton
	{
		get{
			if (mgr == null )
			{
				mgr = new IWLevelConfig();
				mgr.Initstance();
			}
			return mgr;
		}
	}
	
	private void Initstance()
	{
		TextAsset textAsset = Resources.Load(IWGameManager.ConfigLevel(),typeof(TextAsset)) as TextAsset;
		IWLevelListData data = new IWLevelListData();
		data = JsonMapper.ToObject<IWLevelListData>(textAsset.ToString());
		
		m_StoryList = data.m_StoryList;
		m_GameList = data.m_GameList;
		m_AllList = data.sqrtLevel();
	}
	/// <summary>
	/// 1 selects the story list, while 0 and any other value select the merged list; the stored
	/// list itself is returned and kept as current.
	/// </summary>
	public List<IWLevelItemData> setGameConfig(int t)
	{
		if ( t == 0 )
		{
			m_CurrentLevel = m_AllList;
		}
		else if( t == 1 )
		{
			m_CurrentLevel = m_StoryList;
		}
		else
		{
			m_CurrentLevel = m_AllList;
		}
		return m_CurrentLevel;
	}
	
	/// <summary>
	/// Re-reads GameSelectConfig on every access, so a changed selection takes effect without
	/// reloading the config.
	/// </summary>
	private List<IWLevelItemData> CurrentLevelList
	{
		get
		{
			setGameConfig(IWGameConfig.Singleton.GameSelectConfig);
			return m_CurrentLevel;
		}
	}

	public bool IsFirstLEvel()
	{
		return getCurrentListFirstLevel() == Application.loadedLevelName;
	}

	public bool IsLastLevel()
	{
		return getCurrentListLastLevel() == Application.loadedLevelName;
	}

	public string getCurrentListFirstLevel()
	{
		// An empty current list makes this index throw.
		return CurrentLevelList[0].levelName;
	}

	public string getCurrentListLastLevel()
	{
		return CurrentLevelList[CurrentLevelList.Count-1].levelName;
	}

	public bool IsStoryLevel()
	{
		return IsStoryLevel(Application.loadedLevelName);
	}

	/// <summary>
	/// A linear scan over the story list only; game levels return false here.
	/// </summary>
	public bool IsStoryLevel(string level)
	{
		List<IWLevelItemData> m = m_StoryList; 
		int n = m.Count;
		while ( n-->0 )
		{
			if ( m[n].levelName == level )
			{
				return true;
			}
		}
		return false;
	}

	public bool IsGameLevel(string level)
	{
		List<IWLevelItemData> m = m_GameList; 
		int n = m.Count;
		while ( n-->0 )
		{
			if ( m[n].levelName == level )
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Starts at index 1 because the first level has no predecessor; if the loaded scene is first
	/// or not in the list, the first level is returned.
	/// </summary>
	public string PreviousLevel()
	{
		List<IWLevelItemData> m = Singleton.CurrentLevelList;
		string current_level = Application.loadedLevelName;
		for ( int n = 1; n < m.Count; n++ )
		{
			if ( m[n].levelName == current_level )
			{
				return m[n-1].levelName;
			}
		}
		return getCurrentListFirstLevel();
	}

	/// <summary>
	/// Stops before the last index; if the loaded scene is last or absent, the last level is
	/// returned.
	/// </summary>
	public string NextLevel()
	{
		List<IWLevelItemData> m = Singleton.CurrentLevelList;
		string current_level = Application.loadedLevelName;
		for ( int n = 0; n < m.Count-1; n++ )
		{
			if ( m[n].levelName == current_level )
			{
				return m[n+1].levelName;
			}
		}
		return getCurrentListLastLevel();
	}
}
