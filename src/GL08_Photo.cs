/*
 * Photo presenter: event 215 activates the blurred background quad and the photo, ignored while
 * the quad is already active, and runs GL08_Photo_MohuState with GL08_Photo_PassPhotoState as its
 * parent; TellCompletePhoto broadcasts 300 when the photo has landed.
 */
using UnityEngine;

public class GL08_Photo : MT_Base
{
	[Header("模糊背景")]
	public GameObject Quad;

	[Header("照片")]
	public GameObject Photo;

	[Header("有没有使用Shader高斯模糊")]
	public bool m_UsedShader=true;

	#region 状态
	
	public class SCState:SCDecoratorState
	{
		protected GL08_Photo Itself;
		public override void Enter (SCTouchObject target)
		{
			Itself = target as GL08_Photo;
			base.Enter (target);
		}

	}
	#endregion	
	public void TellCompletePhoto()
	{
		Broadcast(300);

	}






	#region 基本逻辑
	protected override void Awake ()
	{
		base.Awake ();

		EventListener.Add(215,GamePhoto);

	}
	protected override void Start ()
	{
		base.Start ();
		if(m_UsedShader)
		{
			// orthographicSize is half the view height, so size 5 at aspect 1.6 gives a 16 by 10
			// quad covering the screen.
			float sizeY= Camera.main.orthographicSize;
			float sizeX = sizeY* Camera.main.aspect;
			
			Quad.transform.localScale = new Vector3(sizeX* 2,sizeY*2,1);
		}

	}

	private void GamePhoto(IWGameEvent e)
	{
		if(Quad.activeSelf)
		{
			return;
		}
		Quad.SetActive(true);

		Photo.SetActive(true);

		if(m_UsedShader)
		Quad.renderer.material.SetVector("resolution",new Vector4 (Screen.width,Screen.height ,0,0));
		
		SCDecoratorState first = new GL08_Photo_PassPhotoState();
		SCDecoratorState second = new GL08_Photo_MohuState();
		second.setParent(first);

		MainFSM.ChangeState(second);
		
		

	}



	

	#endregion 
}
