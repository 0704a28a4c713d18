/*
 * Zoom modes: NoZoomAndClip as 0 and ZoomInWithAllContent as 1.
 */
namespace easyar
{
    /// <summary>RecordZoomMode.</summary>
    public enum RecordZoomMode
    {
        NoZoomAndClip = 0,
        ZoomInWithAllContent = 1
    }
}
