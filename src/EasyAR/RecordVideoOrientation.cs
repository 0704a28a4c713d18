/*
 * Video orientations: Landscape as 0 and Portrait as 1.
 */
namespace easyar
{
    /// <summary>RecordVideoOrientation.</summary>
    public enum RecordVideoOrientation
    {
        Landscape = 0,
        Portrait = 1
    }
}
