/*
 * Runs the mantis game. 0.35 s after Start it broadcasts Init, and the Init handler opens input.
 * EatOne destroys the eaten insect. On EatOneComplete, if "res" has no children left,
 * WaitForManScale closes input and hides the mantis through BeforeGameCOmplete. It then places the
 * "GL07_Mantis" object at the bottom centre of the view, centres the black backdrop, grows the
 * mantis from scale 0 to 1 and shows the full-screen effect.
 */
using UnityEngine;
using System.Collections;

public class GL05_mgr : MT_Base <GL05_mgr> {
	
	private Transform RES;
	private Transform Man;
	protected override void Awake()
	{
		base.Awake();
		
		EventListener.Add(GL05_ID.Init.Id(), EventInitGame);
		
		EventListener.Add(GL05_ID.EatOne.Id(), EventEatOne);
		EventListener.Add(GL05_ID.EatOneComplete.Id(), EventEatOneComplete);
		
	}
	
	 
	protected override void Start ()
	{
		base.Start ();
		
		WaitGoToDoing(0.35f,()=>
		{
			Broadcast(GL05_ID.Init.Id());
		});
		
	}
	
	private void EventInitGame(IWGameEvent e)
	{
		Broadcast(GL05_ID.OpenInput.Id());
	}
	
	private void EventEatOne(IWGameEvent e)
	{
		GameObject insect = e.GetParameter<GameObject>(0);
		Destroy(insect);
	}
	
	private void EventEatOneComplete(IWGameEvent e)
	{
		if(!RES)
		{
			RES = GameObject.Find("res").transform;
		}
		// EatOneComplete arrives 0.8 s after EatOne, so the destroyed insect is already gone from
		// childCount.
		if(RES.childCount <= 0)
		{
			StartCoroutine(WaitForManScale());
		}
		
		
	}
	
	void PlayEffectOver()
	{
		IWGameFullScreenEffect effect = IWGameFullScreenEffect.Holder(-1,null);
		Vector3 p = effect.transform.position;
		// The effect is placed 5.5 units above the camera centre.
		p.y = Camera.main.transform.position.y + 5.5f;
		p.x = Camera.main.transform.position.x;
		
		effect.transform.position = p;
	}
	IEnumerator WaitForManScale()
	{
		Broadcast(GL05_ID.CloseInput.Id());
		yield return new WaitForSeconds(0.7f);
		
		if(!Man)
		{
			Man = GameObject.Find("GL07_Mantis").transform;
		}
		Broadcast(GL05_ID.BeforeGameCOmplete.Id());
		
		Vector3 cP = Camera.main.transform.position;
		
		Vector3 p = Man.position;
			
		// Sits the mantis on the bottom edge of the current view, horizontally centred.
		p.y = cP.y -Camera.main.orthographicSize;
		p.x = cP.x;
		Man.position = p;
		
		GameObject BLACK = GameObject.Find("GL05_Black");
		cP.z = BLACK.transform.position.z;
		BLACK.transform.position = cP;
		BLACK.transform.localScale = Vector3.one;
		
		float scaleV = 0;
		
		IWSound.sheji_zhaopian();
		
		while( scaleV < 1 )
		{
			
			Man.localScale = new Vector3(scaleV, scaleV , 1);
			// Growing by 4 per second takes about 0.25 s; the line after the loop sets exactly 1,
			// since the loop stops short of it.
			scaleV += Time.deltaTime * 4;
			
			yield return new WaitForEndOfFrame();
		}
		
		Man.localScale = new Vector3( 1, 1 , 1);
		
		PlayEffectOver();
		
		IWSound.sheji_qingzhu();
		
	}
	
	
}
