/*
 * Finite state machine for an owner of type T. Before Enter, the machine sets each state's Target
 * field to the owner, and the state's hooks receive the owner. The caller drives it through
 * SMUpdate, which runs Execute on the current state. ChangeState exits the old state, records it
 * as previous and enters the new one. The second machine does the same with states typed as K, so
 * no casts are needed.
 */
using UnityEngine;

public class SCState<T>
{
    public T Target;
    public virtual void Enter(T target) { }
    public virtual void Execute(T target) { }
    public virtual void Exit(T target) { }
    public virtual bool OnMessage(T target, Telegram telegram)
    {
        // By default the message is reported as not handled.
        return false;
    }

}

public class SCStateMachine<T>
{
    //指向拥有这个状态机的实体的指针
    T m_pOwner;

    SCState<T> m_pCurrentState;

    //状态记录
    SCState<T> m_pPreviousState;

    public SCStateMachine(T owner)
    {
        m_pOwner = owner;
        m_pCurrentState = null;
        m_pPreviousState = null;
    }

    public void SetCurrentState(SCState<T> CurrentState)
    {
        // Unlike ChangeState, this gives the old state no Exit and leaves the previous state as it
        // was; a null argument throws at the Target assignment.
        m_pCurrentState = CurrentState;
        m_pCurrentState.Target = m_pOwner;
        m_pCurrentState.Enter(m_pOwner);
    }

    public void SMUpdate()
    {
        if (m_pCurrentState != null)
        {
            m_pCurrentState.Execute(m_pOwner);
        }
    }

    /// <summary>
    ///这个方法完成把另一个状态赋值给m_pCurrentState的工作
    /// </summary>
    public void ChangeState(SCState<T> pNewState)
    {
        if (m_pCurrentState != null)
        {
            m_pCurrentState.Exit(m_pOwner);
        }

        m_pPreviousState = m_pCurrentState;

        m_pCurrentState = pNewState;

        // A null new state is allowed; SMUpdate then does nothing until another state is set.
        if (m_pCurrentState != null)
        {
            m_pCurrentState.Target = m_pOwner;
            m_pCurrentState.Enter(m_pOwner);
        }
    }

    public void RevertToPreviousState()
    {
        // The state being left becomes the previous one, so after A to B, reverting goes to A and
        // reverting again goes back to B; with no previous state the machine goes idle.
        ChangeState(m_pPreviousState);
    }


    public SCState<T> CurrentState()
    {
        return m_pCurrentState;
    }

    public SCState<T> PreviousState()
    {
        return m_pPreviousState;
    }



}

public class SCStateMachine<T, K> where K : SCState<T>
{
    //指向拥有这个状态机的实体的指针
    T m_pOwner;

    K m_pCurrentState;

    //状态记录
    K m_pPreviousState;

    public SCStateMachine(T owner)
    {
        m_pOwner = owner;
        m_pCurrentState = null;
        m_pPreviousState = null;
    }

    public void SetCurrentState(K CurrentState)
    {
        m_pCurrentState = CurrentState;
        m_pCurrentState.Target = m_pOwner;
        m_pCurrentState.Enter(m_pOwner);
    }

    public void SMUpdate()
    {
        if (m_pCurrentState != null)
        {
            m_pCurrentState.Execute(m_pOwner);
        }
    }

    /// <summary>
    ///这个方法完成把另一个状态赋值给m_pCurrentState的工作
    /// </summary>
    public void ChangeState(K pNewState)
    {
        if (m_pCurrentState != null)
        {
            m_pCurrentState.Exit(m_pOwner);
        }

        m_pPreviousState = m_pCurrentState;

        m_pCurrentState = pNewState;

        if (m_pCurrentState != null)
        {


            m_pCurrentState.Target = m_pOwner;
            m_pCurrentState.Enter(m_pOwner);
        }
    }

    public void RevertToPreviousState()
    {
        ChangeState(m_pPreviousState);
    }


    public K CurrentState()
    {
        return m_pCurrentState;
    }

    public K PreviousState()
    {
        return m_pPreviousState;
    }


}
