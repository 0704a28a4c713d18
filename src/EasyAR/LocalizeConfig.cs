/*
 * Localize configuration options, numbered 0 to 3 in declaration order.
 */
namespace easyar
{
    /// <summary>LocalizeConfig.</summary>
    public enum LocalizeConfig
    {
        UntilSuccess = 0,
        Keep = 1,
        Once = 2,
        KeepUpdate = 3
    }
}
