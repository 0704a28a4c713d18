/*
 * On event 211 moves to the event's first parameter, the popped bubble's position, and emits one
 * particle from m_System.
 */
using UnityEngine;

public class GL08_SoundNote :MT_Base {
	public ParticleSystem m_System;
	#region 状态


	#endregion	
	#region 基本逻辑

	protected override void Awake ()
	{
		base.Awake ();
		EventListener.Add(211,GameEffect);
	}




	private void GameEffect(IWGameEvent e)
	{
		Vector3 pos = e.GetParameter<Vector3>(0);
		Self.setPosition2D(pos);

		m_System.Emit( 1);
	
	}






	#endregion 
}
