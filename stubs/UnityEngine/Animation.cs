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
            // Every other state stops here, whatever its layer, whereas Unity's default play mode
            // stops only the states of the same layer.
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
            // There is no fading here: the state starts at once as with Play, whereas Unity fades
            // it in over 0.3 seconds by default.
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

    /// <summary>The Animator's states, by layer; each layer plays one state at a time.</summary>
    public class Animator : Behaviour
    {
        class Layer
        {
            public AnimatorStateInfo current;
            public int next;
            public float nextTime;
        }

        readonly Dictionary<int, float> m_lengths = new Dictionary<int, float>();
        readonly Dictionary<int, string> m_names = new Dictionary<int, string>();
        readonly List<Layer> m_layers = new List<Layer> { new Layer() };

        public float speed = 1;

        public int layerCount
        {
            get { return m_layers.Count; }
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

        /// <summary>The scene's part: a state of the controller on its layer and its length; the first of a layer is its default.</summary>
        public void AddState(string name, float length, int layer = 0)
        {
            int hash = StringToHash(name);
            m_lengths[hash] = length;
            m_names[hash] = name;
            while (m_layers.Count <= layer)
            {
                m_layers.Add(new Layer());
            }
            if (m_layers[layer].current.nameHash == 0 && m_layers[layer].next == 0)
            {
                m_layers[layer].next = hash;
            }
        }

        /// <summary>Goes to the state at the next animator step, from its start unless it is the current one.</summary>
        public void Play(string stateName)
        {
            Play(stateName, -1, float.NegativeInfinity);
        }

        /// <summary>Goes to the state at the next animator step, at the normalized time given (from the start if none).</summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            // A negative layer falls back to layer 0 here, whereas in Unity -1 plays the first
            // state of that name on any layer.
            Layer l = m_layers[System.Math.Max(layer, 0)];
            l.next = StringToHash(stateName);
            m_names[l.next] = stateName;
            l.nextTime = normalizedTime;
        }

        /// <summary>No blending here: the same as Play from the start.</summary>
        public void CrossFade(string stateName, float transitionDuration, int layer)
        {
            Play(stateName, layer, 0);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return m_layers[layerIndex].current;
        }

        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
        {
            // This always gives an empty info here because no transition ever runs, whereas Unity
            // gives the state being blended into during a transition.
            return new AnimatorStateInfo();
        }

        public bool IsInTransition(int layerIndex)
        {
            // This is always false here, whereas Unity reports true while a transition blends two
            // states.
            return false;
        }

        internal override void Tick()
        {
            foreach (Layer l in m_layers)
            {
                AnimatorStateInfo info = l.current;
                if (l.next != 0 && (l.next != info.nameHash || !float.IsNegativeInfinity(l.nextTime)))
                {
                    float length;
                    info.nameHash = l.next;
                    info.normalizedTime = float.IsNegativeInfinity(l.nextTime) ? 0 : l.nextTime;
                    info.length = m_lengths.TryGetValue(l.next, out length) ? length : 1;
                }
                l.next = 0;
                if (info.nameHash != 0 && info.length > 0)
                {
                    info.normalizedTime += Time.deltaTime * speed / info.length;
                }
                l.current = info;
            }
        }

        internal override string Describe()
        {
            List<string> parts = new List<string>();
            foreach (Layer l in m_layers)
            {
                string name;
                m_names.TryGetValue(l.current.nameHash, out name);
                parts.Add((name ?? "none") + " at " + l.current.normalizedTime.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            }
            return string.Join(", ", parts);
        }
    }
}
