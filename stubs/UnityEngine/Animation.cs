// Stand-in for the Unity engine's animation: the legacy Animation with its clips and states, and
// the Animator with its states. Nothing is drawn; each state only advances its time with the
// frames. A clip or state is 1 s long unless the scene gives another length.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2
    }

    public class AnimationClip : Object
    {
        public float length = 1;
    }

    public class AnimationState
    {
        internal float m_time;
        bool m_enabled;

        public WrapMode wrapMode;
        public readonly AnimationClip clip;

        internal AnimationState(AnimationClip clip)
        {
            this.clip = clip;
        }

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                m_enabled = value;
                if (!value)
                {
                    m_time = 0;
                }
            }
        }

        public float normalizedTime
        {
            get { return m_time / clip.length; }
            set { m_time = value * clip.length; }
        }

        internal void Advance(float dt)
        {
            m_time += dt;
            if (wrapMode != WrapMode.Loop && m_time >= clip.length)
            {
                enabled = false;
            }
        }
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                m_states.TryGetValue(name, out s);
                return s;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            m_states[newName] = new AnimationState(clip);
        }

        /// <summary>Plays the state from its start, unless it is playing, and stops the others.</summary>
        public bool Play(string name)
        {
            AnimationState state = this[name];
            if (state == null)
            {
                return false;
            }
            foreach (AnimationState s in m_states.Values)
            {
                if (s != state)
                {
                    s.enabled = false;
                }
            }
            state.enabled = true;
            return true;
        }

        public void CrossFade(string name)
        {
            Play(name);
        }

        public bool IsPlaying(string name)
        {
            AnimationState state = this[name];
            return state != null && state.enabled;
        }

        internal override string Describe()
        {
            foreach (KeyValuePair<string, AnimationState> s in m_states)
            {
                if (s.Value.enabled)
                {
                    return "playing " + s.Key + " at " + s.Value.normalizedTime.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            return "stopped";
        }

        internal override void CopyTo(Component copy)
        {
            foreach (KeyValuePair<string, AnimationState> s in m_states)
            {
                ((Animation)copy).AddClip(s.Value.clip, s.Key);
            }
        }

        internal override void Tick()
        {
            foreach (AnimationState s in m_states.Values)
            {
                if (s.enabled)
                {
                    s.Advance(Time.deltaTime);
                }
            }
        }
    }

    public struct AnimatorStateInfo
    {
        public int nameHash;
        public float normalizedTime;
        public float length;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, float> m_lengths = new Dictionary<int, float>();
        AnimatorStateInfo m_current;
        int m_next;

        public float speed = 1;

        public int layerCount
        {
            get { return 1; }
        }

        public static int StringToHash(string name)
        {
            unchecked
            {
                int hash = (int)2166136261;
                foreach (char c in name)
                {
                    hash = (hash ^ c) * 16777619;
                }
                return hash;
            }
        }

        /// <summary>The scene's part: a state of the controller and its length; the first is the default.</summary>
        public void AddState(string name, float length)
        {
            int hash = StringToHash(name);
            m_lengths[hash] = length;
            if (m_lengths.Count == 1)
            {
                m_next = hash;
            }
        }

        /// <summary>Goes to the state at the next animator step, from its start unless it is the current one.</summary>
        public void Play(string stateName)
        {
            m_next = StringToHash(stateName);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return m_current;
        }

        internal override void Tick()
        {
            if (m_next != 0 && m_next != m_current.nameHash)
            {
                float length;
                m_current.nameHash = m_next;
                m_current.normalizedTime = 0;
                m_current.length = m_lengths.TryGetValue(m_next, out length) ? length : 1;
            }
            m_next = 0;
            if (m_current.nameHash != 0 && m_current.length > 0)
            {
                m_current.normalizedTime += Time.deltaTime * speed / m_current.length;
            }
        }
    }
}
