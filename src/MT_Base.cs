using System;
using UnityEngine;

/// <summary>
/// The base of the mini-games' scripts: a touch object run by its state machine each frame while
/// the game runs, with the game's events (EventListener, Broadcast), delayed calls and the 2D
/// helpers of Self.
/// </summary>
public class MT_Base : SCTouchObject
{
    // The Animator state names the games play.
    public const string A_IDLE = "idle";
    public const string A_RUN = "run";
    public const string A_RUN1 = "run1";
    public const string A_RUN2 = "run2";
    public const string A_EAT = "eat";

    /// <summary>
    /// Adds this script's handlers of the game's events; they go with the script.
    /// </summary>
    public class Listener
    {
        private MT_Base m_Owner;

        public Listener(MT_Base owner)
        {
            m_Owner = owner;
        }

        public void Add(int id, CallbackEvent handler)
        {
            IWGameEventMgr.Instance.AddListener(id, handler, m_Owner);
        }
    }

    /// <summary>
    /// The 2D helpers on the script's transform, in world space.
    /// </summary>
    public class SelfTransform
    {
        public Transform thisself;

        public SelfTransform(Transform t)
        {
            thisself = t;
        }

        public Vector3 Position
        {
            get { return thisself.position; }
            set { thisself.position = value; }
        }

        public float getPositionDepth()
        {
            return thisself.position.z;
        }

        /// <summary>
        /// Moves to x and y of p, keeping the depth.
        /// </summary>
        public void setPosition2D(Vector3 p)
        {
            p.z = thisself.position.z;
            thisself.position = p;
        }

        public void setScale2D(float s)
        {
            thisself.localScale = new Vector3(s, s, thisself.localScale.z);
        }

        /// <summary>
        /// Moves the part t of the way to p, keeping the depth.
        /// </summary>
        public void LerpPosition2D(Vector3 p, float t)
        {
            setPosition2D(Vector3.Lerp(thisself.position, p, t));
        }

        /// <summary>
        /// Moves the part t of the way to p; returns the new position.
        /// </summary>
        public Vector3 LerpPosition(Vector3 p, float t)
        {
            thisself.position = Vector3.Lerp(thisself.position, p, t);
            return thisself.position;
        }

        public void MoveTowardsPosition(Vector3 p, float maxDistance)
        {
            thisself.position = Vector3.MoveTowards(thisself.position, p, maxDistance);
        }

        /// <summary>
        /// The distance to p, depth aside.
        /// </summary>
        public float Distance2D(Vector3 p)
        {
            return Vector2.Distance(thisself.position, p);
        }
    }

    private Listener m_EventListener;
    public Listener EventListener
    {
        get
        {
            if (m_EventListener == null)
            {
                m_EventListener = new Listener(this);
            }
            return m_EventListener;
        }
    }

    private SelfTransform m_Self;
    public SelfTransform Self
    {
        get
        {
            if (m_Self == null)
            {
                m_Self = new SelfTransform(transform);
            }
            return m_Self;
        }
    }

    /// <summary>
    /// Sends the event to every listener of the game that has not been destroyed.
    /// </summary>
    public void Broadcast(int id, params object[] args)
    {
        IWGameEventMgr.Instance.Broadcast(id, args);
    }

    /// <summary>
    /// Does the action the given seconds of game time from now.
    /// </summary>
    public void WaitGoToDoing(float seconds, Action doing)
    {
        SCUtil.ScheduleOnce.CreateActive(this, seconds, doing);
    }

    public bool IsIWGameRunning()
    {
        return !IsGamePause();
    }

    protected override void updateRun()
    {
        OnUpdate();
    }

    /// <summary>
    /// Runs each frame while the game runs: the current state's Execute.
    /// </summary>
    public virtual void OnUpdate()
    {
        MainFSM.SMUpdate();
    }

    protected virtual void OnDisable()
    {
    }
}

/// <summary>
/// A mini-game script of which the scene holds one: Single is the last one awake.
/// </summary>
public class MT_Base<T> : MT_Base where T : MT_Base
{
    private static T m_single;
    public static T Single
    {
        get { return m_single; }
    }

    protected override void Awake()
    {
        base.Awake();
        m_single = this as T;
    }
}
