/*
 * Plays each mini-game scene from launch to its end through a PlayerRun. It feeds typed commands
 * (wait, down, move, up, click, dump) and checks two things: the text the player prints, and the
 * live objects found by path. Each test first assigns its own run to m_run, and Dispose relies on
 * that to hand the console back. Helpers turn world points into screen points and bundle a drag or
 * repeated clicks into one Do call, which returns only what was printed since the previous call.
 * Counting printed markers tells how often a sound or state was reached.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>The mini-games, played from the player to their end.</summary>
public class MiniGameTests : IDisposable
{
    /// <summary>
    /// The run of the current test; every test sets it before its first command, and Dispose
    /// expects it to be set.
    /// </summary>
    PlayerRun m_run;

    public void Dispose()
    {
        m_run.Dispose();
    }

    static int Count(string text, string part)
    {
        // Splitting on the part gives one more piece than there are non-overlapping occurrences.
        // For example, "x Ma_37 y Ma_37" splits into 3 pieces, so the count is 2; text without the
        // part gives 1 piece, so the count is 0.
        return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
    }

    /// <summary>The screen point of a world point of the GL02 camera (orthographic, size 3.2).</summary>
    static string GL02Screen(Vector3 p)
    {
        // The 1024x768 screen centre 512,384 is the world origin, and 768 pixels over a height of
        // 2 × 3.2 units gives 120 pixels per unit. For example, world (1, -0.5) maps to "632 324";
        // z is ignored.
        return (512 + p.x * 120) + " " + (384 + p.y * 120);
    }

    string DragPiece(int puzzle, int piece, Vector3 to)
    {
        string path = "Game02/Pintu" + puzzle + "/model/piece" + piece;
        // Presses on the piece by path, moves to the target, and releases at the same point. The
        // waits let the drag and then the drop be processed before the next command, and the
        // output of all five steps comes back together.
        return m_run.Do("down @" + path, "move " + GL02Screen(to), "wait 0.3", "up " + GL02Screen(to), "wait 0.3");
    }

    [Fact]
    public void GL02_ThreePuzzlesAreDraggedHomeThenTheCelebration()
    {
        m_run = new PlayerRun("GL02");
        // Output is collected from the very start, because the counts below cover the whole run.
        StringBuilder output = new StringBuilder(m_run.Do("wait 2"));
        // Three puzzles of four pieces give 12 drags, which matches the counts of 12 below.
        for (int p = 1; p <= 3; p++)
        {
            for (int i = 1; i <= 4; i++)
            {
                output.Append(DragPiece(p, i, Scenes.GL02Homes[i - 1]));
                // Exact equality, so a drop on the home must snap the piece onto it rather than
                // leave it near it.
                Assert.Equal(Scenes.GL02Homes[i - 1], m_run.Find("Game02/Pintu" + p + "/model/piece" + i).transform.position);
            }
            // Lets the finished puzzle play out before the next puzzle's pieces are dragged.
            output.Append(m_run.Do("wait 3"));
        }
        string all = output.ToString();
        // Ma_37 and Ma_40 appear once per drag, while the completion line and Ma_41 appear once
        // per puzzle.
        Assert.Equal(12, Count(all, "Ma_37"));
        Assert.Equal(12, Count(all, "Ma_40"));
        Assert.Equal(3, Count(all, "完成拼图"));
        Assert.Equal(3, Count(all, "Ma_41"));
        Assert.Contains("IWGameFullScreenEffect: celebration", all);
        Assert.Contains("ParticleSystem: playing", m_run.Dump("IWGameFullScreenEffect"));
    }

    [Fact]
    public void GL02_APieceReleasedAwayFromHomeIsLetGoAndStaysTouchable()
    {
        m_run = new PlayerRun("GL02");
        m_run.Do("wait 2");
        // The puzzle root sits at the origin, so the world homes and the fixed screen mapping line
        // up.
        Assert.Equal(new Vector3(0, 0, 0), m_run.Find("Game02/Pintu1").transform.position);
        Vector3 away = new Vector3(-3, 2.5f, 0);
        string output = DragPiece(1, 1, away);
        // A release away from home prints Ma_38 and not the Ma_40 that a home drop gives.
        Assert.Contains("Ma_38", output);
        Assert.DoesNotContain("Ma_40", output);
        Transform piece = m_run.Find("Game02/Pintu1/model/piece1").transform;
        // Compared to 2 decimal places, since the drop point makes a round trip through screen
        // coordinates.
        Assert.Equal(away.x, piece.position.x, 2);
        Assert.Equal(away.y, piece.position.y, 2);
        // The collider stays on, so the piece can be picked up again; once it is dropped home, the
        // collider goes off and the placed piece can no longer be dragged.
        Assert.True(piece.GetComponent<BoxCollider2D>().enabled);
        Assert.Contains("Ma_40", DragPiece(1, 1, Scenes.GL02Homes[0]));
        Assert.False(piece.GetComponent<BoxCollider2D>().enabled);
    }

    string Tap(int times, string path)
    {
        // All clicks go into one Do call, so the output of every tap comes back together.
        return m_run.Do(Enumerable.Repeat("click @" + path, times).ToArray());
    }

    [Fact]
    public void GL07_TheDrumWinsTheFightThePhotoGrowsThenTheCelebration()
    {
        m_run = new PlayerRun("GL07");
        // The 4.5 s intro prints Ma_54 three times and Ma_55 once.
        string start = m_run.Do("wait 4.5");
        Assert.Equal(3, Count(start, "Ma_54"));
        Assert.Equal(1, Count(start, "Ma_55"));
        Assert.True(m_run.Find("GL07_Guidance/Hand").activeSelf);
        // Clicking the guidance hides the hand and puts the input into its touch state, while the
        // input stays at its start point.
        Assert.Contains("GL07_Input: GL07_Input_TouchState", m_run.Do("click @GL07_Guidance"));
        Assert.False(m_run.Find("GL07_Guidance/Hand").activeSelf);
        Assert.Equal(new Vector3(3.5f, -1.5f, 0), m_run.Find("GL07_Input").transform.position);

        // Kept so that the loop below can poll IsWin and getProcess while the fight runs.
        GL07_GameData data = GL07_mgr.Single.GameData;
        // Eight taps print eight Ma_56 and no Ma_58; only the ninth tap prints Ma_58 and moves the
        // input off its start point.
        string taps = Tap(8, "GL07_Input");
        Assert.Equal(8, Count(taps, "Ma_56"));
        Assert.DoesNotContain("Ma_58", taps);
        Assert.Contains("Ma_58", Tap(1, "GL07_Input"));
        Assert.NotEqual(new Vector3(3.5f, -1.5f, 0), m_run.Find("GL07_Input").transform.position);

        string fight = "";
        // The limit of 60 rounds of nine taps makes a game that never wins fail at the assertion
        // below instead of looping forever.
        for (int round = 0; round < 60 && !data.IsWin(); round++)
        {
            fight += Tap(9, "GL07_Input");
            // The progress point's x is 1.9 times the progress, checked to 3 decimals after every
            // round. For example, progress 0.5 gives x = 0.95.
            Assert.Equal(1.9f * data.getProcess(), m_run.Find("GL07_ViewProcess/Point").transform.localPosition.x, 3);
        }
        Assert.True(data.IsWin());
        Assert.Contains("Ma_57", fight);
        // 2.5 s after the win, the win mask has entered its state and the photo is shown at full
        // scale along with the celebration.
        string end = m_run.Do("wait 2.5");
        Assert.Contains("GL07_WinLate_Mask: State", end);
        Assert.True(m_run.Find("GL07_WinLate_Mask/Photo").activeSelf);
        Assert.Contains("IWGameFullScreenEffect: celebration", end);
        Assert.Equal(Vector3.one, m_run.Find("GL07_WinLate_Mask/Photo").transform.localScale);
    }

    [Fact]
    public void GL07_TheAIWinsOnItsTimerAndATapOnTheMaskRestarts()
    {
        m_run = new PlayerRun("GL07");
        m_run.Do("wait 4.5", "click @GL07_Guidance");
        Tap(6, "GL07_Input");
        // With only six taps, waiting 3.2 s still moves the input off its start, and later taps no
        // longer print Ma_58.
        m_run.Do("wait 3.2");
        Assert.NotEqual(new Vector3(3.5f, -1.5f, 0), m_run.Find("GL07_Input").transform.position);
        Assert.DoesNotContain("Ma_58", Tap(4, "GL07_Input"));

        // 14 s without taps lets the other side's timer win, which prints Ma_60 and shows the lose
        // mask fully opaque.
        string lost = m_run.Do("wait 14");
        Assert.True(GL07_mgr.Single.GameData.IsLose());
        Assert.Contains("Ma_60", lost);
        Assert.True(m_run.Find("GL07_LoseLate_Mask/LoseMask").activeSelf);
        Assert.Equal(1, m_run.Find("GL07_LoseLate_Mask/LoseMask").GetComponent<SpriteRenderer>().color.a);
        // A click anywhere on screen restarts the game: Ma_62 is printed, the fight returns to its
        // down state, and progress is back to 0.
        string restart = m_run.Do("click 100 100", "wait 3");
        Assert.Contains("Ma_62", restart);
        Assert.Contains("GL07_Fight: GL07_Fight_DownState", restart);
        Assert.False(m_run.Find("GL07_LoseLate_Mask/LoseMask").activeSelf);
        Assert.Equal(0, GL07_mgr.Single.GameData.getProcess());
        // A second click after the restart prints no Ma_62, so one loss gives one restart.
        Assert.DoesNotContain("Ma_62", m_run.Do("click 100 100"));
    }

    static string Screen(Vector3 world)
    {
        Vector3 s = Camera.main.WorldToScreenPoint(world);
        // Clamping keeps off-screen targets on the screen edge. For example, a screen x of 1100
        // becomes 1024 and -20 becomes 0.
        return Mathf.Clamp(s.x, 0, 1024) + " " + Mathf.Clamp(s.y, 0, 768);
    }

    [Fact]
    public void GL05_TheMantisCatchesEveryInsectThenGrowsOnTheBlackScreen()
    {
        m_run = new PlayerRun("GL05");
        StringBuilder output = new StringBuilder(m_run.Do("wait 1"));
        Assert.Contains("Ma_45", output.ToString());
        // At start the scene prints Ma_45, and the bee's dump reports looping.
        Assert.Contains("loop", m_run.Dump("res/GL07_Bee"));
        // res holds the insects still to be caught, and the red sight is the sign this test waits
        // for before releasing.
        Transform res = m_run.Find("res").transform;
        GameObject red = m_run.Find("Main Camera/Sight/red");

        // Pressing shows the blue sight; releasing over nothing prints one Ma_46 and Ma_47, and
        // all three insects remain.
        string missed = m_run.Do("down 512 384");
        Assert.True(m_run.Find("Main Camera/Sight/blue").activeSelf);
        missed += m_run.Do("up 512 384", "wait 0.5");
        Assert.Equal(1, Count(missed, "Ma_46"));
        Assert.Contains("Ma_47", missed);
        m_run.Do("wait 1");
        Assert.Equal(3, res.childCount);

        // Each try chases the first remaining insect, and 10 tries bound the loop if a catch never
        // lands.
        for (int tries = 0; res.childCount > 0 && tries < 10; tries++)
        {
            Transform insect = res.GetChild(0);
            string point = "512 384";
            output.Append(m_run.Do("down " + point));
            // For up to 300 moves, the pointer follows the insect's current screen point until the
            // red sight turns on.
            for (int frame = 0; frame < 300 && !red.activeSelf; frame++)
            {
                point = Screen(insect.position);
                m_run.Do("move " + point);
                // The camera must stay inside x -4.8..4.8 and y -1.2..1.2, with a 0.001 margin.
                // These come from -9.6 + 4.8 = -4.8 with width 9.6, and -4.8 + 3.6 = -1.2 with
                // height 2.4.
                Rect view = new Rect(-9.6f + 4.8f, -4.8f + 3.6f, 9.6f, 2.4f);
                Vector3 camera = Camera.main.transform.position;
                Assert.InRange(camera.x, view.xMin - 0.001f, view.xMax + 0.001f);
                Assert.InRange(camera.y, view.yMin - 0.001f, view.yMax + 0.001f);
            }
            // Releases at the last tracked point, then waits 2.5 s so the catch finishes before
            // the next insect is chased.
            output.Append(m_run.Do("up " + point, "wait 2.5"));
        }
        string all = output.Append(m_run.Do("wait 2")).ToString();
        Assert.Equal(0, res.childCount);
        Assert.Equal(3, Count(all, "Ma_48"));
        // Each of the three catches prints one of Ma_49, Ma_50 or Ma_51, so their combined count
        // is 3.
        Assert.Equal(3, Count(all, "Ma_49") + Count(all, "Ma_50") + Count(all, "Ma_51"));
        Assert.Contains("IWGameFullScreenEffect: celebration", all);
        Assert.False(m_run.Find("GL05_Mantis").activeSelf);
        Assert.Equal(Vector3.one, m_run.Find("GL07_Mantis").transform.localScale);
        Assert.Equal(Vector3.one, m_run.Find("GL05_Black").transform.localScale);
    }

    [Fact]
    public void GL08_TheBubblesPopInOrderThenFireworksThePhotoAndTheCelebration()
    {
        m_run = new PlayerRun("GL08");
        m_run.Do("wait 6");
        Transform bubbles = m_run.Find("GL08_Paopao").transform;
        // After the 6 s intro, the bubble root holds 50 bubbles.
        Assert.Equal(50, bubbles.childCount);
        Assert.Contains("GL08_Moon: GL08_Moon_RunState", m_run.Do("click @GL08_Moon"));
        Assert.Contains("Ma_65", m_run.Do("click @GL08_Man", "wait 0.2"));

        // The last child is taken as the top bubble; its P2 is shown, while child 43's is not.
        Transform top = bubbles.GetChild(49);
        Assert.True(top.Find("P2").gameObject.activeSelf);
        Assert.False(bubbles.GetChild(43).Find("P2").gameObject.activeSelf);
        // Finds the first bubble whose centre no later child's collider covers, then clicks it.
        // That click must print Ma_93 and the click-error line, and it must pop nothing. If no
        // such bubble exists, the check is skipped.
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

        // Popping the top bubble removes one child and prints Ma_88; child 43's P2 stays hidden
        // until the next pop.
        string popped = m_run.Do("click " + Screen(top.position), "wait 0.4");
        Assert.Equal(49, bubbles.childCount);
        Assert.Contains("Ma_88", popped);
        Assert.False(bubbles.GetChild(43).Find("P2").gameObject.activeSelf);
        popped += m_run.Do("click " + Screen(bubbles.GetChild(48).position), "wait 0.4");
        // After the second pop, child 43's P2 is shown at full alpha, and the sound note has
        // emitted twice.
        Assert.True(bubbles.GetChild(43).Find("P2").gameObject.activeSelf);
        Assert.Equal(1, bubbles.GetChild(43).Find("P2").GetComponent<SpriteRenderer>().color.a);
        Assert.Contains("emitted 2", m_run.Dump("GL08_SoundNote"));
        while (bubbles.childCount > 0)
        {
            // Always clicks the current last child, so the pops keep the top-down order until no
            // bubble is left.
            popped += m_run.Do("click " + Screen(bubbles.GetChild(bubbles.childCount - 1).position), "wait 0.1");
        }
        // Sound lines Ma_72 to Ma_92 are counted, one per pop, for 50 in all; \b keeps longer
        // names such as Ma_720 from matching.
        Assert.Equal(50, System.Text.RegularExpressions.Regex.Matches(popped, @"\[sound\] Ma_(7[2-9]|8[0-9]|9[0-2])\b").Count);
        string end = m_run.Do("wait 6.5");
        // In the 6.5 s ending there are five of each firework sound, then Ma_52 and the
        // celebration; the photo sits at its parent's origin with a blur radius of 20.
        Assert.Equal(5, Count(end, "Fireworks - Swoosh001"));
        Assert.Equal(5, Count(end, "Fireworks - Pow007"));
        Assert.Contains("Ma_52", end);
        Assert.Contains("IWGameFullScreenEffect: celebration", end);
        Assert.Equal(Vector3.zero, m_run.Find("GL08_Photo/Photo").transform.localPosition);
        Assert.Contains("blurRadius=20", m_run.Dump("GL08_Photo/Quad"));
    }

    string ActivePart(string name)
    {
        // Returns the leftUI path when the part is active there, and otherwise the rightUI path
        // without checking it.
        return m_run.Find("leftUI/parts/" + name).activeSelf ? "leftUI/parts/" + name : "rightUI/parts/" + name;
    }

    string DragTo(string path, Vector3 world)
    {
        return m_run.Do("down @" + path, "move " + Screen(world), "wait 0.3", "up " + Screen(world), "wait 0.1");
    }

    [Fact]
    public void GL11_AWrongMantisRetriesAndTheRightOneWinsAfterThePhoto()
    {
        m_run = new PlayerRun("GL11");
        string start = m_run.Do("wait 4.5");
        Assert.Contains("Ma_96", start);
        Assert.Contains("Ma_97", start);
        // The chosen mantis is the first one in the list that is active; the wrong one is the
        // first other one.
        string chosen = Scenes.GL11Mantises.First(m => m_run.Find("mantis/" + m).activeSelf);
        string wrong = Scenes.GL11Mantises.First(m => m != chosen);
        Assert.DoesNotContain(Scenes.GL11Mantises, m => m_run.Find("mantis/" + m + "/GL11_" + m + "_head").activeInHierarchy);
        Assert.Equal(Vector3.one, m_run.Find("mantis/" + chosen).transform.localScale);

        string head = ActivePart("GL11_" + chosen + "_head");
        // Pressing the head prints Ma_98 and raises the head shadow's _R to 1.
        Assert.Contains("Ma_98", m_run.Do("down @" + head, "wait 0.1"));
        Assert.Contains("_R=1", m_run.Dump("node/GL11_shadow_head"));
        // While dragged, the head sits at z -2.
        m_run.Do(Enumerable.Repeat("move 300 300", 30).ToArray());
        Assert.Equal(-2, m_run.Find(head).transform.position.z, 2);
        // Releasing away from any place prints Ma_99 and drops _R back to 0.3.
        Assert.Contains("Ma_99", m_run.Do("move 300 300", "wait 0.3", "up 300 300", "wait 0.1"));
        Assert.Contains("_R=0.3", m_run.Dump("node/GL11_shadow_head"));

        string round = "";
        for (int k = 0; k < Scenes.GL11Parts.Length; k++)
        {
            // Part k is dropped on place k.
            round += DragTo(ActivePart("GL11_" + wrong + "_" + Scenes.GL11Parts[k]), Scenes.GL11Places[k]);
        }
        // A robot assembled in place of the chosen mantis prints Ma_105; any other wrong mantis
        // prints Ma_103.
        Assert.Contains(wrong == "robot" ? "Ma_105" : "Ma_103", round);
        Assert.Contains("Ma_100", round);
        round += m_run.Do("wait 1.5");
        Assert.Contains("Ma_106", round);
        Assert.True(m_run.Find("Photo/ShowPhoto").activeSelf);
        // The photo shows a 1152x768 render texture over the black screen, and the round reports a
        // loss.
        Assert.Contains("_Other=RenderTexture 1152x768", m_run.Dump("Photo"));
        Assert.True(m_run.Find("Black").GetComponent<SpriteRenderer>().enabled);
        Assert.Contains("lose", round);
        // The frame slides from y 0 to -8 within 2.5 s; after 4 s more, the black is hidden and
        // the chosen mantis shows again.
        Assert.Equal(0, m_run.Find("Photo/Photoframe").transform.position.y, 3);
        m_run.Do("wait 2.5");
        Assert.Equal(-8, m_run.Find("Photo/Photoframe").transform.position.y, 3);
        m_run.Do("wait 4");
        Assert.False(m_run.Find("Black").GetComponent<SpriteRenderer>().enabled);
        Assert.True(m_run.Find("mantis/" + chosen).activeSelf);

        round = "";
        for (int k = 0; k < Scenes.GL11Parts.Length; k++)
        {
            round += DragTo(ActivePart("GL11_" + chosen + "_" + Scenes.GL11Parts[k]), Scenes.GL11Places[k]);
            // A placed part sits on its place with z offset -0.5.
            Assert.Equal(Scenes.GL11Places[k] + new Vector3(0, 0, -0.5f), m_run.Find(ActivePart("GL11_" + chosen + "_" + Scenes.GL11Parts[k])).transform.position);
        }
        round += m_run.Do("wait 1.5");
        Assert.Contains("win", round);
        Assert.Contains("IWGameFullScreenEffect: celebration", round);
    }

    [Fact]
    public void GL14_EveryHiddenMantisIsFoundAndPutOnItsShadowThenTheEnd()
    {
        m_run = new PlayerRun("GL14");
        // The hint Ma_110 comes within the first 8.7 s.
        string hint = m_run.Do("wait 8.7");
        Assert.Contains("Ma_110", hint);
        // Single throws unless exactly one scene under find is active.
        Transform scene = m_run.Find("find").transform.Cast<Transform>().Single(t => t.gameObject.activeSelf);
        Vector3 up = new Vector3(0, -3.74f, 0);
        string all = "";
        for (int i = 0; i < Scenes.GL14Mantises.Length; i++)
        {
            string path = "find/" + scene.name + "/" + Scenes.GL14Mantises[i];
            // Clicking a mantis brings up the black mask, scales the mantis to 3,3,1 and raises
            // the shadows to y -3.74.
            all += m_run.Do("click @" + path, "wait 0.7");
            Assert.True(m_run.Find("black/mask").activeSelf);
            Assert.Equal(new Vector3(3, 3, 1), m_run.Find(path).transform.localScale);
            Assert.Equal(-3.74f, m_run.Find("sh").transform.position.y, 2);
            // The next mantis's shadow, wrapping with % 3, serves as the wrong target.
            string other = Scenes.GL14Mantises[(i + 1) % 3];
            string wrong = DragTo(path, m_run.Find("sh/" + other).transform.position);
            Assert.Contains("Ma_114", wrong);
            // A drop on a wrong shadow prints Ma_114 and puts the mantis back at 0, 0.7, -2.2.
            Assert.Equal(new Vector3(0, 0.7f, -2.2f), m_run.Find(path).transform.position);
            all += DragTo(path, m_run.Find("sh/" + Scenes.GL14Mantises[i]).transform.position) + m_run.Do("wait 1.5");
            // A drop on its own shadow removes the mantis, so Find returns null, and the shadows
            // return to y -5.
            Assert.Null(m_run.Find(path));
            Assert.Equal(-5, m_run.Find("sh").transform.position.y, 2);
        }
        Assert.Equal(3, Count(all, "Ma_113"));
        Assert.False(m_run.Find("end/end3").activeSelf);
        string end = m_run.Do("wait 2");
        // The ending prints Ma_118 three times within 2 s and shows end3.
        Assert.Equal(3, Count(end, "Ma_118"));
        Assert.True(m_run.Find("end/end3").activeSelf);
        Assert.Contains("IWGameFullScreenEffect: celebration", end);
    }
}
