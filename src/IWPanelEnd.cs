/*
 * An end panel whose Return and Repeat buttons only broadcast GE_ClkToMainEnd and GE_ClkToRepeat;
 * the listeners decide what follows.
 */
using UnityEngine;

public class IWPanelEnd : IWPanelBase {
	void Start () {
		setUIButtonDelegate("Return","ClickReturnButton");
		setUIButtonDelegate("Repeat","ClickRepeatButton");
	}

	void ClickReturnButton()
	{
		IWGameEventMgr.Instance.Broadcast(IWGameEventMgr.GameEvent.GE_ClkToMainEnd);
	}
	
	void ClickRepeatButton()
	{
		IWGameEventMgr.Instance.Broadcast(IWGameEventMgr.GameEvent.GE_ClkToRepeat);
	}
}
