/*
 * Plane orientations: Horizontal as 0 and Vertical as 1.
 */
namespace easyar
{
    /// <summary>PlaneType.</summary>
    public enum PlaneType
    {
        Horizontal = 0,
        Vertical = 1
    }
}
