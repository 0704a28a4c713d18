using UnityEngine;

/// <summary>
/// Plays the sound effects of the apps: clips loaded by name from Resources under defaultPath,
/// played once on its own AudioSource or on the AudioSource of a given object. Made on first use
/// and kept across scene loads.
/// </summary>
public class SCSound : MonoBehaviour
{
    /// <summary>
    /// The Resources folder of the clips, put before each clip name.
    /// </summary>
    public static string defaultPath = "";

    private static SCSound m_single;
    public static SCSound Single
    {
        get
        {
            if (!m_single)
            {
                new GameObject(typeof(SCSound).Name, typeof(SCSound));
            }
            return m_single;
        }
    }

    /// <summary>
    /// While true, no sound is played.
    /// </summary>
    public bool pause;

    private AudioSource m_AudioSource;

    void Awake()
    {
        m_single = this;
        m_AudioSource = gameObject.AddComponent<AudioSource>();
        DontDestroyOnLoad(gameObject);
    }

    public AudioClip getSoundClip(string name)
    {
        return Resources.Load<AudioClip>(defaultPath + name);
    }

    /// <summary>
    /// Plays the clip of its own AudioSource.
    /// </summary>
    public void Play()
    {
        if (!pause)
        {
            m_AudioSource.Play();
        }
    }

    public void Play(string name)
    {
        if (pause)
        {
            return;
        }
        AudioClip clip = getSoundClip(name);
        if (clip)
        {
            m_AudioSource.PlayOneShot(clip);
        }
    }

    /// <summary>
    /// Plays the clip on the object's AudioSource, added when it has none, so the object can
    /// loop or stop it.
    /// </summary>
    public void Play(string name, GameObject g)
    {
        if (pause)
        {
            return;
        }
        AudioSource source = g.GetComponent<AudioSource>();
        if (!source)
        {
            source = g.AddComponent<AudioSource>();
        }
        source.clip = getSoundClip(name);
        source.Play();
    }
}
