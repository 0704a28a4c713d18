/*
 * Runs the in-level navigation bar. Start binds four child buttons to same-named methods, and each
 * method forwards to the matching IWNguiMgr method when the manager exists. MSGHandleUIShowHide
 * hides the left button on the first level and the right button on the last. While visible, the
 * panel is registered with the back-to-home handler, so the back key acts like the Home button.
 */
using UnityEngine;

/*
 * 第三层
 * 
 * */

public class IWPanelUI : IWPanelBase, IWBackToHome.IOnBackspace {

    private void MSGHandleUIShowHide() {
        // Does nothing while the panel is inactive, so an inactive panel keeps its arrow
        // visibility unchanged.
        if (!gameObject.activeSelf)
        {
            return;
        }
        // The first-level check runs first, so a level that is both first and last shows only the
        // right button.
        if (IWLevelConfig.Singleton.IsFirstLEvel())
        {
            SetLeftButtonVisiable(false);
            SetRightButtonVisiable(true);
        }
        else
        {
            if (IWLevelConfig.Singleton.IsLastLevel())
            {
                SetLeftButtonVisiable(true);
                SetRightButtonVisiable(false);
            }
            else
            {
                SetLeftButtonVisiable(true);
                SetRightButtonVisiable(true);
            }
        }
    }

    // Use this for initialization
    void Start () {
        InitButtonOnClick ("SpriteHome");
        InitButtonOnClick ("SpriteMenu");
        InitButtonOnClick ("SpriteLeft");
        InitButtonOnClick ("SpriteRight");
    }
    //面板可见性的开启
    public override void Visible() {
        base.Visible ();
        Singleton<IWNguiMgr>.Single.IWBackToHome.AddEvent (this);
    }
    //面板可见性的关闭
    public override void DisVisible() {
        Singleton<IWNguiMgr>.Single.IWBackToHome.RemoveEvent (this);
        base.DisVisible ();
    }

    //SpriteLeft的显示隐藏
    public void SetLeftButtonVisiable(bool visiable) {
        // Looks the node up by name on every call; a missing "SpriteLeft" child throws here.
        findNode ("SpriteLeft").gameObject.SetActive (visiable);
    }

    public void SetRightButtonVisiable(bool visiable) {
        findNode ("SpriteRight").gameObject.SetActive (visiable);
    }

    //返回到主界面
    void SpriteHome() {
        if (Debug.isDebugBuild) {
            Debug.Log ("OnClick SpriteHome");
        }

        // The call is skipped when the manager singleton is null.
        if (Singleton<IWNguiMgr>.Single != null) {
            Singleton<IWNguiMgr>.Single.SpriteHome ();
        }
    }

    void SpriteMenu() {
        if (Debug.isDebugBuild) {
            Debug.Log ("OnClick SpriteMenu");
        }

        if (Singleton<IWNguiMgr>.Single != null) {
            Singleton<IWNguiMgr>.Single.SpriteMenu ();
        }
    }

    void SpriteLeft() {
        if (Debug.isDebugBuild) {
            Debug.Log ("OnClick SpriteLeft");
        }
        
        if (Singleton<IWNguiMgr>.Single != null) {
            Singleton<IWNguiMgr>.Single.SpriteLeft ();
        }
    }

    void SpriteRight() {
        if (Debug.isDebugBuild) {
            Debug.Log ("OnClick SpriteRight");
        }

        if (Singleton<IWNguiMgr>.Single != null) {
            Singleton<IWNguiMgr>.Single.SpriteRight ();
        }
    }

   

    void InitButtonOnClick(string s) {
        // The node name doubles as the handler name: EventDelegate(this, s) targets the method
        // named s on this panel, so node "SpriteMenu" invokes SpriteMenu().
        this.findNode (s).GetComponent<UIButton> ().onClick.Add (new EventDelegate (this, s));
    }

    Transform findNode(string s) {
        return this.transform.Find (s);
    }

    /// <summary>
    /// Back-key callback from IWBackToHome.IOnBackspace; it runs the same path as tapping Home.
    /// </summary>
    public void OnBack() {
        this.SpriteHome ();
    }
}
