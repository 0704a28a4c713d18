/*
 * A hidden mantis that the player taps to find and then drags onto its matching slot. The first
 * tap hands it to GL14_mgr.FindButtery and drops touch handling until the manager's zoom ends and
 * calls EnterDrag. While dragged it highlights the slot under its collider. Released over the slot
 * with its own name, it flies in; otherwise it snaps back.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;


public class GL14_butterfly : MT_Base
{



    public void EnterDrag()
    {
        MainFSM.ChangeState( new DragState());
    }

    protected override void Awake()
    {
        base.Awake();
        // Set in Awake so the first tap is handled as soon as GL14_mgr adds the component.
        MainFSM.ChangeState(new FirstClick());
    }



    public void Toward( GL14_sh t)
    {


        TweenParms parms = new TweenParms();
        // Ends 0.01 lower in z than the slot, at unit scale.
        parms.Prop("position", t.transform.position - Vector3.forward*0.01f);
        parms.Prop("localScale", Vector3.one);

        parms.Ease(EaseType.EaseInSine);
        // The slot is completed and the manager notified inside the same callback; Destroy takes
        // effect at frame end, so transform is still usable there.
        parms.OnComplete((v)=> {
            Destroy(gameObject);

            t.Complete();

            MT_Base<GL14_mgr>.Single.CompleteOneButterfly(transform);

            // Range(0, 10000) % 3 gives 0, 1 or 2, choosing one of three sounds.
            int idx = UnityEngine.Random.Range(0, 10000) % 3;
            if (idx == 0)
            {
                IWSound.zhuomican_guli1();
            }
            if(idx == 1)
            {
                IWSound.zhuomican_guli2();
            }
            if (idx == 2)
            {
                IWSound.zhuomican_guli3();
            }

        });

        HOTween.To(transform, 0.5f,parms);

        IWSound.zhuomican_tanlang_suoxiao();
    }



    #region 状态机

    class MState : SCBaseState<GL14_butterfly>
    {


        public MState() : base()
        {
        }

    }


    class FirstClick : MState
    {
        public FirstClick() : base()
        {

        }
        public override bool touchDown(Vector3 t)
        {

            IWSound.zhuomican_tanlang_zhaodao();
            MT_Base<GL14_mgr>.Single.FindButtery(Target.transform);

            // No state until EnterDrag, so taps during the zoom do nothing.
            Target.MainFSM.ChangeState(null);

            return base.touchDown(t);
        }

    }


    class DragState : MState
    {
        Vector3 p;
        public DragState() : base()
        {
        }

        public override void Enter(SCTouchObject target)
        {
            // The position after the zoom is where a wrong drop returns.
            p = Target.transform.position;
            base.Enter(target);
        }


        public override bool touchDown(Vector3 t)
        {
            IWSound.zhuomican_tanlang_chumo();
            return base.touchDown(t);
        }

        public override bool touchMove(Vector3 t)
        {
            // Keeps the butterfly's own depth while following the finger.
            t.z = Target.transform.position.z;
            Target.transform.position = t;

            handle();

            return base.touchMove(t);
        }

        public override void touchOver(Vector3 t)
        {
            bool b = false;

            // Scanning again at release bases the decision on the final position.
            GL14_sh s = handle();
            if (s)
            {
                if (s.IsMatch(Target.name))
                {
                    b = true;
                }
                else
                {
                    s.Black();
                }
            }
            
            if (b == false)
            {
                Target.transform.position = p;
                IWSound.zhuomican_tanlang_fangcuo();
            }
            else
            {
                Target.Toward(s);
                // Drops touch handling so the butterfly cannot be dragged while flying in.
                Target.MainFSM.ChangeToNothing();
            }

            base.touchOver(t);
        }


        /// <summary>
        /// Lights the first open slot in SH_scripts order whose position lies inside this
        /// butterfly's 2D collider, and dims every other open slot. Completed slots are skipped and
        /// left untouched. Returns the lit slot or null.
        /// </summary>
        GL14_sh handle()
        {
            GL14_sh gl = null;

            bool hold = false;
            Collider2D col = Target.collider2D;

            foreach (var item in MT_Base<GL14_mgr>.Single.SH_scripts)
            {
                if (item.IsCanHit() == false) continue;

                if (hold == false && col.OverlapPoint(item.transform.position))
                {
                    item.White();
                    hold = true;

                    gl = item;
                }
                else
                {
                    item.Black();
                }
            }

            return gl;
        }
    }

    #endregion
}
