/*
 * Recording status codes with fixed, non-consecutive values, from OnStarted at 2 up to LogError at
 * 4096.
 */
namespace easyar
{
    /// <summary>RecordStatus.</summary>
    public enum RecordStatus
    {
        OnStarted = 2,
        OnStopped = 4,
        FailedToStart = 514,
        FileSucceeded = 1024,
        FileFailed = 1025,
        LogInfo = 2048,
        LogError = 4096
    }
}
