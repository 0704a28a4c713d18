/*
 * Shows a popup count digit. Start picks sprites[number], and the run state grows the digit from
 * scale 0 while drifting it up and right, destroying it once the growth passes 1.
 */
using UnityEngine;

public class GL07_Number : MT_Base
{
	public SpriteRenderer	sp;
	public Sprite[]			sprites;

	[System.NonSerialized]
	[HideInInspector]
	public int				number;

	protected override void Start()
	{
		base.Start();

		// The number comes from GL07_Input's touch count of 1 to TouchWaitCount, so sprites needs
		// at least TouchWaitCount+1 entries.
		sp.sprite = sprites[number];
		MainFSM.ChangeState(new GL07_Number_RunState());
	}

	public void	DisSelf()
	{
		Destroy(gameObject);
	}

	public class	State: SCBaseState<GL07_Number>
	{
	}
}

public class	GL07_Number_RunState : GL07_Number.State
{

	float	time; 
	Vector3 pos;

	public override void Enter (SCTouchObject target)
	{
		pos = Target.Self.Position;
	}

	public override void Execute (SCTouchObject target)
	{
		// At a rate of 3.3 the animation lasts about 0.3 s, ending with an offset of about 0.7
		// units on each axis.
		time += Time.deltaTime * 3.3f;
		Target.Self.setScale2D(time);
		Target.Self.Position = pos + new Vector3(0.7f * time, 0.7f * time);
		if(time > 1)
		{
			Target.DisSelf();
			Target.MainFSM.ChangeState(null);
		}
	}
}
