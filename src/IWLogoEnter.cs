/*
 * A MonoBehaviour with three float constants and an empty Awake.
 */
using UnityEngine;

public class IWLogoEnter : MonoBehaviour {
	private const float mycustom = 1.5f;
	private const float minasp = 1200f/900f;
	private const float maxasp = 2048f/1106f;
	void Awake ()
	{
	}
}
