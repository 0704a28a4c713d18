/*
 * Cloud recognition status codes, numbered 0 to 3 in declaration order.
 */
namespace easyar
{
    /// <summary>CloudStatus.</summary>
    public enum CloudStatus
    {
        FoundTargets = 0,
        TargetsNotFound = 1,
        Reconnecting = 2,
        ProtocolError = 3
    }
}
