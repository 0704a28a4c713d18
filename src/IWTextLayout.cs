/// <summary>
/// A text box of a story page: the language key of its text, its size and position in the page's
/// panel, and its pivot by name (for example "TopLeft").
/// </summary>
public class IWTextLayout
{
    public string key;
    public int width;
    public int height;
    public int px;
    public int py;
    public string pivot;
}
