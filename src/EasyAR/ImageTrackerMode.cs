/*
 * Two image tracker modes: PreferQuality as 0 and PreferPerformance as 1.
 */
namespace easyar
{
    /// <summary>ImageTrackerMode.</summary>
    public enum ImageTrackerMode
    {
        PreferQuality = 0,
        PreferPerformance = 1
    }
}
