/*
 * Target status values, from Unknown at 0 to Tracked at 3.
 */
namespace easyar
{
    /// <summary>TargetStatus.</summary>
    public enum TargetStatus
    {
        Unknown = 0,
        Undefined = 1,
        Detected = 2,
        Tracked = 3
    }
}
