/*
 * Mantis aiming input. Pressing shows the blue sight and records the camera's start position.
 * Dragging pulls the camera toward the pointer at m_fllowSpeed, clamped to m_canMoveRect, and
 * moves the sight by the part of the motion the clamp removed. Releasing makes the mantis strike
 * with whether the sight is red and what it covers. Every update, Sight.HandleJudge tests enemy
 * children against the active sight's collider and turns the sight red on the first overlap. Input
 * is gated by the OpenInput/CloseInput events, UI hover and an ongoing strike.
 */
using UnityEngine;

public class GL05_input : MT_Base  <GL05_input>  {
	
	[System.Serializable]
	public class Sight
	{
		[Header("蓝红准星")]
		public GameObject m_blueSight;
		public GameObject m_redSight;
		
		
		/// <summary>
		/// True from BeginShowBlue until HideSight; the drag and release branches need it.
		/// </summary>
		public bool CanTouch{get;private set;}
		
		GameObject m_whoLight;
		
		Transform m_catch;
		
		Transform Parent;
		
		public void BeginShowBlue()
		{
			Parent = m_blueSight.transform.parent;
			// Each new press recentres the sight, keeping its z.
			Parent.localPosition = new Vector3(0, 0, Parent.localPosition.z);
			
			CanTouch = true;
			m_whoLight = m_blueSight;
			m_whoLight.SetActive(true);
		}
		public void HideSight()
		{
			CanTouch = false;
			
			m_whoLight = null;
			
			m_blueSight.SetActive(false);
			m_redSight.SetActive(false);
		}
		
		public void MoveSight(Vector3 dis)
		{		
			// After HideSight m_whoLight is null, so moves are ignored until the next press.
			if(m_whoLight)
			{
				dis.z = Parent.localPosition.z;
				Parent.localPosition = dis;
			}
		}
		
		public bool IsRed()
		{
			return m_redSight.activeSelf;
		}
		
		public Transform CatchObject()
		{
			return m_catch;
		}
		
		public void HandleJudge(Transform node)
		{
			if(!m_whoLight)
			{
				return;
			}
			
			// Uses the collider of whichever sight is active; only direct children of node are
			// tested, and the first overlap wins.
			Collider2D judge = m_whoLight.collider2D;

			foreach(Transform item in node)
			{
				if(judge.OverlapPoint(item.position))
				{
					OnHit(item);
					return;
				}
			}
			
			// With no overlap the sight goes back to blue and the caught object is cleared.
			OnHitNone();
		}
		private void OnHit(Transform who)
		{
			m_blueSight.SetActive(false);
			m_redSight.SetActive(true);
			
			m_whoLight = m_redSight;
			
			m_catch = who;
			
		}
		private void OnHitNone()
		{
			m_redSight.SetActive(false);
			m_blueSight.SetActive(true);
			m_whoLight = m_blueSight;
			
			m_catch = null;
		}
	}
	
	
	[Header("跟随的速度")]
	[Range(0,50)]
	public float m_fllowSpeed = 0.5f;

	public Sight mSight;

	
	[Header("螳螂")]
	public GL05_Mantis m_MantisPlayer;

	protected Vector3 m_preFrameTouchPosition;
	private Vector3 m_tempFrameDistance;
	private Vector3 m_tempSrcPostion;

	private Transform mCameraNode;
	private bool m_IsTouchUse;

	private Rect m_canMoveRect, m_allMoveRect;
	
	private Vector3 m_followPosition;
	
	private Transform m_EnemyNode;

	#region 生命周期
	
	protected override void Awake()
	{
		base.Awake();
		
		mCameraNode = Camera.main.transform;
		
		EventListener.Add(GL05_ID.OpenInput.Id(),e=>m_IsTouchUse = true);
		EventListener.Add(GL05_ID.CloseInput.Id(),e=>{
			if(m_IsTouchUse)
			{
			}
			m_IsTouchUse=false;
		});
		
	}
	
	
	protected override void Start()
	{
		base.Start();
		
		float orthographicSize = Camera.main.orthographicSize;
		
		float cameraWidth  = Camera.main.aspect * orthographicSize;
		
		// The whole scene is 19.2 by 9.6 units centred on the origin.
		m_allMoveRect = new Rect(-9.6f,- 4.8f, 9.6f  * 2 ,  4.8f * 2 );
		
		
		// Shrinks the scene by the camera's half extents so the view stays inside it; e.g. size
		// 4.8 and aspect 1.5 give x from -2.4 to 2.4 and y fixed at 0.
		m_canMoveRect = new Rect(m_allMoveRect.xMin + cameraWidth , m_allMoveRect.yMin + orthographicSize , m_allMoveRect.width - cameraWidth * 2, m_allMoveRect.height - orthographicSize* 2) ;
		
		
		m_EnemyNode = GameObject.Find("res").transform;
	}

	
	public override void OnUpdate()
	{
		if(!IsIWGameRunning())
		{
			return;
		}
		
		base.OnUpdate ();
		
		UpdateInput();
		
		UpdateJudgeInrect();
	}

	private void UpdateJudgeInrect()
	{
		// Judging runs every frame; HandleJudge returns at once when no sight is shown.
		mSight.HandleJudge(m_EnemyNode);
	}
	void UpdateInput()
	{
		if(!m_IsTouchUse)
		{
			return;
		}
		if(UICamera.isOverUI)
		{
			return;
		}
		
		if(m_MantisPlayer.IsCatching())
		{
			return;
		}
		
		
		
		bool IsSendInput = false;
		
		if(Input.GetMouseButtonDown(0))
		{
			m_preFrameTouchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			mSight.BeginShowBlue();
			
			// Camera movement during the drag is measured from this start position.
			m_tempSrcPostion = mCameraNode.position;
			m_tempFrameDistance = Vector3.zero;
			
			IsSendInput = true;
			
			m_followPosition = m_tempSrcPostion;
		}
		else if(mSight.CanTouch && Input.GetMouseButton(0)) 
		{
			Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			p.z = m_tempSrcPostion.z; 
			
			// The follow point moves at most deltaTime*m_fllowSpeed per frame, so the camera lags
			// behind the pointer.
			m_followPosition = Vector3.MoveTowards(m_followPosition,p,Time.deltaTime * m_fllowSpeed);
			
			m_tempFrameDistance = m_followPosition - m_tempSrcPostion;
			
			Vector3 scrpPos = (m_tempSrcPostion + m_tempFrameDistance);
			
			
			
			scrpPos.x = Mathf.Clamp(scrpPos.x,m_canMoveRect.xMin , m_canMoveRect.xMax);
			scrpPos.y = Mathf.Clamp(scrpPos.y,m_canMoveRect.yMin , m_canMoveRect.yMax);
			
			mCameraNode.position = scrpPos;
			
			/// 洞穴的准星位置应该补偿镜头移动量
			
			Vector3 spirit = (m_tempFrameDistance - (scrpPos - m_tempSrcPostion));
			
			m_MantisPlayer.PlayIdle(DIR);
			
			mSight.MoveSight(spirit);
			
			m_preFrameTouchPosition = p;
			
			IsSendInput = true;
		}
		else if(mSight.CanTouch && Input.GetMouseButtonUp(0)) 
		{
			
			// This must come before HideSight, which deactivates the red sight and so would make
			// IsRed false.
			m_MantisPlayer.PlayCathching(
				mSight.IsRed(),
				mSight.CatchObject(),
				DIR);
			
			mSight.HideSight();
			
			if(!mSight.IsRed())
			{
				//missed
			}
			
			IsSendInput = true;

		}
		
		// A frame with no press, drag or release hides the sight; the early returns above skip
		// this.
		if(!IsSendInput)
		{
			mSight.HideSight();
		}
		
	}
	#endregion
	#region tools
	int DIR
	{
		get
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			// World x beyond ±4.8 aims the mantis left (-1) or right (1); between those it aims
			// centre (0).
			if(pos.x < -4.8f)
			{
				return -1;
			}else if(pos.x > 4.8f){
				return 1;
			}else{
				return 0;
			}
		}
	}
	#endregion
}
