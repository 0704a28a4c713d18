/*
 * Heart entry: over one second it moves the heart from BeginShowPosition to EndShowPosition while
 * scale and alpha rise from 0 to 1, then makes GL08HeartUp, with GL08HeartLeftRight set as its
 * parent, the current state.
 */
using UnityEngine;

public class GL08HeartShowState : GL08_heart.SCState
{
	Vector3 begin;
	Vector3 end;
	float time;
	public override void Enter (SCTouchObject target)
	{
		IWSound.qiuhun_hongxin_chuxian();
        Target.SpriteRendererSelf.enabled =true ;
		begin = Target.BeginShowPosition ;
		end = Target.EndShowPosition ;



	}
	public override void Execute (SCTouchObject target)
	{
		time +=  Time.deltaTime ;

		Vector3 pos = begin+ (end- begin)*  Mathf.Clamp01(time);

		Target.Self.setPosition2D ( pos);
		Target.Self.setScale2D ( Mathf.Clamp01(time));

		SCSpriteFadeIn.setSpriteRenderAlpha( Target.SpriteRendererSelf ,Mathf.Clamp01(time));

		if(time >1f)
		{
			GL08_heart.SCDES s = new GL08HeartLeftRight();
			GL08_heart.SCDES s2= new GL08HeartUp();
			s2.setParent( s);
			Target.MainFSM.ChangeState(s2);
		}
	}
}
