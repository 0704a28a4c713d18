/*
 * Reads pointer input on touch devices and desktop. InputInfo reduces the first touch, or the left
 * mouse button, to Began, Moved and Ended each frame and stores the point in world space via
 * Camera.main. InputManager is a lazily created singleton that persists across scenes, and its
 * Update refreshes that InputInfo. The static helpers query Input directly in screen terms; the
 * finger-index checks report only on Android and iOS, while the first-touch checks fall back to
 * the mouse.
 */
using UnityEngine;

public class InputInfo
{
    public InputInfo()
    {
        isTouch = false;
    }
    /// <summary>
    /// World-space point of the last reported pointer, converted by ScreenToWorldPoint at the end
    /// of InputUpdate.
    /// </summary>
    public Vector3 touchPosition
    {
        get;
        private set;
    }
    /// <summary>
    /// Kept between frames, because the mouse path reads the previous value to synthesise a missing
    /// Ended.
    /// </summary>
    public TouchPhase touchState
    {
        get;
        private set;
    }
    public bool isTouch
    {
        get;
        private set;
    }
    public void InputUpdate()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Cleared every frame, so isTouch is true only in frames with pointer activity or a
            // synthesised release.
            isTouch = false;
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                {
                    isTouch = true;
                    touchState = TouchPhase.Began;
                    touchPosition = touch.position;
                }
                else if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
                {
                    isTouch = true;
                    touchState = TouchPhase.Moved;
                    touchPosition = touch.position;
                }
                else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    isTouch = true;
                    touchState = TouchPhase.Ended;
                    touchPosition = touch.position;
                }
                else if (touchState == TouchPhase.Moved)
                {
                    isTouch = true;
                    touchState = TouchPhase.Ended;
                }
                else
                {
                    isTouch = false;
                }
            }
        }
        else
        {
            isTouch = false;
            if (Input.GetMouseButtonDown(0))
            {
                isTouch = true;
                touchState = TouchPhase.Began;
                touchPosition = Input.mousePosition;
            }
            else if (Input.GetMouseButton(0))
            {
                isTouch = true;
                touchState = TouchPhase.Moved;
                touchPosition = Input.mousePosition;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                isTouch = true;
                touchState = TouchPhase.Ended;
                touchPosition = Input.mousePosition;
            }
            else if (touchState == TouchPhase.Moved)
            {
                isTouch = true;
                touchState = TouchPhase.Ended;
                touchPosition = Camera.main.WorldToScreenPoint(touchPosition);
            }
            else
            {
                isTouch = false;
            }
        }
        if (isTouch)
        {
            // Camera.main is null when no camera is tagged MainCamera, and this line then throws.
            touchPosition = Camera.main.ScreenToWorldPoint(touchPosition);
        }
    }
}

public class InputManager : MonoBehaviour
{
    /// <summary>
    /// Created on the first access to Instance or TouchInfo, on a new GameObject kept across scene
    /// loads.
    /// </summary>
    private static InputManager _instance = null;
    public static InputManager Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject s = new GameObject("InputManager");
                DontDestroyOnLoad(s);
                _instance = s.AddComponent<InputManager>();
            }
            return _instance;
        }
    }

    public static InputInfo TouchInfo
    {
        get
        {
            // Values come from the last Update of this component, so scripts updated before it in
            // a frame see the previous frame.
            return Instance.input;
        }
    }

    InputInfo input = new InputInfo();

    private void Update()
    {
        input.InputUpdate();
    }

    /// <summary>
    /// 是否点中UI
    /// </summary>
    /// <returns></returns>
    static public bool IsSomeUITouched()
    {
        // True only in the frame the press begins, and only when the pointer is over an object the
        // current EventSystem knows; EventSystem.current must exist.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > 0)//判断手指数量
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began) //第一个手指按下
                {
                    if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        return true;
                    }
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 是否第一个手指下压
    /// </summary>
    /// <returns></returns>
    static public bool IsFirstTouchDown()
    {
        if (IsIndexTouchDown(0))
        {
            return true;
        }
        // Off Android and iOS the index check is always false, so the mouse decides; on those
        // platforms the mouse is still checked when the touch check fails.
        return Input.GetMouseButtonDown(0);
    }
    /// <summary>
    /// 是否第一个手指移动
    /// </summary>
    /// <returns></returns>
    static public bool IsFirstTouchMove()
    {
        if (IsIndexTouchMove(0))
        {
            return true;
        }
        return Input.GetMouseButton(0);
    }
    /// <summary>
    /// 是否第一个手指弹起
    /// </summary>
    /// <returns></returns>
    static public bool IsFirstTouchUp()
    {
        if (IsIndexTouchUp(0))
        {
            return true;
        }
        return Input.GetMouseButtonUp(0);
    }
    /// <summary>
    /// 是否第一个手指没有输入
    /// </summary>
    /// <returns></returns>
    static public bool IsFirstTouchNoInput()
    {
        // True when the first pointer neither starts, holds nor ends in this frame.
        return (!IsFirstTouchDown() && !IsFirstTouchMove() && !IsFirstTouchUp());
    }
    /// <summary>
    /// 是否指定手指没有输入
    /// </summary>
    /// <returns></returns>
    static public bool IsIndexTouchNoInput(int index = 0)
    {
        // Off Android and iOS every index check is false, so this returns true there.
        return (!IsIndexTouchDown(index) && !IsIndexTouchMove(index) && !IsIndexTouchUp(index));
    }

    /// <summary>
    /// 获取第一个点击的点
    /// </summary>
    /// <returns></returns>
    static public Vector3 GetFirstTouchPosition()
    {
        // Returns screen coordinates, unlike InputInfo.touchPosition, which is in world space.
        if ((Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) && Input.touchCount > 0)
        {
            return Input.GetTouch(0).position;
        }
        return Input.mousePosition;
    }

    /// <summary>
    /// 当前可用的手指状态
    /// </summary>
    /// <returns></returns>
    static public Touch GetIndexTouch(int index)
    {
        if (Input.touchCount > index)
        {
            return Input.GetTouch(index);
        }
        // An out-of-range index returns a default Touch with every field zero, so its phase reads
        // as Began.
        return new Touch();
    }

    /// <summary>
    /// 是否第index个手指下压
    /// </summary>
    /// <returns></returns>
    static public bool IsIndexTouchDown(int index)
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > index)
            {
                if (Input.GetTouch(index).phase == TouchPhase.Began) //第index个手指按下
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 是否第index个手指移动
    /// </summary>
    /// <returns></returns>
    static public bool IsIndexTouchMove(int index)
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > index)
            {
                // Stationary fingers count as moving.
                if (Input.GetTouch(index).phase == TouchPhase.Moved || Input.GetTouch(index).phase == TouchPhase.Stationary) //第index个手指移动
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 是否第index个手指弹起
    /// </summary>
    /// <returns></returns>
    static public bool IsIndexTouchUp(int index)
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > index)
            {
                if (Input.GetTouch(index).phase == TouchPhase.Ended || Input.GetTouch(index).phase == TouchPhase.Canceled)  // 第index个手指弹起
                {
                    return true;
                }
            }
        }
        return false;
    }
}
