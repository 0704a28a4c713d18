/*
 * On Start runs the "animation" state through SPAnimStateMgr and attaches two sound events to it,
 * at 0 and at 0.7.
 */
using UnityEngine;

public class GL08_tree :MT_Base
{

	private SPAnimStateMgr runAnim;

	#region 状态

	#endregion	
	#region 基本逻辑

	protected override void Start ()
	{
		base.Start ();

		runAnim = new SPAnimStateMgr(gameObject);
		runAnim.RunStateAnimAdd (new string[] {"animation"}, 0);


		runAnim["animation"].addStateEvent(0, () => {
			IWSound.qiuhun_shumu_yaohuan();});
		runAnim["animation"].addStateEvent(0.7f, () => {
			IWSound.qiuhun_maotouyin();});


	}

	#endregion 
}
