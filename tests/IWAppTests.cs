/*
 * Drives the IW app through PlayerRun from its Logo scene, pressing NGUI objects under UI Root and
 * checking panels, loaded levels, saved settings and logged output. The constructor puts the
 * IWGameConfig and IWLanguage singletons back to their defaults, since they are shared and other
 * tests change them, then waits 0.2 s for Logo to hand over to Home and keeps that output in
 * m_start. Settings are written to IWGameConfig.json under persistentDataPath, which Saved reads
 * back.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The IW app's jobs, run from the player as a user types them.</summary>
public class IWAppTests : IDisposable
{
    const string UI = "UI Root/";
    PlayerRun m_run;
    readonly string m_start;

    /// <summary>The app started from its first scene with the settings at their defaults.</summary>
    public IWAppTests()
    {
        m_run = new PlayerRun("Logo");
        Assert.NotNull(m_run.Find("Logo"));
        IWGameConfig config = IWGameConfig.Singleton;
        config.GameSelectConfig = 0;
        config.GameReadConfig = 0;
        config.GameIsSound = true;
        IWLanguage.Singleton.Language = "English";
        m_start = m_run.Do("wait 0.2");
    }

    public void Dispose()
    {
        m_run.Dispose();
    }

    bool Shown(string panel)
    {
        // Tests the panel's own active flag, so a panel under an inactive parent still counts as
        // shown.
        return m_run.Find(UI + panel).activeSelf;
    }

    string Press(string path)
    {
        return m_run.Do("press " + UI + path);
    }

    static string Saved()
    {
        return File.ReadAllText(Path.Combine(Application.persistentDataPath, "IWGameConfig.json"));
    }

    [Fact]
    public void TheFirstSceneHandsOverToHomeWithTheCoverAndTheManagersStay()
    {
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.Contains("Load level >= Home", m_start);
        Assert.Contains("NGUI camera >= Camera", m_start);
        Assert.True(Shown("PanelCover"));
        Assert.False(Shown("PanelGameUI") || Shown("PanelSetting") || Shown("PanelEnd") || Shown("PanelGameMenu"));
        Assert.Null(m_run.Find("Logo"));
        // Loading Story02 keeps IWGameManager and IWSoundListener from the earlier scenes and
        // shows the level UI.
        m_run.Do("load Story02");
        Assert.NotNull(m_run.Find("IWGameManager"));
        Assert.NotNull(m_run.Find("IWSoundListener"));
        Assert.True(Shown("PanelGameUI"));
    }

    [Fact]
    public void CoverButtonsStartTheFirstLevelCycleTheLanguagesAndOpenTheParentGate()
    {
        Assert.Contains("start_title_insectworld", m_run.Dump(UI + "PanelCover/SpriteIW"));
        // Each press on the language sprite switches between English and Chinese, saves the choice
        // and swaps the cover sprites to their _ch names.
        Press("PanelCover/SpriteLanguage");
        Assert.Equal("Chinese", IWLanguage.Singleton.Language);
        Assert.Contains("\"GameCurrentLanguage\":\"Chinese\"", Saved());
        Assert.Contains("spriteName=start_title_insectworld_ch", m_run.Dump(UI + "PanelCover/SpriteIW"));
        Assert.Contains("spriteName=start_language_ch", m_run.Dump(UI + "PanelCover/SpriteLanguage/ZH"));
        Press("PanelCover/SpriteLanguage");
        Assert.Equal("English", IWLanguage.Singleton.Language);

        // The settings button opens the parent gate first, not the settings.
        Press("PanelCover/SpriteSetting");
        Assert.True(Shown("PanelParent"));
        Assert.False(Shown("PanelSetting"));
        Press("PanelParent/CloseButton");
        Assert.False(Shown("PanelParent"));

        Assert.Contains("Load level >= Story01", Press("PanelCover/SpriteButton"));
        Assert.Equal("Story01", Application.loadedLevelName);
        Assert.True(Shown("PanelGameUI"));
        Assert.False(Shown("PanelCover"));
    }

    int Factor(string sprite)
    {
        // The factor sprites are named control_N, and the number after the prefix is the factor.
        return int.Parse(m_run.Find(UI + "PanelParent/result/" + sprite).GetComponent<UISprite>().spriteName.Substring("control_".Length));
    }

    string Label()
    {
        return m_run.Find(UI + "PanelParent/result/sum").GetComponent<UILabel>().text;
    }

    [Fact]
    public void TheParentGateOpensTheSettingsOnTheRightProductOnly()
    {
        Press("PanelCover/SpriteSetting");
        int product = Factor("num1") * Factor("num2");
        Assert.InRange(product, 11, 30);
        // A two-digit answer that is surely wrong: 29, or 28 when the product is 29; for a product
        // of 12 the keys pressed are 2 then 9.
        int wrong = product == 29 ? 28 : 29;
        Press("PanelParent/keycode/key" + wrong / 10);
        Assert.Equal((wrong / 10).ToString(), Label());
        // key_ clears what was typed.
        Press("PanelParent/keycode/key_");
        Assert.Equal("", Label());
        Press("PanelParent/keycode/key" + wrong / 10);
        Press("PanelParent/keycode/key" + wrong % 10);
        Assert.Equal(wrong.ToString(), Label());
        // 0.2 s after a wrong answer the gate stays, its sum is cleared and the settings stay
        // closed; the factors are then read again rather than reused.
        m_run.Do("wait 0.2");
        Assert.True(Shown("PanelParent"));
        Assert.Equal("", Label());
        Assert.False(Shown("PanelSetting"));

        product = Factor("num1") * Factor("num2");
        // The product is from 11 to 30, so /10 and %10 give its two keys, 24 giving key2 then
        // key4.
        Press("PanelParent/keycode/key" + product / 10);
        Press("PanelParent/keycode/key" + product % 10);
        Assert.Contains("Setting Panel Show", m_run.Do("wait 0.2"));
        Assert.False(Shown("PanelParent"));
        Assert.True(Shown("PanelSetting"));
    }

    void OpenSettings()
    {
        Press("PanelCover/SpriteSetting");
        int product = Factor("num1") * Factor("num2");
        Press("PanelParent/keycode/key" + product / 10);
        Press("PanelParent/keycode/key" + product % 10);
        m_run.Do("wait 0.2");
    }

    [Fact]
    public void SettingsSaveSoundReadingAndContentAndOpenTheLinks()
    {
        OpenSettings();
        // CheckSound shows unchecked while sound is on; pressing it turns sound off, saves
        // GameIsSound false and pauses SCSound.
        Assert.Contains("value=False", m_run.Dump(UI + "PanelSetting/SpriteHead/CheckSound"));
        Assert.Contains("value=True", m_run.Dump(UI + "PanelSetting/Text1/ReadMethods/Container0"));
        Assert.Contains("Click Sound Button >= False", Press("PanelSetting/SpriteHead/CheckSound"));
        Assert.Contains("value=True", m_run.Dump(UI + "PanelSetting/SpriteHead/CheckSound"));
        Assert.Contains("\"GameIsSound\":false", Saved());
        Assert.True(SCSound.Single.pause);
        m_run.Dispose();
        // A new run keeps sound off: nothing sounds through 4.5 s of GL07, and turning it back on
        // unpauses SCSound.
        m_run = new PlayerRun("Logo");
        Assert.DoesNotContain("[sound]", m_run.Do("wait 0.2", "load GL07", "wait 4.5"));
        m_run.Do("load Home");
        OpenSettings();
        Assert.Contains("value=True", m_run.Dump(UI + "PanelSetting/SpriteHead/CheckSound"));
        Press("PanelSetting/SpriteHead/CheckSound");
        Assert.False(SCSound.Single.pause);

        Assert.Contains("Read >= 2", Press("PanelSetting/Text1/ReadMethods/Container2"));
        Assert.Contains("\"GameReadConfig\":2", Saved());
        Assert.Contains("value=False", m_run.Dump(UI + "PanelSetting/Text1/ReadMethods/Container0"));
        // Choosing the option already set logs nothing, for reading and content alike.
        Assert.DoesNotContain("Read >=", Press("PanelSetting/Text1/ReadMethods/Container2"));
        Assert.Contains("Select >= 1", Press("PanelSetting/Text1/Content/Container1"));
        Assert.Equal(1, IWGameConfig.Singleton.GameSelectConfig);
        Assert.DoesNotContain("Select >=", Press("PanelSetting/Text1/Content/Container1"));

        string links = "";
        foreach (string link in Enum.GetNames(typeof(IWPanelSetting.LinkType)))
        {
            links += Press("PanelSetting/Link/" + link);
        }
        // Splitting on the OpenURL prefix gives one more piece than there are opens, so five opens
        // are expected across the LinkType names, one of them a mailto link.
        Assert.Equal(5, links.Split("[application] OpenURL ").Length - 1);
        Assert.Contains("OpenURL mailto:", links);
        Press("PanelSetting/SpriteHead/SpriteHomeBack");
        Assert.False(Shown("PanelSetting"));
    }

    [Fact]
    public void TheLevelUIMovesAlongTheListPausesInTheMenuAndTheBackKeyGoesHome()
    {
        Press("PanelCover/SpriteButton");
        // On Story01, the first level, only the right arrow shows; it goes to GL02, where the left
        // arrow comes back and leads to Story01.
        Assert.False(m_run.Find(UI + "PanelGameUI/SpriteLeft").activeSelf);
        Assert.True(m_run.Find(UI + "PanelGameUI/SpriteRight").activeSelf);
        Press("PanelGameUI/SpriteRight");
        Assert.Equal("GL02", Application.loadedLevelName);
        Assert.True(m_run.Find(UI + "PanelGameUI/SpriteLeft").activeSelf);
        m_run.Do("wait 0.4");
        Press("PanelGameUI/SpriteLeft");
        Assert.Equal("Story01", Application.loadedLevelName);

        m_run.Do("load GL08", "wait 2");
        // The menu pauses the game: time scale 0, touch state 0, audio paused, and GL08's bubble
        // count stays put for 1 s; Escape closes it and restores all of these, and bubbles are
        // added again.
        Press("PanelGameUI/SpriteMenu");
        Assert.True(Shown("PanelGameMenu"));
        Assert.False(Shown("PanelGameUI"));
        Assert.True(SPGameBase.IsGamePause());
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, SCTouchBaseRoot2D.GGState);
        Assert.True(AudioListener.pause);
        int bubbles = m_run.Find("GL08_Paopao").transform.childCount;
        m_run.Do("wait 1");
        Assert.Equal(bubbles, m_run.Find("GL08_Paopao").transform.childCount);
        m_run.Do("key Escape");
        Assert.False(Shown("PanelGameMenu"));
        Assert.True(Shown("PanelGameUI"));
        Assert.False(SPGameBase.IsGamePause());
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, SCTouchBaseRoot2D.GGState);
        Assert.False(AudioListener.pause);
        m_run.Do("wait 1");
        Assert.True(m_run.Find("GL08_Paopao").transform.childCount > bubbles);

        m_run.Do("load GL14");
        // GL14 is the last level, so it has no right arrow, and Escape there goes back to Home and
        // its cover; the home sprite does the same from Story03.
        Assert.False(m_run.Find(UI + "PanelGameUI/SpriteRight").activeSelf);
        m_run.Do("wait 0.4", "key Escape");
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.True(Shown("PanelCover"));
        m_run.Do("load Story03", "wait 0.4");
        Press("PanelGameUI/SpriteHome");
        Assert.Equal("Home", Application.loadedLevelName);
    }

    [Fact]
    public void TheLevelMenuShowsTheCurrentLevelAndChangesLevels()
    {
        m_run.Do("load GL14", "wait 0.4");
        Press("PanelGameUI/SpriteMenu");
        Assert.True(Shown("PanelGameMenu/PanelGameMenuAll"));
        Assert.False(Shown("PanelGameMenu/PanelGameMenuOnly"));
        // Only the current level's item uses the _select sprite; the space after menu_story01 in
        // the dump rules out that suffix. The scroll bar is at 1 for the last level.
        Assert.Contains("spriteName=menu_gl14_select", m_run.Dump(UI + "PanelGameMenu/PanelGameMenuAll/Item_GL14/select"));
        Assert.Contains("spriteName=menu_story01 ", m_run.Dump(UI + "PanelGameMenu/PanelGameMenuAll/Item_Story01/select"));
        Assert.Equal(1, m_run.Find(UI + "PanelGameMenu/PanelGameMenuAll/Scroll Bar").GetComponent<UIScrollBar>().value);
        // Pressing outside the list closes the menu and resumes the game.
        Press("PanelGameMenu/PanelGameMenuAll/OtherRect");
        Assert.False(Shown("PanelGameMenu"));
        Assert.False(SPGameBase.IsGamePause());

        m_run.Do("wait 0.4");
        Press("PanelGameUI/SpriteMenu");
        Assert.Contains("Load level >= Story03", Press("PanelGameMenu/PanelGameMenuAll/Item_Story03"));
        Assert.Equal("Story03", Application.loadedLevelName);
        Assert.True(Shown("PanelGameUI"));
        Assert.False(SPGameBase.IsGamePause());
    }

    [Fact]
    public void AMiniGameFromTheListEndsWithTheEndPanelWhichRepeatsOrReturns()
    {
        Press("PanelCover/SpriteButton");
        Press("PanelGameUI/SpriteRight");
        Assert.Equal("GL02", Application.loadedLevelName);
        string played = m_run.Do("wait 2");
        // GL02 has three puzzles of four pieces; each piece is dragged to its home in
        // Scenes.GL02Homes at 120 pixels a unit from 512,384, so a home at (1, 0.5) is dropped at
        // 632 444.
        for (int p = 1; p <= 3; p++)
        {
            for (int i = 0; i < 4; i++)
            {
                Vector3 home = Scenes.GL02Homes[i];
                string point = (512 + home.x * 120) + " " + (384 + home.y * 120);
                played += m_run.Do("down @Game02/Pintu" + p + "/model/piece" + (i + 1), "move " + point, "wait 0.3", "up " + point, "wait 0.3");
            }
            played += m_run.Do("wait 3");
        }
        // After the third puzzle the Ma_42 sound plays, and the end panel shows only in the 3 s
        // after the loop.
        Assert.Contains("[sound] Sound/Ma_42", played);
        Assert.False(Shown("PanelEnd"));
        m_run.Do("wait 3");
        Assert.True(Shown("PanelEnd"));
        // Repeat reloads GL02 with the first puzzle back at y 10.
        Assert.Contains("Load level >= GL02", Press("PanelEnd/Repeat"));
        Assert.False(Shown("PanelEnd"));
        Assert.True(Shown("PanelGameUI"));
        Assert.Equal(10, m_run.Find("Game02/Pintu1").transform.position.y);

        // The end panel is shown directly through the manager, so Return can be tested without
        // playing again.
        Singleton<IWNguiMgr>.Single.setPanelVisible(IWNguiMgr.NguiPanelType.PanelEnd, true);
        Assert.Contains("Load level >= Home", Press("PanelEnd/Return"));
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.True(Shown("PanelCover"));
    }

    [Fact]
    public void TheListPutsEachGameBehindItsStoryAndStoryOnlyModeKeepsTheStories()
    {
        // Mode 0 puts each game after its story; mode 1 keeps only the stories, so the right arrow
        // from Story01 leads to Story02, Story06 is last, and the menu shows its story-only list
        // with no GL02 item.
        Assert.Equal(new[] { "Story01", "GL02", "Story02", "GL05", "Story03", "GL07", "Story04", "GL08", "Story05", "GL11", "Story06", "GL14" },
            IWLevelConfig.Singleton.setGameConfig(0).Select(l => l.levelName));
        IWGameConfig.Singleton.GameSelectConfig = 1;
        Press("PanelCover/SpriteButton");
        Press("PanelGameUI/SpriteRight");
        Assert.Equal("Story02", Application.loadedLevelName);
        m_run.Do("load Story06");
        Assert.False(m_run.Find(UI + "PanelGameUI/SpriteRight").activeSelf);
        m_run.Do("wait 0.4");
        Press("PanelGameUI/SpriteMenu");
        Assert.True(Shown("PanelGameMenu/PanelGameMenuOnly"));
        Assert.False(Shown("PanelGameMenu/PanelGameMenuAll"));
        Assert.Null(m_run.Find(UI + "PanelGameMenu/PanelGameMenuOnly/Item_GL02"));
    }

    [Fact]
    public void SoundPausesAndResumesWithTheApp()
    {
        m_run.Do("load GL07");
        Assert.Contains("[sound] Sound/Ma_54", m_run.Do("wait 1.2"));
        // Pausing the app pauses the AudioListener and keeps GL07 silent for 2 s; after unpausing,
        // a reload of GL07 makes sound again.
        m_run.Do("pause true");
        Assert.True(AudioListener.pause);
        Assert.DoesNotContain("[sound]", m_run.Do("wait 2"));
        m_run.Do("pause false");
        Assert.Contains("[sound]", m_run.Do("load GL07", "wait 1.2"));
    }
}
