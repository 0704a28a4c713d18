/*
 * Drives the AR app through PlayerRun as a user would, with commands such as found, lost, press,
 * click, touches, wait and scan, and checks the objects, dumps and output they leave. Every test
 * starts on Loading, which has passed to AR within the 0.6 s that Start waits, and keeps its run
 * in m_run for Dispose. A test that starts a second run disposes the first, and the culture,
 * http_proxy and Photo folder that a test changes are put back in finally blocks.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The AR app's jobs, run from the player as a user types them.</summary>
public class ARAppTests : IDisposable
{
    /// <summary>
    /// Only the run stored here is disposed, so a test disposes its run before it starts another.
    /// </summary>
    PlayerRun m_run;

    PlayerRun Start(params string[] args)
    {
        m_run = new PlayerRun(args);
        m_run.Do("wait 0.6");
        return m_run;
    }

    public void Dispose()
    {
        m_run.Dispose();
    }

    static float Alpha(PlayerRun run, string path)
    {
        return run.Find(path).GetComponent<CanvasRenderer>().GetAlpha();
    }

    [Fact]
    public void StartOpensTheARSceneWithMusicAndTheRegistrationCheck()
    {
        m_run = new PlayerRun("Loading");
        Assert.NotNull(m_run.Find("LoadScript/Loading1"));
        // By 0.6 s Loading has loaded AR, started the music and logged the Release check, with no
        // [android] call off Android; on Android the storage-permission call is made.
        string output = m_run.Do("wait 0.6");
        Assert.Equal("AR", Application.loadedLevelName);
        Assert.Contains("[sound] Sound/background_music", output);
        Assert.Contains("Release", output);
        Assert.DoesNotContain("[android]", output);
        m_run.Dispose();

        m_run = new PlayerRun("Loading", "--platform", "Android");
        Assert.Contains("UnityHelper.verifyStoragePermissions", m_run.Do("wait 0.6"));
    }

    [Fact]
    public void AFreeCardShowsItsModelWithTheEffectAndACopyInTheCentre()
    {
        PlayerRun run = Start("Loading");
        Assert.False(run.Find("ImageTarget_panda/panda").activeSelf);
        string output = run.Do("found panda", "wait 0.1");
        Assert.Contains("[sound] Sound/game_card_show", output);
        GameObject model = run.Find("ImageTarget_panda/panda");
        Assert.True(model.activeInHierarchy);
        // The model and the star effect go to the card, the effect at (-3, 0, 0) and the model
        // half a unit lower; the hidden CameraCenter copy is on the CenterCamera layer.
        Assert.Equal(new Vector3(-3, -0.5f, 0), model.transform.position);
        Assert.Contains("playing panda_idle", run.Dump("ImageTarget_panda/panda"));
        Assert.Contains("ParticleSystem: playing", run.Dump("GameManager/SOmobileFX_stars_2_bottom"));
        Assert.Equal(new Vector3(-3, 0, 0), run.Find("GameManager/SOmobileFX_stars_2_bottom").transform.position);
        GameObject copy = run.Find("CameraCenter/panda");
        Assert.False(copy.activeSelf);
        Assert.Equal(LayerMask.NameToLayer("CenterCamera"), copy.layer);
    }

    [Fact]
    public void APaidCardOpensTheRegisterPanelInTheSystemLanguage()
    {
        PlayerRun run = Start("Loading");
        // tiger needs registration: no card sound, the model stays hidden and RegisterPanel opens;
        // losing the card leaves the centre copy hidden.
        string output = run.Do("found tiger", "wait 0.1");
        Assert.DoesNotContain("game_card_show", output);
        Assert.True(run.Find("Canvas/RegisterPanel").activeSelf);
        Assert.False(run.Find("ImageTarget_tiger/tiger").activeSelf);
        Assert.Contains("\"This animal needs registration: scan the QR code on the card\"", run.Dump("Canvas/RegisterPanel/Image/Text"));
        Assert.Contains("\"Scan to register\"", run.Dump("Canvas/RegisterPanel/Image/RegisterButton/Text"));
        run.Do("lost tiger", "wait 0.1");
        Assert.False(run.Find("CameraCenter/tiger").activeSelf);
        run.Dispose();

        // CurrentUICulture belongs to the test thread, so it is saved and put back in finally even
        // if an assertion fails; a new run under zh-CN gives the Chinese text.
        CultureInfo culture = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        try
        {
            run = Start("Loading");
            run.Do("found tiger", "wait 0.1");
            Assert.Contains("该动物需要注册", run.Dump("Canvas/RegisterPanel/Image/Text"));
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void ALostCardKeepsTheAnimalInTheCentreAndFadesTheFocus()
    {
        PlayerRun run = Start("Loading");
        Assert.Equal(1, Alpha(run, "Canvas/FocusPanel/TopLeft"));
        // Losing the card fades the focus corners from 1 to 0 within 0.2 s and moves the animal to
        // its CameraCenter copy, still idle; finding the card hides the copy again.
        run.Do("found panda", "wait 0.1", "lost panda", "wait 0.2");
        Assert.False(run.Find("ImageTarget_panda/panda").activeSelf);
        Assert.True(run.Find("CameraCenter/panda").activeSelf);
        Assert.Contains("playing panda_idle", run.Dump("CameraCenter/panda"));
        Assert.Equal(0, Alpha(run, "Canvas/FocusPanel/BottomRight"));
        run.Do("found panda", "wait 0.1");
        Assert.False(run.Find("CameraCenter/panda").activeSelf);
    }

    [Fact]
    public void TouchesAnimateTurnAndScaleTheAnimalUntilItShowsAgain()
    {
        PlayerRun run = Start("Loading", "--platform", "Android");
        // Clicks on the model, 1 s apart, go from idle to walk to run; after the click at 900,700
        // the clip is idle again.
        run.Do("found panda", "wait 0.1", "click @ImageTarget_panda/panda");
        Assert.Contains("playing panda_walk", run.Dump("ImageTarget_panda/panda"));
        run.Do("wait 1", "click @ImageTarget_panda/panda");
        Assert.Contains("playing panda_run", run.Dump("ImageTarget_panda/panda"));
        run.Do("wait 1", "click 900 700");
        Assert.Contains("playing panda_idle", run.Dump("ImageTarget_panda/panda"));

        Transform model = run.Find("ImageTarget_panda/panda").transform;
        // Moving from x 400 to 500 turns the model by -33.3 degrees about y, read back as 326.7;
        // the third argument is the number of decimals compared.
        run.Do("down @ImageTarget_panda/panda", "move 400 345", "move 500 345", "up 500 345");
        Assert.Equal(360 - 33.3f, model.localEulerAngles.y, 1);
        // Fingers going from 60 to 260 pixels apart give scale 1.333; a pinch from one point out
        // to 1024 pixels apart gives 2.33, one more than before.
        run.Do("touches 400 345 460 345", "touches 300 345 560 345", "release");
        Assert.Equal(1.333f, model.localScale.x, 2);
        run.Do("touches 500 345 500 345", "touches 0 345 1000 345", "touches 0 345 1020 345", "touches 0 345 1024 345", "release");
        Assert.Equal(2.33f, model.localScale.x, 2);

        // Losing and finding the card resets the scale to 1 and the turn to 0.
        run.Do("lost panda", "found panda", "wait 0.1");
        Assert.Equal(1, model.localScale.x, 3);
        Assert.Equal(0, model.localEulerAngles.y, 3);
    }

    [Fact]
    public void AnimationSoundsPlayAtTheirClipTimes()
    {
        PlayerRun run = Start("Loading");
        run.Do("found panda", "wait 0.1");
        // The step sound falls 0.4 to 0.6 s after the first click and the call sound 0.15 to 0.35
        // s after the second; each window is checked empty first, then filled.
        Assert.DoesNotContain("panda_step", run.Do("click @ImageTarget_panda/panda", "wait 0.4"));
        Assert.Contains("[sound] Sound/panda_step", run.Do("wait 0.2"));
        Assert.DoesNotContain("panda_call", run.Do("wait 0.5", "click @ImageTarget_panda/panda", "wait 0.15"));
        Assert.Contains("[sound] Sound/panda_call", run.Do("wait 0.2"));
    }

    [Fact]
    public void TheHelpPanelOpensAndClosesWithItsSounds()
    {
        PlayerRun run = Start("Loading");
        Assert.Contains("[sound] Sound/main_btn_helper_click", run.Do("press Canvas/MainPanel/Point1/ButtonHelper"));
        Assert.True(run.Find("Canvas/HelperPanel").activeSelf);
        // Pressing the help button while the panel is already open makes no sound.
        Assert.DoesNotContain("[sound]", run.Do("press Canvas/MainPanel/Point1/ButtonHelper"));
        Assert.Contains("[sound] Sound/help_btn_close", run.Do("press Canvas/HelperPanel/Helper/Close"));
        Assert.False(run.Find("Canvas/HelperPanel").activeSelf);
    }

    [Fact]
    public void TheCameraSwitchesAndCullingStaysNormalWherePreCullIs()
    {
        PlayerRun run = Start("Loading");
        // With the front camera only CenterCamera renders with inverted culling, and
        // GL.invertCulling is left true; the back camera makes CenterCamera normal again.
        // CenterCamera takes the middle 60% of the screen, with orthographic size 0.6.
        Assert.Contains("[easyar] camera Front", run.Do("press Canvas/MainPanel/Point2/ButtonReversal"));
        Assert.Contains("rendered with normal culling", run.Dump("Main Camera"));
        Assert.Contains("rendered with inverted culling", run.Dump("CenterCamera"));
        Assert.True(GL.invertCulling);
        Assert.Contains("[easyar] camera Back", run.Do("press Canvas/MainPanel/Point2/ButtonReversal"));
        Assert.Contains("rendered with normal culling", run.Dump("CenterCamera"));

        Camera center = run.Find("CenterCamera").GetComponent<Camera>();
        Assert.Equal(new Rect(0.2f, 0.2f, 0.6f, 0.6f).ToString(), center.rect.ToString());
        Assert.Equal(0.6f, center.orthographicSize, 3);
    }

    [Fact]
    public void APhotoHidesThePanelsForTheShotAndSavesAJpeg()
    {
        PlayerRun run = Start("Loading");
        // Closing and then reopening the help leaves HelperPanel up, so the shot's hiding of it
        // can be seen; the Photo folder may not exist yet, so the count can start at 0.
        run.Do("press Canvas/HelperPanel/Helper/Close", "press Canvas/MainPanel/Point1/ButtonHelper");
        string folder = Path.Combine(Application.dataPath, "..", "Photo");
        int before = Directory.Exists(folder) ? Directory.GetFiles(folder).Length : 0;
        Assert.Contains("[sound] Sound/main_btn_photo_click", run.Do("press Canvas/MainPanel/Point2/ButtonPhoto"));
        // During the shot the panels are hidden and the corners are at 0; 0.2 s later they are
        // back and one more ARImage_*.jpg exists, beginning with the JPEG marker FF D8.
        Assert.False(run.Find("Canvas/MainPanel").activeSelf);
        Assert.False(run.Find("Canvas/HelperPanel").activeSelf);
        Assert.Equal(0, Alpha(run, "Canvas/FocusPanel/TopLeft"));
        run.Do("wait 0.2");
        Assert.True(run.Find("Canvas/MainPanel").activeSelf);
        Assert.Equal(1, Alpha(run, "Canvas/FocusPanel/TopLeft"));
        string[] photos = Directory.GetFiles(folder, "ARImage_*.jpg");
        Assert.Equal(before + 1, photos.Length);
        byte[] jpeg = File.ReadAllBytes(photos[photos.Length - 1]);
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { jpeg[0], jpeg[1] });

        // An empty file named Photo in place of the folder makes the save fail; the run must go
        // on, and the next shot still sounds and saves, for two photos more in all.
        string kept = folder + "_kept";
        Directory.Move(folder, kept);
        File.WriteAllText(folder, "");
        try
        {
            run.Do("press Canvas/MainPanel/Point2/ButtonPhoto", "wait 0.2");
        }
        finally
        {
            File.Delete(folder);
            Directory.Move(kept, folder);
        }
        Assert.Contains("[sound] Sound/main_btn_photo_click", run.Do("press Canvas/MainPanel/Point2/ButtonPhoto", "wait 0.2"));
        Assert.Equal(before + 2, Directory.GetFiles(folder, "ARImage_*.jpg").Length);
    }

    [Fact]
    public void ARegistrationIsPostedAndTheRefusalShown()
    {
        // The WWW stub posts through the proxy named in http_proxy, so pointing it at the server's
        // port sends the registration there.
        int port = RegistrationServer.Start(0);
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
        try
        {
            PlayerRun run = Start("Loading");
            run.Do("found tiger", "wait 0.1");
            Assert.Contains("[scanner] open: Scan the QR code on the card", run.Do("press Canvas/RegisterPanel/Image/RegisterButton"));
            Assert.True(run.Find("Canvas/HttpPanel").activeSelf);
            // Ending the scan with back leaves the first message; a scanned code is posted as QrId
            // and refused, and the panel then offers to scan again.
            run.Do("scan android back");
            Assert.Contains("\"This animal needs registration", run.Dump("Canvas/RegisterPanel/Image/Text"));
            string posted = run.Do("scan 4405148607106671");
            Assert.Contains("\"QrId\":\"4405148607106671\"", posted);
            Assert.Contains("-> refused", posted);
            Assert.Contains("\"This QR code is not valid\"", run.Dump("Canvas/RegisterPanel/Image/Text"));
            Assert.Contains("\"Scan again\"", run.Dump("Canvas/RegisterPanel/Image/RegisterButton/Text"));
            // HttpPanel stays up 0.7 s after the reply and is gone by 0.9 s, leaving RegisterPanel
            // open.
            run.Do("wait 0.7");
            Assert.True(run.Find("Canvas/HttpPanel").activeSelf);
            run.Do("wait 0.2");
            Assert.False(run.Find("Canvas/HttpPanel").activeSelf);
            Assert.True(run.Find("Canvas/RegisterPanel").activeSelf);
            run.Do("press Canvas/RegisterPanel/Image/CloseButton");
            Assert.False(run.Find("Canvas/RegisterPanel").activeSelf);
            run.Do("found tiger", "wait 0.1");
            Assert.True(run.Find("Canvas/RegisterPanel").activeSelf);
            Assert.False(run.Find("ImageTarget_tiger/tiger").activeSelf);
            run.Dispose();

            // With the proxy at port 1 the post is expected to fail, and the WindowsPlayer run
            // shows the network-error text.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:1");
            run = Start("Loading", "--platform", "WindowsPlayer");
            run.Do("found tiger", "wait 0.1", "press Canvas/RegisterPanel/Image/RegisterButton", "wait 0.6");
            Assert.Contains("\"Network error, check the network and try again\"", run.Dump("Canvas/RegisterPanel/Image/Text"));
        }
        finally
        {
            // http_proxy is read by every WWW in the process, so it is cleared even when the test
            // fails.
            Environment.SetEnvironmentVariable("http_proxy", null);
        }
    }

    [Fact]
    public void TheBackKeyQuitsOnAndroidOnly()
    {
        PlayerRun run = Start("Loading");
        // Escape keeps the run going off Android and quits it on Android.
        run.Do("key Escape");
        Assert.True(run.Running);
        run.Dispose();
        run = Start("Loading", "--platform", "Android");
        Assert.Contains("[application] Quit", run.Do("key Escape"));
        Assert.False(run.Running);
    }

    [Fact]
    public void ADraggedObjectFollowsTheTouchAndSnapsBack()
    {
        PlayerRun run = Start("Loading");
        Transform card = run.Find("DragCard").transform;
        // A drag from 700,500 leaves the card at the origin; one from 512,384 takes it, and a move
        // of 128 by 96 pixels puts it at (5/3, 1.25), 76.8 pixels a unit. On release it is back at
        // the origin within 0.1 s.
        run.Do("down 700 500", "move 800 500", "wait 0.1");
        Assert.Equal(Vector3.zero, card.position);
        run.Do("up 800 500", "down 512 384", "move 640 480", "wait 0.1");
        Assert.Equal(new Vector3(5f / 3, 1.25f, 0), card.position);
        run.Do("up 640 480", "wait 0.1");
        Assert.Equal(Vector3.zero, card.position);
    }

    [Fact]
    public void CameraConfigFromTheNativeSideTakesTheNearestSize()
    {
        PlayerRun run = Start("Loading");
        // Of the three front sizes, 1280x720 is expected; the back list is empty, and 1024x768 is
        // expected instead.
        run.Do("send GameManager InitCameraFromConfig {\"front\":{\"id\":1,\"fps\":30,\"size\":[{\"width\":640,\"height\":480},{\"width\":1280,\"height\":720},{\"width\":1920,\"height\":1080}]},\"back\":{\"id\":0,\"fps\":60,\"size\":[]}}");
        CameraInfo info = GameManager.Instance.CameraInfo;
        Assert.True(info.IsValid);
        Assert.Equal(new[] { 1, 30, 1280, 720 }, new[] { info.Front.ID, info.Front.MaxFPS, info.Front.Width, info.Front.Height });
        Assert.Equal(new[] { 0, 60, 1024, 768 }, new[] { info.Back.ID, info.Back.MaxFPS, info.Back.Width, info.Back.Height });
    }
}
