/*
 * A gate panel that asks for the product of two random numbers before running a stored action.
 * MessageBox stores the action and shows the panel. The digit keys build a two-digit answer, and
 * after the second digit WaitFrames checks it 0.1 s later. A correct answer closes the panel and
 * runs the action once; a wrong one draws a new question. While visible, the panel handles the
 * back key by closing.
 */
using UnityEngine;

public class IWPanelParent : IWPanelBase,IWBackToHome.IOnBackspace {
	void Start () {
		setButtonDelegate("CloseButton","CloseButtonClk");
		// Keys key0 to key9 are bound by name to KeyClk0 to KeyClk9.
		for(int i = 0; i < 10; i++ )
		{
			setButtonDelegate("keycode/key" + i,"KeyClk" + i);
		}
		setButtonDelegate("keycode/key_","KeyBack");
		
		m_LabelSum = transform.Find("result/sum").GetComponent<UILabel>();
		m_R1 = transform.Find("result/num1").GetComponent<UISprite>();
		m_R2 = transform.Find("result/num2").GetComponent<UISprite>();
		
		// OnEnable runs before Start, when m_R1 and m_R2 are still null, so this call produces the
		// first question.
		RefreshExpression();
	}
	
	void OnEnable()
	{
		RefreshExpression();
	}
	
	private System.Action mAction_TheAnswerIsCorrect;
	private UILabel m_LabelSum;
	private int m_Sum = 0;
	private int m_Point = 0;
	
	public override void Visible ()
	{
		base.Visible();
		Singleton<IWNguiMgr>.Single.IWBackToHome.AddEvent(this);
	}
	
	public override void DisVisible ()
	{
		Singleton<IWNguiMgr>.Single.IWBackToHome.RemoveEvent(this);
		base.DisVisible();
	}
	
	void setButtonDelegate(string node, string methodName)
	{
		UIButton m_uiButton = transform.Find(node).GetComponent<UIButton>();
		m_uiButton.onClick.Add( new EventDelegate(this,methodName));
	}
	
	private void CloseButtonClk()
	{
		DisVisible();
	}
	
	private void KeyClk0()
	{
		KeyClick(0);
	}
	
	private void KeyClk1()
	{
		KeyClick(1);
	}
	
	private void KeyClk2()
	{
		KeyClick(2);
	}
	private void KeyClk3()
	{
		KeyClick(3);
	}
	
	private void KeyClk4()
	{
		KeyClick(4);
	}
	
	private void KeyClk5()
	{
		KeyClick(5);
	}
	private void KeyClk6()
	{
		KeyClick(6);
	}
	
	private void KeyClk7()
	{
		KeyClick(7);
	}
	
	private void KeyClk8()
	{
		KeyClick(8);
	}
	private void KeyClk9()
	{
		KeyClick(9);
	}
	
	/// <summary>
	/// The first digit sets the sum and the second makes it two digits, e.g. 1 then 8 gives 18.
	/// After the second digit the counter resets and a check is scheduled, restarting any pending
	/// one.
	/// </summary>
	private void KeyClick(int num)
	{
		if ( m_Point == 0 )
		{
			m_Point++;
			m_Sum = num;
		}
		else if ( m_Point == 1)
		{
			m_Point++;
			m_Sum = m_Sum*10 + num;
		}
		if ( m_Point >= 2 )
		{
			if ( IsInvoking("WaitFrames"))
			{
				CancelInvoke("WaitFrames");
			}
			Invoke("WaitFrames",0.1f);
		}
		if ( m_Point >= 2 )
		{
			m_Point = 0;
		}
		ReflashLabelSum(m_Sum);
	}
	
	private void KeyBack()
	{
		m_Sum = 0;
		m_Point = 0;
		ReflashLabelSum(m_Sum);
	}
	
	/// <summary>
	/// A sum of 0 shows an empty label; 18 shows "1" then "8".
	/// </summary>
	private void ReflashLabelSum(int s)
	{
		string strShow = string.Empty;
		if ( s > 0)
		{
			if ( s >= 10 )
			{
				strShow += s/10;
			}
			strShow += s%10;
		}
		m_LabelSum.text = strShow;
	}

	int R1;
	int R2;
	UISprite m_R1;
	UISprite m_R2;
	/// <summary>
	/// The panel closes before the action runs, and the action is cleared so it runs only once.
	/// </summary>
	void WaitFrames()
	{
		if ( R1*R2 == m_Sum )
		{
			CloseButtonClk();
			if ( mAction_TheAnswerIsCorrect != null )
			{
				mAction_TheAnswerIsCorrect.Invoke();
				mAction_TheAnswerIsCorrect = null;
			}
		}
		else
		{
			RefreshExpression();
		}
	}

	/// <summary>
	/// R1 is drawn from 2 to 8, and R2 from the 2 to 8 values that keep the product between 11 and
	/// 30. Example: R1 = 3 allows R2 in 4..8 (12 to 24); R1 = 8 allows 2 or 3, since 32 ends the
	/// loop.
	/// </summary>
	void RefreshExpression()
	{
		if ( m_R1 != null && m_R2 != null)
		{
			R1 = Random.Range(2,9);	// 2~8
			var m = new System.Collections.Generic.List<int>();
			for ( int i = 2; i < 9; i++ )
			{
				var j = R1*i;
				if ( j > 30 )
				{
					break;
				}
				if ( j > 10 )	// 最小取到11
				{
					m.Add(i);
				}
			}
			R2 = m[Random.Range(0,m.Count)];
			m_R1.spriteName = "control_" + R1;
			m_R2.spriteName = "control_" + R2;
			m_Sum = 0;
			m_Point = 0;
			ReflashLabelSum(m_Sum);
		}
	}
	
	/// <summary>
	/// Visible also registers the panel for back-key handling.
	/// </summary>
	public void MessageBox(System.Action doing)
	{
		mAction_TheAnswerIsCorrect = doing;
		Visible();
	}

	public void OnBack ()
	{
		CloseButtonClk();
	}
}
