/*
 * Motion tracking status, from NotTracking at 0 to GoodTracking at 2.
 */
namespace easyar
{
    /// <summary>MotionTrackingStatus.</summary>
    public enum MotionTrackingStatus
    {
        NotTracking = 0,
        BadTracking = 1,
        GoodTracking = 2
    }
}
