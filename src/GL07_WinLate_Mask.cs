/*
 * Shows the win mask after the Win text's UITextLate event and plays a sound on entering its
 * state. It then scales Mantis along m_ScaleCurver and broadcasts Complete, to which the manager
 * answers with a celebration. The active flag of the first view prevents a second showing.
 */
using UnityEngine;

public class GL07_WinLate_Mask : MT_Base
{
	public class	State : SCBaseState<GL07_WinLate_Mask>
	{
		float	time;

		public override void Enter (SCTouchObject target)
		{
			base.Enter (target);
			IWSound.dajia_zhaopian();			
		}
		
		public override void Execute (SCTouchObject target)
		{
			// At a rate of 3 the curve is sampled from 0 to 1 over about 0.33 s. The clamp holds
			// the last frame at the curve's end value.
			time += Time.deltaTime * 3;

			var value = Target.m_ScaleCurver.Evaluate(Mathf.Clamp01(time));
			Target.Mantis.localScale = new Vector3(value, value, 1);

			if(time > 1)
			{
				Target.Broadcast(GL07_ID.Complete.ToInt());
				// Dropping the state right away keeps Complete from being broadcast again on later
				// frames.
				Target.MainFSM.ChangeToNothing();
			}
		}
	}

	public GameObject[]	views;
	public Transform	Mantis;
	public AnimationCurve	m_ScaleCurver; 


	protected override void Awake()
	{
		base.Awake();
		EventListener.Add	(GL07_ID.UITextLate.ToInt(), GameWin);
	}

	private void	Active(bool f = true)
	{
		foreach(var i in views)
		{
			i.SetActive(f);
		}
	}

	private bool	IsActive()
	{
		return views[0].activeSelf;
	}

	private void GameWin(IWGameEvent e)
	{
		if(IsActive())
		{
			return;
		}
		
		var mType = e.GetParameter<GL07TextType>(0);
		if(mType == GL07TextType.Win)
		{
			
			Active();
			MainFSM.ChangeState(new State());
		}
	}

	
}
