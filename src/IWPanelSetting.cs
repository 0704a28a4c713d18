/*
 * Runs the settings panel. Start binds the sound toggle, the read-method toggles, the content
 * toggles and the link buttons to handler methods by name, and sets each toggle's initial state
 * from IWGameConfig.Singleton. Each handler writes its change to that shared config and calls
 * Save. Visible and DisVisible add and remove the panel with the back-to-home handler, so while
 * the panel is shown the back key routes to OnBack, which closes it.
 */
using UnityEngine;
using System;

/*
 * 设置面板
 * */

public class IWPanelSetting : IWPanelBase, IWBackToHome.IOnBackspace {
    /// <summary>
    /// The toggle index is appended straight onto this path, so index 1 gives
    /// "Text1/ReadMethods/Container1".
    /// </summary>
    private const string ReadSelect = "Text1/ReadMethods/Container";
    private const string ContSelect ="Text1/Content/Container";
    /// <summary>
    /// Each member name is used twice: as a child node under "Link/" and, with "_Click" appended,
    /// as the handler name. Renaming a member means renaming both.
    /// </summary>
    public enum LinkType
    {
        Email,
        Evaluation,
        Share_G,
        Share_F,
        Share_T
    }

    void IWBackToHome.IOnBackspace.OnBack() {
        SpriteHomeBackClk ();
    }

    void Start () {
        InitClickLinkButton ();
        //关闭面板
        setUIButtonDelegate ("SpriteHead/SpriteHomeBack", "SpriteHomeBackClk");

        UIToggle tog = getToggle ("SpriteHead/CheckSound");
        // The checkbox is checked when sound is off, the inverse of GameIsSound.
        tog.value = !IWGameConfig.Singleton.GameIsSound;
        // The handler is named by string, so it must match OnCheckStatusChange exactly.
        setUIButtonDelegate ("SpriteHead/CheckSound", "OnCheckStatusChange");

        //读法设置
        for (int i = 0; i <= 2; i++) {
            // The bound 2 must match upButton0 to upButton2. Only the toggle whose index equals
            // GameReadConfig is checked, so a stored value outside 0..2 leaves none checked.
            string togglePath = ReadSelect + i;
            UIToggle toggle = getToggle(togglePath);
            setUIButtonDelegate (togglePath, "upButton"+i);

            if(i == IWGameConfig.Singleton.GameReadConfig)
            {
                toggle.value = true;
            }
        }

        //文字内容
        for (int i = 0; i <= 1; i++) {
            // Same pattern with indexes 0..1 against GameSelectConfig and downButton0/downButton1.
            string togglePath = ContSelect + i;
            UIToggle toggle = getToggle(togglePath);
            setUIButtonDelegate (togglePath, "downButton"+i);
            
            if(i == IWGameConfig.Singleton.GameSelectConfig)
            {
                toggle.value = true;
            }
        }
    }

    void OnEnable()
    {
        if (Debug.isDebugBuild) {
            Debug.Log("IWPanelSetting OnEnable");
        }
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

    UIToggle getToggle(string path) {
        // Transform.Find returns null for a missing path, so a wrong path throws
        // NullReferenceException here.
        return this.transform.Find (path).gameObject.GetComponent<UIToggle> ();
    }

    /// ////////////////////////////////////
    /// 生命周期内的方法
    private void SpriteHomeBackClk() {
        DisVisible ();
    }

    private void OnCheckStatusChange()
    {
        // The stored flag is flipped rather than read from the toggle, so the config and the
        // checkbox stay in step only while each click changes both.
        IWGameConfig.Singleton.GameIsSound = !IWGameConfig.Singleton.GameIsSound;
        IWGameConfig.Singleton.Save ();

        // The new setting takes effect at once on the live sound singleton: pause is true when
        // sound is off.
        SCSound.Single.pause = !IWGameConfig.Singleton.GameIsSound;       
        if (Debug.isDebugBuild) {
            Debug.Log("Click Sound Button >= "+ IWGameConfig.Singleton.GameIsSound);
        }

    }
    //初始化链接
    private void InitClickLinkButton() {
        // Walks every LinkType member. For example, Share_G binds node "Link/Share_G" to
        // Share_G_Click.
        foreach(LinkType value in Enum.GetValues(typeof(LinkType)))
        {
            string key = value.ToString ();
            setUIButtonDelegate ("Link/" + key, key + "_Click");
        }
    }

    private void Email_Click() {
        LinkTypeClick (LinkType.Email);
    }

    private void Evaluation_Click() {
        LinkTypeClick (LinkType.Evaluation);
    }

    private void Share_G_Click() {
        LinkTypeClick (LinkType.Share_G);
    }

    private void Share_F_Click() {
        LinkTypeClick (LinkType.Share_F);
    }

    private void Share_T_Click() {
        LinkTypeClick (LinkType.Share_T);
    }

    void LinkTypeClick(LinkType type)
    {
        if (Debug.isDebugBuild) {
            Debug.Log ("Click " + type);
        }

        // Maps each link type to one IWAnySDK call. There is no default branch, so a value not
        // listed here does nothing.
        switch(type)
        {
        case LinkType.Email:
            IWAnySDK.Single.OnOpenEmail();
            break;
        case LinkType.Evaluation:
            IWAnySDK.Single.OnOpenJudge();
            break;
        case LinkType.Share_F:
            IWAnySDK.Single.OnOpenFacebook();
            break;
        case LinkType.Share_G:
            IWAnySDK.Single.OnOpenGoogltalk();
            break;
        case LinkType.Share_T:
            IWAnySDK.Single.OnOpenTwitter();
            break;
        }
    }

    void upButton2() {
        upButtonClick (2);
    }

    void upButton1() {
        upButtonClick (1);
    }

    void upButton0() {
        upButtonClick (0);
    }

    void upButtonClick(int i) {
        // Writes and saves only when the chosen index differs from the stored one. Tapping index 1
        // while GameReadConfig is already 1 triggers no Save.
        int key = IWGameConfig.Singleton.GameReadConfig;
        if (i != key) {
            IWGameConfig.Singleton.GameReadConfig = i;
            IWGameConfig.Singleton.Save ();
            
            if (Debug.isDebugBuild) {
                Debug.Log("Read >= "+ i);
            }
        }
    }

    void downButton1() {
        downButtonClick (1);
    }

    void downButton0() {
        downButtonClick (0);
    }

    void downButtonClick(int i) {
        // Same write-only-on-change rule for GameSelectConfig.
        int key = IWGameConfig.Singleton.GameSelectConfig;
        if (i != key) {
            IWGameConfig.Singleton.GameSelectConfig = i;
            IWGameConfig.Singleton.Save ();
            
            if (Debug.isDebugBuild) {
                Debug.Log("Select >= "+ i);
            }
        }
    }

}
