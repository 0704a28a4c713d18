/*
 * Keeps one manager alive across scene loads that answers the panels' events by loading scenes,
 * and that starts the app at Home. Awake registers the handlers and starts sound before Start
 * loads the first scene. IsLoadingScene is true from a LoadLevel request until OnLevelWasLoaded
 * reports the new scene.
 */
using UnityEngine;

/// <summary>
/// The IW app's manager, in its first scene and kept across scene loads: it brings the app to
/// Home, loads the levels of the level list that the panels ask for, and tells the app's pause
/// (APPLICATION_PAUSE).
/// </summary>
public class IWGameManager : MonoBehaviour
{
    private const string HomeLevel = "Home";

    private static IWGameManager m_Instance;
    public static IWGameManager Instance
    {
        get { return m_Instance; }
    }

    /// <summary>
    /// True in a player; in the editor the level menu does not change levels.
    /// </summary>
    public static bool IsReleasePlayer
    {
        // Only the Windows editor compares equal here, so every other platform value gives true.
        get { return Application.platform != RuntimePlatform.WindowsEditor; }
    }

    public static string GameConfigPath()
    {
        return "GameConfig/";
    }

    public static string ConfigLevel()
    {
        return GameConfigPath() + "LevelList";
    }

    private string[] m_Languages = new string[] { "English", "Chinese" };
    private bool m_IsLoadingScene;
    private Camera m_UICamera;

    public string[] GameLanguage()
    {
        return m_Languages;
    }

    public bool IsLoadingScene()
    {
        return m_IsLoadingScene;
    }

    public void setGamePause()
    {
        SPGameBase.setGamePause();
    }

    public void setGameResume()
    {
        SPGameBase.setGameResume();
    }

    void Awake()
    {
        // Instance is whichever manager woke last; it is never cleared.
        m_Instance = this;
        DontDestroyOnLoad(gameObject);
        IWSound.OnInitScript();
        IWSoundListener.Single.BeginListener();

        IWGameEventMgr events = IWGameEventMgr.Instance;
        // Each handler passes this as owner, so IWGameEventMgr drops it and skips it once this
        // object is destroyed.
        events.AddListener(IWGameEventMgr.GameEvent.GE_MessageToSetCamera, OnSetCamera, this);
        events.AddListener(IWGameEventMgr.GameEvent.GE_MessageClickGameStart, e => LoadLevel(IWLevelConfig.Singleton.getCurrentListFirstLevel()), this);
        events.AddListener(IWGameEventMgr.GameEvent.GE_NguiMessageBackHome, e => LoadLevel(HomeLevel), this);
        events.AddListener(IWGameEventMgr.GameEvent.GE_NguiMessageClickBackward, e => LoadLevel(IWLevelConfig.Singleton.PreviousLevel()), this);
        events.AddListener(IWGameEventMgr.GameEvent.GE_NguiMessageClickForward, e => LoadLevel(IWLevelConfig.Singleton.NextLevel()), this);
        // The sender must put the scene name first; GetParameter casts it, so a non-string
        // parameter throws InvalidCastException.
        events.AddListener(IWGameEventMgr.GameEvent.GE_NguiMessageChangLevel, e => LoadLevel(e.GetParameter<string>(0)), this);
        events.AddListener(IWGameEventMgr.GameEvent.GE_ClkToMainEnd, e => LoadLevel(HomeLevel), this);
        // Repeat reloads the scene now loaded, by its name.
        events.AddListener(IWGameEventMgr.GameEvent.GE_ClkToRepeat, e => LoadLevel(Application.loadedLevelName), this);
    }

    void Start()
    {
        // Start runs after Awake, so every handler is in place before Home first loads.
        LoadLevel(HomeLevel);
    }

    void OnLevelWasLoaded(int level)
    {
        // Clears the flag that LoadLevel sets, ending the loading window.
        m_IsLoadingScene = false;
    }

    void OnApplicationPause(bool pause)
    {
        // The pause flag goes as parameter 0, and Broadcast turns the enum id into its int, 1.
        IWGameEventMgr.Instance.Broadcast(IWGameEvent.EventType.APPLICATION_PAUSE, pause);
    }

    private void OnSetCamera(IWGameEvent e)
    {
        m_UICamera = e.GetParameter<Camera>(0);
        if (Debug.isDebugBuild)
        {
            Debug.Log("NGUI camera >= " + m_UICamera.name);
        }
    }

    private void LoadLevel(string level)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("Load level >= " + level);
        }
        m_IsLoadingScene = true;
        Application.LoadLevel(level);
    }
}
