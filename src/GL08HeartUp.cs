/*
 * Moves the heart toward TargetShowPosition by Time.deltaTime each frame and switches to
 * GL08Hear_FadeOut when it reaches the target exactly.
 */
using UnityEngine;

public class GL08HeartUp : GL08_heart.SCDES
{
	Vector3 end ;

	public override void Enter (SCTouchObject target)
	{
		base.Enter (target);

		end = Itself.TargetShowPosition;
		// Uses the heart's own depth so the exact equality check can succeed.
		end.z= Itself.Self.getPositionDepth();
	}
	public override void Execute (SCTouchObject target)
	{
		base.Execute (target);

		Itself.Self.MoveTowardsPosition( end, Time.deltaTime * 1);

		if (Itself.Self.Position == end)
		{
			Target.MainFSM.ChangeState(new GL08Hear_FadeOut());
		}
	}
}
