/*
 * Sways the heart sprite sideways: Enter turns the unit xy direction from EndShowPosition toward
 * TargetShowPosition by a quarter turn, and each frame offsets the sprite from its start by twice
 * mLeftRightCurver along it.
 */
using UnityEngine;

public class GL08HeartLeftRight : GL08_heart.SCDES 
{
	private Vector3 sourcePosition;
	private float time ;
	private Vector3 nol;
	public override void Enter (SCTouchObject target)
	{
		base.Enter (target);

		sourcePosition = Itself.SpriteRendererSelf.transform.localPosition;

		nol = Itself.TargetShowPosition - Itself.EndShowPosition;

        nol.z = 0f;

		nol.Normalize();
        // (x, y) becomes (y, -x), e.g. (0, 1) becomes (1, 0).
        nol = new Vector3(nol.y, -nol.x, nol.z);

		

	}
	public override void Execute (SCTouchObject target)
	{
		base.Execute (target);

		time += Time.deltaTime ;

        float k = Itself.mLeftRightCurver.Evaluate(time) * 2;

        Itself.SpriteRendererSelf.transform.localPosition = sourcePosition + k * nol;
	}
}
