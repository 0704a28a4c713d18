// Stand-in for the Unity engine's audio and particles: nothing is heard or drawn. An AudioSource
// prints one line per sound it plays, "[sound] <clip name>", and is playing for the clip's length
// (or until stopped, when it loops); a ParticleSystem only keeps whether it plays.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Seconds.</summary>
        public float length = 1;
    }

    public class AudioListener : Behaviour
    {
        /// <summary>While true, no sound is heard: the sources print nothing.</summary>
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        float m_left;

        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;

        public bool isPlaying
        {
            get { return m_left > 0; }
        }

        public void Play()
        {
            if (clip != null)
            {
                Print(clip);
                m_left = clip.length;
            }
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Print(oneShot);
        }

        public void Stop()
        {
            m_left = 0;
        }

        static void Print(AudioClip c)
        {
            if (!AudioListener.pause)
            {
                System.Console.WriteLine("[sound] " + c.name);
            }
        }

        internal override void Tick()
        {
            if (m_left > 0 && !loop)
            {
                m_left -= Time.deltaTime;
            }
        }

        internal override string Describe()
        {
            return (clip == null ? "no clip" : clip.name) + (isPlaying ? " playing" : "") + (loop ? " loop" : "");
        }
    }

    public class ParticleSystem : Component
    {
        bool m_playing;
        int m_emitted;

        /// <summary>Whether it gives out new particles while it plays.</summary>
        public bool enableEmission = true;

        public bool isPlaying
        {
            get { return m_playing; }
        }

        public void Play()
        {
            m_playing = true;
        }

        /// <summary>Gives out particles at once.</summary>
        public void Emit(int count)
        {
            m_emitted += count;
        }

        internal override string Describe()
        {
            return (m_playing ? "playing" : "stopped") + (enableEmission ? "" : ", emission off") + (m_emitted > 0 ? ", emitted " + m_emitted : "");
        }
    }
}
