/*
 * Video status codes; Error is -1, so Ready is the zero value.
 */
namespace easyar
{
    /// <summary>VideoStatus.</summary>
    public enum VideoStatus
    {
        Error = -1,
        Ready = 0,
        Completed = 1
    }
}
