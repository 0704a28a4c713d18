/*
 * Runs a find-and-place game. One of two layouts under "find" is shown and its mantis objects
 * become tappable, and each child of "sh" becomes a slot. Half a second after start the Init event
 * enables hints that pulse a random remaining mantis every 8 seconds. Tapping a mantis stops the
 * hints, darkens the scene, swaps in its large sprite, zooms it and raises the slot tray. Placing
 * it returns the tray and then either resumes the hints or, when no mantis remains, plays the
 * ending.
 */
using System.Collections;
using System.Collections.Generic;
using System;

using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;


public class GL14_mgr : MT_Base<GL14_mgr> {

    /// <summary>
    /// after 8 seconds a butterfly is scaled
    /// </summary>
    float freeScaleMaxtime = 8;



    List<Transform> m_butters;
    Transform SH;

    /// <summary>
    /// Read by GL14_butterfly to test drops; list order decides which overlapping slot is chosen.
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    public List<GL14_sh> SH_scripts = new List<GL14_sh>();

    /// <summary>
    /// True while hint pulses run; off from a find until the tray returns.
    /// </summary>
    bool mFreeScale;

    float freeScaletime;

    /// <summary>
    /// Tray position before it was raised, restored after each placement.
    /// </summary>
    Vector3 m_preSHPosition;



    [NonSerialized]
    [HideInInspector]
    public BlackCalss BlackObject = new BlackCalss();

    protected override void Awake()
    {
        base.Awake();


        // 随机找到 机关
        InitShowWhichNode();
        SH = GameObject.Find("sh").transform;
        foreach (Transform subsh in SH)
        {
            SH_scripts.Add( subsh.gameObject.AddComponent<GL14_sh>());
        }
        EventListener.Add(GL14_ID.Init.Id(), EventInit);

        WaitGoToDoing(0.5f, () => {
            Broadcast(GL14_ID.Init.Id());
        });

        





    }

    public override void OnUpdate()
    {
        if (IsIWGameRunning() == false) return;


        base.OnUpdate();

        UpdateRandomScaleButterfly();
    }




    void InitShowWhichNode()
    {
        Transform findWhere = GameObject.Find("find").transform;
        // Only child 0 or 1 is chosen, with equal odds.
        int rand = UnityEngine.Random.value > 0.5 ? 1 : 0;
        Transform show = findWhere.GetChild(rand);

        foreach (Transform item in findWhere)
        {
            if( item == show)
            {
                item.gameObject.SetActive(true);
                InitButterfly(item);

            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    void InitButterfly(Transform parent)
    {
        m_butters = new List<Transform>();
        foreach (Transform item in parent)
        {
            // Only children whose names contain "GL14_mantis" become tappable; the rest of the
            // layout stays inert.
            if (item.name.Contains("GL14_mantis"))
            {
                m_butters.Add(item);

                CircleCollider2D col = item.gameObject.AddComponent<CircleCollider2D>();
                col.isTrigger = true;
                item.gameObject.AddComponent<GL14_butterfly>();
            }
        }
    }

    void EventInit(IWGameEvent e)
    {
        mFreeScale = true;
    }


    void UpdateRandomScaleButterfly()
    {
        if (mFreeScale == false) return;
        if (m_butters.Count == 0) return;
        
        freeScaletime += Time.deltaTime;
        // The timer resets at each pulse and at each find, so pulses come at least 8 s apart, the
        // first about 8 s after Init.
        if (freeScaletime > freeScaleMaxtime)
        { 
            freeScaletime = 0;

            FreeScalePop(m_butters[UnityEngine.Random.Range(0, m_butters.Count)]);
        }
    }

    void FreeScalePop(Transform t)
    {
        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.one * 1.3f);
        parms.Ease(EaseType.EaseOutSine);
        // Two yoyo loops of 0.5 s grow the mantis to 1.3 and back, ending at its starting scale.
        parms.Loops(2, LoopType.Yoyo);

        HOTween.To(t, 0.5f, parms);

        IWSound.zhuomican_tanlang_tishi();
    }



    

    public void FindButtery(Transform t)
    {
        Transform m_findButter = t;
        mFreeScale = false;
        freeScaletime = 0;
        BlackObject.Show();

        // The small sprite is hidden and a child with the large one is added at 0.333 scale, so
        // after the parent tweens to 3 the child renders near its own size (3 × 0.333 = 0.999).
        m_findButter.GetComponent<SpriteRenderer>().enabled = false;

        // 加载一个新的
        GameObject childNode = new GameObject(
            "child", typeof(SpriteRenderer)
            );
        childNode.GetComponent<SpriteRenderer>().sprite = MT_Base<GL14_res>.Single.getBigMantisFromName(m_findButter.name);
        childNode.transform.parent = m_findButter.transform;
        childNode.transform.localPosition = Vector3.zero;
        childNode.transform.localScale = new Vector3(0.333f, 0.333f, 1);

        m_findButter.transform.position = new Vector3(0, 0.7f, -2.2f);


        // 再放大
        TweenParms parms = new TweenParms();
        parms.Prop("localScale", new Vector3( 3,3,1));
        parms.Ease(EaseType.EaseOutBack);
       
        parms.OnComplete((d)=> {

            // Dragging is enabled only after the zoom ends.
            m_findButter.GetComponent<GL14_butterfly>().EnterDrag();
        });
       HOTween.To(m_findButter, 0.5f, parms);
        
    

        // sh的向上位置
        m_preSHPosition = SH.transform.position;
        Vector3 c = m_preSHPosition;
        // Puts the tray pivot 0.1 above -orthographicSize, the bottom edge of the main camera's
        // view when that camera sits at y = 0.
        c.y = - Camera.main.orthographicSize+0.1f;

        parms = new TweenParms();
        parms.Prop("position", c);
        parms.Ease(EaseType.EaseOutSine);
        
        parms.OnComplete((d) => {

        });
        HOTween.To(SH, 0.3f, parms);

        
    }

    public void CompleteOneButterfly( Transform t)
    {
        // The remaining count decides, once the tray is back, whether to resume hints or end.
        m_butters.Remove(t);

        TweenParms parms = new TweenParms();
        parms = new TweenParms();
        parms.Prop("position", m_preSHPosition);
        parms.Ease(EaseType.EaseOutSine);

        parms.OnComplete((d) => {

            if (m_butters.Count <= 0)
            {
                StartCoroutine(GameCompleteBefore());
            }
            else
            {
                mFreeScale = true;

                BlackObject.Hide();

            }

        });
        parms.Delay(0.5f);
        HOTween.To(SH, 0.3f, parms);
    }

    /// <summary>
    /// Reveals each child of "end" in order, half a second apart with a sound each, then runs the
    /// full-screen effect and the celebration sound.
    /// </summary>
    IEnumerator GameCompleteBefore()
    {
        yield return new WaitForSeconds(0.5f);


        Transform t = GameObject.Find("end").transform;
        for (int i = 0; i < t.childCount; i++)
        {
            IWSound.zhuomican_tanlang_diaoluo();
            t.GetChild(i).gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
        }

        IWGameFullScreenEffect.Holder(-1f);
        IWSound.zhuomican_qingzhu();
        
        

    }


    #region 

    /// <summary>
    /// Wraps the darkening mask, the first child of "black", looked up on first use and again if
    /// the cached one was destroyed.
    /// </summary>
    public class BlackCalss
    {

        Transform m_black_mask;

        Transform BLACKMASK
        {
            get
            {
                if (!m_black_mask)
                {
                    m_black_mask = GameObject.Find("black").transform.GetChild(0);
                }
                return m_black_mask;
            }

        }



        public void Show()
        {
            // 显示
            BLACKMASK.gameObject.SetActive(true);
        }

        public void Hide()
        {

            BLACKMASK.gameObject.SetActive(false);

        }
    } 

    #endregion
}
