/*
 * Turns one jigsaw picture into playable pieces: each child of its "model" child gets a GL02_Block
 * and a trigger BoxCollider2D, and is kept in m_ListChild. A coroutine then brings the pieces in
 * stages and finishes by sorting their depth. Each piece reports back through MSGCompleteOne and
 * is removed. When the list is empty, the GL02_Mgr passed to OnEnterSelf is told the picture is
 * done. The static helpers give random scatter positions and rotations for the pieces.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GL02_BlockManager : GL02_Base{
	
	GL02_Mgr g_manager;
	
	private List<GL02_Block> m_ListChild = new List<GL02_Block>();
	
	public void OnEnterSelf(GL02_Mgr mgr)
	{
		this.g_manager = mgr;
	}
	public void OnExitSelf()
	{
		// The finished picture is not destroyed; it is moved 10 units up, out of the play area.
		this.transform.position = Vector3.up * 10;
	}
	protected override void Start () {
		
		Transform modelf = transform.Find("model");
		
		foreach(Transform item in modelf)
		{
			GameObject piece = item.gameObject;
			GL02_Block block = piece.AddComponent<GL02_Block>();
			BoxCollider2D col  = piece.AddComponent<BoxCollider2D>();
			col.isTrigger = true;

			m_ListChild.Add(block);
		}
		transform.position = Vector3.zero;
		
		StartCoroutine(ContinueToSend());
	}
	
	
	IEnumerator ContinueToSend()
	{
		foreach(GL02_Block item in m_ListChild)
		{
			item.OnBeforeShow();
		}
		
		// All pieces get OnBeforeShow first; after 0.3 s they enter one at a time, 0.2 s apart
		// with a sound each, and only then are all made touchable together.
		yield return new WaitForSeconds(0.3f);
		
		foreach(GL02_Block item in m_ListChild)
		{
			item.ReadyBeginPlay(this);	
			IWSound.pingtu_pingtukuai_jinru();
			yield return new WaitForSeconds(0.2f);
		}
		yield return new WaitForSeconds(0.2f);
		foreach(GL02_Block item in m_ListChild)
		{
			item.BeginToTouchPlay();
		}
		
		// Depth is assigned once the pieces have become touchable.
		SortBlockDepth();
	}
	
	public void SortBlockDepth()
	{
		// DepthComparer orders pieces by ascending z, so the depths assigned below keep their
		// existing front-to-back order.
		m_ListChild.Sort(new DepthComparer());
		
		int max = m_ListChild.Count;
		
		// max-- is tested before it decrements, so the body sees Count-1 down to 0; with 3 pieces,
		// indexes 2, 1, 0 get -0.48, -0.49 and -0.5.
		while( max -- >0)
		{
			m_ListChild[max].TellDepthChanged(-0.5f + max * 0.01f);
		}
	}
	
	
	
	
	public void MSGCompleteOne(GL02_Block t)
	{
		// Removing a piece that is no longer in the list leaves the count unchanged.
		m_ListChild.Remove(t);
		
		if(m_ListChild.Count <= 0)
		{
			if(Debug.isDebugBuild){
				Debug.Log("完成拼图");
			}
			
			// Without a manager, a completed picture only logs in debug builds.
			if(g_manager){
				g_manager.MSGComplete(this);
			}
		}else{
			
		}
	}
	
	public static Vector3 getRandomPos()
	{
		// The 0.1 margin keeps positions just inside the camera's half extents.
		float width = IWCamera.Instance.HalfWidth - 0.1f;
		float height = IWCamera.Instance.HalfHeight - 0.1f;
		
	
		// The int overload excludes 4, so type is 0 to 3; each case picks a band outside the
		// central area of x ±2.83 and y ±1.98.
		int type = Random.Range(0,4);
		switch( type ){
		case 0:
			return new Vector3(Random.Range(-width,-2.83f),Random.Range(-2f,2f),0);
		case 1:
			return new Vector3(Random.Range(2.83f,width),Random.Range(-2f,2f),0);
		case 2:
			return new Vector3(Random.Range(-2.83f,2.83f),Random.Range(1.9f+0.08f,height),0);
		default:
			return new Vector3(Random.Range(-2.83f,2.83f),Random.Range(-height,-1.9f-0.08f),0);
		}
		//左，右，上，下
	}
	
	public static Vector3 getRandomV()
	{
		// The int range gives whole degrees from 0 to 359 about the z axis.
		return new Vector3(0, 0, Random.Range(0,360));
	}
	
	
	protected class DepthComparer : IComparer<GL02_Block>
	{
		public DepthComparer()
		{
		}
		
		public int Compare(GL02_Block x, GL02_Block y)
		{
			// Only the sign of the z difference is returned, so near-equal depths still order
			// correctly.
			float dis = x.Self.thisself.position.z - y.Self.thisself.position.z;
			if( dis  > 0 ){
				return 1;
			}else if ( dis < 0 ){
				return -1;
			}else{
				return 0;
			}
		}

	}
	
	
}
