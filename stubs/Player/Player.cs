// Stand-in for the host program (the Unity player) that starts both apps: it registers the
// placeholder scenes, loads the scene named on the command line and runs the commands read from
// standard input, one a line, until "quit", the end of the input or the app's own quit.
//   dotnet run --project stubs/Player -- SCENE [--platform NAME] [--seed N]
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player
{
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("usage: Player SCENE [--platform NAME] [--seed N]");
            return 2;
        }
        Player player = new Player(args);
        string line;
        while ((line = Console.ReadLine()) != null && player.Execute(line))
        {
        }
        return 0;
    }

    public Player(string[] args)
    {
        int i = Array.IndexOf(args, "--platform");
        // Unity's Application.platform is read-only and reports the device the player runs on.
        // Here it is set from --platform, parsed as a RuntimePlatform name such as Android, and is
        // LinuxPlayer without it, so SCUtil's Android calls are skipped unless Android is named.
        Application.platform = i >= 0 ? (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1]) : RuntimePlatform.LinuxPlayer;
        i = Array.IndexOf(args, "--seed");
        // Unity seeds Random differently at each start. Here the seed is 0 unless --seed gives
        // one, so the same input replays the same run.
        UnityEngine.Random.InitState(i >= 0 ? int.Parse(args[i + 1]) : 0);
        Engine.Reset();
        Scenes.Register();
        // The Unity player opens build index 0 first. Here the first argument names the scene to
        // open.
        SceneManager.LoadScene(args[0]);
    }

    /// <summary>Runs one command; false when the player stops.</summary>
    public bool Execute(string line)
    {
        string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#"))
        {
            return true;
        }
        string rest = line.Trim().Substring(w[0].Length).Trim();
        try
        {
            switch (w[0])
            {
                case "quit":
                    return false;
                case "wait":
                    Engine.Run(Number(w[1]));
                    break;
                case "down":
                    Engine.Touch(TouchPhase.Began, Point(w, 1));
                    break;
                case "move":
                    Engine.Touch(TouchPhase.Moved, Point(w, 1));
                    break;
                case "up":
                    Engine.Touch(TouchPhase.Ended, Point(w, 1));
                    break;
                case "click":
                    Engine.Touch(TouchPhase.Began, Point(w, 1));
                    Engine.Touch(TouchPhase.Ended, Point(w, 1));
                    break;
                case "touches":
                    Engine.Touch(Input.touchCount == 2 ? TouchPhase.Moved : TouchPhase.Began, Point(w, 1), Point(w, w[1].StartsWith("@") ? 2 : 3));
                    break;
                case "release":
                    Engine.Touch(TouchPhase.Ended, Input.GetTouch(0).position, Input.GetTouch(1).position);
                    break;
                case "key":
                    Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                    break;
                case "press":
                    Engine.Press(Object(rest));
                    break;
                case "send":
                    string[] s = rest.Split(new[] { ' ' }, 3);
                    Object(s[0]).SendMessage(s[1], s.Length > 2 ? s[2] : null);
                    Engine.Frame();
                    break;
                case "found":
                case "lost":
                    foreach (EasyAR.ImageTargetController target in Engine.All<EasyAR.ImageTargetController>().Where(t => t.TargetName == rest))
                    {
                        if (w[0] == "found")
                        {
                            target.OnFound();
                        }
                        else
                        {
                            target.OnLost();
                        }
                    }
                    Engine.Frame();
                    break;
                case "gui":
                    Engine.Gui(rest);
                    break;
                case "scan":
                    EasyCodeScanner.Read(rest);
                    Engine.Frame();
                    break;
                case "pause":
                    Engine.Broadcast("OnApplicationPause", bool.Parse(w[1]));
                    Engine.Frame();
                    break;
                case "load":
                    SceneManager.LoadScene(rest);
                    break;
                case "dump":
                    Console.WriteLine(Engine.Dump(Object(rest)));
                    break;
                default:
                    Console.WriteLine("unknown command: " + w[0]);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException || e is FormatException || e is ArgumentOutOfRangeException || e is InvalidOperationException)
        {
            Console.WriteLine("cannot run: " + line + " (" + e.Message + ")");
        }
        return !Engine.QuitRequested;
    }

    static float Number(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static GameObject Object(string path)
    {
        GameObject go = Engine.Find(path);
        if (go == null)
        {
            throw new ArgumentException("no object " + path);
        }
        return go;
    }

    /// <summary>X Y at w[i], or @PATH: the screen point of the object, seen by the camera that shows its layer.</summary>
    static Vector2 Point(string[] w, int i)
    {
        if (!w[i].StartsWith("@"))
        {
            return new Vector2(Number(w[i]), Number(w[i + 1]));
        }
        GameObject go = Object(w[i].Substring(1));
        Camera camera = Camera.main;
        if (camera == null || (camera.cullingMask & (1 << go.layer)) == 0)
        {
            camera = Engine.All<Camera>().FirstOrDefault(c => c.enabled && (c.cullingMask & (1 << go.layer)) != 0) ?? camera;
        }
        return camera.WorldToScreenPoint(go.transform.position);
    }
}
