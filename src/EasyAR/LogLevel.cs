/*
 * Log levels, numbered from Error at 0 up to Info at 2.
 */
namespace easyar
{
    /// <summary>LogLevel.</summary>
    public enum LogLevel
    {
        Error = 0,
        Warning = 1,
        Info = 2
    }
}
