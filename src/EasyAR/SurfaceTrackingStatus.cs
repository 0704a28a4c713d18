/*
 * Surface tracking status, from NotTracking at 0 to GoodTracking at 2.
 */
namespace easyar
{
    /// <summary>SurfaceTrackingStatus.</summary>
    public enum SurfaceTrackingStatus
    {
        NotTracking = 0,
        BadTracking = 1,
        GoodTracking = 2
    }
}
