/*
 * Storage locations: App as 0, Assets as 1 and Absolute as 2.
 */
namespace easyar
{
    /// <summary>StorageType.</summary>
    public enum StorageType
    {
        App = 0,
        Assets = 1,
        Absolute = 2
    }
}
