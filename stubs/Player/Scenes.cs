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
        SceneManager.Register("GL02", GL02);
        SceneManager.Register("GL07", GL07);
        SceneManager.Register("GL05", GL05);
        SceneManager.Register("GL08", GL08);
        SceneManager.Register("GL11", GL11);
        SceneManager.Register("GL14", GL14);
        SceneManager.Register("Logo", Logo);
        SceneManager.Register("Home", Home);
        foreach (IWLevelItemData story in IWLevelConfig.Singleton.setGameConfig(1))
        {
            string name = story.levelName;
            SceneManager.Register(name, () => StoryPage(name));
        }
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

    /// <summary>A blank sprite of that name.</summary>
    static Sprite Art(string name)
    {
        return Engine.Asset(new Sprite { name = name });
    }

    /// <summary>An object showing a blank sprite of its name.</summary>
    static GameObject SpriteNode(string name, Transform parent, Vector3 position, params Type[] components)
    {
        GameObject go = Node(name, parent, position, components);
        go.AddComponent<SpriteRenderer>().sprite = Art(name);
        return go;
    }

    /// <summary>An Animator with these states, each a second long unless given "name:length".</summary>
    static Animator States(GameObject go, params string[] states)
    {
        Animator animator = go.GetComponent<Animator>() ?? go.AddComponent<Animator>();
        foreach (string state in states)
        {
            string[] parts = state.Split(':');
            animator.AddState(parts[0], parts.Length > 1 ? float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture) : 1);
        }
        return animator;
    }

    static AnimationCurve Curve(params float[] timesAndValues)
    {
        Keyframe[] keys = new Keyframe[timesAndValues.Length / 2];
        for (int i = 0; i < keys.Length; i++)
        {
            keys[i] = new Keyframe(timesAndValues[2 * i], timesAndValues[2 * i + 1]);
        }
        return new AnimationCurve(keys);
    }

    /// <summary>The main camera of a 2D game: orthographic, half as high as the size given.</summary>
    static Camera Camera2D(float size)
    {
        GameObject go = Node("Main Camera", null, new Vector3(0, 0, -10), typeof(Camera));
        go.tag = "MainCamera";
        Camera camera = go.GetComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = size;
        return camera;
    }
}
