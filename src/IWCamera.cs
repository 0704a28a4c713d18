using UnityEngine;

/// <summary>
/// The size of the game's view: half the width and half the height that the camera it is on
/// shows, in world units. It sits on the game's main camera, which sets Instance when it wakes.
/// </summary>
public class IWCamera : MonoBehaviour
{
    private static IWCamera m_Instance;
    public static IWCamera Instance
    {
        get { return m_Instance; }
    }

    private Camera m_Camera;

    void Awake()
    {
        m_Instance = this;
        m_Camera = GetComponent<Camera>();
    }

    public float HalfHeight
    {
        get { return m_Camera.orthographicSize; }
    }

    public float HalfWidth
    {
        get { return m_Camera.orthographicSize * m_Camera.aspect; }
    }
}
