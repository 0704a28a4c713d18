/// <summary>
/// The ids of the drum fight's events.
/// </summary>
public enum GL07_ID
{
    Init = 1,
    UIText,
    UITextLate,
    OpenInput,
    CloseInput,
    BeginFlight,
    PlayAttack,
    AIAttack,
    Win,
    Lose,
    Reset,
    Complete,
}

/// <summary>
/// The texts of the drum fight: the countdown at the start, and the win and lose texts.
/// </summary>
public enum GL07TextType
{
    Start,
    Win,
    Lose,
}
