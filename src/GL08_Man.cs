/*
 * Broadcasts event 214 whenever a touch point relayed as event 202 falls inside this object's 2D
 * collider.
 */
using UnityEngine;

public class GL08_Man : MT_Base
{
	private Collider2D selfCollider2D;
	protected override void Awake()
	{
		base.Awake();
		EventListener.Add(202, GameInput);
		selfCollider2D = GetComponent<Collider2D>();

	}

	private void GameInput(IWGameEvent e)
	{
		var t = e.GetParameter<Vector3>(0);
		if(selfCollider2D.OverlapPoint(t))
		{
			Broadcast(214);
		}
	}
}
