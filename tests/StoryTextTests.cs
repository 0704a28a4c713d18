/*
 * Drives the player through scripted commands on a PlayerRun to check how story pages lay out
 * their text labels and how the debug layout editor changes them. Each test loads a level, then
 * reads labels back through Dump strings, Find and transform positions. The editor test writes the
 * real FontLayout.json in the project's resources, so it saves the shipped text first and writes
 * it back at the end.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The story pages' text layout and the debug layout editor, from the player.</summary>
public class StoryTextTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own run, and Dispose ends
    /// that run afterwards.
    /// </summary>
    readonly PlayerRun m_run = new PlayerRun("Logo");

    public StoryTextTests()
    {
        // The language is set before any level loads, because the expected label text below is
        // English.
        IWLanguage.Singleton.Language = "English";
        m_run.Do("wait 0.2");
    }

    public void Dispose()
    {
        m_run.Dispose();
    }

    [Fact]
    public void AStoryPageShowsALabelPerTextBoxOfItsLevelAndLanguage()
    {
        m_run.Do("load Story02");
        string label = m_run.Dump("StoryPanel/c2_story0");
        Assert.Contains("text=A bee buzzes over the flowers.", label);
        Assert.Contains("fontSize=28 spacingX=1 spacingY=4 color=RGBA(0.235, 0.157, 0.078, 1.000)", label);
        Assert.Contains("pivot=TopLeft width=600 height=120", label);
        Assert.Contains("key=c2_story0", label);
        Assert.Equal(new Vector3(-300, 250, -1), m_run.Find("StoryPanel/c2_story0").transform.position);
        Assert.Contains("pivot=Bottom width=500 height=100", m_run.Dump("StoryPanel/c2_story1"));
        Assert.Equal(3, m_run.Find("StoryPanel").transform.childCount);

        IWLanguage.Singleton.Language = "Chinese";
        m_run.Do("load Story02");
        Assert.Contains("text=一只蜜蜂在花丛上嗡嗡地飞。", m_run.Dump("StoryPanel/c2_story0"));
        // The language is set back on the shared singleton so that later tests again see English
        // text.
        IWLanguage.Singleton.Language = "English";
    }

    /// <summary>
    /// A label counts as selected when its "line" child object is active.
    /// </summary>
    static bool Outlined(PlayerRun run, string label)
    {
        return run.Find("StoryPanel/" + label + "/line").activeSelf;
    }

    [Fact]
    public void TheLayoutEditorAddsSelectsEditsSavesAndDeletesTextBoxes()
    {
        string file = Path.Combine(Application.dataPath, "Resources", "GameConfig", "FontLayout.json");
        string shipped = File.ReadAllText(file);
        try
        {
            m_run.Do("load Story01", "key N", "wait 0.1");
            Transform panel = m_run.Find("StoryPanel").transform;
            // With four children and three layout entries, child 3 at (-150, 100, -1) is taken as
            // the box that key N just added.
            Assert.Equal(4, panel.childCount);
            Assert.Equal(new Vector3(-150, 100, -1), panel.GetChild(3).position);
            Assert.Equal(3, IWFontConfig.Singleton.CurrentLevelLayout.levelTexts.Count);

            m_run.Do("press StoryPanel/c1_story0");
            Assert.True(Outlined(m_run, "c1_story0"));
            m_run.Do("press StoryPanel/c1_story1");
            Assert.True(Outlined(m_run, "c1_story1"));
            Assert.False(Outlined(m_run, "c1_story0"));

            m_run.Do("send StoryPanel/c1_story1 OnDoubleClick");
            Assert.True(m_run.Find("StoryPanel/Container").activeSelf);
            m_run.Do("gui width 420", "gui height 2000", "gui Px -80", "gui Py 120", "gui key c1_story0", "gui 835 375", "key C");
            Assert.True(m_run.Find("StoryPanel/Container").activeSelf);
            m_run.Do("click 1000 700");
            string label = m_run.Dump("StoryPanel/c1_story1");
            Assert.Contains("text=The little mantis wakes up in the garden.", label);
            Assert.Contains("pivot=Right width=420 height=900", label);
            Assert.Equal(new Vector3(-80, 120, -1), m_run.Find("StoryPanel/c1_story1").transform.position);
            Assert.DoesNotContain("\"width\" : 420", File.ReadAllText(file));

            // This press saves the edits, which the file only holds after this step.
            m_run.Do("gui 保存数据");
            string saved = File.ReadAllText(file);
            Assert.Contains("\"width\" : 420", saved);
            Assert.Contains("\"pivot\"  : \"Right\"", saved);
            // Splitting on "key" gives one part more than the number of occurrences, so one extra
            // part means exactly one new entry was saved.
            Assert.Equal(shipped.Split("\"key\"").Length + 1, saved.Split("\"key\"").Length);

            // This press deletes the box, drops its layout entry and writes the file again, so the
            // width of 420 disappears from the file.
            m_run.Do("gui 删除数据");
            Assert.Null(m_run.Find("StoryPanel/c1_story1"));
            Assert.False(m_run.Find("StoryPanel/Container").activeSelf);
            Assert.Equal(2, IWFontConfig.Singleton.CurrentLevelLayout.levelTexts.Count);
            Assert.DoesNotContain("\"width\" : 420", File.ReadAllText(file));

            m_run.Do("send StoryPanel/c1_story0 OnDoubleClick");
            Assert.True(m_run.Find("StoryPanel/Container").activeSelf);
            m_run.Do("key C");
            Assert.False(m_run.Find("StoryPanel/Container").activeSelf);
            Assert.False(Outlined(m_run, "c1_story0"));
            // Child 0 is skipped because it has no "line"; none of the remaining labels may still
            // show an outline.
            Assert.DoesNotContain(m_run.Find("StoryPanel").transform.Cast<Transform>().Skip(1), t => t.Find("line").gameObject.activeSelf);

            // The DebugMgr object is destroyed here, and a double click must still open the editor
            // container.
            UnityEngine.Object.Destroy(m_run.Find("DebugMgr"));
            m_run.Do("wait 0.1", "send StoryPanel/c1_story0 OnDoubleClick");
            Assert.True(m_run.Find("StoryPanel/Container").activeSelf);
        }
        finally
        {
            // The file is written back inside finally, so the project's layout data is restored
            // even when an assertion fails.
            File.WriteAllText(file, shipped);
        }
    }
}
