/*
 * Path kinds: Absolute as 0 and StreamingAssets as 1.
 */
namespace easyar
{
    /// <summary>PathType.</summary>
    public enum PathType
    {
        Absolute = 0,
        StreamingAssets = 1
    }
}
