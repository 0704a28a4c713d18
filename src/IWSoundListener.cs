/*
 * Lazily created singleton that keeps an AudioListener alive across scene loads. It mutes or
 * resumes all audio through the static AudioListener.pause whenever an APPLICATION_PAUSE game
 * event arrives while it is enabled.
 */
using UnityEngine;

public class IWSoundListener : MonoBehaviour {

    private static IWSoundListener m_single = null;
    public static IWSoundListener Single
    {
        get
        {
            if (!m_single)
            {
                // Creating the GameObject with this component runs Awake at once, and Awake
                // assigns m_single before the return.
                new GameObject(typeof(IWSoundListener).Name, typeof(IWSoundListener));
            }
            return m_single;
        }
    }

    private AudioListener m_AudioListener;

    public void BeginListener()
    {
        AudioListener.pause = false;
    }

    public void StopListener()
    {
        AudioListener.pause = true;
    }

    public bool IsListenerPause()
    {
        return AudioListener.pause;
    }

    void ListenerApplicationPause(IWGameEvent mEvent)
    {
        // Parameter 0 is read as a bool: true stops the listener, false resumes it.
        bool pause = mEvent.GetParameter<bool>(0);
        if (pause)
        {
            StopListener();
        }
        else
        {
            BeginListener();
        }
    }

    void Awake()
    {
        m_single = this;
        m_AudioListener = GetComponent<AudioListener>();
        // Reuses an existing AudioListener on the object and adds one only if none exists.
        if (!m_AudioListener)
        {
            m_AudioListener = gameObject.AddComponent<AudioListener>();
        }
    }

    void Start()
    {
        // Keeps the listener and its event subscription across scene changes.
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        IWGameEventMgr.Instance.AddListener(IWGameEvent.EventType.APPLICATION_PAUSE, new CallbackEvent(ListenerApplicationPause));
    }

    void OnDisable()
    {
        IWGameEventMgr.Instance.RemoveListener(IWGameEvent.EventType.APPLICATION_PAUSE, new CallbackEvent(ListenerApplicationPause));
    }
}
