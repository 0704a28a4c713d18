/*
 * Takes an in-game photo: EnterRenderPhoto stores two callbacks and starts GL10GamePhoto_Light, a
 * white flash whose alpha follows m_LightCurver for a third of a second. The flash then clears the
 * FSM and starts StartToTakePhotos, which waits for the frame's end, renders Camera.main into a
 * temporary texture bound to m_ShowMaterial as _Other, shows the photo and frame, calls late, and
 * tweens the frame in before calling doing. Exit tweens the frame back.
 */
using UnityEngine;
using System.Collections;
using System;
using Holoville.HOTween;

public class GL10GamePhoto : MT_Base
{
	[Header("照相机")]
    public Camera m_MainCamera;

	[Header("显示照片")]
	public GameObject m_ShowPhoto;

	[Header("显示相框")]
	public GameObject m_ShowPhotoframe;

	[Header("显示材质")]
	public Material m_ShowMaterial;

	[Header("拍照闪光")]
	public GameObject m_WhiteColor;

	[Header("闪光曲线")]
	public AnimationCurve m_LightCurver;


	private RenderTexture m_TempRenderTexture;

	/// <summary>
	/// latePhotoDoing runs right after the capture and afterPhotoDoing when the frame tween ends;
	/// both are invoked without null checks.
	/// </summary>
	private Action afterPhotoDoing;
	private Action latePhotoDoing;

	private Vector3 srcPosition;


	#region 对外接口
	
	//隐藏退出
	public void Exit()
	{

		HOTween.To(m_ShowPhotoframe.transform,0.8f, new TweenParms().
		           Prop("position",srcPosition).
		           Ease(EaseType.EaseInBack));

	}
	/// <summary>
	/// 入口函数
	/// </summary>
	/// <param name="late">图片截取好后迟后的做的事情（这样才会真）.</param>
	/// <param name="doing">Doing.</param>
	public void EnterRenderPhoto(Action late ,Action doing )
	{
		latePhotoDoing = late;
		afterPhotoDoing = doing;

		MainFSM.ChangeState(new GL10GamePhoto_Light());
	}

    #endregion

	private IEnumerator StartToTakePhotos()
	{
		yield return new WaitForEndOfFrame();
		
		
		m_MainCamera =  Camera.main;
		
		
		// The texture is 1.5 screen heights wide, e.g. 1080 by 720 for a 720-pixel-high screen.
		int W = Screen.height;
		
		// Releases the previous capture so repeated photos don't hold several temporary textures.
		if(m_TempRenderTexture)
			RenderTexture.ReleaseTemporary(m_TempRenderTexture);
		m_TempRenderTexture = RenderTexture.GetTemporary((int)(W*1.5f),W);
		
		m_ShowMaterial.SetTexture("_Other",m_TempRenderTexture);
		
		
		// Saves the active target and restores it, with the camera's targetTexture cleared, so
		// later frames draw to the screen again.
		RenderTexture mTempActive = RenderTexture.active;
		
		RenderTexture.active = m_TempRenderTexture;
		
		m_MainCamera.targetTexture = m_TempRenderTexture;
		
		
		m_MainCamera.Render();
		
		
		
		
		
		m_MainCamera.targetTexture = null;
		RenderTexture.active = mTempActive;
		
		
		m_ShowPhoto.SetActive(true);
			
		m_ShowPhotoframe.SetActive(true);
		
		//特效和音乐
		latePhotoDoing();

		Vector3 p = SCHelper.GetPosition2D(m_ShowPhotoframe.transform,0,0);
		TweenParms para = new TweenParms().
			Prop("position",p).
			Ease(EaseType.EaseOutBack).OnComplete((TweenEvent d)=>
          {
			afterPhotoDoing();
			});
		
		
		HOTween.To(m_ShowPhotoframe.transform,0.35f, para);

		



	}

    protected override void Awake()
    {
        base.Awake();

        // Exit tweens back to this position.
        srcPosition = m_ShowPhotoframe.transform.position;

    }

	protected override void OnDisable ()
	{
		base.OnDisable ();

		if(m_TempRenderTexture)
			RenderTexture.ReleaseTemporary(m_TempRenderTexture);

		m_TempRenderTexture = null;
		
		

	}

	#region 状态

    //照片状态
	protected class GL10GamePhoto_Light:SCBaseState<GL10GamePhoto>
	{
		private float time ;
		private Color c;
		SpriteRenderer sp;

		public override void Enter (SCTouchObject target)
		{
			sp = Target.m_WhiteColor.GetComponent<SpriteRenderer>();

			c= sp.color;

			sp.gameObject.SetActive(true);
			IWSound.zhuangban_zhaoxiang();
		}
		public override void Execute (SCTouchObject target)
		{
			time += Time.deltaTime* 3;
			
			c.a = Target.m_LightCurver.Evaluate( Mathf.Clamp01(time));
			
			sp.color = c;
			
			if (time > 1f) 
			{
				// Hidden before the capture starts, so the flash is not rendered into the photo.
				Target.m_WhiteColor.SetActive(false);
				
				Target.MainFSM.ChangeState(null);
				
				Target.StartCoroutine(Target.StartToTakePhotos());
			}
		}
	}

	#endregion


}
