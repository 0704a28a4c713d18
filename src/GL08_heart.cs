/*
 * Heart actor: Awake hides its first child's sprite and records the world positions of children
 * target1 and target2, and event 214 starts GL08HeartShowState only while the FSM has no state.
 * The states then run show, rise with sway and fade-out, which clears the FSM, so a later 214 can
 * show the heart again.
 */
using UnityEngine;
/// <summary>
/// 心
/// </summary>
public class GL08_heart :MT_Base 
{
	[Header("左右曲线运动")]
	public AnimationCurve mLeftRightCurver;

	private SpriteRenderer sp;


	[System.NonSerialized][HideInInspector]
	public Vector3 TargetShowPosition ;

    [System.NonSerialized]
	[HideInInspector]
    public Vector3 TargetShowPosition02;

	public readonly Vector3 BeginShowPosition = new Vector3(0.55f,-1.68f,0);
	public readonly Vector3 EndShowPosition = new Vector3(0.22f,-1.21f,0);
	

	#region 状态
	public class SCState:SCBaseState<GL08_heart>
	{
		
	}
	/// <summary>
	/// Decorator base for heart states; Itself is the target cast to GL08_heart.
	/// </summary>
	public class SCDES:SCDecoratorState
	{
		protected GL08_heart Itself;
		public override void Enter (SCTouchObject target)
		{
			base.Enter (target);
			
			Itself = target as GL08_heart;
		}
	}
	#endregion	
	#region 基本逻辑

	protected override void Awake ()
	{
		base.Awake ();

        sp = transform.GetChild(0).GetComponent<SpriteRenderer>();
		sp.enabled= false;


        TargetShowPosition = Self.thisself.FindChild("target1").position;
        TargetShowPosition02 = Self.thisself.FindChild("target2").position;

		EventListener.Add(214,(e)=>{ TriggerShow();});


	
	}
	protected override void Start ()
	{
		base.Start ();



	

	}

    public SpriteRenderer SpriteRendererSelf { get { return sp; } }

	public void TriggerShow()
	{
		if(MainFSM.CurrentState()==null)
			MainFSM.ChangeState(new GL08HeartShowState());
	}



	#endregion 
}
