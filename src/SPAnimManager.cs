/*
 * Fires callbacks at chosen normalized times of legacy Animation states. Create attaches the
 * component and caches the Animation, which AddAnimationState then reads, so Create must come
 * first. Every frame, Update lets each registered SPAnimState compare the state's current
 * normalized time with the time seen last frame. Events whose time lies in that span fire. When a
 * state stops playing, its non-looping events up to 1.1 get one last chance, and its remembered
 * time is reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SPAnimManager : MonoBehaviour
{
    /// <summary>
    /// Keyed by clip name; registering the same name twice makes Dictionary.Add throw.
    /// </summary>
    private Dictionary<string, SPAnimState> mrunningAnimState = new Dictionary<string, SPAnimState>();
    private Animation manimation;

    public static SPAnimManager Create(GameObject go)
    {
        SPAnimManager spa = go.AddComponent<SPAnimManager>();
        spa.InitScript();
        return spa;
    }

    void InitScript()
    {
        manimation = GetComponent<Animation>();
    }

    void Update()
    {
        foreach (var v in mrunningAnimState)
        {
            v.Value.Update();
        }
    }

    public SPAnimState AddAnimationState(string s)
    {
        SPAnimState sp = new SPAnimState(manimation[s]);
        mrunningAnimState.Add(s, sp);
        return sp;
    }

    /// <summary>
    /// Throws KeyNotFoundException for any name not passed to AddAnimationState.
    /// </summary>
    public SPAnimState this[string index]
    {
        get { return mrunningAnimState[index]; }
    }

    public class SPAnimState
    {
        private AnimationState manimationState;

        private List<FrameStateEvent> mEventList = new List<FrameStateEvent>();
        private bool misPreRuning = false;
        /// <summary>
        /// Starts at -1 so an event at time 0 can still pass the mPreTime &lt; time test on the
        /// first running frame.
        /// </summary>
        private float mPreTime = -1;

        public SPAnimState(AnimationState state)
        {
            manimationState = state;
        }

        public AnimationState AnimationState
        {
            get { return manimationState; }
        }

        public void Update()
        {
            // While running, events between last frame's time and now fire; for example, mPreTime
            // 0.7 and normalizedTime 0.85 fire an event at 0.8.
            if (manimationState.enabled) //运行中
            {
                Emit(manimationState.normalizedTime);
                mPreTime = manimationState.normalizedTime;
            }
            else if (misPreRuning)
            {
                // On the first frame after the state stops, non-looping events after the last seen
                // time and up to 1.1 fire, catching any the final running frame passed over; Reset
                // then sets the time back to -1.
                Emit(1.1f, true);
                Reset();
            }
            else
            {
                //停止状态
            }

            // Remembered so the stop branch runs only on the frame when the state turns off.
            misPreRuning = manimationState.enabled;
        }

        public void Reset()
        {
            misPreRuning = false;
            mPreTime = -1;
        }

        private void Emit(float t, bool isOnlyNotLoop = false)
        {
            if (isOnlyNotLoop)
            {
                int pcnt = mEventList.Count;
                while (pcnt-- > 0)
                {
                    FrameStateEvent p = mEventList[pcnt];
                    if (!p.loop)
                    {
                        if ((mPreTime < p.mTime) && (p.mTime <= t))
                        {
                            p.doting();
                        }
                    }
                }

                return;
            }

            // Looping events use only the fractional part, so they can fire on each cycle while
            // normalizedTime keeps growing.
            var preRatio = mPreTime % 1;
            var curRatio = t % 1;

            int cnt = mEventList.Count;
            while (cnt-- > 0)
            {
                FrameStateEvent p = mEventList[cnt];
                if (!p.loop)
                {
                    // Non-looping events compare raw times, so on a looping clip an event at 0.8
                    // fires only on the first pass, until Reset.
                    if ((mPreTime < p.mTime) && (p.mTime <= t))
                    {
                        p.doting();
                    }
                }
                else
                {
                    // The fraction wrapped; for example, preRatio 0.9 and curRatio 0.1 fire an
                    // event at 0.95 through the first test and one at 0.05 through the second.
                    if (preRatio > curRatio)
                    {
                        if (preRatio < p.mTime && p.mTime <= curRatio + 1)
                        {
                            p.doting();
                        }
                        else if (preRatio - 1 < p.mTime && p.mTime <= curRatio)
                        {
                            p.doting();
                        }
                    }
                    else
                    {
                        if (preRatio < p.mTime && p.mTime <= curRatio)
                        {
                            p.doting();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Events are stored in insertion order, but Emit walks the list backwards, so later-added
        /// events fire first within one frame.
        /// </summary>
        public FrameStateEvent AddEvent(float mtime, Action doing,bool isLoop=false)
        {
            FrameStateEvent f = new FrameStateEvent(mtime, doing,isLoop);
            mEventList.Add(f);
            return f;
        }

        public void ClearEvent()
        {
            mEventList.Clear();
        }
    }

    public class FrameStateEvent
    {
        public bool loop;
        public float mTime;
        public Action doting;

        public FrameStateEvent()
        {
        }

        public FrameStateEvent(float ratio, Action func,bool mLoop)
        {
            if (mLoop)
            {
                // Only looping events are clamped to 0..1; a non-looping time is kept as given.
                ratio = Mathf.Clamp01(ratio);
            }
            mTime = ratio;
            doting = func;
            loop = mLoop;
        }
    }
}
