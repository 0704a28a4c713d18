using UnityEngine;

/// <summary>
/// The links of the settings panel: mail to the makers, the store's review page and the share
/// pages, each opened through Application.OpenURL.
/// </summary>
public class IWAnySDK
{
    private const string EmailUrl = "mailto:feedback@example.com";
    private const string JudgeUrl = "https://store.example.com/app/review";
    private const string ShareUrl = "https://store.example.com/app";

    private static IWAnySDK m_Single = new IWAnySDK();
    public static IWAnySDK Single
    {
        get { return m_Single; }
    }

    public void OnOpenEmail()
    {
        Application.OpenURL(EmailUrl);
    }

    public void OnOpenJudge()
    {
        Application.OpenURL(JudgeUrl);
    }

    public void OnOpenFacebook()
    {
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + ShareUrl);
    }

    public void OnOpenGoogltalk()
    {
        Application.OpenURL("https://plus.google.com/share?url=" + ShareUrl);
    }

    public void OnOpenTwitter()
    {
        Application.OpenURL("https://twitter.com/intent/tweet?url=" + ShareUrl);
    }
}
