using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>The mini-games, played from the player to their end.</summary>
public class MiniGameTests : IDisposable
{
    PlayerRun m_run;

    public void Dispose()
    {
        m_run.Dispose();
    }

    static int Count(string text, string part)
    {
        return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
    }

    /// <summary>The screen point of a world point of the GL02 camera (orthographic, size 3.2).</summary>
    static string GL02Screen(Vector3 p)
    {
        return (512 + p.x * 120) + " " + (384 + p.y * 120);
    }

    string DragPiece(int puzzle, int piece, Vector3 to)
    {
        string path = "Game02/Pintu" + puzzle + "/model/piece" + piece;
        return m_run.Do("down @" + path, "move " + GL02Screen(to), "wait 0.3", "up " + GL02Screen(to), "wait 0.3");
    }

    [Fact]
    public void G1_GL02_ThreePuzzlesAreDraggedHomeThenTheCelebration()
    {
        m_run = new PlayerRun("GL02");
        StringBuilder output = new StringBuilder(m_run.Do("wait 2"));
        for (int p = 1; p <= 3; p++)
        {
            for (int i = 1; i <= 4; i++)
            {
                output.Append(DragPiece(p, i, Scenes.GL02Homes[i - 1]));
                Assert.Equal(Scenes.GL02Homes[i - 1], m_run.Find("Game02/Pintu" + p + "/model/piece" + i).transform.position);
            }
            output.Append(m_run.Do("wait 3"));
        }
        string all = output.ToString();
        Assert.Equal(12, Count(all, "Ma_37"));
        Assert.Equal(12, Count(all, "Ma_40"));
        Assert.Equal(3, Count(all, "完成拼图"));
        Assert.Equal(3, Count(all, "Ma_41"));
        Assert.Contains("IWGameFullScreenEffect: celebration", all);
        Assert.Contains("ParticleSystem: playing", m_run.Dump("IWGameFullScreenEffect"));
    }

    [Fact]
    public void G1_GL02_APieceReleasedAwayFromHomeIsLetGoAndStaysTouchable()
    {
        m_run = new PlayerRun("GL02");
        m_run.Do("wait 2");
        Assert.Equal(new Vector3(0, 0, 0), m_run.Find("Game02/Pintu1").transform.position);
        Vector3 away = new Vector3(-3, 2.5f, 0);
        string output = DragPiece(1, 1, away);
        Assert.Contains("Ma_38", output);
        Assert.DoesNotContain("Ma_40", output);
        Transform piece = m_run.Find("Game02/Pintu1/model/piece1").transform;
        Assert.Equal(away.x, piece.position.x, 2);
        Assert.Equal(away.y, piece.position.y, 2);
        Assert.True(piece.GetComponent<BoxCollider2D>().enabled);
        Assert.Contains("Ma_40", DragPiece(1, 1, Scenes.GL02Homes[0]));
        Assert.False(piece.GetComponent<BoxCollider2D>().enabled);
    }

    string Tap(int times, string path)
    {
        return m_run.Do(Enumerable.Repeat("click @" + path, times).ToArray());
    }

    [Fact]
    public void G3_GL07_TheDrumWinsTheFightThePhotoGrowsThenTheCelebration()
    {
        m_run = new PlayerRun("GL07");
        string start = m_run.Do("wait 4.5");
        Assert.Equal(3, Count(start, "Ma_54"));
        Assert.Equal(1, Count(start, "Ma_55"));
        Assert.True(m_run.Find("GL07_Guidance/Hand").activeSelf);
        Assert.Contains("GL07_Input: GL07_Input_TouchState", m_run.Do("click @GL07_Guidance"));
        Assert.False(m_run.Find("GL07_Guidance/Hand").activeSelf);
        Assert.Equal(new Vector3(3.5f, -1.5f, 0), m_run.Find("GL07_Input").transform.position);

        GL07_GameData data = GL07_mgr.Single.GameData;
        string taps = Tap(9, "GL07_Input");
        Assert.Equal(9, Count(taps, "Ma_56"));
        Assert.DoesNotContain("Ma_58", taps);
        Assert.Contains("Ma_58", Tap(1, "GL07_Input"));
        Assert.NotEqual(new Vector3(3.5f, -1.5f, 0), m_run.Find("GL07_Input").transform.position);

        string fight = "";
        for (int round = 0; round < 60 && !data.IsWin(); round++)
        {
            fight += Tap(10, "GL07_Input");
            Assert.Equal(1.9f * data.getProcess(), m_run.Find("GL07_ViewProcess/Point").transform.localPosition.x, 3);
        }
        Assert.True(data.IsWin());
        Assert.Contains("Ma_57", fight);
        string end = m_run.Do("wait 2.5");
        Assert.Contains("GL07_WinLate_Mask: State", end);
        Assert.True(m_run.Find("GL07_WinLate_Mask/Photo").activeSelf);
        Assert.Contains("IWGameFullScreenEffect: celebration", end);
        Assert.Equal(Vector3.one, m_run.Find("GL07_WinLate_Mask/Photo").transform.localScale);
    }

    [Fact]
    public void G3_GL07_TheAIWinsOnItsTimerAndATapOnTheMaskRestarts()
    {
        m_run = new PlayerRun("GL07");
        m_run.Do("wait 4.5", "click @GL07_Guidance");
        Tap(6, "GL07_Input");
        m_run.Do("wait 3.2");
        Assert.NotEqual(new Vector3(3.5f, -1.5f, 0), m_run.Find("GL07_Input").transform.position);
        Assert.DoesNotContain("Ma_58", Tap(4, "GL07_Input"));

        string lost = m_run.Do("wait 14");
        Assert.True(GL07_mgr.Single.GameData.IsLose());
        Assert.Contains("Ma_60", lost);
        Assert.True(m_run.Find("GL07_LoseLate_Mask/LoseMask").activeSelf);
        Assert.Equal(1, m_run.Find("GL07_LoseLate_Mask/LoseMask").GetComponent<SpriteRenderer>().color.a);
        string restart = m_run.Do("click 100 100", "wait 3");
        Assert.Contains("Ma_62", restart);
        Assert.Contains("GL07_Fight: GL07_Fight_DownState", restart);
        Assert.False(m_run.Find("GL07_LoseLate_Mask/LoseMask").activeSelf);
        Assert.Equal(0, GL07_mgr.Single.GameData.getProcess());
        Assert.DoesNotContain("Ma_62", m_run.Do("click 100 100"));
    }

    static string Screen(Vector3 world)
    {
        Vector3 s = Camera.main.WorldToScreenPoint(world);
        return Mathf.Clamp(s.x, 0, 1024) + " " + Mathf.Clamp(s.y, 0, 768);
    }

    [Fact]
    public void G2_GL05_TheMantisCatchesEveryInsectThenGrowsOnTheBlackScreen()
    {
        m_run = new PlayerRun("GL05");
        StringBuilder output = new StringBuilder(m_run.Do("wait 1"));
        Assert.Contains("Ma_45", output.ToString());
        Assert.Contains("loop", m_run.Dump("res/GL07_Bee"));
        Transform res = m_run.Find("res").transform;
        GameObject red = m_run.Find("Main Camera/Sight/red");

        string missed = m_run.Do("down 512 384");
        Assert.True(m_run.Find("Main Camera/Sight/blue").activeSelf);
        missed += m_run.Do("up 512 384", "wait 1.5");
        Assert.Contains("Ma_46", missed);
        Assert.Contains("Ma_47", missed);
        Assert.Equal(3, res.childCount);

        for (int tries = 0; res.childCount > 0 && tries < 10; tries++)
        {
            Transform insect = res.GetChild(0);
            string point = "512 384";
            output.Append(m_run.Do("down " + point));
            for (int frame = 0; frame < 300 && !red.activeSelf; frame++)
            {
                point = Screen(insect.position);
                m_run.Do("move " + point);
                Rect view = new Rect(-9.6f + 4.8f, -4.8f + 3.6f, 9.6f, 2.4f);
                Vector3 camera = Camera.main.transform.position;
                Assert.InRange(camera.x, view.xMin - 0.001f, view.xMax + 0.001f);
                Assert.InRange(camera.y, view.yMin - 0.001f, view.yMax + 0.001f);
            }
            output.Append(m_run.Do("up " + point, "wait 2.5"));
        }
        string all = output.Append(m_run.Do("wait 2")).ToString();
        Assert.Equal(0, res.childCount);
        Assert.Equal(3, Count(all, "Ma_48"));
        Assert.Equal(3, Count(all, "Ma_49") + Count(all, "Ma_50") + Count(all, "Ma_51"));
        Assert.Contains("IWGameFullScreenEffect: celebration", all);
        Assert.False(m_run.Find("GL05_Mantis").activeSelf);
        Assert.Equal(Vector3.one, m_run.Find("GL07_Mantis").transform.localScale);
        Assert.Equal(Vector3.one, m_run.Find("GL05_Black").transform.localScale);
    }

    [Fact]
    public void G4_GL08_TheBubblesPopInOrderThenFireworksThePhotoAndTheCelebration()
    {
        m_run = new PlayerRun("GL08");
        m_run.Do("wait 6");
        Transform bubbles = m_run.Find("GL08_Paopao").transform;
        Assert.Equal(50, bubbles.childCount);
        Assert.Contains("GL08_Moon: GL08_Moon_RunState", m_run.Do("click @GL08_Moon"));
        Assert.Contains("Ma_65", m_run.Do("click @GL08_Man", "wait 0.2"));

        Transform top = bubbles.GetChild(49);
        Assert.True(top.Find("P2").gameObject.activeSelf);
        Assert.False(bubbles.GetChild(43).Find("P2").gameObject.activeSelf);
        for (int i = 0; i < 49; i++)
        {
            Vector3 center = bubbles.GetChild(i).position;
            bool covered = false;
            for (int j = i + 1; j < 50; j++)
            {
                covered |= bubbles.GetChild(j).GetComponent<CircleCollider2D>().OverlapPoint(center);
            }
            if (!covered)
            {
                string shaken = m_run.Do("click " + Screen(center), "wait 0.1");
                Assert.Contains("Ma_93", shaken);
                Assert.Contains("GL08Pao_ClickError", shaken);
                Assert.Equal(50, bubbles.childCount);
                break;
            }
        }

        string popped = m_run.Do("click " + Screen(top.position), "wait 0.4");
        Assert.Equal(49, bubbles.childCount);
        Assert.Contains("Ma_88", popped);
        Assert.False(bubbles.GetChild(43).Find("P2").gameObject.activeSelf);
        popped += m_run.Do("click " + Screen(bubbles.GetChild(48).position), "wait 0.4");
        Assert.True(bubbles.GetChild(43).Find("P2").gameObject.activeSelf);
        Assert.Equal(1, bubbles.GetChild(43).Find("P2").GetComponent<SpriteRenderer>().color.a);
        Assert.Contains("emitted 2", m_run.Dump("GL08_SoundNote"));
        while (bubbles.childCount > 0)
        {
            popped += m_run.Do("click " + Screen(bubbles.GetChild(bubbles.childCount - 1).position), "wait 0.1");
        }
        Assert.Equal(50, System.Text.RegularExpressions.Regex.Matches(popped, @"\[sound\] Ma_(7[2-9]|8[0-9]|9[0-2])\b").Count);
        string end = m_run.Do("wait 6.5");
        Assert.Equal(5, Count(end, "Fireworks - Swoosh001"));
        Assert.Equal(5, Count(end, "Fireworks - Pow007"));
        Assert.Contains("Ma_52", end);
        Assert.Contains("IWGameFullScreenEffect: celebration", end);
        Assert.Equal(Vector3.zero, m_run.Find("GL08_Photo/Photo").transform.localPosition);
        Assert.Contains("blurRadius=20", m_run.Dump("GL08_Photo/Quad"));
    }
}
