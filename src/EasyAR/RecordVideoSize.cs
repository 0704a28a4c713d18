/*
 * Video sizes whose values 2, 16 and 128 equal the Middle RecordProfile values.
 */
namespace easyar
{
    /// <summary>RecordVideoSize.</summary>
    public enum RecordVideoSize
    {
        Vid1080p = 2,
        Vid720p = 16,
        Vid480p = 128
    }
}
