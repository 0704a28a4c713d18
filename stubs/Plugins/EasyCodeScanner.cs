// Stand-in for the EasyCodeScanner plug-in: there is no camera here. launchScanner prints what it
// opens; the host's "scan TEXT" command hands TEXT to the listeners as the scanner's reading.
using System;

public static class EasyCodeScanner
{
    public static event Action<string> OnScannerMessage;
    public static event Action<string> OnScannerEvent;
    public static event Action<string> OnDecoderMessage;

    public static void Initialize()
    {
    }

    public static void launchScanner(bool showUI, string title, int symbols, bool forceLandscape)
    {
        Console.WriteLine("[scanner] open: " + title);
    }

    /// <summary>The host's part: the scanner reads the text.</summary>
    public static void Read(string text)
    {
        if (OnScannerMessage != null)
        {
            OnScannerMessage(text);
        }
    }
}
