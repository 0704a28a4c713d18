// Stand-in for the NGUI plug-in: its widgets keep what they show (nothing is drawn); clicks come
// from the host's "press" command as the OnClick message.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>True while the host presses a UI object.</summary>
    public static bool isOverUI
    {
        get { return Engine.PressingUI; }
    }
}
