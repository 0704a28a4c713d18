/*
 * Provides an in-game editor for text layouts, drawn with IMGUI. Pressing N builds a default
 * IWTextLayout and registers it with IWFontConfig. Double-clicking a label calls ShowTextConfig,
 * which opens window 1001 and blocks label clicks; the window then edits DebugDraw.Current through
 * its setters and saves via SaveDataObject. Closing the window, deleting the record or pressing C
 * unblocks clicks again. FontWindows and ColorWindows draw controls that edit the shared APPFont
 * settings.
 */
using UnityEngine;

public class DebugMgr : MonoBehaviour {

    /// <summary>
    /// Cached by the instance getter, so the scene search and prefab load happen only while it is
    /// empty.
    /// </summary>
    static DebugMgr mInstance;
    /// <summary>
    /// Finds a DebugMgr in the scene, or instantiates one from a prefab loaded by its project path
    /// (in the editor only; a build adds a new one).
    /// </summary>
    public static DebugMgr instance
    {
        get{
            if(mInstance==null){
                mInstance = FindObjectOfType(typeof (DebugMgr)) as DebugMgr;   
                if(mInstance==null){       
                    GameObject go = UnityEngine.Resources.LoadAssetAtPath<GameObject>("Assets/Extensions/InsertWorld/Gui/DebugPrefab.prefab");
                    // Without the prefab, a bare object carrying only DebugMgr is made, and its
                    // skin and colorCircle fields stay unassigned.
                    GameObject debugObject = go != null ? Instantiate(go) as GameObject : new GameObject("DebugMgr", typeof(DebugMgr));
                    mInstance = debugObject.GetComponent<DebugMgr>();
                }
            }
            return mInstance;
        }
    }

    public void ShowTextConfig()
    {
        // OnGUI reads this flag every frame to decide whether to draw the text window.
        m_istextWindows = true;
        DebugDraw.setCanTouchClick(false);
    }

	void Start () {
	}
    public GUISkin mGUISkin;
    public Texture2D colorCircle;
    protected bool m_isfontWindows=false;
    public Rect fontWindowsRect = new Rect(10F, 110, 300, 400);

    protected bool m_isColorWindows = false;
    /// <summary>
    /// The value 2000 selects font colour and 2001 selects shadow colour; ColorWindows branches on
    /// exactly these two ids.
    /// </summary>
    protected int select_color_id = 2000;
    protected Rect colorWindowsRect = new Rect(310F, 110, 300, 400);
    
    protected bool m_istextWindows=false;
    public Rect textWindowsRect = new Rect(650F, 110, 300, 400);

    void OnGUI()
    {
        if (m_istextWindows)
        {
            // GUI.Window returns the rectangle after any drag, and storing it back is what keeps
            // the window where it was moved.
            textWindowsRect = GUI.Window(1001, textWindowsRect, TextWindows, "text");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // C closes the text window, unblocks label clicks and hides every selection outline; keys
        // typed into a text field are no hotkeys.
        if (GUIUtility.keyboardControl == 0 && Input.GetKeyDown(KeyCode.C))
        {
            m_istextWindows = false;
            DebugDraw.setCanTouchClick(true);
            DebugDraw.setClearLine();
        }
        
        if (GUIUtility.keyboardControl == 0 && Input.GetKeyDown(KeyCode.N))
        {
            addTextLayout();
        }
    }
    void FontWindows(int id)
    { 
        // Closing clears both the font and colour window flags and unblocks label clicks.
        if (GUI.Button(new Rect(240, 0, 60, 30), "关闭")) 
        {
            m_isColorWindows = false;
            m_isfontWindows = false;
            DebugDraw.setCanTouchClick(true);
        }
        Rect startPos = new Rect(0,0,80,40);

        startPos.y += 40;
        GUI.Label(startPos, "字体大小");
        startPos.y += 40;

        GUI.Label(startPos,"字体列宽");
        startPos.y += 40;
        GUI.Label(startPos,"字体行宽");
        startPos.y += 40;

        GUI.Label(startPos, "字体风格");

        Rect textFieldRect = new Rect(100,0,80,40);
        
        textFieldRect.y += 40;

        // TextInt runs on every GUI event, so the parsed field value is written back to APPFont
        // each time, even when unchanged.
        IWFontConfig.Singleton.APPFont.Font_Size=TextInt(textFieldRect,IWFontConfig.Singleton.APPFont.Font_Size);
        textFieldRect.y += 40;
        IWFontConfig.Singleton.APPFont.Font_SpacingX = TextInt(textFieldRect, IWFontConfig.Singleton.APPFont.Font_SpacingX);
      
        textFieldRect.y += 40;
        IWFontConfig.Singleton.APPFont.Font_SpacingY = TextInt(textFieldRect, IWFontConfig.Singleton.APPFont.Font_SpacingY);

        textFieldRect.width -= 15;
        textFieldRect.y += 40;
        if (GUI.Button(textFieldRect, "正常"))
        {
        }
        textFieldRect.x += 65;
        if (GUI.Button(textFieldRect, "粗体"))
        {
        }
        textFieldRect.x += 65;
        if (GUI.Button(textFieldRect, "斜体"))
        {
        }
        GUI.Label(new Rect(0, 200, 80, 40), "字体颜色");
         GUI.Label(new Rect(0, 240, 80, 40), "阴影颜色");

        // The else-if lets only one colour button act per event. A second press on either button
        // closes an open picker rather than switching its target.
        if (GUI.Button(new Rect(220, 200, 80, 40), "选择颜色"))
        {
            if (!m_isColorWindows)
            {
                m_isColorWindows = true;
                select_color_id = 2000;
            }
            else
            {
                m_isColorWindows = false;
            }
        }
        else if (GUI.Button(new Rect(220, 240, 80, 40), "选择颜色"))
        {
            if (!m_isColorWindows)
            {
                select_color_id = 2001;
                m_isColorWindows = true;
            }
            else
            {
                m_isColorWindows = false;
            }
        }
        Rect startPos2 = new Rect(0, 240, 80, 40);
        startPos2.y += 40;
        GUI.Label(startPos2,"阴影偏X");
        startPos2.y += 40;
         GUI.Label(startPos2,"阴影偏Y");

        Rect textFieldRect2 = new Rect(100,240,80,40);

        textFieldRect2.y += 40;
        IWFontConfig.Singleton.APPFont.Font_Effx = TextInt(textFieldRect2, IWFontConfig.Singleton.APPFont.Font_Effx);
        textFieldRect2.y += 40;
        IWFontConfig.Singleton.APPFont.Font_Effy = TextInt(textFieldRect2, IWFontConfig.Singleton.APPFont.Font_Effy);

  
        if (GUI.Button(new Rect(220, 360, 80, 40), "应用数据"))
        {
            m_isColorWindows = false;
            m_isfontWindows = false;
            DebugDraw.setCanTouchClick(true);
            // Clicks are unblocked before the shared font data is saved.
            IWFontConfig.Singleton.SaveDataObject();
        }

        if (GUI.Button(new Rect(140, 360, 80, 40), "重置布局"))
        {
            // Applies setLabelGloal to every registered label still alive, pruning destroyed ones
            // on the way.
            DebugDraw.ReflushLabel(IWFontConfig.Singleton.setLabelGloal);
        }
    }
    void ColorWindows(int id)
    {
        // The id picks which APPFont colour RGBCircle edits, and the returned colour replaces it.
        if (id == 2000)
        {
            IWFontConfig.Singleton.APPFont.Font_Color = GUIControls.RGBCircle(IWFontConfig.Singleton.APPFont.Font_Color,"字体颜色",colorCircle);
        }
        if (id == 2001)
        {
            IWFontConfig.Singleton.APPFont.Font_EffectColor = GUIControls.RGBCircle(IWFontConfig.Singleton.APPFont.Font_EffectColor, "阴影颜色",colorCircle);
        }
    }

    void TextWindows(int id)
    {
        if (GUI.Button(new Rect(240, 0, 60, 30), "关闭"))
        {
            m_istextWindows = false;
            DebugDraw.setCanTouchClick(true);
        }
        // With no label selected, only the close button and dragging remain active.
        if (DebugDraw.Current != null)
        {
       
            DebugDraw current = DebugDraw.Current;

            Rect r =new Rect(0,40,60,30);
            GUI.Label(r, "width");
            r.x += r.width;
            r.width = 180;
            // The scrollbar has a thumb size of 1 and a range of 50 to 900, and its float result
            // is truncated. Assigning it on every event keeps the label and its layout equal to
            // the slider.
            current.Width = (int)GUI.HorizontalScrollbar(r, current.Width, 1.0f, 50.0f, 900.0f);
            r.x += r.width;
            r.width = 60;
            GUI.Label(r, "" + current.Width);
            r.x += r.width;
            Rect r2 = new Rect(0, 70, 60, 30);
            GUI.Label(r2, "height");
            r2.x += r2.width;
            r2.width = 180;
            current.Height = (int)GUI.HorizontalScrollbar(r2, current.Height, 1.0f, 50.0f, 900.0f);
            r2.x += r2.width;
            r2.width = 60;
            GUI.Label(r2, "" + current.Height);
            r2.x += r2.width;

            Rect r3 = new Rect(0, 100, 60, 30);
            GUI.Label(r3, "Px");
            r3.x += r3.width;
            r3.width = 180;
            current.Px = (int)GUI.HorizontalScrollbar(r3, current.Px, 1.0f, -900.0f, 900.0f);

            r3.x += r3.width;
            r3.width = 60;
            GUI.Label(r3, "" + current.Px);
            
            Rect r4 = new Rect(0, 130, 60, 30);
            GUI.Label(r4, "Py");
            r4.x += r4.width;
            r4.width = 180;
            current.Py = (int)GUI.HorizontalScrollbar(r4, current.Py, 1.0f, -900.0f, 900.0f);

            r4.x += r4.width;
            r4.width = 60;
            GUI.Label(r4, "" + current.Py);
            r4.x += r4.width;

            Rect r5 = new Rect(0, 160, 60, 30);
            GUI.Label(r5, "key");
            r5.x += r5.width;
            r5.width = 180;
            // Each GUI event re-runs the KEY setter, which repeats the localization lookup.
            current.KEY = GUI.TextField(r5, current.KEY);

            float baseY = 210;
            float baseX =80;
            float itemSize =40;
            float spac =50;
            int mIndex = getIntFromPivot(current.Pivot);
            for(int i=0;i<3;i++){
                for(int j=0;j<3;j++){
                    // Column i and row j are encoded as i*10+j. For example, i=2 and j=1 give 21
                    // (Right), drawn at x = 80+2*50 = 180 and y = 210+1*50 = 260. The current
                    // pivot's cell is marked X.
                    int mGrid =i*10+j;
                    if (GUI.Button(new Rect(baseX +i*spac, baseY + j*spac, itemSize, itemSize), mIndex == mGrid ? "X" : string.Empty))
                    {
                        current.Pivot = getPivotFromInt(mGrid);
                    }
                }
            }

            if (GUI.Button(new Rect(0, 360, 80, 40), "删除数据"))
            {
                // The layout is removed from the level list before saving, so the saved data no
                // longer holds it; the window then closes and clicks are unblocked.
                DebugDraw.Current.removeMyslef();
                IWFontConfig.Singleton.SaveDataObject();
                m_istextWindows = false;
                DebugDraw.setCanTouchClick(true);
            }
            if (GUI.Button(new Rect(220, 360, 80, 40), "保存数据"))
            {
                IWFontConfig.Singleton.SaveDataObject();
            }
        }
       // Controls drawn earlier take their clicks first, so dragging applies only where no button
       // or field was hit.
       GUI.DragWindow();
    }
    /// <summary>
    /// The tens digit is the column (0 left, 1 middle, 2 right) and the ones digit is the row (0
    /// top, 1 middle, 2 bottom). Any other pivot maps to 11.
    /// </summary>
    int getIntFromPivot(UIWidget.Pivot p){
        if(p== UIWidget.Pivot.TopLeft){ return 0;}
        if(p== UIWidget.Pivot.Left){ return 1;}
        if(p== UIWidget.Pivot.BottomLeft){ return 2;}
        if(p== UIWidget.Pivot.Top){ return 10;}
        if(p== UIWidget.Pivot.Center){ return 11;}
        if(p== UIWidget.Pivot.Bottom){ return 12;}
        if(p== UIWidget.Pivot.TopRight){ return 20;}
        if(p== UIWidget.Pivot.Right){ return 21;}
        if(p== UIWidget.Pivot.BottomRight){ return 22;}
        return 11;
    }

    /// <summary>
    /// Inverse of getIntFromPivot for the nine grid codes; any other code yields Left.
    /// </summary>
    UIWidget.Pivot getPivotFromInt(int p){
        if(p== 0){ return UIWidget.Pivot.TopLeft;}
        if(p== 1){ return UIWidget.Pivot.Left;}
        if(p== 2){ return UIWidget.Pivot.BottomLeft ;}
        if(p== 10){return UIWidget.Pivot.Top;}
        if(p== 11){return UIWidget.Pivot.Center;}
        if(p== 12){return UIWidget.Pivot.Bottom;}
        if(p== 20){return UIWidget.Pivot.TopRight;}
        if(p== 21){return UIWidget.Pivot.Right;}
        if(p== 22){return UIWidget.Pivot.BottomRight;}
        return UIWidget.Pivot.Left;
    }

    int TextInt(Rect r,int t )
    {
        int mValue;
        string mStr = GUI.TextField(r,string.Empty+t);
        // When parsing fails, mValue is 0, so an empty field, "-" or "12a" all return 0.
        int.TryParse(mStr, out mValue); 
        return mValue ;
    }
    public void addTextLayout()
    {
        IWTextLayout mTextLayout = newTextLayout();
        // The record joins the current level's list before it is passed to addOne.
        IWFontConfig.Singleton.CurrentLevelLayout.levelTexts.Add(mTextLayout);
        IWFontConfig.Singleton.addOne(mTextLayout);
    }

    IWTextLayout  newTextLayout()
    {
        // Defaults for a new record: key c1_story0, a 200 by 200 box at (-150, 100), with a
        // TopLeft pivot.
        return new IWTextLayout()
        {
            key = "c1_story0",
            width = 200,
            height = 200,
            px = -150,
            py = 100,
            pivot = UIWidget.Pivot.TopLeft.ToString(),
        };
    }
}
