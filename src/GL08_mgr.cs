/*
 * Scene manager: Start broadcasts 201 after half a second, which starts the bubble game, and event
 * 300, sent when the photo has landed, calls IWGameFullScreenEffect.Holder(-1) and plays a sound.
 * The 201, 212 and 213 handlers are empty.
 */
using UnityEngine;

public class GL08_mgr :MT_Base<GL08_mgr>
{

	#region 状态

	#endregion	
	#region 基本逻辑

	protected override void Awake ()
	{
		base.Awake ();
		EventListener.Add(201,GameInit);
		EventListener.Add(212,GameFireworksEffect);
		EventListener.Add(213,GameFireWorksEffectEnd);
        EventListener.Add(300, GameComplete);
	}


	protected override void Start ()
	{
		base.Start ();
        WaitGoToDoing(0.5f, () =>
        {
            Broadcast(201);
        });

	}


	
	private void GameInit(IWGameEvent e)
	{
		 
	}



	private void GameFireworksEffect(IWGameEvent e)
	{


		


	}



	private void GameFireWorksEffectEnd(IWGameEvent e)
	{




	}

    private void GameComplete(IWGameEvent e)
    {
        IWGameFullScreenEffect.Holder(-1);
        IWSound.qiuhun_qingzhu();
    }

	


	#endregion 
}
