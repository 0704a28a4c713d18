/*
 * Extension that turns a GL05_ID value into its int event id.
 */
using UnityEngine;

public static class GL05_Help {

	public static int Id(this GL05_ID id)
	{
		return (int)id;
	}
}
