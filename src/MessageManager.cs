/*
 * Drives MessageDispatcher's delayed message dispatch once per frame from Update.
 */
using UnityEngine;

public class MessageManager : MonoBehaviour
{

    public MessageManager()
    {
    }
    void Update()
    {
        MessageDispatcher.Instance().DispatchDelayedMessages();
    }
}
