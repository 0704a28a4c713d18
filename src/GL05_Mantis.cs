/*
 * Drives the mantis's animations through SPAnimStateMgr on layer 0. The states are idle, left and
 * right loops, plus the strike animations run, left_eat and right_eat. At event 0 a strike plays
 * the attack sound. At event 1 it either switches to eat, if something was caught, or plays the
 * fail sound and returns to idle. Eating broadcasts EatOne with the caught object and shows its
 * sprite for 0.8 s. It then returns to idle in the previous direction, broadcasts EatOneComplete,
 * spawns the crumb effect and plays a random laugh. GL05_input calls PlayCathching, PlayIdle and
 * IsCatching.
 */
using UnityEngine;
using System.Collections.Generic;

public class GL05_Mantis : MT_Base {

	public Animator m_selfAnim;
	
	public GameObject m_eatObject;
	
	//吃蝴蝶的时候
	public MapOfSprite[] m_eatSprites;
	/// <summary>
	/// Each entry's name must match the name of an object that can be caught; duplicate names make
	/// Dictionary.Add throw in Awake.
	/// </summary>
	[System.Serializable]
	public class MapOfSprite
	{
		public string name;
		public Sprite sprite;
		
	}
	
	[Header("吃蝴蝶时碎末")]
	public GameObject m_eatEffect;
	
	private SPAnimStateMgr runAnim;
	
	private SpriteRenderer m_eatRender;
	
	private const string A_LEFT = "left";
	private const string A_RIGHT = "right";
	private const string A_LEFT_EAT = "left_eat";
	private const string A_RIGHT_EAT = "right_eat";
	
	Dictionary<string,Sprite> m_MapOfSprite;

	protected override void Awake()
	{
		base.Awake();
		
		runAnim = new SPAnimStateMgr(m_selfAnim);
		runAnim.RunStateAnimAdd(new string[]{A_IDLE,A_RUN,A_EAT,A_LEFT,A_RIGHT,A_LEFT_EAT,A_RIGHT_EAT},0);
		
		runAnim[A_RUN].addStateEvent(0,BeforeCatching);
		runAnim[A_LEFT_EAT].addStateEvent(0,BeforeCatching);
		runAnim[A_RIGHT_EAT].addStateEvent(0,BeforeCatching);
		
		runAnim[A_RUN].addStateEvent(1,AfterCatching);
		runAnim[A_LEFT_EAT].addStateEvent(1,AfterCatching);
		runAnim[A_RIGHT_EAT].addStateEvent(1,AfterCatching);
		
		runAnim[A_EAT].addStateEvent(0,()=>
		{
			IWSound.sheji_chi();
			m_HandCatch = false;
			
			// The name is read before the broadcast, because GL05_mgr's EatOne handler destroys
			// that object.
			string eatObjectName = m_CatchObject.name;
			Broadcast(GL05_ID.EatOne.Id(), m_CatchObject.gameObject);
			
			m_eatRender.gameObject.SetActive(true);
			// A caught object whose name has no entry makes this indexer throw.
			m_eatRender.sprite = m_MapOfSprite[eatObjectName];
			WaitGoToDoing(0.8f,()=>
			{
				m_eatRender.gameObject.SetActive(false);
				PlayIdle(m_PreDir,1);
				Broadcast(GL05_ID.EatOneComplete.Id());
				InitEatEffect();
				
				// r is 0, 1 or 2, so exactly one of the three laughs plays.
				int r = Random.Range(0,100000) % 3;
				if(r == 0)
				{
					IWSound.sheji_hahaha1();	
				}
				if(r == 1)
				{
					IWSound.sheji_hahaha2();	
				}
				if(r == 2)
				{
					IWSound.sheji_hahaha3();	
				}
			});
			
		});
		
		// The renderer is created after the lambda is registered; the lambda only reads it when
		// the eat event fires later.
		m_eatRender = m_eatObject.AddComponent<SpriteRenderer>();
		
		m_MapOfSprite = new Dictionary<string, Sprite>();
		foreach(var item in m_eatSprites)
		{
			m_MapOfSprite.Add(item.name, item.sprite);
		}
		
		EventListener.Add(GL05_ID.BeforeGameCOmplete.Id(), e=>HideSelf());
	}
	
	void BeforeCatching()
	{
		IWSound.sheji_gongji();
	}
	
	void AfterCatching()
	{	
		if(m_HandCatch)
		{
			runAnim[A_EAT].Play();
		}else{
			IWSound.sheji_shibai();
			PlayIdle(m_PreDir,1);	
		}
	}
	
	void InitEatEffect()
	{
		// Minus forward puts the effect 1 unit nearer the camera on z; each copy is destroyed
		// after 2 s.
		GameObject eff = Instantiate(m_eatEffect,
		                             transform.position - Vector3.forward,
		                             Quaternion.identity) as GameObject;
		
		Destroy(eff,2.0f);
	}
	
	public void HideSelf()
	{
		gameObject.SetActive(false);
	}

	public bool IsCatching()
	{
		// While this is true, GL05_input ignores touches, so a strike or meal cannot be
		// interrupted.
		return runAnim[A_RUN].IsRunning() ||
			runAnim[A_EAT].IsRunning() ||
				runAnim[A_LEFT_EAT].IsRunning() ||
				runAnim[A_RIGHT_EAT].IsRunning();
	}


	private bool m_HandCatch;
	private Transform m_CatchObject;
	private int m_PreDir;
	/// <summary>
	/// dir -1, 0 and 1 choose left, centre and right strikes; any other value plays nothing but is
	/// still stored.
	/// </summary>
	public void PlayCathching(bool b_hadCatch,Transform m_catch,int dir = 0)
	{
		if(dir == 0)
		{
			runAnim[A_RUN].Play();
		}
		if(dir == -1)
		{
			runAnim[A_LEFT_EAT].Play();
		}
		if(dir == 1)
		{
			runAnim[A_RIGHT_EAT].Play();
		}
		
		// The caught flag and object are stored here and read later by the strike's event 1 and by
		// the eat event.
		m_HandCatch = b_hadCatch;
		m_CatchObject =  m_catch;
		
		m_PreDir = dir;
		
	}
	
	public void PlayIdle(int dir = 0,float normalizedTime = float.NegativeInfinity)
	{
		// PlayIdle is called every drag frame, so this check stops the idle animation restarting
		// each time.
		if(IsPalyIdle(dir))
		{
			return;
		}
		
		if( dir ==  0)
		{
			runAnim[A_IDLE].Play(normalizedTime);
		}
		if( dir == -1)
		{
			runAnim[A_LEFT].Play(normalizedTime);
		}
		if(dir == 1)
		{
			runAnim[A_RIGHT].Play(normalizedTime);
		}
	}
	public bool IsPalyIdle(int dir)
	{
		if( dir == 0)
		{
			return runAnim[A_IDLE].IsRunning();
		}
		if( dir == -1)
		{
			return runAnim[A_LEFT].IsRunning();
		}
		if( dir == 1)
		{
			return runAnim[A_RIGHT].IsRunning();
		}
		
		return false;
	}
}
