/*
 * Relays touches. Event 203 selects a state that rebroadcasts each touch point as event 202, which
 * the man and moon test against their colliders. Event 204 selects an empty state that ignores
 * touches.
 */
using UnityEngine;

public class GL08_Input : MT_Base
{
	public class	SCState : SCBaseState<GL08_Input>{}

	protected override void Awake()
	{
		base.Awake();

		EventListener.Add(	203,
			(IWGameEvent e)=>{
				MainFSM.ChangeState(new GL08InputTouchState());
			});

		EventListener.Add(	204,
			(IWGameEvent e)=>{
				MainFSM.ChangeState(new GL08InputTNothingState());
			});
	}

	public void		TellInput(Vector3 t)
	{
		Broadcast(202, t);
	}
}

/// <summary>
///	接受输入
/// </summary>
public class	GL08InputTouchState : GL08_Input.SCState
{

	public override bool touchDown (Vector3 t)
	{
		Target.TellInput(t);
		return base.touchDown (t);
	}
}

public class	GL08InputTNothingState : GL08_Input.SCState
{
	
}
