/*
 * Fighter display. Init and Reset play idle and start GL07_Fight_DownState; BeginFlight starts
 * GL07_Fight_FightState, which places the fighter by game progress. Player and AI attacks each
 * play a sound, a mirrored effect and a hit animation on layer 1. Win and Lose play the end
 * animation, set the final position and stop the state machine.
 */
using UnityEngine;

public class GL07_Fight : MT_Base {

	
	[Header("打斗的动画")]
	public Animator m_FightAnim;
	
	[Header("打斗的效果")]
	public GameObject mFightEffect;
	
	private SPAnimStateMgr runAnim;
	
	private const string Empty = "Empty";
	private const string Win = "win";
	
	private const string Lose = "lose";
	
	
	#region AnimationEvent
	public void MSGTextStart()
	{
		Broadcast(GL07_Help.ToInt(GL07_ID.UIText),GL07TextType.Start);
	}

	public void Idle()
	{
		// Switching to the empty State subclass ends GL07_Fight_DownState's drop.
		MainFSM.ChangeState(new State());
	}
	
	public void AnimFight()
	{
		m_FightAnim.Play(A_RUN);
	}
	#endregion
	
	#region Normal
	/// <summary>
	/// 设置受伤的设置
	/// </summary>
	/// <param name="d">算法</param>
	public void setPointOnProcess(float d)
	{
		Vector3 p = transform.position;
		// Only x is set, scaled by 1.9, e.g. d = 0.5 gives x = 0.95; y and z are kept.
		p.x = 1.9f * d;
		
		transform.position = p;
	}
	
	public void ShowEffect(float angle)
	{
		GameObject effect = Instantiate(mFightEffect)as GameObject;
		// angle 1 or -1 picks the side: the effect sits 1.5 units right or left and 1 up, rotated
		// -45 or 45 degrees, and is destroyed after 2 s.
		effect.transform.position = transform.position + new Vector3(angle*1.5f,1,-0.01f);
		effect.transform.localEulerAngles = Vector3.forward * -45 * angle;
		Destroy(effect, 2);
	}
	
	
	#endregion
	
	#region 生命周期
	protected override void Awake()
	{
		base.Awake();
		
		EventListener.Add(GL07_Help.ToInt(GL07_ID.Init), GameInit);
		EventListener.Add(GL07_Help.ToInt(GL07_ID.BeginFlight), GameBeginFight);
		EventListener.Add(GL07_Help.ToInt(GL07_ID.PlayAttack), GameAttack);
		EventListener.Add(GL07_Help.ToInt(GL07_ID.AIAttack), GameAIAttack);
		
		EventListener.Add(GL07_Help.ToInt(GL07_ID.Lose), GameLose);
		EventListener.Add(GL07_Help.ToInt(GL07_ID.Win), GameWin);
		
		EventListener.Add(GL07_Help.ToInt(GL07_ID.Reset), GameInit);
		
		runAnim = new SPAnimStateMgr(m_FightAnim);
		
		runAnim.RunStateAnimAdd(new string[]{A_IDLE,A_RUN,Win,Lose},0);		
		
		// The two hit animations go on layer 1, separate from the layer-0 states registered above.
		runAnim.RunStateAnimAdd(A_RUN1,A_RUN1,1);
		runAnim.RunStateAnimAdd(A_RUN2,A_RUN2,1);
	}
	
	private void GameInit(IWGameEvent e)
	{
		runAnim[A_IDLE].Play();
		MainFSM.ChangeState(new GL07_Fight_DownState());
	}
	
	private void GameBeginFight(IWGameEvent e)
	{
		MainFSM.ChangeState(new GL07_Fight_FightState());
	}
	
	private void GameAttack(IWGameEvent e)
	{
		IWSound.dajia_gongji();
		ShowEffect(1);
		runAnim[A_RUN1].Play();
	}
	private void GameAIAttack(IWGameEvent e)
	{
		IWSound.dajia_beida();
		ShowEffect(-1);
		runAnim[A_RUN2].Play();
	}

	private void GameWin(IWGameEvent e)
	{
		runAnim[Win].Play();
		// The fighter is placed once more by the final progress before the state machine stops.
		setPointOnProcess(GL07_mgr.Single.GameData.getProcess());
		MainFSM.ChangeToNothing();
	}
	
	private void GameLose(IWGameEvent e)
	{
		runAnim[Lose].Play();
		
		setPointOnProcess(GL07_mgr.Single.GameData.getProcess());
		
		MainFSM.ChangeToNothing();
	}
	
	#endregion
	
	#region states
	public class State : SCBaseState<GL07_Fight>
	{
	}
	
	
	#endregion
	
	
	
}
