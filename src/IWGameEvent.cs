/// <summary>
/// A handler of a game event.
/// </summary>
public delegate void CallbackEvent(IWGameEvent e);

/// <summary>
/// A game event: its id and the parameters it was sent with.
/// </summary>
public class IWGameEvent
{
    public enum EventType
    {
        APPLICATION_PAUSE = 1,
    }

    private object[] m_Parameters;

    public IWGameEvent(int id, params object[] parameters)
    {
        Id = id;
        m_Parameters = parameters ?? new object[0];
    }

    public int Id { get; private set; }

    public int GetParameterCount()
    {
        return m_Parameters.Length;
    }

    public T GetParameter<T>(int index)
    {
        return (T)m_Parameters[index];
    }
}
