using UnityEngine;

/// <summary>
/// The size of the game's view: half the width and half the height that the main camera shows,
/// in world units.
/// </summary>
public class IWCamera : MonoBehaviour
{
    private static IWCamera m_Instance = new IWCamera();
    public static IWCamera Instance
    {
        get { return m_Instance; }
    }

    public float HalfHeight
    {
        get { return Camera.main.orthographicSize; }
    }

    public float HalfWidth
    {
        get { return Camera.main.orthographicSize * Camera.main.aspect; }
    }
}
