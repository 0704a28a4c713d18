/*
 * A draggable piece that saves its home local position and depth, then is scattered by
 * OnBeforeShow, flies in through ReadyBeginPlay and becomes touchable through BeginToTouchPlay, in
 * that order. Its state machine runs BeginEffect2, then a plain base state, then Idle. Idle
 * follows touches, snaps the piece home when it is dragged within one unit, and reports completion
 * to the owning GL02_BlockManager.
 */
using UnityEngine;

public class GL02_Block : GL02_Base
{
    private GL02_BlockManager m_Owner;

    /// <summary>
    /// Must precede ReadyBeginPlay, because it records the home pose before OnInitPosition moves
    /// the piece away.
    /// </summary>
    public void OnBeforeShow()//此时已经收到min次，进入下层循环
    {
        OriginalLocalPosition = Self.thisself.localPosition;
        OriginalDepth = Self.thisself.position.z;

        OnInitPosition();
        gameObject.SetActive(false);
    }
    public void ReadyBeginPlay(GL02_BlockManager owner)
    {
        //上层循环开始，话说恢复一下！
        m_Owner = owner;
        // m_Owner is needed later by SortDepth and by MSGCompleteOne when the piece lands.
        if (!gameObject.activeSelf)
            gameObject.SetActive(true);
        ChangToState(m_BeginEffect2);
    }
    public void BeginToTouchPlay()//此时循环图片全部出来——按上层开始触摸计算
    {
        ChangToState(mIdle);    //实际触摸响应
    }
    
    private Vector3 OriginalLocalPosition;//给对象内保留原始的本地坐标系位置
    private float OriginalDepth;//原始Z坐标值
    private void OnInitPosition()
    {
        Self.setPosition2D(GL02_BlockManager.getRandomPos());
        Self.thisself.localEulerAngles = GL02_BlockManager.getRandomV();
    }
    private Transform m_childBG;
    private Transform getChildBg()
    {
        if (!m_childBG)
        {
            // Child 0 is cached as the background that Idle offsets according to depth.
            m_childBG = transform.GetChild(0);
        }
        return m_childBG;
    }
    //监听到容器发出下一个位置属性变化了
    public void TellDepthChanged(float z)
    {
        // Idle uses this as the resting z on every frame without a pending move.
        OriginalDepth = z;//原始Z坐标值
    }
    private void SortDepth()
    {
        // m_Owner is unset until ReadyBeginPlay, so sorting is skipped before then.
        if (m_Owner)
            m_Owner.SortBlockDepth();
    }
    protected BeginEffect2 m_BeginEffect2 = new BeginEffect2();
    Idle mIdle = new Idle();
    private void ChangToState(SCBaseState t)
    {
        MainFSM.ChangeState(t);
    }
    protected class CCBaseState: SCBaseState<GL02_Block>
    {

    }//基础状态
    protected class BeginEffect2 : CCBaseState
    {
        private Vector3 desAngles;
        private Vector3 destination;
        float time;
        /// <summary>
        /// These are 1-unit strips along the left, right, top and bottom borders. The fly-in starts
        /// at a random point inside one of them.
        /// </summary>
        Rect[] fourRect = new Rect[] { new Rect(-5.8f, -4.2f, 1f, 8.4f), new Rect(4.8f, -4.2f, 1f, 8.4f), new Rect(-4.8f, 3.2f, 9.6f, 1f), new Rect(-4.8f, -4.2f, 9.6f, 1f) };
        public override void Enter(SCTouchObject target)
        {
            base.Enter(target);

            // The scattered pose from OnInitPosition becomes the target, and the piece then jumps
            // to an edge start pose.
            destination=Target.Self.thisself.position;
            desAngles = Target.Self.thisself.localEulerAngles;
            time = 0;
            Target.Self.thisself.position = getRandomPosotion();
            Target.Self.thisself.localEulerAngles = new Vector3(0, 0, Random.Range(0, 360));
        }
        public override void Execute(SCTouchObject target)
        {
            time += Time.deltaTime;
            Target.Self.LerpPosition2D(destination, Time.deltaTime * 10);
            Target.Self.thisself.localEulerAngles = Vector3.Lerp(Target.Self.thisself.localEulerAngles, desAngles, Time.deltaTime * 10);

            // The 0.2 s cap ends the fly-in even if the lerp has not converged, and the next lines
            // snap the pose exactly.
            if (Target.Self.Distance2D(destination) < 0.05f||time>=0.2f)//已经到恰当的位置
            {
                target.transform.position = destination;
                target.transform.localEulerAngles = desAngles;

                // The piece stays in the plain base state until BeginToTouchPlay switches it to
                // Idle.
                Target.ChangToState(new CCBaseState());
            }
        }
        private Vector3 getRandomPosotion()
        {
            Rect t = fourRect[Random.Range(0, fourRect.Length)];
            return new Vector3(Random.Range(t.xMin, t.xMax), Random.Range(t.yMin, t.yMax), 0);
        }
    }
    class Idle : CCBaseState
    {
        public Vector3 destination;
        bool cantouch;
        bool scale;
        bool m_isNeverTouch;
        /// <summary>
        /// This scale applies only on Execute frames that consume a touchMove. On other frames the
        /// scale eases back to one.
        /// </summary>
        Vector3 _desscale = new Vector3(1.2f, 1.2f, 1);
        Vector3 desScale = Vector3.one;
        override public bool touchDown(Vector3 t)
        {
			IWSound.pingtu_pingtukuai_chumo ();
            cantouch = true;
            return base.touchDown(t);
        }
        override public bool touchMove(Vector3 t)
        {
            // The z of -3 lasts only for the Execute that consumes this move. Later frames without
            // a move replace z with OriginalDepth.
            t.z = -3;
            destination = t;
            scale = true;
            return base.touchMove(t);
        }
        override public void touchOver(Vector3 t)
        {
            Target.SortDepth();
            t.z = -0.5f;
            destination = t;
        }
        override public void Enter(SCTouchObject target)
        {
            base.Enter(target);
            destination = target.transform.position;
            cantouch = false;
            m_isNeverTouch = true;
        }
        override public void Execute(SCTouchObject target)
        {
            if (!scale)
                destination.z = Target.OriginalDepth;
            if (scale)
            {
                scale = false;
                desScale = _desscale;
            }
            else
            {
                desScale = Vector3.one;
            }
            Target.Self.thisself.localScale = Vector3.Lerp(Target.Self.thisself.localScale, desScale, Time.deltaTime * 8);
            Vector3 position = Target.Self.LerpPosition(destination, Time.deltaTime * 20);
            //随着距离的增加而增加阴影距离
            float offset = position.z < -1 ? (position.z + 1) / 2 * 0.08f : 0;

            Target.getChildBg().localPosition = new Vector3(offset, offset, 0.001f);
            // Before the first touchDown the piece only eases toward its rest pose, with no
            // snapping.
            if (!cantouch)//归位
                return;
            if (m_isNeverTouch)
            {
                m_isNeverTouch = false;
                // The random rotation is cleared once, on the first frame after a touch.
                Target.Self.thisself.localEulerAngles = Vector3.zero;
            }
            // Only x and y are compared with the saved home position.
            float dist = Vector2.Distance(new Vector2(position.x, position.y), Target.OriginalLocalPosition);
            
            // Between 0.01 and 1 unit away, touch is released and closed, the target becomes home
            // at z 0, and the sound plays. This happens only while the collider is enabled.
            if (dist < 1&&dist>=0.01f&&Target.SCollider2D.enabled)
            {
                Target.ReleaseTouchEvent();
                Target.CloseTouchEvent();
                destination = Target.OriginalLocalPosition;
                destination.z = 0;
                IWSound.pingtu_pingtukuai_fanghao();
            }
            // Within 0.01 the pose, scale and background are set exactly, Idle is left, and the
            // owner is told. m_Owner must already be set.
            if (dist < 0.01f)//十分接近
            {
                Target.Self.Position = Target.OriginalLocalPosition;
                Target.Self.thisself.localScale = Vector3.one;
                Target.getChildBg().localPosition = new Vector3(0, 0, 0.001f);
                Target.ChangToState(new CCBaseState());
                Target.m_Owner.MSGCompleteOne(Target);
            }
        }

    }
}
