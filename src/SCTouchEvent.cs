/*
 * Wraps optional touch-down, move and up callbacks for a host MonoBehaviour. SCTouchManager calls
 * onTouchDown to ask whether the listener claims a touch, then sends the rest of that touch only
 * to the listener that claimed it.
 */
using UnityEngine;
using System;

public class SCTouchEvent
{
    MonoBehaviour m_host;
    
    Func<Vector3,bool> m_eventTouchDown;
    Action<Vector3> m_eventTouchMove;
    Action<Vector3> m_eventTouchUp; 
    public SCTouchEvent(MonoBehaviour host)
    {
        m_host = host;
    }
    public SCTouchEvent(MonoBehaviour host, 
        Func<Vector3, bool> ondown,
        Action<Vector3> onmove,
        Action<Vector3> onup)
    {
        m_host = host;
        m_eventTouchDown = ondown;
        m_eventTouchMove = onmove;
        m_eventTouchUp = onup;
    }

    public SCTouchEvent (MonoBehaviour host, Func<Vector3, bool> ondown)
	{
        m_host = host;
        m_eventTouchDown = ondown;
    }
	
    public SCTouchEvent (MonoBehaviour host, 
        Func<Vector3, bool> ondown,
        Action<Vector3> onmove)
	{
        m_host = host;
        m_eventTouchDown = ondown;
        m_eventTouchMove = onmove;
    }
	


    public bool IsDependent()
    {
        // Unity's overloaded == makes a destroyed host compare equal to null, so the listener
        // stops counting as live once its host is destroyed.
        return m_host != null;
    }

    public bool onTouchDown(Vector3 t)
    {
        if (m_eventTouchDown != null)
        {
            return m_eventTouchDown(t);
        }
        // Without a down callback the listener never claims a touch, so it never receives move or
        // up calls.
        return false;
    }

    public void onTouchMove(Vector3 t)
    {
        if (m_eventTouchMove != null)
        {
            m_eventTouchMove(t);
        }
    }
    public void onTouchUp(Vector3 t)
    {
        if (m_eventTouchUp != null)
        {
            m_eventTouchUp(t);
        }
    }
}
