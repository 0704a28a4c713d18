using UnityEngine;

/// <summary>
/// The root of the scripts that take 2D touches: each listens to SCTouchManager and is asked
/// about every press; it takes the presses that begin on its own 2D collider while touches are
/// on. GGState says which touches are on: 0 turns them all off.
/// </summary>
public class SCTouchBaseRoot2D : SCGameBase
{
    private static int m_GGState = 1;
    public static int GGState
    {
        get { return m_GGState; }
    }

    public static void SetCustomMode(int mode)
    {
        m_GGState = mode;
    }

    private Collider2D m_Collider2D;
    /// <summary>
    /// The object's 2D collider, looked up until it has one.
    /// </summary>
    public Collider2D SCollider2D
    {
        get
        {
            if (!m_Collider2D)
            {
                m_Collider2D = GetComponent<Collider2D>();
            }
            return m_Collider2D;
        }
    }

    protected virtual void Start()
    {
        SCTouchManager.Single.RegisterListenerTouch(new SCTouchEvent(this, OnTouchBegin, OnTouchMoving, OnTouchEnd));
    }

    /// <summary>
    /// True while SCTouchManager hands out a press that began on this object's enabled collider
    /// and touches are on.
    /// </summary>
    protected bool IsTouchOnSelf()
    {
        return GGState != 0 && SCollider2D && SCollider2D.enabled && SCTouchManager.Single.IsHit(SCollider2D);
    }

    protected virtual bool OnTouchBegin(Vector3 t)
    {
        return false;
    }

    protected virtual void OnTouchMoving(Vector3 t)
    {
    }

    protected virtual void OnTouchEnd(Vector3 t)
    {
    }
}
