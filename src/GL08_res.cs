/*
 * Builds bubble objects and plays pop effects. getNumberFromInt returns a parent holding a
 * background sprite and one or two digit sprites, with two digits placed side by side from their
 * widths; event 211 spawns mEffectForTouchPaopao at the given position and scale and destroys it
 * after 1.5 s.
 */
using UnityEngine;
/// <summary>
/// 泡泡资源
/// </summary>
public class GL08_res :MT_Base<GL08_res>
{
	[Header("数字的精灵")]
	public Sprite[] mNumberSprites;

	[Header("泡泡背景")]
	public Sprite mNumberBack;


	[Header("触摸泡泡破裂的效果")]
	public GameObject mEffectForTouchPaopao;


	[Header("数字宽度间隔")]
	public float mNumberWidthInterval= 0.05f;

	#region 状态
	// 数字宽度
	public readonly float[] mNumberWidth = new float[] { 0.41f,0.2f,0.44f,0.62f,0.42f,0.45f,0.42f,0.41f,0.42f,0.44f,};

	#endregion	
	#region 基本逻辑

	protected override void Awake ()
	{
		base.Awake ();

		EventListener.Add(211,GamePaoPaoEffect);
	}


	protected override void Start ()
	{
		base.Start ();

	}

	private Transform NewSprite(Sprite sp,string name = "P1")
	{
		GameObject G = new GameObject(name ,new System.Type[]{typeof( SpriteRenderer)});
		
		G.GetComponent<SpriteRenderer>().sprite = sp;

		return G.transform;

	}

	public GameObject getNumberFromInt(int k)
	{


		GameObject B = new GameObject ("PP");


		Transform BACK = NewSprite(mNumberBack ,"B");
		BACK.parent = B.transform;
		BACK.localPosition += Vector3.forward *0.001f;


		// Splits tens and units, e.g. 57 gives H = 5 and k = 7; mNumberWidth has ten entries, so k
		// must be below 100.
		int H = k/10;
		k = k%10;


		Transform left =null;
		if(H>0)
		{
			left = NewSprite( mNumberSprites [H]);
			left.parent = B.transform;

		}



		Transform right = NewSprite (mNumberSprites[k],"P2");
		right.parent= B.transform;




		if(H>0)
		{
			// For 57: width = (0.05 + 0.45 + 0.42) / 2 = 0.46, left x = -0.235, right x = 0.25,
			// leaving a 0.05 gap.
			float width = mNumberWidthInterval+ mNumberWidth[H]  +mNumberWidth[k];

			width*= 0.5f;


			left.localPosition= new Vector3(-width+mNumberWidth[H]*0.5f,0,0);
			right.localPosition= new Vector3(width-mNumberWidth[k]*0.5f,0,0);
		}




		return B;
	}





	private void GamePaoPaoEffect(IWGameEvent e)
	{
		
		Vector3 pos =e.GetParameter<Vector3>(0);
		pos.z= -2;

		GameObject G = Instantiate(mEffectForTouchPaopao,pos,Quaternion.identity) as GameObject ;
		
        G.transform.localScale = e.GetParameter<Vector3>(1);
		Destroy(G,1.5f);
	}


	#endregion 
}
