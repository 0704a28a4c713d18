using System.Collections.Generic;

/// <summary>
/// The app's events: a listener of an event gets each broadcast of it with its parameters.
/// An event is a GameEvent, an IWGameEvent.EventType or a mini-game's own id; a listener added
/// with an owner goes when the owner is destroyed.
/// </summary>
public class IWGameEventMgr
{
    public enum GameEvent
    {
        GE_MessageToSetCamera = 100,
        GE_MessageClickGameStart,
        GE_NguiMessageBackHome,
        GE_NguiMessageClickBackward,
        GE_NguiMessageClickForward,
        GE_NguiMessageChangLevel,
        GE_ClkSelectMenu,
        GE_ClkToSetting,
        GE_ClkToMainEnd,
        GE_ClkToRepeat,
    }

    private static IWGameEventMgr m_Instance = new IWGameEventMgr();
    public static IWGameEventMgr Instance
    {
        get { return m_Instance; }
    }

    private class Listener
    {
        public CallbackEvent Callback;
        public UnityEngine.Object Owner;
        public bool HasOwner;
    }

    private Dictionary<object, List<Listener>> m_Listeners = new Dictionary<object, List<Listener>>();

    public void AddListener(object id, CallbackEvent callback, UnityEngine.Object owner = null)
    {
        if (!m_Listeners.ContainsKey(id))
        {
            m_Listeners.Add(id, new List<Listener>());
        }
        m_Listeners[id].Add(new Listener { Callback = callback, Owner = owner, HasOwner = !ReferenceEquals(owner, null) });
    }

    public void RemoveListener(object id, CallbackEvent callback)
    {
        if (m_Listeners.ContainsKey(id))
        {
            m_Listeners[id].RemoveAll(l => l.Callback == callback);
        }
    }

    public void Broadcast(object id, params object[] args)
    {
        if (!m_Listeners.ContainsKey(id))
        {
            return;
        }
        List<Listener> list = m_Listeners[id];
        list.RemoveAll(l => l.HasOwner && l.Owner == null);
        IWGameEvent e = new IWGameEvent(System.Convert.ToInt32(id), args);
        foreach (Listener l in list.ToArray())
        {
            if (!l.HasOwner || l.Owner != null)
            {
                l.Callback(e);
            }
        }
    }
}
