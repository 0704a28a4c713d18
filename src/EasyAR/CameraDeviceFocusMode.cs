/*
 * Camera focus modes; no member has the value 1.
 */
namespace easyar
{
    /// <summary>CameraDeviceFocusMode.</summary>
    public enum CameraDeviceFocusMode
    {
        Normal = 0,
        Continousauto = 2,
        Infinity = 3,
        Macro = 4,
        Medium = 5
    }
}
