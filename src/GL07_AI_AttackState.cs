/*
 * Counts time and calls Target.Attack once it passes an interval of WaitAttackTime ±
 * WaitRandomTime, drawn anew after each attack; e.g. 1 ± 0.3 gives 0.7 to 1.3 s.
 */
using UnityEngine;

public class GL07_AI_AttackState : GL07_AI.State {
	
	private float time;
	
	private float maxtime;
	
	
	public override void Enter(SCTouchObject target)
	{
		InitTime();
	}
	
	public override void Execute(SCTouchObject target)
	{
		time+= Time.deltaTime;
		
		if(time > maxtime)
		{
			InitTime();
			
			Target.Attack();
		}
	}
	
	void InitTime()
	{
		time = 0;
		
		maxtime   = Target.WaitAttackTime + Random.Range(-Target.WaitRandomTime,Target.WaitRandomTime);
	}
	
}
