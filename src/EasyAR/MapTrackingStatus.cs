/*
 * Map tracking status: NotTracking as 0 and Tracking as 1.
 */
namespace easyar
{
    /// <summary>MapTrackingStatus.</summary>
    public enum MapTrackingStatus
    {
        NotTracking = 0,
        Tracking = 1
    }
}
