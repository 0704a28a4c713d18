/*
 * A menu panel that shows one of two child menus based on GameSelectConfig: PanelGameMenuAll for 0
 * and PanelGameMenuOnly otherwise, hiding the other one.
 */
using UnityEngine;

public class IWPanelMenu : IWPanelBase {
	private IWPanelBase[] MenuPanels = new IWPanelBase[2];
	void Awake () {
		MenuPanels[0] = transform.Find("PanelGameMenuAll").GetComponent<IWPanelBase>();
		MenuPanels[1] = transform.Find("PanelGameMenuOnly").GetComponent<IWPanelBase>();
	}

	public override void Visible ()
	{
		base.Visible();
		var n = IWGameConfig.Singleton.GameSelectConfig;
		if ( n == 0 )
		{
			MenuPanels[0].Visible();
			MenuPanels[1].DisVisible();
		}
		else
		{
			MenuPanels[1].Visible();
			MenuPanels[0].DisVisible();
		}
	}

	/// <summary>
	/// Hides only the child that matches the current config; the checks skip a child that is
	/// missing or destroyed.
	/// </summary>
	public override void DisVisible ()
	{
		var n = IWGameConfig.Singleton.GameSelectConfig;
		if ( n == 0 )
		{
			if ( MenuPanels[0] )
			{
				MenuPanels[0].DisVisible();
			}
		}
		else
		{
			if ( MenuPanels[1] )
			{
				MenuPanels[1].DisVisible();
			}
		}
		base.DisVisible();
	}
}
