/*
 * Camera device preferences, numbered 0 to 2 in declaration order.
 */
namespace easyar
{
    /// <summary>CameraDevicePreference.</summary>
    public enum CameraDevicePreference
    {
        PreferObjectSensing = 0,
        PreferSurfaceTracking = 1,
        PreferMotionTracking = 2
    }
}
