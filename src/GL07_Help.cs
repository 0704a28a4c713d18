/*
 * Converts a GL07_ID into the int that listeners and broadcasts take.
 */
using UnityEngine;


public static class GL07_Help
{
	public static int ToInt(this GL07_ID id)
	{
		return (int)id;
	}
}
