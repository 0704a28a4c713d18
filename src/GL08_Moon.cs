/*
 * A moon with idle and run animations. Event 201 puts it in the sleeping state. From there, a
 * direct touch, or a relayed event 202 inside its collider, starts the run animation, and after
 * animTime it returns to sleeping.
 */
using UnityEngine;

public class GL08_Moon : MT_Base
{
	private SPAnimStateMgr runAnim;

	protected override void Awake()
	{
		base.Awake();
		runAnim = new SPAnimStateMgr(gameObject);
		runAnim.RunStateAnimAdd(new string[]{
			A_IDLE, A_RUN
			}, 0);

		EventListener.Add(201, 
			(IWGameEvent e)=>{
				MainFSM.ChangeState(new GL08_Moon_ClickState());
			});

		EventListener.Add(202, GameInput);
	}

	public void	AnimFromRun()
	{
		runAnim[A_RUN].CrossFade(0.1f);
	}

	public void AnimFromIdle()
	{
		runAnim[A_IDLE].CrossFade(0.1f);
	}

	private void GameInput(IWGameEvent e)
	{
		// The as-cast gives null for any other state, or for no state, so relayed touches during
		// the run, or before 201 arrives, are ignored.
		if(MainFSM.CurrentState() 
			as GL08_Moon_ClickState == null)
		{
			return;
		}

		var t = e.GetParameter<Vector3>(0);
		if(collider2D.OverlapPoint(t))
		{
			MainFSM.ChangeState(new GL08_Moon_RunState());
		}
	}
}



/// <summary>
///	熟睡状态
/// </summary>
public class	GL08_Moon_ClickState : SCBaseState<GL08_Moon>
{
	public override void Enter (SCTouchObject target)
	{
		Target.AnimFromIdle();

	}

	public override bool touchDown (Vector3 t)
	{
		Target.MainFSM.ChangeState(new GL08_Moon_RunState());
		return base.touchDown (t);
	}
}

/// <summary>
/// 飞行状态
/// </summary>
public class GL08_Moon_RunState : SCBaseState<GL08_Moon>
{
	float time;
	/// <summary>
	/// The state ends after this many seconds of accumulated deltaTime; the animation itself is not
	/// queried.
	/// </summary>
	float animTime = 1.7666667f;
	public override void Enter (SCTouchObject target)
	{
		Target.AnimFromRun();
	}
	
	public override void Execute (SCTouchObject target)
	{
		time += Time.deltaTime;
		if(time >= animTime)
		{
			Target.MainFSM.ChangeState(new GL08_Moon_ClickState());
		}
	}
}
