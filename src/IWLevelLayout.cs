using System.Collections.Generic;

/// <summary>
/// The text boxes of one story page in one language.
/// </summary>
public class IWLevelLayout
{
    public string language;
    public string level;
    public List<IWTextLayout> levelTexts = new List<IWTextLayout>();
}
