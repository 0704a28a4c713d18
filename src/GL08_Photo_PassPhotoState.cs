/*
 * Over half a second brings the photo from its local position to the local origin while turning it
 * one full turn about z, then calls TellCompletePhoto.
 */
using UnityEngine;
/// <summary>
/// 照片返回
/// </summary>
public class GL08_Photo_PassPhotoState : GL08_Photo.SCState
{
	Vector3 beginPos;
	Vector3 endPos;


	Vector3 beginAngle;
	float time;
	public override void Enter (SCTouchObject target)
	{

		base.Enter (target);

		beginPos = Itself.Photo.transform.localPosition;
		endPos = Vector3.zero;

		beginAngle= Itself.Photo.transform.localEulerAngles;
		//sound
		IWSound.qiuhun_zhaopian();
	}
	public override void Execute (SCTouchObject target)
	{
		base.Execute (target);

		
		if(time > 1f )
		{

			return ;
		}
		time += Time.deltaTime*2 ;

		Itself.Photo.transform.localPosition = beginPos + (endPos- beginPos)* Mathf.Clamp01(time);

		// E.g. at time 0.5 the photo is 180 degrees from its start angle.
		Itself.Photo.transform.localEulerAngles = beginAngle- Vector3.forward *( 360 * Mathf.Clamp01(time));
		

		// Runs once: on later frames the guard above returns first.
		if(time > 1f )
		{
            
            Itself.TellCompletePhoto();
			
		}
		
	}
}
