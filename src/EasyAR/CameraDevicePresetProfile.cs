/*
 * Camera preset profiles, numbered from Photo at 0 down to Low at 3.
 */
namespace easyar
{
    /// <summary>CameraDevicePresetProfile.</summary>
    public enum CameraDevicePresetProfile
    {
        Photo = 0,
        High = 1,
        Medium = 2,
        Low = 3
    }
}
