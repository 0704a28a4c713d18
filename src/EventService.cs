/*
 * Provides typed events reached through the EventService singleton. GetEvent creates each event
 * type on first request and then returns that same instance, so every publisher and subscriber of
 * one type shares its handler lists. Clearing empties the lists; ClearAll also drops the
 * instances, while ClearOnLevelChanging spares events that set KeepOnLevelChanging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
public abstract class EventBase
{
    public bool KeepOnLevelChanging { get; protected set; }

    /// <summary>
    /// Created on the first Subscribe; until then Publish, Unsubscribe and Clear return early.
    /// </summary>
    List<Action> _actions;

    public void Publish()
    {
        if (_actions == null)
            return;
        foreach (Action action in _actions)
        {
            action();
        }
    }
    public void Subscribe(Action action)
    {
        if (_actions == null)
        {
            _actions = new List<Action>();
        }
        // Delegate equality turns a repeat subscription of the same method and target into a
        // no-op, so each handler runs once per Publish.
        if (!_actions.Contains(action))
        {
            _actions.Add(action);
        }
    }

    public void Unsubscribe(Action action)
    {
        if (_actions == null)
            return;
        if (_actions.Contains(action))
        {
            _actions.Remove(action);
        }
    }
    public virtual void Clear()
    {
        if (_actions == null)
            return;
        _actions.Clear();
    }
}


public abstract class EventBase<T> : EventBase
{
    /// <summary>
    /// A separate list from the base class's list: Publish(T) runs only these handlers, and
    /// Publish() runs only the parameterless ones.
    /// </summary>
    List<Action<T>> _actions;

    public void Publish(T payload)
    {
        if (_actions == null)
            return;
        foreach (Action<T> action in _actions)
        {
            action(payload);
        }
    }
    public void Subscribe(Action<T> action)
    {
        if (_actions == null)
        {
            _actions = new List<Action<T>>();
        }
        if (!_actions.Contains(action))
        {
            _actions.Add(action);
        }
    }

    public void Unsubscribe(Action<T> action)
    {
        if (_actions == null)
            return;
        if (_actions.Contains(action))
        {
            _actions.Remove(action);
        }
    }
    public override void Clear()
    {
        if (_actions != null)
            _actions.Clear();
        // Chains to the base so that both handler lists are emptied.
        base.Clear();
    }
}

public class EventService
{
    private readonly Dictionary<Type, EventBase> _eventBases = new Dictionary<Type, EventBase>();
    private EventService() { }
    private static readonly EventService _instance = new EventService();
    public static EventService Instance
    {
        get
        {
            return _instance;
        }
    }
    public T GetEvent<T>() where T : EventBase
    {
        Type type = typeof(T);
        if (!_eventBases.ContainsKey(type))
        {
            // Requires T to have a public parameterless constructor.
            T t = Activator.CreateInstance<T>();
            _eventBases.Add(type, t);
        }
        return _eventBases[type] as T;
    }

    /// <summary>
    /// 移除所有事件和响应
    /// </summary>
    public void ClearAll()
    {
        foreach (var item in _eventBases.Values)
        {
            item.Clear();
        }
        // Every event is cleared and then the dictionary is emptied, so the next GetEvent builds
        // fresh instances.
        _eventBases.Clear();
    }

    public void ClearOnLevelChanging(int newLevelId)
    {
        // Only the subscribers are cleared; the event objects stay registered, so GetEvent keeps
        // returning the same instances.
        IEnumerable<EventBase> events = _eventBases.Values.Where(e => e.KeepOnLevelChanging == false);
        foreach (EventBase b in events)
        {
            b.Clear();
        }
    }
}
