/*
 * Binds an Action to the MonoBehaviour that owns it, so callers can test IsNull before calling
 * Doing.
 */
using System;
using UnityEngine;

public class IWDelegate
{
    public IWDelegate(MonoBehaviour t, Action a)
    {
        this.m_script = t;
        this.m_action = a;
    }

    public bool IsNull()
    {
        // Unity's overloaded == also reports a destroyed MonoBehaviour as null.
        return (m_script == null);
    }

    public void Doing()
    {
        if (m_action != null)
        {
            this.m_action();
        }
    }

    public MonoBehaviour getMono()
    {
        return m_script;
    }

    public Action getAction()
    {
        return m_action;
    }

    private MonoBehaviour m_script;

    private Action m_action;
}
