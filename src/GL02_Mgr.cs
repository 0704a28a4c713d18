/*
 * Runs a sequence of three jigsaw pictures, named in m_Pintu, under the "Game02" object. Awake
 * starts the first one after 0.5 s. Each completed picture increments game_Point and plays the
 * G2Effect coroutine, if present, before the next one starts. OnBeginGame ends with the
 * celebration once all pictures are done. Otherwise it moves the old picture away and attaches a
 * new GL02_BlockManager to the next one.
 */
using UnityEngine;

public class GL02_Mgr : GL02_Base<GL02_Mgr> {

	GameObject mGame02Root;
	
	int game_Point;
	int game_maxPoint;
	
	string[] m_Pintu = new string[]
	{
			"Pintu1",
			"Pintu2",
			"Pintu3"
	};
	
	GL02_BlockManager currentBlockManager;
	
	G2Effect m_G2Effect;
	
	public void MSGComplete(GL02_BlockManager mgr)
	{
		
		game_Point ++;
		if(m_G2Effect){
			StartCoroutine(m_G2Effect.beginToPlay(OnBeginGame));
		}else{
			OnBeginGame();	
		}
		
		
	}
	
	#region 重写生命周期
	protected override void Awake()
	{
		base.Awake();
		mGame02Root = GameObject.Find("Game02");
		
		game_Point = 0; 
		game_maxPoint = m_Pintu.Length;
		// G2Effect is added to an object found by the type's own name.
		m_G2Effect = GameObject.Find(typeof(G2Effect).Name).AddComponent<G2Effect>();
		WaitGoToDoing(0.5f,()=>{
			OnBeginGame();
		});
	}
	
	
	

	
	#endregion

	private void OnBeginGame()
	{
		// This check keeps game_Point inside m_Pintu before it is used as an index below.
		if( game_Point >= game_maxPoint){
			if(Debug.isDebugBuild)
			{
				Debug.Log("拼图游戏完成了");
			}
			IWSound.pingtu_qingzhu();
			IWGameFullScreenEffect.Holder(-1,null);
			return;
		}
		
		if(currentBlockManager){
			currentBlockManager.OnExitSelf();
		}
		
		Transform t = mGame02Root.transform.FindChild(m_Pintu[game_Point]);
		currentBlockManager = t.gameObject.AddComponent<GL02_BlockManager>();
	
		currentBlockManager.OnEnterSelf(this);
		
	}
	
	
}
