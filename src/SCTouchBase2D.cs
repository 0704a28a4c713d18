using UnityEngine;

/// <summary>
/// A script that is told of the presses that begin on its object's 2D collider; it takes the
/// press when OnTouchDown returns true.
/// </summary>
public class SCTouchBase2D : SCTouchBaseRoot2D
{
    public virtual bool OnTouchDown(Vector3 t)
    {
        return false;
    }

    protected override bool OnTouchBegin(Vector3 t)
    {
        return IsTouchOnSelf() && OnTouchDown(t);
    }
}
