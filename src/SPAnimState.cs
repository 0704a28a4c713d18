/*
 * Wraps an Animator so its states can be reached by name and each layer's state can be queried
 * once per frame. SPAnimStateMgr builds one SPAnimStateLayer per animator layer when it is
 * constructed. It also keeps named SPAnimState entries that point back to it, and layer queries go
 * through the manager to those layer objects. Each layer object refreshes its snapshot at most
 * once per Time.time and keeps the prior one, so it can find the crossing of a normalized time.
 * Events for a state are handed on to the StateMachineBehaviour component of the same Animator.
 */
using UnityEngine;
using System.Collections.Generic;
public class SPAnimStateMgr
{
    Animator mAnim;
    /// <summary>
    /// The GameObject needs an Animator component, because the chained constructor reads its layer
    /// count at once.
    /// </summary>
    public SPAnimStateMgr(GameObject g): this(g.GetComponent<Animator>())
    {
    }
    Dictionary<string,SPAnimState>  sequence = new Dictionary<string, SPAnimState>();
    SPAnimStateLayerMgr LayerMgr = new SPAnimStateLayerMgr();
    public SPAnimStateMgr(Animator anim)
    {
        mAnim = anim;
        InitLayerMgr();
    }
    public Dictionary<string, SPAnimState> RunStateAnim
    {
        get { return sequence; }
    }
    public void RunStateAnimAdd(string[] more, int layer = 0)
    {
        foreach (string m in more)
        {
            RunStateAnimAdd(m, m, layer);
        }
    }
    public void RunStateAnimAdd(string key, string state, int layer = 0)
    {
        // Dictionary.Add throws on a key that is already present, so each key can be added only
        // once.
        RunStateAnim.Add(key, new SPAnimState(this, mAnim, state, layer));
    }
    public Animator animator
    {
        get { return mAnim; }
    }
    public SPAnimState this[string index]
    {
        get { return sequence[index]; }
    }

    void InitLayerMgr()
    {
        // Counts down from layerCount, adding layers layerCount-1 through 0; the layer queries
        // below throw KeyNotFoundException for a layer number outside that range.
        int layer = mAnim.layerCount;
        while (layer-- > 0)
        {
            LayerMgr.LayerState.Add(layer, new SPAnimStateLayer(mAnim, layer));
        }
    }
    public AnimatorStateInfo getStateInfo(int layer = 0)
    {
        return LayerMgr.LayerState[layer].getStateInfo();
    }
    public AnimatorStateInfo getNextStateInfo(int layer = 0)
    {
        return LayerMgr.LayerState[layer].getNextStateInfo();
    }
    public bool IsInTransition(int layer = 0)
    {
        return LayerMgr.LayerState[layer].IsInTransition();
    }
    public bool IsInsideTime(int id, float t, int layer = 0)
    {
        return LayerMgr.LayerState[layer].IsInsideTime(id, t);
    }
}





public class SPAnimStateLayerMgr
{
    public Dictionary<int, SPAnimStateLayer> LayerState = new Dictionary<int, SPAnimStateLayer>();
}
public class SPAnimStateLayer
{
    Animator m_Animator;
    int Layer;
    AnimatorStateInfo currentStateInfo = new AnimatorStateInfo();
    protected AnimatorStateInfo previousStateInfo;
    protected float currentTime = -1;
    protected float previousTime = -1;
    AnimatorStateInfo currentNextInfo = new AnimatorStateInfo();
    protected AnimatorStateInfo previousNextInfo;
    bool isinTransition;
    public SPAnimStateLayer(Animator Anim, int layer)
    {
        m_Animator = Anim;
        Layer = layer;
    }
    /// <summary>
    /// Refreshes at most once per Time.time value, so every query in one frame sees the same
    /// snapshot, and previous* hold the snapshot of the last earlier frame that queried. The
    /// next-state info is replaced only during a transition and otherwise keeps its last value.
    /// </summary>
    void CheckStateInfo()
    {
        if (Time.time != currentTime)
        {
            previousTime = currentTime;
            currentTime = Time.time;
            previousStateInfo = currentStateInfo;
            currentStateInfo = m_Animator.GetCurrentAnimatorStateInfo(Layer);
            if (m_Animator.IsInTransition(Layer))
            {
                isinTransition = true;
                previousNextInfo = currentNextInfo;
                currentNextInfo = m_Animator.GetNextAnimatorStateInfo(Layer);
            }
            else
            {
                isinTransition = false;
            }
        }
    }
    public AnimatorStateInfo getStateInfo()
    {
        CheckStateInfo();
        return currentStateInfo;
    }
    public AnimatorStateInfo getNextStateInfo()
    {
        CheckStateInfo();
        return currentNextInfo;
    }
    public bool IsInTransition()
    {
        CheckStateInfo();
        return isinTransition;
    }
    public bool IsInsideTime(int id , float t)
    {
        CheckStateInfo();
        if (previousStateInfo.nameHash != currentStateInfo.nameHash && previousStateInfo.nameHash == id)
        { 
            float preLength = previousStateInfo.length;
            // When the state just left is id, this estimates how far that old state would have
            // advanced, in units of its length. Example: old length 2, old normalized 0.9,
            // deltaTime 0.05, new state at 0.1 of length 1 gives 0.025 + 0.05 = 0.075, so t in
            // (0.9, 0.975] counts.
            float oneStepValue = preLength == 0 ? 0 : (Time.deltaTime / preLength + currentStateInfo.normalizedTime * currentStateInfo.length / preLength);
            float presentValue = previousStateInfo.normalizedTime;
            if (presentValue < t && t <= presentValue + oneStepValue)
            {
                return true;
            }
            return false;
        }
        // Within one state the window is (previous, current] normalizedTime. Because
        // normalizedTime keeps growing across loops, t = 0.5 matches only the first pass and t =
        // 1.5 the second.
        if (currentStateInfo.nameHash == id &&
             previousStateInfo.normalizedTime < t && t <= currentStateInfo.normalizedTime
           )
        {
            return true;
        }
        return false;
    }
}

/// <summary>
/// A state of the Animator, on its layer, as SPAnimStateMgr keeps it: plays it, tells whether it
/// runs, and calls actions at its normalized times through the animator's StateMachineBehaviour.
/// </summary>
public class SPAnimState
{
    SPAnimStateMgr mMgr;
    Animator mAnim;
    string mState;
    int mLayer;
    int mHash;

    public SPAnimState(SPAnimStateMgr mgr, Animator anim, string state, int layer)
    {
        mMgr = mgr;
        mAnim = anim;
        mState = state;
        mLayer = layer;
        mHash = Animator.StringToHash(state);
    }

    public void Play()
    {
        mAnim.Play(mState, mLayer, 0);
    }

    public void Play(float normalizedTime)
    {
        mAnim.Play(mState, mLayer, normalizedTime);
    }

    public void CrossFade(float duration)
    {
        mAnim.CrossFade(mState, duration, mLayer);
    }

    /// <summary>
    /// True while the layer plays this state or goes over to it.
    /// </summary>
    public bool IsRunning()
    {
        return mMgr.getStateInfo(mLayer).nameHash == mHash
            || (mMgr.IsInTransition(mLayer) && mMgr.getNextStateInfo(mLayer).nameHash == mHash);
    }

    /// <summary>
    /// Registers through the animator's StateMachineBehaviour, keyed by this state's hash on its
    /// layer. With mLoop, t is clamped to 0..1 and fires on each pass.
    /// </summary>
    public void addStateEvent(float t, System.Action doing, bool mLoop = true)
    {
        StateMachineBehaviour.Get(mAnim).addStateEvent(mHash, t, doing, mLoop, mLayer);
    }
}
