using UnityEngine;

/// <summary>
/// A script run by its state machine, MainFSM: the current state runs each frame, and the press
/// that begins on the object's 2D collider reaches the state's touchDown, then, while the state
/// took it, its touchMove and touchOver.
/// </summary>
public class SCTouchObject : SCTouchBaseRoot2D
{
    /// <summary>
    /// The machine of SCBaseState states that runs this script.
    /// </summary>
    public class StateMachine : SCStateMachine<SCTouchObject, SCBaseState>
    {
        SCTouchObject m_Owner;

        public StateMachine(SCTouchObject owner) : base(owner)
        {
            m_Owner = owner;
        }

        public new void ChangeState(SCBaseState state)
        {
            if (Debug.isDebugBuild && state != null)
            {
                Debug.Log(m_Owner.name + ": " + state.GetType().Name);
            }
            base.ChangeState(state);
        }

        /// <summary>
        /// Leaves the current state; no state runs until the next change.
        /// </summary>
        public void ChangeToNothing()
        {
            ChangeState(null);
        }
    }

    private StateMachine m_MainFSM;
    public StateMachine MainFSM
    {
        get
        {
            if (m_MainFSM == null)
            {
                m_MainFSM = new StateMachine(this);
            }
            return m_MainFSM;
        }
    }

    private bool m_isTouching;

    /// <summary>
    /// Lets go of the press the state holds: its moves and its release no longer reach the state.
    /// </summary>
    public void ReleaseTouchEvent()
    {
        m_isTouching = false;
    }

    /// <summary>
    /// Takes no more presses, by turning the 2D collider off.
    /// </summary>
    public void CloseTouchEvent()
    {
        if (SCollider2D)
        {
            SCollider2D.enabled = false;
        }
    }

    protected override bool OnTouchBegin(Vector3 t)
    {
        SCBaseState state = MainFSM.CurrentState();
        m_isTouching = IsTouchOnSelf() && state != null && state.touchDown(t);
        return m_isTouching;
    }

    protected override void OnTouchMoving(Vector3 t)
    {
        SCBaseState state = MainFSM.CurrentState();
        if (m_isTouching && state != null)
        {
            m_isTouching = state.touchMove(t);
        }
    }

    protected override void OnTouchEnd(Vector3 t)
    {
        SCBaseState state = MainFSM.CurrentState();
        if (m_isTouching && state != null)
        {
            state.touchOver(t);
        }
        m_isTouching = false;
    }
}
