// The placeholder scenes of the host: only the objects, names, components and field values that
// the scripts look up, with blank art. Tests load the same scenes through the same code.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
    static bool s_registered;

    /// <summary>Registers every scene once, in build index order.</summary>
    public static void Register()
    {
        if (s_registered)
        {
            return;
        }
        s_registered = true;
        SceneManager.Register("Loading", Loading);
        SceneManager.Register("AR", AR);
    }

    /// <summary>A new object under the parent (none: a root), at its local position.</summary>
    static GameObject Node(string name, Transform parent, Vector3 position, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.parent = parent;
        go.transform.localPosition = position;
        return go;
    }

    static GameObject Node(string name, Transform parent, params Type[] components)
    {
        return Node(name, parent, Vector3.zero, components);
    }
}
