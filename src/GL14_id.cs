/*
 * Event ids for GL14; Id converts a value into the int key used by EventListener.Add and
 * Broadcast.
 */
using UnityEngine;


public enum GL14_ID
{
    Init= 1,
    
}


public static class GL14_ID_Helper
{
    public static int Id(this GL14_ID d)
    {
        return (int)d;
    }
}
