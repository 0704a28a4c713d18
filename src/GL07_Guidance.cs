/*
 * Shows a guidance overlay when the Start text's delayed UITextLate event arrives. A touch on it
 * hides the overlay, clears its own state, and broadcasts OpenInput and then BeginFlight, which
 * starts input and the manager's score checking.
 */
using UnityEngine;

public class GL07_Guidance : MT_Base
{
	public class	State : SCBaseState<GL07_Guidance>
	{
	}

	public GameObject[] mObjects;

	public void		Active(bool t = true)
	{
		foreach(var i in mObjects)
		{
			i.SetActive(t);
		}
	}

	public void 	OnClick()
	{
		Active(false);
		MainFSM.ChangeState(null);

		Broadcast(GL07_ID.OpenInput.ToInt());
		Broadcast(GL07_ID.BeginFlight.ToInt());
		transform.localPosition = new Vector3(0, 0, 0.5f);
	}

	protected override void Awake()
	{
		base.Awake();
		EventListener.Add(GL07_ID.UITextLate.ToInt(), GameTextLate);
	}

	private void	GameTextLate(IWGameEvent e)
	{
		var mType = e.GetParameter<GL07TextType>(0);
		if(mType == GL07TextType.Start)
		{
			Active();
			transform.localPosition = new Vector3(0, 0, -0.5f);
			// Touches reach OnClick only while this state is active. OnClick clears the state, so
			// a second touch does nothing.
			MainFSM.ChangeState(new GL07_Guidance_ClickState());
		}
	}
}

public class	GL07_Guidance_ClickState : GL07_Guidance.State
{
	public override bool touchDown(Vector3 t)
	{
		Target.OnClick();
		return base.touchDown(t);
	}	
}
