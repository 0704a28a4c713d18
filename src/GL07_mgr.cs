/*
 * The singleton game manager. It owns the score, applies PlayAttack as +5 and AIAttack as -5,
 * resets on Reset, and starts a per-frame check once BeginFlight arrives. On a win or loss it
 * broadcasts Win or Lose plus CloseInput and drops its state, so checking stops until the next
 * BeginFlight. Start broadcasts Init 0.5 s after it runs.
 */
using UnityEngine;



public class GL07_mgr : MT_Base<GL07_mgr>
{
	[HideInInspector]
	public GL07_GameData GameData;

	protected override void Awake()
	{
		base.Awake();
		EventListener.Add(GL07_ID.PlayAttack.ToInt(), GameAttack);
		EventListener.Add(GL07_ID.AIAttack.ToInt(), GameAIAttack);
		EventListener.Add(GL07_ID.BeginFlight.ToInt(), GameBeginFight);
		EventListener.Add(GL07_ID.Reset.ToInt(), GameReset);
		EventListener.Add(GL07_ID.Complete.ToInt(), GameComplete);

		GameData.Reset();
	}

	protected override void Start()
	{
		base.Start();

		WaitGoToDoing(0.5f, ()=>{
			Broadcast(GL07_ID.Init.ToInt());
		});
	}

	private void	GameAttack(IWGameEvent e)
	{
		GameData.Attack();
	}

	private void GameAIAttack(IWGameEvent e)
	{
		GameData.Attack(-1);
	}

	private void GameBeginFight(IWGameEvent e)
	{
		MainFSM.ChangeState(new GL07_MGR_CheckScore());
	}

	private	void GameReset(IWGameEvent e)
	{
		GameData.Reset();
	}

	private void	GameComplete(IWGameEvent e)
	{
		IWSound.dajia_qingzhu();
		IWGameFullScreenEffect.Holder(-1, null);
	}

	public class	State : SCDecoratorState
	{
		/// <summary>
		/// Caches the target, cast to the manager, in Enter so that Execute in subclasses can reach
		/// GameData. It is null until Enter has run.
		/// </summary>
		protected GL07_mgr Itself;

		public override void Enter (SCTouchObject target)
		{
			base.Enter (target);
			Itself = (GL07_mgr)target;
		}
	}

	public void	TellLose()
	{
		Broadcast(GL07_ID.Lose.ToInt());
		Broadcast(GL07_ID.CloseInput.ToInt());
		MainFSM.ChangeToNothing();
	}

	public void	TellWin()
	{
		Broadcast(GL07_ID.Win.ToInt());
		Broadcast(GL07_ID.CloseInput.ToInt());
		MainFSM.ChangeToNothing();
	}
}

public class	GL07_MGR_CheckScore : GL07_mgr.State
{
	public override void Execute (SCTouchObject target)
	{
		base.Execute (target);
		// Progress cannot be below -0.99 and above 0.99 at once, so at most one branch runs per
		// frame.
		if(Itself.GameData.IsLose())
		{
			IWSound.dajia_jifei();
			Itself.TellLose();
		}else
		if(Itself.GameData.IsWin())
		{
			IWSound.dajia_jifei();
			Itself.TellWin();
		}
	}
}
