/*
 * A draggable part in the flow: it keeps a resting point and scale that the manager moves, and it
 * follows the finger while held. Its state machine reports touch down and release to GL11_mgr,
 * which calls Match to lock it or ResetTouch to free it again.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;


public class GL11_part : MT_Base
{
    
    public Vector3 OldPoint { get; set; }

    public Vector3 OldScale { get; set; }

    bool isCatchTouch;

    bool isComplete;

    public void UpdateFlowingPostion()
    {
        if( isCatchTouch == false && isComplete == false)
        {
            this.transform.position = OldPoint;
            this.transform.localScale = OldScale;
        }
    }

    public void Match()
    {
        isComplete = true;
        // Leaving the touch state stops the part from taking further drags.
        MainFSM.ChangeToNothing();
    }


    protected override void Awake()
    {
        base.Awake();

    }

    protected override void Start()
    {
        base.Start();

        // Captured in Start, after InitDataToChildIndex has stacked the part, so the resting point
        // is the stacked position.
        OldPoint = transform.position;
        OldScale = transform.localScale;

        ResetTouch();
    }

    public void ResetTouch()
    {
        isComplete = false;
        isCatchTouch = false;
        MainFSM.ChangeState(new KTouchState());
    }


    void FollowMe( Vector3 p)
    {
        // A held part sits one unit lower in z than its rest depth and closes a fixed share of the
        // gap per frame; at 60 fps, 20 × 1/60 moves it about a third of the way, while its scale
        // eases toward one.
        p.z = OldPoint.z - 1;
        transform.position = Vector3.Lerp(transform.position, p, Time.deltaTime * 20);
        transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one, Time.deltaTime * 8);
    }



    #region 状态机

    class KBaseState : SCBaseState<GL11_part>
    {


        public KBaseState() : base()
        {
        }

    }


    class KTouchState : KBaseState
    {

        public KTouchState(): base()
        {

        }


        public override bool touchDown(Vector3 t)
        {

            IWSound.zhuangban_daoju_dianji();

            Target.isCatchTouch = true;
            MT_Base<GL11_mgr>.Single.HandleHitBegin(Target);
            return base.touchDown(t);
        }

        public override bool touchMove(Vector3 t)
        {
            Target.FollowMe(t);
            return base.touchMove(t);
        }

        public override void touchOver(Vector3 t)
        {
            Target.isCatchTouch = false;
            MT_Base<GL11_mgr>.Single.HandleHitFormal(Target);
            base.touchOver(t);
        }
    }

    
    #endregion
}
