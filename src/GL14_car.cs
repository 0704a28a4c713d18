/*
 * Builds a state animation manager with one clip named "animation" and attaches QicheDoudong as
 * its event at 0, which plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;


public class GL14_car : MonoBehaviour {

    SPAnimStateMgr runAnim;

	// Use this for initialization
	void Start () {

        runAnim = new SPAnimStateMgr(this.gameObject); 
        runAnim.RunStateAnimAdd(new string[] {"animation" }, 0);

        runAnim["animation"].addStateEvent(0, QicheDoudong, false);

    }


    void QicheDoudong()
    {
        IWSound.zhuomican_qiche_doudong();
    }

    void Update () {
    }
}
