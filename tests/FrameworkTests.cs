/*
 * Tests the touch, state-machine, event and animation pieces that the mini-games build on, each
 * against a fresh engine. The constructor resets the engine, the static touch mode and the pause
 * flag, then makes an orthographic main camera of size 3.84 at z -10 and an SCTouchManager, so 768
 * screen pixels span 7.68 units and Press can map world x to pixel 512 + 100x. Listeners and
 * states log to m_got, and the tests compare it to whole expected lists, so order counts.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The SC/SP framework the mini-games run on: touches, states, events.</summary>
public class FrameworkTests
{
    readonly List<string> m_got = new List<string>();

    public FrameworkTests()
    {
        Engine.Reset();
        // Touch mode and the pause flag are static and other tests change them, so each test sets
        // them back here.
        SCTouchBaseRoot2D.SetCustomMode(1);
        SPGameBase.setGameResume();
        GameObject camera = new GameObject("Main Camera", typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.GetComponent<Camera>().orthographic = true;
        camera.GetComponent<Camera>().orthographicSize = 3.84f;
        new GameObject("SCTouchManager", typeof(SCTouchManager));
    }

    /// <summary>A press at world x (100 pixels a unit), y 0.</summary>
    static void Press(float x, bool release = true)
    {
        Engine.Touch(TouchPhase.Began, new Vector2(512 + x * 100, 384));
        Engine.Touch(TouchPhase.Moved, new Vector2(512 + x * 100, 400));
        if (release)
        {
            Engine.Touch(TouchPhase.Ended, new Vector2(512 + x * 100, 400));
        }
    }

    SCTouchEvent Listener(string name, bool takes, out GameObject host)
    {
        host = new GameObject(name, typeof(MonoBehaviour));
        return new SCTouchEvent(host.GetComponent<MonoBehaviour>(), t => { m_got.Add(name + " asked"); return takes; }, t => m_got.Add(name + " move"), t => m_got.Add(name + " up"));
    }

    [Fact]
    public void SCTouchManager_TheFirstListenerThatTakesAPressGetsItsMovesAndRelease()
    {
        GameObject host;
        // top, registered with true, is asked first and takes the press; once its host is gone,
        // declining (-50) is asked before last (false), refuses, and the press goes on to last.
        SCTouchManager.Single.RegisterListenerTouch(Listener("last", true, out host), false);
        SCTouchManager.Single.RegisterListenerTouch(Listener("declining", false, out host), -50);
        SCTouchManager.Single.RegisterListenerTouch(Listener("top", true, out host), true);
        Press(0);
        Assert.Equal(new[] { "top asked", "top move", "top up" }, m_got);

        m_got.Clear();
        // host holds the last one made, top's; Destroy takes effect at the end of the frame, hence
        // Engine.Frame before the next press.
        Object.Destroy(host);
        Engine.Frame();
        Press(0);
        Assert.Equal(new[] { "declining asked", "last asked", "last move", "last up" }, m_got);
    }

    [Fact]
    public void SPTouchCall_SPTouchChild_TakePressesOnTheirOwnColliderWhileTouchesAreOn()
    {
        GameObject call = new GameObject("call", typeof(BoxCollider2D));
        call.transform.position = new Vector3(1, 0, 0);
        SPTouchCall.Create(call, t => { m_got.Add("call at " + t.x.ToString("0")); return true; });
        GameObject child = new GameObject("child", typeof(BoxCollider2D));
        child.transform.position = new Vector3(-1, 0, 0);
        SPTouchChild.Create(child, i => { m_got.Add("child " + i.Child.name); return true; });
        Engine.Frame();
        // Press(1) lands on call's collider and Press(-1) on child's; Press(3) hits neither, and
        // after SetCustomMode(0) a press on call is ignored, so only two entries are logged.
        Press(1);
        Press(-1);
        Press(3);
        SCTouchBaseRoot2D.SetCustomMode(0);
        Press(1);
        Assert.Equal(new[] { "call at 1", "child child" }, m_got);
    }

    [Fact]
    public void SPColliderCall_IsToldWhenABodyEntersItsTrigger()
    {
        GameObject wall = new GameObject("wall", typeof(BoxCollider2D));
        wall.transform.position = new Vector3(2, 0, 0);
        wall.GetComponent<BoxCollider2D>().isTrigger = true;
        SPColliderCall.Create(wall, c => m_got.Add("entered by " + c.name));
        GameObject ball = new GameObject("ball", typeof(BoxCollider2D), typeof(Rigidbody2D));
        ball.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
        // At 3 units a second the ball has moved 0.6 after 0.2 s and 3.6 after 1.2 s, so it
        // crosses the trigger at x 2 only in the second run and is reported once.
        Engine.Run(0.2f);
        Assert.Empty(m_got);
        Engine.Run(1f);
        Assert.Equal(new[] { "entered by ball" }, m_got);
    }

    /// <summary>
    /// A state that logs its enter, run and exit after the base call, and takes every press it is
    /// asked about, naming the object it runs on.
    /// </summary>
    class Step : SCDecoratorState
    {
        readonly List<string> m_log;
        readonly string m_name;

        public Step(List<string> log, string name)
        {
            m_log = log;
            m_name = name;
        }

        public override void Enter(SCTouchObject target) { base.Enter(target); m_log.Add("enter " + m_name); }
        public override void Execute(SCTouchObject target) { base.Execute(target); m_log.Add("run " + m_name); }
        public override void Exit(SCTouchObject target) { base.Exit(target); m_log.Add("exit " + m_name); }

        public override bool touchDown(Vector3 t)
        {
            m_log.Add("down " + m_name + " on " + Target.name);
            return true;
        }

        public override void touchOver(Vector3 t)
        {
            m_log.Add("over " + m_name);
        }
    }

    [Fact]
    public void MT_Base_RunsItsStateWithItsParentWhileTheGameRunsAndTakesPressesOnItsCollider()
    {
        MT_Base game = new GameObject("game", typeof(BoxCollider2D), typeof(MT_Base)).GetComponent<MT_Base>();
        Step child = new Step(m_got, "child");
        child.setParent(new Step(m_got, "parent"));
        game.MainFSM.ChangeState(child);
        Engine.Frame();
        SPGameBase.setGamePause();
        Engine.Run(0.1f);
        SPGameBase.setGameResume();
        Press(0.3f);
        Press(2);
        game.MainFSM.ChangeToNothing();
        Engine.Frame();
        // Enter and exit go parent then child, and each update runs parent then child; the press
        // at 0.3 falls inside the game's collider and is taken, while the one at 2 is not.
        Assert.Equal(new[] { "enter parent", "enter child", "run parent", "run child", "down child on game", "run parent", "run child",
            "run parent", "run child", "over child", "run parent", "run child", "run parent", "run child", "run parent", "run child",
            "run parent", "run child", "exit parent", "exit child" }, m_got);
    }

    [Fact]
    public void MT_Base_BroadcastsToTheLiveListenersAndWaitsGameTime()
    {
        MT_Base one = new GameObject("one", typeof(MT_Base)).GetComponent<MT_Base>();
        MT_Base two = new GameObject("two", typeof(MT_Base)).GetComponent<MT_Base>();
        one.EventListener.Add(7, e => m_got.Add("one " + e.GetParameter<string>(0) + " of " + e.GetParameterCount()));
        two.EventListener.Add(7, e => m_got.Add("two"));
        two.EventListener.Add(8, e => m_got.Add("two 8"));
        one.WaitGoToDoing(0.5f, () => m_got.Add("waited " + Time.time.ToString("0.0")));
        // The wait counts game time and fires at 0.5 within the 1 s run. two is destroyed before
        // the broadcasts, so neither of its listeners fires, and no other object listens for event
        // 8; one gets both parameters of event 7.
        Object.Destroy(two.gameObject);
        Engine.Run(1);
        one.Broadcast(7, "hello", 2);
        one.Broadcast(8);
        Assert.Equal(new[] { "waited 0.5", "one hello of 2" }, m_got);
    }

    [Fact]
    public void SPAnimState_PlaysAnimatorStatesOnTheirLayersAndCallsTheirEvents()
    {
        Animator animator = new GameObject("fighter", typeof(Animator)).GetComponent<Animator>();
        animator.AddState(MT_Base.A_IDLE, 1);
        animator.AddState(MT_Base.A_RUN, 1);
        animator.AddState("Empty", 1, 1);
        animator.AddState(MT_Base.A_RUN1, 0.5f, 1);
        SPAnimStateMgr states = new SPAnimStateMgr(animator.gameObject);
        states.RunStateAnimAdd(new[] { MT_Base.A_IDLE, MT_Base.A_RUN });
        states.RunStateAnimAdd(MT_Base.A_RUN1, MT_Base.A_RUN1, 1);
        states[MT_Base.A_RUN1].addStateEvent(0.5f, () => m_got.Add("hit at " + Time.time.ToString("0.0")), false);
        states[MT_Base.A_RUN].addStateEvent(0.5f, () => m_got.Add("step at " + Time.time.ToString("0.0")));
        Engine.Frame();
        Assert.True(states[MT_Base.A_IDLE].IsRunning());
        states[MT_Base.A_RUN].Play();
        states[MT_Base.A_RUN1].Play();
        Engine.Run(1.6f);
        Assert.True(states[MT_Base.A_RUN].IsRunning());
        Assert.False(states[MT_Base.A_IDLE].IsRunning());
        Assert.True(states[MT_Base.A_RUN1].IsRunning());
        // Playing A_RUN stops A_IDLE, added with it, while A_RUN1 keeps running; the A_RUN event
        // repeats once a second (0.6, 1.6), and the A_RUN1 event, added with false, fires once.
        Assert.Equal(new[] { "hit at 0.3", "step at 0.6", "step at 1.6" }, m_got);
    }
}
