/*
 * Routes single-pointer input to registered SCTouchEvent listeners. Each frame Update reads the
 * first touch on Android and iPhone, or the left mouse button elsewhere, and maps it to down, move
 * or up at a world point. On a down, listeners are offered the point from the highest slot to the
 * lowest; the first whose onTouchDown returns true captures the touch, receives its move and up
 * calls, and is released on up.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class SCTouchManager : SCSingleton<SCTouchManager>
{
    protected const int MAX_LISTEN = 100;
    
    SCTouchEvent m_catchEvent;
	
    SCTouchEvent[] mEventListenerTouch = new SCTouchEvent[MAX_LISTEN];
	

    int m_StateFlag = 1;

    /// <summary>
    /// 获取与点击相应的事件监听，没有则返回null
    /// </summary>
    /// <returns></returns>
    SCTouchEvent getEventListener (Vector3 point)
	{
		// Higher slots take priority, so a lower listener gets no onTouchDown once a higher one
		// claims the touch; slots whose host has been destroyed are freed along the way.
		for (int i = MAX_LISTEN; i-- > 0;)
		{
			if (mEventListenerTouch[i] != null)
			{
				SCTouchEvent t = mEventListenerTouch[i];
				if (!t.IsDependent ())
				{
					mEventListenerTouch[i] = null;					
				}
				else
				{					
					if (t.onTouchDown (point))
					{
						return t;
					}
				}
			}
		}
		return null;
	}
	

    
    public void RegisterListenerTouch (SCTouchEvent t, int i)
	{
		// The slot is minus i, clamped: i = -5 uses slot 5, i = -200 uses slot 99, and any i of
		// zero or more uses slot 0; a listener already there is replaced.
		int slot = Mathf.Clamp (-i, 0, (MAX_LISTEN - 1));
		mEventListenerTouch [slot] = t;
	}
	
    public void RegisterListenerTouch (SCTouchEvent t, bool begin = true)
	{
		// With begin true the highest free slot is taken, giving first pick of touches; with false
		// the lowest is taken. If all 100 slots are full, the listener is not stored.
		if (begin) {
            for (int i = MAX_LISTEN; i-- > 0;)
			{
                if (mEventListenerTouch [i] == null) {
                    mEventListenerTouch[i] = t;
					break;
				}
			}
		} else {
            for (int i = 0; i < MAX_LISTEN; i++)
			{
                if (mEventListenerTouch [i] == null) {
                    mEventListenerTouch[i] = t;
					break;
				}
			}
		}
	}
	
	public int TouchStateFlag
	{
		get
		{
			return m_StateFlag;
		}
	}

    /// <summary>
    /// Here 1 means running and 0 means paused; setTouchState stores any value.
    /// </summary>
    public void setTouchStateRunning()
    {
        m_StateFlag = 1;
    }

    public void setTouchStatePause()
    {
        m_StateFlag = 0;
    }
    
    public void setTouchState(int t)
    {
        m_StateFlag = t;
    }

    public Collider2D HitCollider2D
    {
        get
        {
            return m_catchCollider2D;
        }
    }
    public bool IsHit(Collider2D d)
    {
        if (m_catchCollider2D != null)
        {
            return m_catchCollider2D == d;
        }
        return false;
    }

    Collider2D m_catchCollider2D;

    void Start()
	{
	}

    void Update()
    {
        //check基本的输入
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > 0)  //touchCount 屏幕上当前接触的手指个数
            {
                TouchPhase phase = Input.GetTouch(0).phase;  // Input.touchCount 多点只考虑一点
                Vector3 p = Input.GetTouch(0).position;
                
                switch (phase)
                {
                    case TouchPhase.Began:
                        RayToTouchDown(p);
                        break;
                    case TouchPhase.Moved:
                    case TouchPhase.Stationary:
                        RayToTouchMove(p);
                        break;
                    case TouchPhase.Canceled:
                    case TouchPhase.Ended:
                        RayToTouchUp(p);
                        break;
                }
            }
        }
        else
        {
            // GetMouseButton is also true on the press frame, so this else-if order makes that
            // frame count only as a down.
            if (Input.GetMouseButtonDown(0))
            {
                RayToTouchDown(Input.mousePosition);
            }
            else if (Input.GetMouseButton(0))
            {
                RayToTouchMove(Input.mousePosition);
            }
            else if (Input.GetMouseButtonUp(0))
            {
                RayToTouchUp(Input.mousePosition);
            }
        }

        OnUpdate();
    }

    public virtual void OnUpdate()
    {

    }

    void RayToTouchDown(Vector3 t)
    {
        
        Vector3 np = SCTouchManager.getWorldPoint(t);
        // The collider under the point is held only while listeners' onTouchDown runs, so IsHit
        // and HitCollider2D report a hit only inside a down callback.
        m_catchCollider2D = JudgeRayCollider2D(np);

        m_catchEvent = getEventListener(np);

        m_catchCollider2D = null;
    }
    void RayToTouchMove(Vector3 t)
    {
        if (m_catchEvent != null)
        {
            Vector3 np = SCTouchManager.getWorldPoint(t);
            m_catchEvent.onTouchMove(np); 
        }
    }
    void RayToTouchUp(Vector3 t)
    {
        if (m_catchEvent != null)
        {
            Vector3 np = SCTouchManager.getWorldPoint(t); 
            m_catchEvent.onTouchUp(np);
        }
        m_catchEvent = null;
    }
    protected Collider2D JudgeRayCollider2D(Vector3 p)
    {
        return Physics2D.OverlapPoint(p);
    }

    public static Vector3 getWorldPoint(Vector3 mousePosition)
    {
        return getWorldPoint(mousePosition, Camera.main);
    }

    public static Vector3 getWorldPoint(Vector3 mousePosition, Camera mC)
    {
        // ScreenToWorldPoint reads z as the distance from the camera, and the screen points passed
        // in here have z 0.
        return mC.ScreenToWorldPoint(mousePosition);
    }

}
