/*
 * Names the two Android camera APIs, Camera1 as 0 and Camera2 as 1.
 */
namespace easyar
{
    /// <summary>AndroidCameraApiType.</summary>
    public enum AndroidCameraApiType
    {
        Camera1 = 0,
        Camera2 = 1
    }
}
