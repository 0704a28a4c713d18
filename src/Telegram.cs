/*
 * Plain message record: the constructor copies its five arguments unchanged into public fields,
 * and Sender and Receiver are ints rather than object references.
 */
using UnityEngine;

/// <summary>
/// Telegram 来保存被送的信息数据，包括发送者，接收者，信息值和将带
/// 来的延迟，Delay。 DispatchTime是发送信息的时间
/// </summary>

public class Telegram
{
    public int Sender;
    public int Receiver;
    public int Msg;
    public float DispatchTime;
    //被保存的附加信息。可以为空。如果主要的信息消息
    // 不足以传递所有必须的附加信息，就用这个成员
    public MonoBehaviour _Behaviour;

    public Telegram(float atime, int asender, int areceiver, int amsg, MonoBehaviour _Be)
    {
        DispatchTime = atime;
        Sender = asender;
        Receiver = areceiver;
        Msg = amsg;
        _Behaviour = _Be;
    }
}
