/*
 * Manages the AR screen's UI panels, which are children of this object, and stores them in a
 * name-keyed dictionary built in Awake. It wires the panel buttons to handlers and runs a
 * screenshot coroutine that hides every panel and the focus overlay, reads the screen, restores
 * them and saves a JPG. It also drives the registration flow: launching the scanner, showing
 * progress text from ARLanguage, and hiding panels on completion. Start publishes this instance to
 * GameBulletinBoard, so other code can call the public register and focus methods after every
 * Awake has run.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ARUIManager : MonoBehaviour
{
    /// <summary>
    /// Each name is both the child path searched under this transform and the dictionary key used
    /// by every show, hide and query call.
    /// </summary>
    static class GamePanel
    {
        public static string MainPanel    = "MainPanel";
        public static string HelperPanel  = "HelperPanel";
        public static string RegisterPanel  = "RegisterPanel";
        public static string HttpPanel    = "HttpPanel";
    }

    /// <summary>
    /// Holds only panels that were found in Awake. Lookups guard with ContainsKey, so an absent
    /// panel makes show, hide and query calls do nothing or return false.
    /// </summary>
    Dictionary<string, GameObject> mPanelDictionary;

    // Use this for initialization
    void Awake()
    {
        mPanelDictionary = new Dictionary<string, GameObject>();

        AddPanelToDic(GamePanel.MainPanel);
        AddPanelToDic(GamePanel.HelperPanel);
        AddPanelToDic(GamePanel.RegisterPanel);
        AddPanelToDic(GamePanel.HttpPanel);

        // Paths are relative to this transform. A missing child or a child without a Button is
        // skipped silently, so its handler is never attached.
        SetButtonClickEvent("MainPanel/Point1/ButtonHelper", OnMainPanel_HelperClick);
        SetButtonClickEvent("MainPanel/Point2/ButtonReversal", OnMainPanel_Reversal);
        SetButtonClickEvent("MainPanel/Point2/ButtonPhoto", OnMainPanel_Photo);
        SetButtonClickEvent("HelperPanel/Helper/Close", OnHelperPanel_Close);
        SetButtonClickEvent("RegisterPanel/Image/RegisterButton", OnRegisterGameNow);
        SetButtonClickEvent("RegisterPanel/Image/CloseButton", OnCloseRegisterNow);

        //初始化Focus获焦点动画
        InitFocusUI();
    }

    void Start()
    {
        // Runs in Start rather than Awake, so the dictionary and button wiring are already in
        // place when other objects reach this manager through the board.
        GameBulletinBoard.ARUIManager = this;
    }

    void Update()
    {
        UpdateFoucusEffect();
    }

    /// <summary>
    /// With isOnlyOne, every other panel is deactivated. Passing a name that is not a key, such as
    /// string.Empty, therefore hides all panels and shows none.
    /// </summary>
    void ShowUIPanel(string name, bool isOnlyOne = false)
    {
        if (mPanelDictionary.ContainsKey(name))
        {
            mPanelDictionary[name].SetActive(true);
        }

        if (isOnlyOne)
        {
            foreach (KeyValuePair<string, GameObject> keyValue in mPanelDictionary)
            {
                if (keyValue.Key.Equals(name))
                {
                    continue;
                }
                keyValue.Value.SetActive(false);
            }
        }
    }

    void HideUIPanel(string name)
    {
        if (mPanelDictionary.ContainsKey(name))
        {
            mPanelDictionary[name].SetActive(false);

            // The close sound plays whenever the panel is known, even if it was already hidden.
            GameManager.PlaySoundEffect("help_btn_close");
        }
    }

    /// <summary>
    /// Uses activeSelf, so a panel counts as shown when its own flag is set even if a parent is
    /// inactive. Unknown names return false.
    /// </summary>
    bool IsPanelShow(string name)
	{
		if (mPanelDictionary.ContainsKey(name)) 
		{
			return mPanelDictionary[name].activeSelf;
		}
		return false;
	}


    void AddPanelToDic(string name)
    {
        Transform trans = this.transform.Find(name);
        if (trans)
        {
            // Dictionary.Add throws on a duplicate key. Each name is added once, from Awake only.
            mPanelDictionary.Add(name, trans.gameObject);
        }
    }

    void SetButtonClickEvent(string buttonPath, System.Action doing)
    {        
        Transform trans = this.transform.Find(buttonPath);
        if (trans)
        {
            Button btn = trans.GetComponent<Button>();
            if (btn)
            {
                btn.onClick.AddListener(()=> { doing(); });
            }
        }
    }

    void OnMainPanel_HelperClick()
    {        
        // Acts only when the helper panel is hidden, so repeated taps do not replay the click
        // sound.
        if (!IsPanelShow(GamePanel.HelperPanel))
        {
            ShowUIPanel(GamePanel.HelperPanel);

            GameManager.PlaySoundEffect("main_btn_helper_click");
        }
    }

    void OnMainPanel_Reversal()
    {
		// Looks the object up by its scene path. If the object or its AR session component is
		// absent, the tap does nothing.
		GameObject go = GameObject.Find("EasyAR_Setup/ARSession");
        if (go)
        {
            easyar.ARSession session = go.GetComponent<easyar.ARSession>();
            if (session)
            {
                session.SwitchCamera();
            }
                
        }
    }

    /// <summary>
    /// Non-null while a capture is running. It works as a busy flag that makes photo taps ignored
    /// until getTexture2d clears it.
    /// </summary>
    System.Collections.IEnumerator mCaptureScreenshot = null;
    void OnMainPanel_Photo()
    {
        if (mCaptureScreenshot == null)
        {
            GameManager.PlaySoundEffect("main_btn_photo_click");

            mCaptureScreenshot = getTexture2d();
            StartCoroutine(mCaptureScreenshot);
        }
    }

    void OnHelperPanel_Close()
    {        
        HideUIPanel(GamePanel.HelperPanel);
    }

    System.Collections.IEnumerator getTexture2d()
    {
        // On iPhone the flag is cleared and the coroutine ends at once, so no capture happens
        // there.
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            mCaptureScreenshot = null;
            yield break;
        }

        //先去渲染UI
        yield return new WaitForEndOfFrame();

        // The first wait lets the current frame finish. The UI is then hidden, and the second wait
        // renders a frame without it, because ReadPixels must read a completed frame.
        OnPreTakePhotoToRender();

        yield return new WaitForEndOfFrame();

        // The full-screen RGB24 texture has no mipmaps. JPG bytes are taken before Compress, so
        // compression does not affect the saved image, and the texture is destroyed right away
        // because only the bytes are kept.
        Texture2D texture2D = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        texture2D.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, true);
        byte[] bytes = texture2D.EncodeToJPG();
        texture2D.Compress(true);
        texture2D.Apply();
        Destroy(texture2D);

        // Restores the focus overlay and the main panel once the pixels are read, before the file
        // write.
        OnPostTakePhotoToRender();

        // The finally block clears the busy flag even if saving throws, so a later tap can capture
        // again.
        try
        {
            string filePath = SaveImageToStorage(bytes);
            yield return new WaitForSeconds(0.1f);
            OnPostPhoto(filePath);
        }
        finally
        {
            mCaptureScreenshot = null;
        }
    }

    /// <summary>
    /// string.Empty is never a key, so only the hide-all branch of ShowUIPanel acts.
    /// </summary>
    void OnPreTakePhotoToRender() 
    {
        //先去渲染UI
        ShowUIPanel(string.Empty, true);
        // Must run after the panels are hidden and before the read, so the focus overlay's
        // visibility is recorded and then cleared for the shot.
        OnHideOrShowFocus(false);
    }

    void OnPostTakePhotoToRender() 
    {
        OnHideOrShowFocus(true);
        ShowUIPanel(GamePanel.MainPanel);
    }

    string SaveImageToStorage(byte[] bytes)
    {
        //文件名.
        string filename = string.Format("ARImage_{0}.jpg", System.DateTime.Now.Ticks);

        //文件路径.
        string savedPath;
        // Android uses a fixed external folder. Other platforms use a Photo folder beside the data
        // path. The file name carries DateTime.Now.Ticks to keep names distinct.
        if (Application.platform == RuntimePlatform.Android)
        {
            savedPath = "/mnt/sdcard/DCIM/ARZoo";
        }
        else
        {
            savedPath = Application.dataPath + "/../Photo";
        }

        if (!Directory.Exists(savedPath))
        {
            // CreateDirectory also creates any missing parent folders.
            Directory.CreateDirectory(savedPath);
        }

        savedPath = savedPath + "/" + filename;
        // WriteAllBytes replaces any existing file with the same path.
        File.WriteAllBytes(savedPath, bytes);

        return savedPath;
    }

    void OnPostPhoto(string filePath)
    {
		try {
			// Passes the activity and the saved path to a static Java helper. Exceptions are
			// logged and not rethrown, so a failed notification never stops the coroutine.
			SCUtil.OnAndroidClassCallStatic("com.talrito.game.unity.UnityHelper", (android,activity) =>{
				android.CallStatic("sendCameraUpdateView", activity, filePath);
			});
		} catch (System.Exception e) {
			Debug.Log(e.ToString ());
		}
    }

    // 获得和丢失焦点效果
    List<Image> mfocusImages = new List<Image>();
    /// <summary>
    /// Collects the Image of each direct child of FocusPanel, in child order. The first one later
    /// serves as the visibility sample.
    /// </summary>
    void InitFocusUI()
    {
		Transform focusTran = this.transform.Find("FocusPanel");
		for (int i=0,iMax= focusTran.childCount;i<iMax;i++) {
			Transform ftran = focusTran.GetChild (i);
			mfocusImages.Add (ftran.GetComponent<Image> ());
		}
    }

    /// <summary>
    /// Fades every overlay image to alpha 1 over t seconds, using scaled time. t = 0 applies the
    /// change immediately.
    /// </summary>
    public void FoucesLostEffect(float t = 0.1f)
    {
        for(int i=mfocusImages.Count-1;i>-1;i--)
        {
			mfocusImages[i].CrossFadeAlpha (1, t, false);
        }
    }
    /// <summary>
    /// Fades every overlay image to alpha 0, the opposite of FoucesLostEffect.
    /// </summary>
    public void FocusGetEffect(float t = 0.1f)
    {
        for(int i=mfocusImages.Count-1;i>-1;i--)
        {
			mfocusImages[i].CrossFadeAlpha (0, t, false);
        }
    }

    bool misPreFocus = false;
    /// <summary>
    /// When hiding, it records whether the first image is visible (alpha above 0.01) and clears the
    /// overlay instantly. When showing, it restores the overlay only if it was visible. For
    /// example, alpha 1 gives true, the overlay is cleared for the shot and set back to 1
    /// afterwards, while alpha 0 leaves it hidden.
    /// </summary>
    void OnHideOrShowFocus(bool misShow)
    {
        if (!misShow)
        {
            misPreFocus = false;
			if (mfocusImages.Count > 0)
			{
				misPreFocus = mfocusImages[0].GetComponent<CanvasRenderer>().GetAlpha() > 0.01f;
			}
            FocusGetEffect(0);
        }
        else
        {
            if (misPreFocus)
            {
                FoucesLostEffect(0);
            }

            misPreFocus = false;
        }
    }

	/// <summary>
	/// Called every frame from Update. It has an empty body, so there is no per-frame focus work.
	/// </summary>
	void UpdateFoucusEffect(){
	}

    /// <summary>
    /// Shows HttpPanel without hiding the others and schedules a check that hides it again if
    /// OnRegisterBegin has not cleared misScanAction by then. Windows builds skip the scanner and
    /// send a fixed result string to the QRCode object. Other platforms launch the code scanner
    /// titled with the localized text.
    /// </summary>
    void OnRegisterGameNow()
    {
        ShowUIPanel(GamePanel.HttpPanel, false);

        misScanAction = true;
        SCUtil.ScheduleOnce.CreateActive(this, 1, ()=>{
            if(misScanAction)
            {
                misScanAction = false;

                if (IsPanelShow(GamePanel.HttpPanel))
                {
                    HideUIPanel(GamePanel.HttpPanel);
                }                
            }
        });

        if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            SCUtil.ScheduleOnce.CreateActive(this, 0.5f, ()=>{
                GameObject.Find("QRCode").SendMessage("OnResultQRString", "4405148607106671", SendMessageOptions.DontRequireReceiver);
            });
            
            return;
        }

		EasyCodeScanner.launchScanner(true, ARLanguage.scan_title_text, -1, true);
    }
	/// <summary>
	/// Set when a scan is launched and cleared by OnRegisterBegin, so the scheduled check leaves
	/// HttpPanel open once a registration request has started.
	/// </summary>
	bool misScanAction=false;
    public void OnRegisterBegin()
    {
		misScanAction = false;
		RegisterTextUiDisplay(ARLanguage.register2_late_scan);
		RegisterButtonTextUiDisplay(ARLanguage.register2_button_text);
    }

    /// <summary>
    /// HttpPanel is hidden after the scheduled delay in either case. On success RegisterPanel
    /// closes too; on failure it stays open with the retry button text.
    /// </summary>
    public void OnRegisterComplete(bool isSuccess, string text)
    {
        RegisterTextUiDisplay(text);
        if (!isSuccess)
        {
			RegisterButtonTextUiDisplay(ARLanguage.register3_button_text);
        }

        SCUtil.ScheduleOnce.CreateActive(this, 0.8f, () => {
            HideUIPanel(GamePanel.HttpPanel);
            if (isSuccess)
            {
                HideUIPanel(GamePanel.RegisterPanel);
            }
        });
    }

    public void OnRegisterShow()
    {
        // Texts are set only when the panel is hidden, so a repeated call does not overwrite a
        // message that is already displayed.
        if (!IsPanelShow(GamePanel.RegisterPanel))
        {
            RegisterTextUiDisplay(ARLanguage.register1_must_scan);
            RegisterButtonTextUiDisplay(ARLanguage.register1_button_text);

            ShowUIPanel(GamePanel.RegisterPanel);
        }
    }

    public void OnCloseRegisterNow()
    {
        HideUIPanel(GamePanel.RegisterPanel);
    }

    Text mRegisterText = null;
    void RegisterTextUiDisplay(string text)
    {
        if (mRegisterText == null)
        {
            // Cached on first use. The dictionary is indexed directly, so RegisterPanel and its
            // Image/Text child must exist by the time any register method runs.
            mRegisterText = mPanelDictionary[GamePanel.RegisterPanel].transform.Find("Image/Text").GetComponent<Text>();
        }
        mRegisterText.text = text;
    }

    Text mRegisterButtonText = null;
    void RegisterButtonTextUiDisplay(string text)
    {
        if (mRegisterButtonText == null)
        {
            mRegisterButtonText = mPanelDictionary[GamePanel.RegisterPanel].transform.Find("Image/RegisterButton/Text").GetComponent<Text>();
        }
        mRegisterButtonText.text = text;
    }
}
