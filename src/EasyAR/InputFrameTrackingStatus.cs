/*
 * Per-frame tracking status: NotTracking as 0 and Tracking as 1.
 */
namespace easyar
{
    /// <summary>InputFrameTrackingStatus.</summary>
    public enum InputFrameTrackingStatus
    {
        NotTracking = 0,
        Tracking = 1
    }
}
