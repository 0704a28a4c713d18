/*
 * Declares a Unity component whose Start and Update hooks have no behaviour.
 */
using UnityEngine;


public class GL02_ID : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
