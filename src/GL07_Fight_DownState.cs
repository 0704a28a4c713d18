/*
 * Drops the fighter at x 0 from y 5 to -0.5 over 0.5 s, then shows the start text and switches to
 * idle.
 */
using UnityEngine;

public class GL07_Fight_DownState : GL07_Fight.State {

	private float time;
	
	public override void Execute(SCTouchObject target)
	{
		time += Time.deltaTime * 2;
		Vector3 p = Target.Self.Position;
		p.x = 0;
		
		p.y = 5 + -5.5f * Mathf.Clamp01(time);
		
		Target.Self.Position = p;
		
		if(time > 1)
		{
			Target.MSGTextStart();
			Target.Idle();
		}
	}
	

}
