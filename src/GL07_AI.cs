/*
 * Opponent AI. BeginFlight puts it in GL07_AI_AttackState, which calls Attack repeatedly to
 * broadcast AIAttack. Lose or Win stops its state machine.
 */
using UnityEngine;

public class GL07_AI : MT_Base {

	[Header("等待攻击的时间")]
	[Range(0,5)]
	public float WaitAttackTime = 1;
	
	[Header("随机的范围")]
	[Range(0,1)]
	public float WaitRandomTime = 0.3f;
	
	protected override void Awake()
	{
		
		base.Awake();
		
		EventListener.Add(GL07_Help.ToInt(GL07_ID.BeginFlight), GameBeginFight);
		
		EventListener.Add(GL07_Help.ToInt(GL07_ID.Lose), e=>MainFSM.ChangeToNothing());
		EventListener.Add(GL07_Help.ToInt(GL07_ID.Win), e=>MainFSM.ChangeToNothing());
	}

	private void GameBeginFight(IWGameEvent e)
	{
		MainFSM.ChangeState(new GL07_AI_AttackState());
	}
	
	public void Attack()
	{
		Broadcast(GL07_Help.ToInt(GL07_ID.AIAttack));
	}
	

	public class State : SCBaseState<GL07_AI>
	{
	}
}
