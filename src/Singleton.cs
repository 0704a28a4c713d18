/*
 * Publishes the last awakened instance of T through Single; any instance's OnDestroy resets it to
 * null, and subclasses hook in through OnAwakeScript and OnDestroyScript.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class Singleton<T> : SCGameBase where T : Singleton<T>
{
    private static T _single;

    public static T Single
    {
        get
        {
            return _single;
        }
    }

    #region MonoBehaviour

    void Awake()
    {
        _single = this as T;
        OnAwakeScript();
    }

    void OnDestroy()
    {
        _single = null;
        OnDestroyScript();
    }

    #endregion

    public virtual void OnAwakeScript()
    {
    }
    public virtual void OnDestroyScript()
    {
    }
}
