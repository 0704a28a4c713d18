/*
 * On a wrong click, shakes the bubble along x by mErrorcurver over a third of a second, then
 * restores its start position and clears the FSM state.
 */
using UnityEngine;

/// <summary>
/// 左右摆动
/// </summary>
public class GL08Pao_ClickError : GL08_Pao.SCBase
{
	private float time;
	private Vector3 p;

	public override void Enter (SCTouchObject target)
	{
		p= Target.Self.Position;
	}

	public override void Execute (SCTouchObject target)
	{
		time += Time.deltaTime* 3;

		Target.Self.Position = p+ Vector3.right* Target.mErrorcurver.Evaluate(Mathf.Clamp01(time));

		if (time > 1f) 
		{
			Target.Self.Position=p;
			Target.MainFSM.ChangeState(null);
		}
	}
	
}
