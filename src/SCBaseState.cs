using UnityEngine;

public class SCBaseState : SCState<SCTouchObject>
{ 
	public virtual bool touchDown(Vector3 t)
	{
        // Default accepts every touch; subclasses return false to decline.
        return true;
	}

	public virtual bool touchMove(Vector3 t)
	{
        return true;
	}
	public virtual void touchOver(Vector3 t)
	{
	} 
}

/// <summary>
/// A state of a script of type T: Target is that script.
/// </summary>
public class SCBaseState<T> : SCBaseState where T : SCTouchObject
{
    public new T Target
    {
        get { return (T)base.Target; }
    }
}
