/*
 * Shows the lose mask after the Lose text's UITextLate event by fading in its views. A touch then
 * hides them, broadcasts Reset and plays a sound. Whether the first view is active guards against
 * showing the mask twice and against touches while it is hidden.
 */
using UnityEngine;


public class GL07_LoseLate_Mask : MT_Base
{
	public class	State : SCBaseState<GL07_LoseLate_Mask>
	{
		
		public override bool touchDown (Vector3 t)
		{
			if(!Target.IsActive())
			{
				return false;
			}

			Target.Active(false);
			Target.Broadcast(GL07_ID.Reset.ToInt());
			IWSound.dajia_chongwan();
			return base.touchDown (t);
		}
	}

	public GameObject[] views;

	protected override void Awake()
	{
		base.Awake();
		EventListener.Add	(GL07_ID.UITextLate.ToInt(), GameLoseLate);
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

	private void GameLoseLate(IWGameEvent e)
	{
		if(IsActive())
		{
			return;
		}

		var mType = e.GetParameter<GL07TextType>(0);
		if(mType == GL07TextType.Lose)
		{
			Active();
			var psp = new SpriteRenderer[views.Length];
			for (int i = 0, length = psp.Length; i < length; i++) 
			{
				psp[i] = views[i].GetComponent<SpriteRenderer>();
			}

			// The touch state is entered only in the fade's completion callback, so touches during
			// the fade do not trigger a reset.
			StartCoroutine(SCSpriteFadeIn._fadeIn(psp, 0, 1f, 0.2f, ()=>{
				MainFSM.ChangeState(new State());
			}));
		}
	}
}
