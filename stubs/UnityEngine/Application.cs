// Stand-in for the Unity engine's Application, SystemInfo and scene loading. A scene is a builder
// that the host registers by name and build index; loading one destroys every object not kept
// with DontDestroyOnLoad, builds the new one (its scripts wake once all of it is built) and sends
// OnLevelWasLoaded. A load asked for during a frame happens at its end.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        ChineseSimplified = 40,
        ChineseTraditional = 41
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        /// <summary>Set by the host; LinuxPlayer unless it says otherwise.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        /// <summary>The app's data folder, which holds its Resources: the folder of the built assemblies.</summary>
        public static string dataPath
        {
            get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
        }

        /// <summary>The PersistentData folder in the working folder, where an app keeps what outlives the run.</summary>
        public static string persistentDataPath
        {
            get { return Path.Combine(Directory.GetCurrentDirectory(), "PersistentData"); }
        }

        /// <summary>Simplified or traditional Chinese when the user's language is Chinese, as devices report it; else English.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string name = CultureInfo.CurrentUICulture.Name;
                if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName != "zh")
                {
                    return SystemLanguage.English;
                }
                return name.Contains("Hant") || name.EndsWith("TW") || name.EndsWith("HK") || name.EndsWith("MO") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
            }
        }

        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static string loadedLevelName
        {
            get { return SceneManagement.SceneManager.s_loadedName; }
        }

        public static void LoadLevel(int index)
        {
            SceneManagement.SceneManager.LoadScene(index);
        }

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        /// <summary>Loads at the end of the frame in which allowSceneActivation is true.</summary>
        public static AsyncOperation LoadLevelAsync(int index)
        {
            AsyncOperation op = new AsyncOperation { progress = 0.9f };
            SceneManagement.SceneManager.s_async = new KeyValuePair<int, AsyncOperation>(index, op);
            return op;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("[application] OpenURL " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("[application] Quit");
            Engine.QuitRequested = true;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Environment.MachineName; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly List<KeyValuePair<string, Action>> s_scenes = new List<KeyValuePair<string, Action>>();
        static string s_pending;
        internal static KeyValuePair<int, AsyncOperation> s_async;
        internal static string s_loadedName = "";

        /// <summary>The host's part: the scene of that name, at the next build index.</summary>
        public static void Register(string name, Action build)
        {
            s_scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(s_scenes[sceneBuildIndex].Key);
        }

        public static void LoadScene(string sceneName)
        {
            s_pending = sceneName;
            if (!Engine.InFrame)
            {
                LoadPending();
            }
        }

        internal static void LoadPending()
        {
            AsyncOperation op = s_async.Value;
            if (op != null && op.allowSceneActivation)
            {
                s_pending = s_scenes[s_async.Key].Key;
                s_async = default(KeyValuePair<int, AsyncOperation>);
                op.isDone = true;
                op.progress = 1;
            }
            if (s_pending == null)
            {
                return;
            }
            string name = s_pending;
            s_pending = null;
            int index = s_scenes.FindIndex(s => s.Key == name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded");
                return;
            }
            Engine.Unload();
            s_loadedName = name;
            Engine.Build(s_scenes[index].Value);
            Engine.Broadcast("OnLevelWasLoaded", index);
        }
    }
}
