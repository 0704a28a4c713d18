using UnityEngine;

/// <summary>
/// IMGUI controls of the debug editor.
/// </summary>
public class GUIControls
{
    /// <summary>
    /// A colour picker under its title: a bar for each of red, green and blue. Returns the colour
    /// as the bars set it.
    /// </summary>
    public static Color RGBCircle(Color c, string title, Texture2D circle)
    {
        GUI.Label(new Rect(0, 20, 200, 20), title);
        GUI.Label(new Rect(0, 50, 30, 20), "R");
        c.r = GUI.HorizontalScrollbar(new Rect(30, 50, 200, 20), c.r, 0, 0, 1);
        GUI.Label(new Rect(0, 80, 30, 20), "G");
        c.g = GUI.HorizontalScrollbar(new Rect(30, 80, 200, 20), c.g, 0, 0, 1);
        GUI.Label(new Rect(0, 110, 30, 20), "B");
        c.b = GUI.HorizontalScrollbar(new Rect(30, 110, 200, 20), c.b, 0, 0, 1);
        return c;
    }
}
