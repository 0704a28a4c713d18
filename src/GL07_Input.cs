/*
 * A drum target. While input is open, each touch plays a hit sound and spawns a one-second count
 * digit and a light effect. Every TouchWaitCount-th touch broadcasts PlayAttack and jumps the
 * target to a random point in the GL07_Rect area. If TouchWaitTime passes first, the count is
 * dropped and the target jumps anyway. OpenInput and CloseInput move it on or off screen and
 * switch between the touch state and an idle state. Reset restores the position captured in Awake.
 */
using UnityEngine;

public class GL07_Input : MT_Base
{
	public class	State : SCBaseState<GL07_Input>
	{
	}

	public Animator	m_GuAnimator;
	public GameObject	mNumber;
	public GameObject	LightEffect;

	private Vector3		mSourcePosition;

	[Header("触摸等待时间")]
	public float	TouchWaitTime = 3;
	[Range(1, 9)]
	[Header("触摸按多少下打一下")]
	public int		TouchWaitCount = 9;

	public void	Knock(int n)
	{
		IWSound.dajia_qiaogu();

		var mObj = Instantiate(mNumber) as GameObject;
		mObj.transform.position = transform.position + new Vector3(0.03f, 0.03f, -0.01f);
		// GL07_Number reads this value in its Start, which runs after this assignment, and uses it
		// to pick its sprite.
		mObj.GetComponent<GL07_Number>().number = n;
		Destroy(mObj, 1);

		var mObjL = Instantiate(LightEffect) as GameObject;
		mObjL.transform.position = transform.position + new Vector3(-0.3f, 0.45f, -0.03f);
		Destroy(mObjL, 1);

		m_GuAnimator.Play(A_RUN);
	}

	public void	FightABattle()
	{
		Broadcast(GL07_ID.PlayAttack.ToInt());

		ChangedPosition();
	}

	public void	ChangedPosition()
	{
		Self.setPosition2D(
			MT_Base<GL07_Rect>.Single.getRandomPosition()
			);
	}

	protected override void Awake()
	{
		base.Awake();
		EventListener.Add	(GL07_ID.OpenInput.ToInt(), GameOpenInput);
		EventListener.Add	(GL07_ID.CloseInput.ToInt(), GameCloseInput);
		EventListener.Add	(GL07_ID.Reset.ToInt(), GameReset);

		// Captured once so GameReset can return here after the open and close moves.
		mSourcePosition = transform.position;
	}

	private void GameOpenInput(IWGameEvent e)
	{
		Self.setPosition2D(new Vector3(3.5f, -1.5f, 0));
		MainFSM.ChangeState(new GL07_Input_TouchState());
	}

	private void GameCloseInput(IWGameEvent e)
	{
		Self.setPosition2D(new Vector3(20, 0, 0f));
		MainFSM.ChangeState(new State());
	}

	private void	GameReset(IWGameEvent e)
	{
		transform.position = mSourcePosition;
	}
}

public class	GL07_Input_TouchState : GL07_Input.State
{
	/// <summary>
	/// Counts seconds since the last attack or move, not since the last touch. With a wait of 3 s
	/// and a count of 9, eight quick touches followed by a pause still lose the whole count at 3 s.
	/// </summary>
	private float	time;
	/// <summary>
	/// Holds touches since the last attack, running from 1 to TouchWaitCount, and doubles as the
	/// displayed digit.
	/// </summary>
	private int		index;

	public override bool touchDown (Vector3 t)
	{
		index ++;
		Target.Knock(index);
		if(index >= Target.TouchWaitCount)
		{
			index = 0;
			time = 0;
			Target.FightABattle();
		}
		return base.touchDown (t);
	}	

	public override void Execute (SCTouchObject target)
	{
		time += Time.deltaTime;
		if(time > Target.TouchWaitTime)
		{
			time = 0;
			index = 0;
			Target.ChangedPosition();
		}
	}
}
