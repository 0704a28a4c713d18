// Stand-in for the HOTween plug-in: HOTween.To tweens the named Vector3 properties of its target
// (position, localScale) over the frames of game time, with the eases the scripts name, a delay,
// yoyo loops and a call when done. A tween of a destroyed target stops.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    /// <summary>
    /// Only these four eases exist here, while HOTween offers many more.
    /// </summary>
    public enum EaseType
    {
        EaseInSine,
        EaseOutSine,
        EaseInBack,
        EaseOutBack
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    /// <summary>
    /// Empty here, whereas HOTween's TweenEvent carries the tween and the parameters handed to the
    /// callback.
    /// </summary>
    public class TweenEvent
    {
    }

    public class TweenParms
    {
        internal readonly List<KeyValuePair<string, Vector3>> m_props = new List<KeyValuePair<string, Vector3>>();
        internal EaseType m_ease = EaseType.EaseOutSine;
        internal float m_delay;
        internal int m_loops = 1;
        internal LoopType m_loopType;
        internal Action<TweenEvent> m_onComplete;

        public TweenParms Prop(string propertyName, Vector3 endValue)
        {
            m_props.Add(new KeyValuePair<string, Vector3>(propertyName, endValue));
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            m_ease = easeType;
            return this;
        }

        public TweenParms Delay(float delay)
        {
            m_delay = delay;
            return this;
        }

        public TweenParms Loops(int loops, LoopType loopType)
        {
            m_loops = loops;
            m_loopType = loopType;
            return this;
        }

        public TweenParms OnComplete(Action<TweenEvent> function)
        {
            m_onComplete = function;
            return this;
        }
    }

    public class HOTween : MonoBehaviour
    {
        class Tween
        {
            public UnityEngine.Object target;
            public float duration;
            public TweenParms parms;
            public float elapsed;
            public PropertyInfo[] properties;
            public Vector3[] from;
        }

        static HOTween s_runner;
        readonly List<Tween> m_tweens = new List<Tween>();

        /// <summary>
        /// Returns nothing here, while HOTween.To returns the Tweener it starts.
        /// </summary>
        public static void To(object target, float duration, TweenParms parms)
        {
            if (!s_runner)
            {
                GameObject go = new GameObject("HOTween", typeof(HOTween));
                DontDestroyOnLoad(go);
                s_runner = go.GetComponent<HOTween>();
            }
            Tween tween = new Tween { target = (UnityEngine.Object)target, duration = duration, parms = parms, elapsed = -parms.m_delay };
            tween.properties = new PropertyInfo[parms.m_props.Count];
            for (int i = 0; i < tween.properties.Length; i++)
            {
                // Only public properties are looked up here, and their values are cast to Vector3,
                // so fields and other value types cannot be tweened, unlike in HOTween.
                tween.properties[i] = target.GetType().GetProperty(parms.m_props[i].Key);
            }
            s_runner.m_tweens.Add(tween);
        }

        static float Ease(EaseType ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case EaseType.EaseInSine:
                    return 1 - (float)Math.Cos(t * Math.PI / 2);
                case EaseType.EaseInBack:
                    return t * t * ((s + 1) * t - s);
                case EaseType.EaseOutBack:
                    t -= 1;
                    return t * t * ((s + 1) * t + s) + 1;
                default:
                    return (float)Math.Sin(t * Math.PI / 2);
            }
        }

        void Update()
        {
            foreach (Tween tween in m_tweens.ToArray())
            {
                if (tween.target == null)
                {
                    m_tweens.Remove(tween);
                    continue;
                }
                tween.elapsed += Time.deltaTime;
                if (tween.elapsed < 0)
                {
                    continue;
                }
                if (tween.from == null)
                {
                    tween.from = new Vector3[tween.properties.Length];
                    for (int i = 0; i < tween.from.Length; i++)
                    {
                        tween.from[i] = (Vector3)tween.properties[i].GetValue(tween.target);
                    }
                }
                TweenParms p = tween.parms;
                float total = tween.duration * p.m_loops;
                float inLoop = Math.Min(tween.elapsed, total);
                int loop = Math.Min((int)(inLoop / tween.duration), p.m_loops - 1);
                float t = Math.Min((inLoop - loop * tween.duration) / tween.duration, 1);
                if (p.m_loopType == LoopType.Yoyo && loop % 2 == 1)
                {
                    t = 1 - t;
                }
                float e = Ease(p.m_ease, t);
                for (int i = 0; i < tween.properties.Length; i++)
                {
                    Vector3 from = tween.from[i];
                    tween.properties[i].SetValue(tween.target, from + (p.m_props[i].Value - from) * e);
                }
                if (tween.elapsed >= total)
                {
                    m_tweens.Remove(tween);
                    if (p.m_onComplete != null)
                    {
                        p.m_onComplete(new TweenEvent());
                    }
                }
            }
        }
    }
}
