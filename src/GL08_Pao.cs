/*
 * A bubble. Start optionally collects the children P1 and P2 as hidden number sprites, then the
 * show state grows the bubble from 10% to mTargetScale along mCurver over about a third of a
 * second and clears the state. ShowNumberFromAlpha reveals and fades in the numbers once, and
 * ClickError switches to an error state. The tuning fields are not serialized, so whoever creates
 * a bubble must set them before its Start runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class GL08_Pao : MT_Base
{
	public class	SCBase : SCBaseState<GL08_Pao>{}

	[System.NonSerialized, HideInInspector]
	public AnimationCurve mCurver; 
	[System.NonSerialized, HideInInspector]
	public bool	   isNeedToHideNumber;
	[System.NonSerialized, HideInInspector]
	public AnimationCurve mErrorcurver;
	[System.NonSerialized, HideInInspector]
	public float		mTargetScale = 1;

	private List<GameObject> m_NumberChild = new List<GameObject>();

	public void		ShowNumberFromAlpha()
	{
		if(!isNeedToHideNumber)
		{
			return;
		}

		// Cleared first so that a second call returns early and the numbers fade in only once.
		isNeedToHideNumber = false;

		var sp = new SpriteRenderer[m_NumberChild.Count];
		for (int i = 0, length = m_NumberChild.Count; i < length; i++) 
		{
			m_NumberChild[i].SetActive(true);
			sp[i] = m_NumberChild[i].GetComponent<SpriteRenderer>();
		}

		// The callback clears the state once the fade completes.
		SCSpriteFadeIn.FadeIn(this, sp, 0.3f, ()=>{
			MainFSM.ChangeToNothing();
		});
	}

	public void		ClickError()
	{
		MainFSM.ChangeState(new GL08Pao_ClickError());
	}

	/// <summary>
	///	初始化子节点的数字
	/// </summary>
	private void InitNumber()
	{
		// When the flag is false nothing is collected, and both ActiveNumber and
		// ShowNumberFromAlpha return early.
		if(!isNeedToHideNumber)
		{
			return;
		}

		var tc1 = transform.FindChild("P1");
		var tc2 = transform.FindChild("P2");
		if(tc1)
		{
			m_NumberChild.Add(tc1.gameObject);
		}

		if(tc2)
		{
			m_NumberChild.Add(tc2.gameObject);
		}
	}

	private void ActiveNumber(bool b = false)
	{
		if(!isNeedToHideNumber)
		{
			return;
		}

		foreach(var i in m_NumberChild)
		{
			i.SetActive(b);
		}
	}

	protected override void Start()
	{
		base.Start();
		InitNumber();
		// Collected before being hidden, because the order matters: hiding the numbers needs the
		// list.
		ActiveNumber(false);

		MainFSM.ChangeState(new GL08PaoShowState());
	} 
}

/// <summary>
///	气泡的出现
/// </summary>
public class GL08PaoShowState : GL08_Pao.SCBase
{
	private float time;
	public override void Enter (SCTouchObject target)
	{
		Target.Self.setScale2D(0.1f * Target.mTargetScale);
	}

	public override void Execute (SCTouchObject target)
	{
		time += Time.deltaTime * 3;

		// At time 0.5, a curve value of 0.5 gives (0.1+0.45)=0.55 times mTargetScale. The clamp
		// keeps the curve input at 1 on the overshooting final frame.
		Target.Self.setScale2D((0.1f + 0.9f * Target.mCurver.Evaluate(Mathf.Clamp01(time))) * Target.mTargetScale);

		if(time > 1)
		{
			Target.MainFSM.ChangeToNothing();
		}
	}	
}


public class	GL08PaoNumberAlhpaFadeIn : GL08_Pao.SCBase
{
	private SpriteRenderer[] sp;

	float	time;

	public override void Execute (SCTouchObject target)
	{
		time += Time.deltaTime * 3;
	}
}
