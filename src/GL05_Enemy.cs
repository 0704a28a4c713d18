/*
 * Wandering insect. The Init event puts it in FreeState, where it moves toward a destination at a
 * random speed. It picks a new random world point when it arrives or after 8 s. Animator speed
 * follows movement speed, and the x scale is flipped to face the direction of travel. Objects
 * whose name contains "GL07_Bee" also start a looping sound.
 */
using UnityEngine;

public class GL05_Enemy : MT_Base {

	
	private Animator mAnimator;
	
	private AudioSource sound;
	
	protected override void Awake()
	{
		base.Awake();
		
		EventListener.Add(GL05_ID.Init.Id(), (e)=>
		{
			MainFSM.ChangeState(new FreeState());
		});
		
		mAnimator= transform.GetChild(0).GetComponent<Animator>();
	}
	
	void PlaySound()
	{
		IWSound.sheji_mifen (this.gameObject);
		if(!sound)
		{
			// The AudioSource is looked up once and cached.
			sound = this.gameObject.audio;
		}
		sound.loop = true;	
		// Playing only when not already playing keeps repeated calls from restarting the loop.
		if(!sound.isPlaying)
		{
			sound.Play();
		}
	}
	void ExitSound()
	{
		if(sound)
		{
			sound.Stop();
		}
	}
	
	
	#region states

	private class StateClass : SCBaseState<GL05_Enemy>
	{
		
	}
	
	private class FreeState : StateClass
	{
		
		float runtime = 0;
		Vector3 des;
		float speed = 1;
		
		public override void Enter(SCTouchObject target)
		{
			base.Enter(target);
			
			// The first destination is the current position, so the first Execute reaches it and
			// ResetRun picks a real target.
			des = Target.transform.position;
			
			if(Target.name.Contains("GL07_Bee"))
			{
				Target.PlaySound(); 
			}
		}
		
		public override void Execute(SCTouchObject target)
		{
			
			runtime +=Time.deltaTime;
			
			Target.transform.position  = Vector3.MoveTowards(Target.transform.position,des,Time.deltaTime * speed);
			
			// The 8 s limit forces a new target even if the destination is never reached exactly.
			if(Target.transform.position == des || runtime >8.0f)
			{
				ResetRun();
			}
		}
		
		private void ResetRun()
		{
			speed = Random.Range(0.4f,3.0f);
			
			if(speed < 0.8f)
			{
				Target.mAnimator.speed = 1;
			}else{
				// Speeds up to 0.8 keep animation at 1; above that they map linearly to 1 to 1.5,
				// e.g. speed 1.9 gives 1 + (1.1/2.2)*0.5 = 1.25.
				Target.mAnimator.speed = 1 +((speed - 0.8f) /2.2f) * 0.5f;
			}
			
			Vector3 p = GL05_Enemy.getPointInWorld();
			
			if(Target.transform.position.x > p.x)
			{
				Target.transform.localScale = Vector3.one;
			}else
			{
				Target.transform.localScale = new Vector3(-1f,1,1);
			}
			
			// Only x and y are replaced, so the insect keeps its z depth.
			des.x = p.x;
			des.y = p.y;
			
			runtime = 0;
			
		}
	}

	
	
	
	#endregion
	
	static Vector3 getPointInCamera()
	{
		float pWidth = 1;
		float pheight = 1;
		
		IWCamera cameraUI = IWCamera.Instance;
		
		// Adds a 1-unit margin around the camera's half extents, so points may fall just off
		// screen.
		float width = cameraUI.HalfWidth + pWidth;
		float height = cameraUI.HalfHeight + pheight;	 
		
		float mainX = cameraUI.transform.position.x;
		float mainY = cameraUI.transform.position.y;
		
		return new Vector3(Random.Range((mainX-width),(mainX+width)) , Random.Range((mainY-height),(mainY+height)), 0);
		
	}	
	
	static Vector3 getPointInWorld()
	{
		return new Vector3(Random.Range(-9.2f,9.2f) , Random.Range(-4.8f,4.8f),0);
	}

}
