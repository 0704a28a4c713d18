/*
 * Map configuration with NotExtend as 0 and Extend as 1.
 */
namespace easyar
{
    /// <summary>MapConfig.</summary>
    public enum MapConfig
    {
        NotExtend = 0,
        Extend = 1
    }
}
