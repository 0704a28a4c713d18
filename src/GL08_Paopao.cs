/*
 * Runs the number-bubble game. Event 201 starts a coroutine that spawns 50 consecutive numbers,
 * highest first, one every 0.1 s, then broadcasts 203. On event 202 the tapped bubble is looked
 * up; only the last in m_Paopaos, the lowest number, can be popped: it is destroyed, 211 and 210
 * are broadcast and a note plays, while any other tapped bubble shakes. Event 210 broadcasts 204
 * and 212 once the list is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GL08_Paopao : MT_Base 
{
	[Header("泡泡弹出的曲线")]
	public AnimationCurve mPaoShowCurver;

    [Header("泡泡点错的曲线")]
    public AnimationCurve mPaoPaoError;

    [Header("泡泡的判断半径")]
    public float mColliserWidth=0.8f;

	
	#region 状态
	public class SCState:SCBaseState<GL08_Paopao>
	{
		
	}
	#endregion

	//泡泡任务
	private List<GameObject> m_Paopaos=new List<GameObject>();

	


	#region 基本逻辑
	protected override void Awake ()
	{
		base.Awake ();
		EventListener.Add(201,GameInit);
		EventListener.Add(202,GameInput);
        EventListener.Add(210, GameCheckComplete);


	}
	private void GameInit(IWGameEvent e)
	{
		



		 StartCoroutine( showPaoPaoProcess());
	}
	private void GameInput(IWGameEvent e)
	{
		
		Vector3 canv = e.GetParameter<Vector3>(0);
		int index=-1;
		GameObject Gob=null;
		int i = m_Paopaos.Count;
		// Scans from the end, so where colliders overlap the bubble added last wins.
		while (i-->0)
		{
			
			GameObject G= m_Paopaos[i];

            if (G.collider2D.OverlapPoint(canv))
			{
				index=i;
				Gob =G;
				break;
			}
		}

		if(index>-1)
		{
			int len= m_Paopaos.Count-1;

			if(Gob == m_Paopaos[len])
			{
				m_Paopaos.RemoveAt(len);
				Destroy(Gob);

            // Destroy takes effect after this update, so Gob's transform can still be read.
            Broadcast(211,Gob.transform.position,Gob.transform.localScale); //播放特效
            Broadcast(210);

			GL08_Music.Instance.PlayNote();//音乐


				// Reveals the last five remaining bubbles, the next lowest numbers; e.g. with 10
				// left it messages indices 9 down to 5, and with 3 left indices 2 to 0.
				int k=len;
				int another = k-5;
				another =  another>0 ?another : 0 ;
				while (k-->another)
				{
					m_Paopaos[k].SendMessage("ShowNumberFromAlpha",SendMessageOptions.DontRequireReceiver);
				}
				
				
			}
			else
			{
				Gob.SendMessage("ClickError",SendMessageOptions.DontRequireReceiver);


				//吹的声音
				IWSound.qiuhun_paopao_doudong();
			}
		}



		

	}

	private void GameCheckComplete(IWGameEvent e)
	{



		if(m_Paopaos.Count<=0)
		{
			Broadcast(204);


			Broadcast(212);

		}


	}

	#endregion 
	
	private IEnumerator showPaoPaoProcess()
	{
		// min is 0 to 48, so numbers run from min up to min+49, at most 97.
		int min = Random.Range(0,49);
		int max = min+50 ;
        float depth = -1;







        int i = max;
        while (i-- > min)
        {
            GameObject G = GL08_res.Single.getNumberFromInt(i) ;
            G.transform.position = GL08_InitRect.Single.getPositionForRandomPaopao();
            CircleCollider2D circle = G.AddComponent<CircleCollider2D>();

            circle.radius = mColliserWidth;
            circle.isTrigger = true;

            G.transform.parent = this.transform;
            Vector3 TP = G.transform.localPosition;
            TP.z = depth;
            G.transform.localPosition = TP;

            depth -= 0.01f;

            // Lower numbers are larger: i = max-1 gives 0.51, i = min gives 1.0.
            float scale = 0.5f + Mathf.Abs(i - max) * 1f / Mathf.Abs(max - min) * 0.5f;


            GL08_Pao Paoscript = G.AddComponent<GL08_Pao>();
            Paoscript.mCurver = mPaoShowCurver;
            Paoscript.mErrorcurver = mPaoPaoError;

            Paoscript.mTargetScale = scale;

            // Only the six lowest numbers, min to min+5, start with their number visible.
            if (i > min + 5)
            {
                Paoscript.isNeedToHideNumber = true;
            }

            m_Paopaos.Add(G);

            yield return new WaitForSeconds(0.1f);
        }
		
		Broadcast(203);
	}

	

	
	
}
