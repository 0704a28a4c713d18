/*
 * Starts the fight animation on entry, then places the fighter by game progress each frame.
 */
using UnityEngine;


public class GL07_Fight_FightState : GL07_Fight.State {
	
	
	
	public override void Enter(SCTouchObject target)
	{
		Target.AnimFight();
	}
	
	public override void Execute(SCTouchObject target)
	{
		Target.setPointOnProcess(GL07_mgr.Single.GameData.getProcess());
		
	}
	
}
