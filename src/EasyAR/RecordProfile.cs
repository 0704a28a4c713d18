/*
 * Recording profiles, each a distinct power of two from 1 to 256; Quality_Default has the same
 * value, 16, as Quality_720P_Middle.
 */
namespace easyar
{
    /// <summary>RecordProfile.</summary>
    public enum RecordProfile
    {
        Quality_1080P_Low = 1,
        Quality_1080P_Middle = 2,
        Quality_1080P_High = 4,
        Quality_720P_Low = 8,
        Quality_720P_Middle = 16,
        Quality_720P_High = 32,
        Quality_480P_Low = 64,
        Quality_480P_Middle = 128,
        Quality_480P_High = 256,
        Quality_Default = 16
    }
}
