/*
 * A singleton component that does nothing beyond the base setup.
 */
using UnityEngine;


public class GL07_res : MT_Base<GL07_res>
{

	protected override void Awake()
	{
		base.Awake();
	}
}
