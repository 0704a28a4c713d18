/*
 * Camera device types: Default, Back and Front, numbered 0 to 2.
 */
namespace easyar
{
    /// <summary>CameraDeviceType.</summary>
    public enum CameraDeviceType
    {
        Default = 0,
        Back = 1,
        Front = 2
    }
}
