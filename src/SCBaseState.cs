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
