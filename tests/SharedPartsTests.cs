/*
 * Checks shared parts against a fresh world each time: the event hub, a growable list, DES string
 * encryption, two state machines, an entity registry, animation time events, the pause switch and
 * a 2D explosion force. Tests advance time with Engine.Run and Engine.Frame, so the printed times
 * are seconds since the reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one world per process, as Unity does: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SharedPartsTests
{
    public SharedPartsTests()
    {
        // xUnit builds a new instance for each test, so the world is reset before every test.
        Engine.Reset();
    }

    class PlainEvent : EventBase
    {
    }

    class ScoreEvent : EventBase<int>
    {
    }

    class KeptEvent : EventBase<int>
    {
        public KeptEvent()
        {
            // Subscribers of this event survive ClearOnLevelChanging and are dropped only by
            // ClearAll.
            KeepOnLevelChanging = true;
        }
    }

    [Fact]
    public void EventService_PublishesToSubscribersUntilCleared()
    {
        List<string> got = new List<string>();
        EventService events = EventService.Instance;
        // The hub is reached through a shared Instance, so it is cleared first.
        events.ClearAll();
        Action plain = () => got.Add("plain");
        events.GetEvent<PlainEvent>().Subscribe(plain);
        // The same delegate subscribed twice still runs once per publish.
        events.GetEvent<PlainEvent>().Subscribe(plain);
        events.GetEvent<ScoreEvent>().Subscribe(n => got.Add("score " + n));
        // Publish(3) reaches only the int handler and Publish() only the parameterless one, which
        // gives "score 3" and then "score".
        events.GetEvent<ScoreEvent>().Subscribe(() => got.Add("score"));
        events.GetEvent<KeptEvent>().Subscribe(n => got.Add("kept " + n));

        events.GetEvent<PlainEvent>().Publish();
        events.GetEvent<ScoreEvent>().Publish(3);
        events.GetEvent<ScoreEvent>().Publish();
        Assert.Equal(new[] { "plain", "score 3", "score" }, got);

        got.Clear();
        events.GetEvent<PlainEvent>().Unsubscribe(plain);
        events.GetEvent<PlainEvent>().Publish();
        // After the unsubscribe, PlainEvent is silent. ClearOnLevelChanging(2) drops ScoreEvent's
        // subscribers but keeps KeptEvent's, so only "kept 5" is added.
        events.ClearOnLevelChanging(2);
        events.GetEvent<ScoreEvent>().Publish(4);
        events.GetEvent<ScoreEvent>().Publish();
        events.GetEvent<KeptEvent>().Publish(5);
        Assert.Equal(new[] { "kept 5" }, got);

        // ClearAll removes even the kept subscriber, so publishing 6 adds nothing.
        events.ClearAll();
        events.GetEvent<KeptEvent>().Publish(6);
        Assert.Equal(new[] { "kept 5" }, got);
    }

    [Fact]
    public void QuickList_GrowsPastItsBufferAndRemovesInOrder()
    {
        QuickList<int> list = new QuickList<int>();
        for (int i = 0; i < 10; i++)
        {
            list.Add(i);
        }
        // Ten adds leave a buffer of 32.
        Assert.Equal(32, list.m_buffer.Length);
        list.Remove(3);
        // Removing a missing value and removing at an index past the end both change nothing;
        // removing 3 and then index 0 keeps the order of the rest.
        list.Remove(42);
        list.RemoveAt(0);
        list.RemoveAt(50);
        Assert.Equal(new[] { 1, 2, 4, 5, 6, 7, 8, 9 }, list.ToArray());

        QuickList<int> empty = new QuickList<int>(0);
        // An empty list with capacity 0 gives null from ToArray, and it grows on its first Add.
        Assert.Null(empty.ToArray());
        empty.Add(7);
        Assert.Equal(new[] { 7 }, empty.ToArray());
    }

    [Fact]
    public void Encrypt_RoundTripsAndGivesTheInputBackOnFailure()
    {
        string secret = Encrypt.EncryptDES("registered 1234", "key12345");
        Assert.NotEqual("registered 1234", secret);
        Assert.Equal("registered 1234", Encrypt.DecryptDES(secret, "key12345"));
        // A wrong key, a key that is too short, or input that is not Base64 each give the input
        // back unchanged instead of throwing.
        Assert.Equal(secret, Encrypt.DecryptDES(secret, "other-key"));
        Assert.Equal("text", Encrypt.EncryptDES("text", "short"));
        Assert.Equal("not base64!", Encrypt.DecryptDES("not base64!", "key12345"));
    }

    class Owner
    {
        public List<string> log = new List<string>();
    }

    class Step : SCState<Owner>
    {
        readonly string m_name;

        public Step(string name)
        {
            m_name = name;
        }

        /// <summary>
        /// Logs " without target" when Target is not the owner the machine passes in.
        /// </summary>
        public override void Enter(Owner o) { o.log.Add("enter " + m_name + (Target == o ? "" : " without target")); }
        public override void Execute(Owner o) { o.log.Add("run " + m_name); }
        public override void Exit(Owner o) { o.log.Add("exit " + m_name); }
    }

    [Fact]
    public void SCStateMachine_ChangesAndRevertsStates()
    {
        Owner owner = new Owner();
        Step a = new Step("a");
        Step b = new Step("b");
        SCStateMachine<Owner> machine = new SCStateMachine<Owner>(owner);
        machine.ChangeState(a);
        machine.ChangeState(b);
        machine.SMUpdate();
        // Trace: enter a; exit a, enter b; run b; the revert does exit b, enter a, which leaves
        // current a and previous b.
        machine.RevertToPreviousState();
        Assert.Same(a, machine.CurrentState());
        Assert.Same(b, machine.PreviousState());
        // Changing to null exits a without entering anything, SMUpdate then runs nothing, and
        // reverting enters a again.
        machine.ChangeState(null);
        machine.SMUpdate();
        machine.RevertToPreviousState();
        Assert.Equal(new[] { "enter a", "exit a", "enter b", "run b", "exit b", "enter a", "exit a", "enter a" }, owner.log);

        SCStateMachine<Owner, Step> typed = new SCStateMachine<Owner, Step>(owner);
        owner.log.Clear();
        // SetCurrentState enters b with the owner as Target, so no " without target" is logged.
        typed.SetCurrentState(b);
        typed.ChangeState(a);
        typed.RevertToPreviousState();
        Assert.Same(b, typed.CurrentState());
        Assert.Equal(new[] { "enter b", "exit b", "enter a", "exit a", "enter b" }, owner.log);
        // A null state given to SetCurrentState throws NullReferenceException.
        Assert.Throws<NullReferenceException>(() => typed.SetCurrentState(null));
    }

    class Entity : BaseGameEntity
    {
        readonly int m_id;

        public Entity(int id)
        {
            m_id = id;
        }

        public override int ID()
        {
            return m_id;
        }
    }

    [Fact]
    public void EntityManager_RegistersGetsAndRemovesEntities()
    {
        EntityManager manager = new EntityManager();
        Entity seven = new Entity(7);
        manager.RegisterEntity(seven);
        manager.RegisterEntity(new Entity(8));
        Assert.Same(seven, manager.GetEntityFromID(7));
        // Registering a second entity with ID 7 throws ArgumentException; after removal, ID 7 is
        // no longer found while 8 still is.
        Assert.Throws<ArgumentException>(() => manager.RegisterEntity(new Entity(7)));
        manager.RemoveEntity(seven);
        Assert.Null(manager.GetEntityFromID(7));
        Assert.NotNull(manager.GetEntityFromID(8));
        Assert.Same(EntityManager.Instance(), EntityManager.Instance());
    }

    [Fact]
    public void SPAnimManager_EmitsEventsAtTheNormalizedTimesOfAnimationStates()
    {
        GameObject go = new GameObject("animal", typeof(Animation));
        Animation animation = go.GetComponent<Animation>();
        animation.AddClip(new AnimationClip(), "Walk");
        animation.AddClip(new AnimationClip { length = 0.5f }, "Jump");
        SPAnimManager manager = SPAnimManager.Create(go);
        manager.AddAnimationState("Walk").AnimationState.wrapMode = WrapMode.Loop;
        manager.AddAnimationState("Jump");
        List<string> got = new List<string>();
        // Walk has a length of 1 s. The looping event at 0.25 fires at about 0.25 and 1.25 but not
        // at 2.25, which is past 2.2. The single event at 0.5 does not repeat at 1.5.
        manager["Walk"].AddEvent(0.5f, () => got.Add("walk once " + Time.time.ToString("F1")));
        manager["Walk"].AddEvent(0.25f, () => got.Add("walk loop " + Time.time.ToString("F1")), true);
        // Jump starts at 2.2 with a length of 0.5, so normalized time 1 falls at 2.7.
        manager["Jump"].AddEvent(1f, () => got.Add("jump end " + Time.time.ToString("F1")));

        animation.Play("Walk");
        Engine.Run(2.2f);
        animation.Play("Jump");
        Engine.Run(1f);
        Assert.Equal(new[] { "walk loop 0.3", "walk once 0.5", "walk loop 1.3", "jump end 2.7" }, got);
    }

    [Fact]
    public void StateMachineBehaviour_EmitsEventsAtTheNormalizedTimesOfAnimatorStates()
    {
        GameObject go = new GameObject("mantis", typeof(Animator));
        Animator animator = go.GetComponent<Animator>();
        animator.AddState("Idle", 1f);
        animator.AddState("Run", 0.5f);
        StateMachineBehaviour events = StateMachineBehaviour.Get(animator);
        List<string> got = new List<string>();
        events.addStateEvent(Animator.StringToHash("Idle"), 0.5f, () => got.Add("idle loop " + Time.time.ToString("F1")));
        // Passing false makes an event fire once, and normalized times above 1 run across laps.
        // Run starts at 2 with a length of 0.5, giving 0.5 → 2.25, 1 → 2.5 and 1.5 → 2.75; each is
        // reported on the frame that passes it and printed to one decimal.
        events.addStateEvent(Animator.StringToHash("Run"), 0.5f, () => got.Add("run once " + Time.time.ToString("F1")), false);
        events.addStateEvent(Animator.StringToHash("Run"), 1.5f, () => got.Add("run later " + Time.time.ToString("F1")), false);
        events.addStateEvent(Animator.StringToHash("Run"), 1f, () => got.Add("run lap " + Time.time.ToString("F1")));

        Engine.Run(2f);
        animator.Play("Run");
        Engine.Run(1f);
        Assert.Equal(new[] { "idle loop 0.6", "idle loop 1.6", "run once 2.3", "run lap 2.5", "run later 2.8" }, got);
    }

    class Game : SPGameBase
    {
        public List<string> log = new List<string>();

        protected override void updateRun() { Note("run"); }
        protected override void updatePause() { Note("paused"); }
        protected override void onPause() { log.Add("onPause"); }
        protected override void onResume() { log.Add("onResume"); }

        /// <summary>
        /// Consecutive repeats are logged once, so the log shows the order of the phases rather
        /// than the number of frames.
        /// </summary>
        void Note(string what)
        {
            if (log.Count == 0 || log[log.Count - 1] != what)
            {
                log.Add(what);
            }
        }
    }

    [Fact]
    public void SPGameBase_PauseAndResumeReachTheGame()
    {
        Game game = new GameObject("game", typeof(Game)).GetComponent<Game>();
        Engine.Run(0.1f);
        SPGameBase.setGamePause();
        Engine.Run(0.1f);
        Assert.True(SPGameBase.IsGamePause());
        SPGameBase.setGameResume();
        Engine.Run(0.1f);
        // Pausing calls onPause before the paused update, and resuming calls onResume before the
        // running update starts again.
        Assert.Equal(new[] { "run", "onPause", "paused", "onResume", "run" }, game.log);
    }

    [Fact]
    public void Rigidbody2DExtension_ExplosionForcesMoveTheBody()
    {
        Rigidbody2D near = new GameObject("near", typeof(Rigidbody2D)).GetComponent<Rigidbody2D>();
        near.transform.position = new Vector3(3, 4, 0);
        Rigidbody2D up = new GameObject("up", typeof(Rigidbody2D)).GetComponent<Rigidbody2D>();
        up.transform.position = new Vector3(3, 4, 0);
        Rigidbody2D far = new GameObject("far", typeof(Rigidbody2D)).GetComponent<Rigidbody2D>();
        far.transform.position = new Vector3(0, 15, 0);

        near.AddExplosionForce(30, Vector3.zero, 10);
        up.AddExplosionForce(30, Vector3.zero, 10, 2);
        far.AddExplosionForce(30, Vector3.zero, 10);
        Engine.Frame();

        // Near at distance 5 within radius 10 gets a velocity of (0.3, 0.4), which points along
        // its offset (3, 4). One frame moves it by 0.01 and 0.01333, consistent with a step of
        // 1/30 s.
        Assert.Equal(new Vector3(0.3f, 0.4f, 0), (Vector3)near.velocity);
        Assert.Equal(new Vector3(3.01f, 4.0133333f, 0), near.transform.position);
        // An upwards modifier of 2 keeps x at 0.3 and raises y from 0.4 to 1.2; far, at distance
        // 15 beyond radius 10, gets no velocity.
        Assert.Equal(new Vector3(0.3f, 1.2f, 0), (Vector3)up.velocity);
        Assert.Equal(Vector3.zero, (Vector3)far.velocity);
    }
}
