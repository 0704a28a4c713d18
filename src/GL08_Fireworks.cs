/*
 * Event 212 starts the particle system and a state that, every half second, emits one firework and
 * plays a swoosh, with a pop 1.5 s later, five times in all. After the fifth burst it schedules
 * event 215 for 2.5 s later and parks in an empty complete state.
 */
using UnityEngine;


public class GL08_Fireworks : MT_Base
{
	public class	SCState : SCBaseState<GL08_Fireworks>{}

	[Header("烟花系统")]
	public ParticleSystem	m_Fireworks;

	/// <summary>
	/// 已结束
	/// </summary>
	public void			TellCompleteSelf()
	{
		WaitGoToDoing(2.5f,()=>{
			Broadcast(215);
		});
	}

	protected override void Awake()
	{
		base.Awake();
		EventListener.Add(212, GameFireWorksEffect);
	}

	private void		GameFireWorksEffect(IWGameEvent e)
	{
		if(!m_Fireworks.isPlaying)
		{
			m_Fireworks.Play();
		}

		MainFSM.ChangeState(new GL08_Fireworks_CheckSound());
	}

	/// <summary>
	/// 播放特效
	/// </summary>
	public void		PlayFireworksBegin()
	{
		SCSound.Single.Play("Fireworks - Swoosh001");
		WaitGoToDoing(1.5f, PlayFireworksEnd);
	}

	public void 	PlayFireworksEnd()
	{
		SCSound.Single.Play("Fireworks - Pow007");
	}
}


public class	GL08_Fireworks_CheckSound : GL08_Fireworks.SCState
{
	private		float	time;
	/// <summary>
	/// The fifth burst lands at about 2.5 s and the check below fires in the same frame, so 215 is
	/// broadcast about 5 s after entry.
	/// </summary>
	private		int		Count = 5;

	public override void Execute (SCTouchObject target)
	{
		time += Time.deltaTime;
		if(time > 0.5f && Count > 0)
		{
			time = 0;
			Target.m_Fireworks.Emit(1);
			Target.PlayFireworksBegin();
			Count --;
		}

		// Switching state at once keeps TellCompleteSelf from being scheduled again on every
		// frame.
		if(Count <= 0)
		{
			Target.TellCompleteSelf();
			Target.MainFSM.ChangeState(new GL08_Fireworks_Complete());
		}
	}
}

public class	GL08_Fireworks_Complete : GL08_Fireworks.SCState
{
	
}
