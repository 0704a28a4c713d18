/*
 * Camera states, numbered 0 to 2, with Unknown as the zero value.
 */
namespace easyar
{
    /// <summary>CameraState.</summary>
    public enum CameraState
    {
        Unknown = 0,
        Disconnected = 1,
        Preempted = 2
    }
}
