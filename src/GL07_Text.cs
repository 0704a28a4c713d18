/*
 * Spawns the text prefab configured for a GL07TextType when UIText arrives, or 0.5 s after Lose or
 * Win, and plays the matching sound. After that entry's waitTime it broadcasts UITextLate with the
 * type so the guidance and mask objects can react. The Start type also plays a countdown.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class GL07_Text : MT_Base
{
	[System.Serializable]
	public class	Matching
	{
		public GL07TextType	type;
		public GameObject	mObject;
		public Vector3		initPosition;
		public float		waitTime;
	}

	public Matching[]	mTextObject;


	private Dictionary<GL07TextType, Matching>	mDicTextObject;

	protected override void Awake()
	{
		base.Awake();

		EventListener.Add(GL07_ID.UIText.ToInt(), GameText);
		EventListener.Add(GL07_ID.Lose.ToInt(), GameLose);
		EventListener.Add(GL07_ID.Win.ToInt(), GameWin);

		mDicTextObject = new Dictionary<GL07TextType, Matching>();
		foreach(var mMatching in mTextObject)
		{
			// Dictionary.Add throws on a repeated key, so each type may appear only once in
			// mTextObject.
			mDicTextObject.Add(mMatching.type, mMatching);
		}
	}
	
	private void GameText(IWGameEvent e)
	{
		// Events without a parameter are ignored.
		if(e.GetParameterCount() > 0)
		{
			var mType = e.GetParameter<GL07TextType>(0);
			HandleText(mType);
		}
	}

	private void	GameLose(IWGameEvent e)
	{
		WaitGoToDoing(0.5f, ()=>{
			HandleText(GL07TextType.Lose);
		});
	}

	private void	GameWin(IWGameEvent e)
	{
		WaitGoToDoing(0.5f, ()=>{
			HandleText(GL07TextType.Win);
		});
	}

	private void HandleText(GL07TextType type)
	{
		// A type with no configured entry spawns nothing, and no UITextLate follows.
		if(mDicTextObject.ContainsKey(type))
		{
			var mMatching = mDicTextObject[type];

			var go = Instantiate(mMatching.mObject) as GameObject;
			go.transform.parent = transform;
			go.transform.localPosition = mMatching.initPosition;

			if(type == GL07TextType.Start)
			{
				StartCoroutine(synch_sound());
			}

			if(type == GL07TextType.Win)
			{
				IWSound.dajia_shengli();
			}

			if(type == GL07TextType.Lose)
			{
				IWSound.dajia_shibai();
			}

			WaitGoToDoing(mMatching.waitTime, ()=>{
				Broadcast(GL07_ID.UITextLate.ToInt(), type);
			});
		}
	}

	private IEnumerator	synch_sound()
	{
		// The ticks sound at 0, 0.7 and 1.4 s, and the go sound at 2.1 s.
		for(int i = 0; i < 3; i ++)
		{
			IWSound.dajia_daojishi();
			yield return new WaitForSeconds(0.7f);
		}
		IWSound.dajia_go();
	}
}
