using UnityEngine;

/// <summary>
/// Position helpers of the framework.
/// </summary>
public class SCHelper
{
    /// <summary>
    /// The world point at x and y at the depth of the transform.
    /// </summary>
    public static Vector3 GetPosition2D(Transform t, float x, float y)
    {
        return new Vector3(x, y, t.position.z);
    }
}
