/*
 * Fires actions when an animator state passes given normalized times. The component sits on the
 * Animator's object, and each frame it reads every layer's current state and hands it to that
 * layer's LayerAnimator. The LayerAnimator holds events per state hash and remembers the last
 * frame's state, time and length. On a state change it first runs the rest of the old state's
 * window, then the new state's window from 0. LoopTime does the window test.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Xml.Serialization;



// 狀態時間芳香的核心
public class StateMachineBehaviour : MonoBehaviour
{
    Animator m_thisAnimator;
    // 不同的整型, 有不同的狀態時間事件
    Dictionary<int, LayerAnimator> m_howLayer = new Dictionary<int, LayerAnimator>();
    // 用來管理當前所在狀態時間的類別.
    protected class LayerAnimator
    {
        int m_preID; // 前置動畫名稱ID
        int m_curID; // 當前動畫名稱ID
        float m_preTime; // 前置動畫的時間
        float m_curTime; //當前動畫的時間
        float m_curLength;
        float m_preLength = 1000;
        Dictionary<int/*動畫名稱ID*/, List<FrameStateEvent>> TimeEvent = new Dictionary<int, List<FrameStateEvent>>();

        public Dictionary<int/* 動畫名稱ID */, List<FrameStateEvent>> TimeEventList
        {
            get { return TimeEvent; }
        }

        public void Update(ref AnimatorStateInfo info)
        {
            m_curID = info.nameHash;
            m_curTime = info.normalizedTime;
            m_curLength = info.length;
            if (m_preID != m_curID)
            {
                
                if (TimeEvent.ContainsKey(m_preID))
                {
                    // Estimates how far the old state ran in its own normalized units before the
                    // switch. For example, with old length 2, last time 0.9, deltaTime 0.05 and a
                    // new state at 0.1 of length 1, this gives 0.025 + 0.05 = 0.075, so the window
                    // is [0.9, 0.975).
                    float preLength = m_preLength == 0 ? 0 : (Time.deltaTime / m_preLength + m_curTime * m_curLength / m_preLength);
                    StateMachineBehaviour.LoopTime(TimeEvent[m_preID], m_preTime, m_preTime + preLength);
                }
                // The new state's window starts at 0, so its events at 0 fire on the first frame
                // it is seen.
                m_preTime = 0;
            }
            if (TimeEvent.ContainsKey(m_curID))
            {
                StateMachineBehaviour.LoopTime(TimeEvent[m_curID], m_preTime, m_curTime);
            }
            m_preID = m_curID;
            m_preTime = m_curTime;
            m_preLength = m_curLength;
        }
    }
    protected class FrameStateEvent
    {
        public bool loop;   //是否為無限迴圈, 只對 [      0.0~1.0      ]
        public float mTime; //時間位置. 
        public Action doting;
        public FrameStateEvent()
        {
        }
        public FrameStateEvent(float ratio, Action func, bool mLoop)
        {
            // Only looping events are clamped, since their tests use fractional parts; a one-shot
            // time above 1 can target a later pass of the clip.
            if (mLoop)
                ratio = Mathf.Clamp01(ratio);
            mTime = ratio;
            doting = func;
            loop = mLoop;
        }
    }

    public static StateMachineBehaviour Create(Animator m)
    {
        StateMachineBehaviour c = m.gameObject.AddComponent<StateMachineBehaviour>();
        c.m_thisAnimator = m;
        return c;
    }
    public static StateMachineBehaviour Get(Animator m)
    {
        StateMachineBehaviour c = m.GetComponent<StateMachineBehaviour>();
        // Reuses an existing component on the object, so all states of one Animator share one
        // event table.
        if (c == null) c = Create(m); else c.m_thisAnimator = m;
        return c;
    }
    protected virtual void Update()
    {
        // No events run while timeScale is 0, and layer times are not recorded then, so the next
        // window starts from the last time seen.
        if (Time.timeScale == 0)
        {
            return;
        }
        if (!m_thisAnimator)
        {
            return;
        }
        int i = m_thisAnimator.layerCount;
        while (i-- > 0)
        {
            AnimatorStateInfo info = m_thisAnimator.GetCurrentAnimatorStateInfo(i);
            if (m_howLayer.ContainsKey(i))
            {
                m_howLayer[i].Update(ref info);
            }
        }
    }


    public void addStateEvent(int namehash, float t, Action enter, bool mLoop = true, int layer = 0)
    {
        if (!m_howLayer.ContainsKey(layer))
            m_howLayer.Add(layer, new LayerAnimator());
        addStateEventTime(m_howLayer[layer].TimeEventList, namehash, t, enter, mLoop);
    }
    static void addStateEventTime(Dictionary<int, List<FrameStateEvent>> m, int namehash, float t, Action enter, bool mLoop)
    {
        if (!m.ContainsKey(namehash))
            m.Add(namehash, new List<FrameStateEvent>());
        m[namehash].Add(new FrameStateEvent(t, enter, mLoop));
    }
    static void LoopTime(List<FrameStateEvent> events, float p, float t)
    {
        // Counts down from the count taken at entry, so events added during the pass wait for the
        // next call.
        int c = events.Count;
        while (c-- > 0)
        {
            FrameStateEvent re = events[c];
            if (!re.loop)
            {
                if (p <= re.mTime && re.mTime < t)
                {
                    if (re.doting != null) re.doting();
                }
            }
            else
            {
                // For looping events only the fractional part counts, and pv > tv means the clip
                // wrapped. Example: p = 0.9, t = 1.1 gives pv 0.9 and tv 0.1, so an event at 0.95
                // fires through the first test and one at 0.05 through the second.
                float tv = t % 1;   //目前 動畫百分段進度時間;
                float pv = p % 1; //假設 Pos比Time大必須把 Time加上 clip的 length
                if (pv > tv)
                {   // 0 <= T,Time < p % 1  完成一次迴圈
                    if (pv <= re.mTime && re.mTime <= tv + 1)
                    {
                        if (re.doting != null) re.doting();
                    }
                    else if (pv - 1 <= re.mTime && re.mTime < tv)
                    {
                        if (re.doting != null) re.doting();
                    }
                }
                else
                {
                    if (pv <= re.mTime && re.mTime < tv)
                    {
                        if (re.doting != null) re.doting();
                    }
                }
            }
        }
    }
}
