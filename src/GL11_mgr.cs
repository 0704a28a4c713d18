/*
 * Runs a dress-up matching round. At start it records each part's world position under "mantis",
 * picks one mantis at random as the target, and splits the UI parts at random between "leftUI" and
 * a mirrored copy. The UI parts then scroll downward in a loop. Dragging a part onto a shadow slot
 * with the same name segment snaps it into place. When every slot is filled, a photo sequence runs
 * and decides the result: on a win a celebration plays, and on a loss the shadows and parts are
 * restored and the same round replays.
 */
using System.Collections;
using System.Collections.Generic;
using System;

using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;

using System.Runtime.InteropServices;

/// <summary>
/// Reached from GL11_part through MT_Base&lt;GL11_mgr&gt;.Single.
/// </summary>
public class GL11_mgr : MT_Base<GL11_mgr>
{

   
    
    #region vars
    [Header("螳螂的影子材质")]
    public Material m_MantisShadow;

    Transform m_RoleMantisNode;
    /// <summary>
    /// Shadow slots still waiting for a part, keyed by the third '_' segment of the sprite name;
    /// filled slots are removed, while m_ReserveMantisSha keeps the full set so a lost round can
    /// restore them.
    /// </summary>
    Dictionary<string, SpriteRenderer> m_RoleMantisRender;
    Dictionary<string, SpriteRenderer> m_ReserveMantisSha;

    Transform m_PlayerMantisNode;
    /// <summary>
    /// Children of the chosen mantis by full name; the win check requires every placed part's name
    /// to be a key here.
    /// </summary>
    Dictionary<string, GameObject> m_PlayerMantisBody;

    /// <summary>
    /// Every draggable part, left-side parts first and then right-side ones, in the order
    /// InitDataToChildIndex added them; ShowUI depends on that order.
    /// </summary>
    List<GL11_part> m_HowParts = new List<GL11_part>();

    /// <summary>
    /// Recorded world position of each part under "mantis", keyed by name; a matched part snaps
    /// here, and a duplicate name makes Add throw in Start.
    /// </summary>
    Dictionary<string, Vector3> m_Location = new Dictionary<string, Vector3>();

    /// <summary>
    /// Full names of parts placed this round; cleared when each round starts.
    /// </summary>
    List<string> game_catch = new List<string>();

    Transform m_LeftUI, m_RightUI;

    /// <summary>
    /// Shadow lit by the part currently being dragged, or null when none is.
    /// </summary>
    SpriteRenderer who_Render;


    event Action onUpdate;

    #endregion

    protected override void Awake()
    {
        base.Awake();
        

        // Seeding from the tick count makes the mantis choice and the left/right split differ
        // between runs.
        UnityEngine.Random.seed = System.Environment.TickCount;

    }

    protected override void Start()
    {
        base.Start();

        //寻找机器人的素材
        List< SpriteRenderer> spArray = new List<SpriteRenderer>();

        // Every child of "node" is a shadow slot and gets the shadow material, whose _R value the
        // hit handlers later raise and lower.
        m_RoleMantisNode = GameObject.Find("node").transform;
        foreach (Transform item in m_RoleMantisNode)
        {
            SpriteRenderer sp = item.GetComponent<SpriteRenderer>();
            sp.material = m_MantisShadow;
            spArray.Add( sp);
        }


        InitUI();
        // 记录位置
        Transform mantis = GameObject.Find("mantis").transform;
        for (int i = 0, imax = mantis.childCount; i < imax; i++)
        {
            Transform m = mantis.GetChild(i);
            for (int j = 0, jmax = m.childCount; j < jmax; j++)
            {
                Transform part = m.GetChild(j);

                m_Location.Add( part.name, part.position);
            }
        }
        
        // 随机角色
        int rand = UnityEngine.Random.Range(100, 10000) % mantis.childCount;
        // Range(100, 10000) modulo the child count picks the target; with three mantises, 4217 % 3
        // = 2 selects the third.
        m_PlayerMantisNode = mantis.GetChild(rand);
        StartCoroutine( StartProccess( spArray.ToArray()));
    }

    public override void OnUpdate()
    {
        // Nothing advances while the game is not running, including the flow.
        if (IsIWGameRunning() == false) return;


        base.OnUpdate();
        if (onUpdate != null)
        {
            onUpdate();
        }
    }


    /// <summary>
    /// Moves each part's resting point down one unit per second, and a point below y = -4 wraps up
    /// by 18, so -4.05 becomes 13.95. UpdateFlowingPostion applies the point only to parts neither
    /// held nor matched, so a released part rejoins the flow where its point now is.
    /// </summary>
    void UpdateFlowingWater( )
    {
        int i = m_HowParts.Count; 
        // Walks the list backward and skips destroyed parts.
        while (i-- > 0)
        {
            GL11_part part = m_HowParts[i];
            if ( part == null) continue;
            Vector3 point = part.OldPoint;
            point.y -= Time.deltaTime;
            if (point.y < -4)
            {
                point.y += 18;
            }
            part.OldPoint = point;

            part.UpdateFlowingPostion();
        }

        
    }


    /// <summary>
    /// One round: pop the chosen mantis in from zero scale, then show its shadows. Next, burst a
    /// physics copy of each body part while hiding the originals, and start the flow.
    /// </summary>
    IEnumerator StartProccess(SpriteRenderer[] spArray)
    {
        // reset params
        game_catch.Clear();


        // Zero scale plus reactivating each child undoes the hiding done by a previous round.
        m_PlayerMantisNode.localScale = new Vector3(0, 0, 1);
        m_PlayerMantisNode.gameObject.SetActive(true);
        for (int i = 0, imax = m_PlayerMantisNode.childCount; i < imax; i++)
        {
            m_PlayerMantisNode.GetChild(i).gameObject.SetActive(true);
        }

        yield return new WaitForSeconds(1);

        m_RoleMantisRender = new Dictionary<string, SpriteRenderer>();
        foreach (var item in spArray)
        {
            item.enabled = false;
            // Each shadow name needs at least three '_' segments with a distinct third one, or the
            // index throws or Add throws on a duplicate key.
            m_RoleMantisRender.Add(item.name.Split('_')[2], item);
        }
        // A copy, so removing filled slots later leaves the full set here for a restart.
        m_ReserveMantisSha = new Dictionary<string, SpriteRenderer>(m_RoleMantisRender);

        IWSound.zhuangban_cankao_chuxian();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.one);
        parms.Ease(EaseType.EaseOutBack);
        HOTween.To(m_PlayerMantisNode, 0.35f, parms);


        yield return new WaitForSeconds(1.5f);
        foreach (var item in spArray)
        {
            item.enabled = true;
        }

        #region copy and destroy
        m_PlayerMantisBody = new Dictionary<string, GameObject>();

        List<GameObject> tempCopyList = new List<GameObject>();


        // 制作动态零件
        foreach (Transform item in m_PlayerMantisNode)
        {
            GameObject go = Instantiate(item.gameObject) as GameObject;

            // The original is hidden but kept as the reference for the win check; only the copy
            // flies.
            item.gameObject.SetActive(false);
            // 记录不同的对象

            m_PlayerMantisBody.Add( item.name,  item.gameObject);




            // Copies get a small 3D collider and a gravity-free body locked to the XY plane, then
            // an explosion of force 500 and radius 5 centred on the mantis pushes them outward.
            SphereCollider circle = go.AddComponent<SphereCollider>();
            circle.radius = 0.1f;
            Rigidbody rig = go.AddComponent<Rigidbody>();
            rig.useGravity = false;
            rig.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
            rig.AddExplosionForce(500, m_PlayerMantisNode.position, 5);

            tempCopyList.Add(go);
        }
        IWSound.zhuangban_cankao_zhakai();
        yield return new WaitForSeconds(1);

        foreach (var item in tempCopyList)
        {
            // Only the copies are destroyed, after one second; the hidden originals stay.
            Destroy(item);
        }
        #endregion


        StartAssemblyLine();
    }


    void StartAssemblyLine()
    {

        // Subscribed once per round; HandleAfterMatch unsubscribes, so restarts do not stack
        // handlers.
        onUpdate += UpdateFlowingWater;


    }



    /// <summary>
    /// Clones "leftUI" mirrored across x = 0 as "rightUI", then splits the part indices at random:
    /// half, rounded down, go right and the rest left. With 7 parts, 3 go right and 4 left. Each
    /// side keeps only its own indices, so every part shows on exactly one side.
    /// </summary>
    void InitUI()
    {
        // 生成右方UI
        GameObject original = GameObject.Find("leftUI");
        // Cloned before any part is changed, so both sides have the same children at the same
        // indices.
        GameObject copyUI = Instantiate(original) as GameObject;
        m_LeftUI = original.transform;
        m_RightUI = copyUI.transform;
        copyUI.name = "rightUI";
        Transform t = copyUI.transform;
        t.position = new Vector3(-t.position.x, t.position.y, t.position.z);

        List<int> total_number = new List<int>();
        List<int> ll = new List<int>();
        List<int> rr = new List<int>();
        Transform L_parts = original.transform.FindChild("parts");



        // 生成随机串
        for (int i = 0, imax = L_parts.childCount; i < imax; i++)
        {
            total_number.Add(i);
        }
        for (int i = 0, imax = total_number.Count / 2; i < imax; i++)
        {
            // Range(100, 10000) % count picks a remaining index, and removing it keeps any index
            // from being drawn twice.
            int idx =  UnityEngine.Random.Range(100, 10000) % total_number.Count;
            rr.Add(total_number[idx]);
            total_number.RemoveAt(idx);
        }
        for (int i = 0, imax = total_number.Count; i < imax; i++)
        {
            int idx =  UnityEngine.Random.Range(100, 10000) % total_number.Count;
            ll.Add(total_number[idx]);
            total_number.RemoveAt(idx);
        }

        // 制作
        InitDataToChildIndex(L_parts, ll);
        InitDataToChildIndex(copyUI.transform.FindChild("parts"), rr);
    }

    /// <summary>
    /// Keeps the listed children, giving each a trigger box and a GL11_part. It stacks them upward
    /// from y = 4 in steps of 1.2 (4, 5.2, 6.4, ...) in child order and deactivates every other
    /// child. GL11_part.Start later takes the stacked position as its resting point.
    /// </summary>
    void InitDataToChildIndex( Transform p, List<int> list)
    {
        float index = 4;
        for (int i = 0; i < p.childCount; i++)
        {
            if (list.Contains(i))
            {
                Transform sub = p.GetChild(i);
                BoxCollider2D box = sub.gameObject.AddComponent< BoxCollider2D>();
                box.isTrigger = true;

                Vector3 pos = sub.position;
                pos.y = index;
                sub.position = pos;


                // 把位置
                index += 1.2f;

                // 加入记忆体
                m_HowParts.Add( sub.gameObject.AddComponent<GL11_part>());
            }
            else
            {
                p.GetChild(i).gameObject.SetActive(false);
            }
        }
    }



    /// <summary>
    /// Called on touch down; if the part's slot is still open, its shadow is lit with _R = 1 and
    /// remembered. A part whose slot is already filled lights nothing, so its release changes
    /// nothing.
    /// </summary>
    public void HandleHitBegin(GL11_part part)
    {
        string name = part.name.Split('_')[2];
        if (m_RoleMantisRender.ContainsKey(name))
        {
            who_Render = m_RoleMantisRender[name];
            who_Render.material.SetFloat("_R", 1);
        }
    }

    /// <summary>
    /// Called on release. A part whose anchor lies inside the lit shadow's 2D collider snaps to its
    /// recorded position at unit scale, is locked and closes the slot, and the last slot starts
    /// HandleAfterMatch. Otherwise the shadow dims to 0.3 and the next UpdateFlowingWater pulls the
    /// part back into the flow.
    /// </summary>
    public void HandleHitFormal(GL11_part part)
    {
        if (who_Render != null)
        {
            if (who_Render.collider2D.OverlapPoint(part.transform.position))
            {
                string name = part.name.Split('_')[2];
                // 设置位置
                if (m_Location.ContainsKey(part.name))
                {
                    part.transform.position = m_Location[part.name];
                    part.transform.localScale = Vector3.one;
                }

                
               
                part.Match();
                game_catch.Add(part.name);
                who_Render.enabled = false;
                m_RoleMantisRender.Remove(name);

                if (m_RoleMantisRender.Count <= 0)
                {
                    StartCoroutine(HandleAfterMatch());
                }


                // Head parts pick a sound by exact name; every other part plays the default
                // placement sound.
                switch (part.name)
                {
                    case "GL11_robot_head":
                        IWSound.zhuangban_tou_jiqiren();
                        break;
                    case "GL11_pumpkin_head":
                        IWSound.zhuangban_tou_nangua();
                        break;
                    case "GL11_santa_head":
                        IWSound.zhuangban_tou_shengdang();
                        break;
                    case "GL11_pirate_head":
                        IWSound.zhuangban_tou_haidao();
                        break;
                    case "GL11_astronaut_head":
                        IWSound.zhuangban_tou_yuhanyuan();
                        break;
                    default :
                        IWSound.zhuangban_daoju_fanghao();
                        break;
                }
            }
            else
            {

                IWSound.zhuangban_daoju_songkai();
                who_Render.material.SetFloat("_R", 0.3f);
            }

            
            who_Render = null;
        }
    }



    /// <summary>
    /// Stops the flow, waits half a second and a frame, and hides the UI and unmatched parts. It
    /// then hands two callbacks to the photo script: the first hides every part and shows "Black",
    /// and the second decides the result.
    /// </summary>
    IEnumerator HandleAfterMatch()
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("game match later");
        }

        onUpdate -= UpdateFlowingWater;
        
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForEndOfFrame();
        
        HideUIExcept();

       GL10GamePhoto photoScript = GameObject.Find("Photo").GetComponent<GL10GamePhoto>();
       photoScript.EnterRenderPhoto(()=> {
           HideUIExcept(false);

           GameObject.Find("Black").GetComponent<SpriteRenderer>().enabled = true;
       }, () => {
           bool isWin = true;
           // A slot filled by another mantis's head, for example, leaves a name missing from
           // m_PlayerMantisBody and makes the round a loss.
           foreach (var item in game_catch)
           {
               if ( m_PlayerMantisBody.ContainsKey(item)== false)
               {
                   isWin = false;
                   break;
               }
           }

           if (Debug.isDebugBuild)
           {
               if (isWin)
               {
                   Debug.Log("win");
               }
               else
               {
                   Debug.Log("lose");
               }
           }
           

           // 游戏胜利
           if (isWin)
           {
               IWSound.zhuangban_qingzhu();
               IWGameFullScreenEffect.Holder(-1f);
           }
           else
           {

               // On a loss, after 1.5 s all shadows are restored dimmed and the photo closes.
               // After 0.8 s more the mask hides, the parts return to their stacks and a new round
               // starts with the same mantis.
               WaitGoToDoing(1.5f, () => {
                   // 恢复之前的设定

                   // 部件
                   List<SpriteRenderer> sps = new List<SpriteRenderer>();
                   foreach (var item in m_ReserveMantisSha)
                   {
                       item.Value.material.SetFloat("_R", 0.3f);
                       item.Value.enabled = true;
                       sps.Add(item.Value);
                   }
                   
                   // 退出照相
                   
                   photoScript.Exit();

                   WaitGoToDoing(0.8f, () => {
                       // 隐藏 matting
                       GameObject.Find("Black").GetComponent<SpriteRenderer>().enabled = false;
                       ShowUI();
                       StartCoroutine(StartProccess(sps.ToArray()));

                   });
                   
               }); 
           }
       });
    }


    /// <summary>
    /// Hides both "ui" children and every part, except, when isExceptMatched is true, parts whose
    /// names were placed.
    /// </summary>
    void HideUIExcept( bool isExceptMatched= true)
    {

      
        m_LeftUI.Find("ui").gameObject.SetActive(false);
        m_RightUI.Find("ui").gameObject.SetActive(false);


        foreach (var item in m_HowParts)
        {
            if( isExceptMatched && game_catch.Contains( item.name))
            {

            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
        

    }

    /// <summary>
    /// Shows both "ui" children and restacks parts from y = 4: entry j and entry j + Count/2 share
    /// a height, which with an even count pairs each left part with the right part of the same
    /// rank.
    /// </summary>
    void ShowUI( )
    {
        m_LeftUI.Find("ui").gameObject.SetActive(true);
        m_RightUI.Find("ui").gameObject.SetActive(true);
        // 显示

        float index = 4;
        
        for (int i = m_HowParts.Count / 2, j = 0; j < i; j++)
        {
            ResetPositionToPart(m_HowParts[j], index);
            ResetPositionToPart(m_HowParts[j+i], index);

            index += 1.2f;

        }

        

    
    }

    /// <summary>
    /// Sets the resting point's height, moves the part there at its original scale, reactivates it
    /// and returns it to the touch state with both flags cleared.
    /// </summary>
    void ResetPositionToPart( GL11_part e, float h)
    {

        Vector3 point = e.OldPoint;
        point.y = h;
        e.OldPoint = point;

        

        e.transform.position = e.OldPoint;
        e.transform.localScale = e.OldScale;

        e.gameObject.SetActive(true);

        e.ResetTouch();
    }

}
