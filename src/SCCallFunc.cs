/*
 * Attaches a caller's delegate to a GameObject at runtime: each Create adds a fresh component and
 * stores the callback in it. The component runs the callback when a 2D trigger is entered or when
 * its OnTouchDown override is called, and passes the callback's result back.
 */
using System;
using UnityEngine;

public class SPColliderCall : MonoBehaviour
{
    Action<Collider2D> doing;
    void OnTriggerEnter2D(Collider2D other)
    {
        if(doing != null) doing(other);
    }
    public static void Create(GameObject g,Action<Collider2D> callBack)
    {
        SPColliderCall s = g.AddComponent<SPColliderCall>();
        s.doing = callBack;
    }
}

public class SPTouchCall : SCTouchBase2D
{
    Func<Vector3, bool> doing;
    public override bool OnTouchDown(Vector3 t)
    {
        if (doing != null) return doing(t);
        return false;
    }
    public static void Create(GameObject g, Func<Vector3, bool> callBack)
    {
        SPTouchCall s = g.AddComponent<SPTouchCall>();
        s.doing = callBack;
    }
}

public class SPTouchChild : SCTouchBase2D
{
    public class Info
    {
        public Vector3 Point;
        public GameObject Child;
    }
    Func<Info, bool> doing;
    public override bool OnTouchDown(Vector3 t)
    {
        if (doing != null)
        {
            Info i = new Info();
            i.Point = t;
            // Child is the object this component sits on, so one callback given to several objects
            // can tell which one was touched.
            i.Child = gameObject;
            return doing(i);
        }
        return false;
    }
    public static void Create(GameObject g, Func<Info, bool> callBack)
    {
        SPTouchChild s = g.AddComponent<SPTouchChild>();
        s.doing = callBack;
    }
}
