/*
 * Permission outcomes: Granted as 0, Denied as 1 and Error as 2.
 */
namespace easyar
{
    /// <summary>PermissionStatus.</summary>
    public enum PermissionStatus
    {
        Granted = 0,
        Denied = 1,
        Error = 2
    }
}
