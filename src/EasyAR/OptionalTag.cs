/*
 * Two-state tag: None as 0 and Some as 1.
 */
namespace easyar
{
    /// <summary>OptionalTag.</summary>
    public enum OptionalTag
    {
        None = 0,
        Some = 1
    }
}
