/// <summary>
/// The ids of the mantis hunt's events.
/// </summary>
public enum GL05_ID
{
    Init = 1,
    OpenInput,
    CloseInput,
    EatOne,
    EatOneComplete,
    BeforeGameCOmplete,
}
