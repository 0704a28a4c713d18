/*
 * Heart fade-out state: over one second it slides the heart from TargetShowPosition to
 * TargetShowPosition02, eases the sprite's local offset back to zero and fades alpha from 1 to 0,
 * then hides the sprite, clears the FSM state and plays a sound.
 */
using UnityEngine;

public class GL08Hear_FadeOut : GL08_heart.SCState
{
	Vector3 begin;
	Vector3 end;
	float time;
    public override void Enter(SCTouchObject target)
    {
        IWSound.qiuhun_hongxin_xiaoshi();

        begin = Target.TargetShowPosition ;
        end = Target.TargetShowPosition02 ;



    }
    public override void Execute(SCTouchObject target)
    {
        time += Time.deltaTime ;

        Vector3 pos = begin+ (end- begin)*  Mathf.Clamp01(time);

        Target.Self.setPosition2D ( pos);


		Vector3 p = Target.SpriteRendererSelf.transform.localPosition ;

		Target.SpriteRendererSelf.transform.localPosition =Vector3.Lerp(p,Vector3.zero,Time.deltaTime* 8);



        SCSpriteFadeIn.setSpriteRenderAlpha( Target.SpriteRendererSelf ,1-Mathf.Clamp01(time));
       
		
		if(time >1f)
		{
			Target.SpriteRendererSelf.enabled =false;
            Target.MainFSM.ChangeState(null);

            IWSound.qiuhun_daiji_xiushe();
		}

    }
}
