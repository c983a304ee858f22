// Stand-in for the Unity engine: Debug, Application and SceneManagement.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }

        private static void Write(LogType type, object message)
        {
            string text = message?.ToString() ?? "Null";
            Console.Error.WriteLine($"[{type}] {text}");
            Application.Report(text, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Report(string text, LogType type) { logMessageReceived?.Invoke(text, "", type); }

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        /// <summary>The browser's stand-in: prints the address.</summary>
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene active = new Scene { name = "SampleScene" };
        public static Scene GetActiveScene() { return active; }

        /// <summary>Destroys every root object not given to DontDestroyOnLoad; the scene itself is not written.</summary>
        public static void LoadScene(string sceneName)
        {
            // Only destroys the root objects not marked DontDestroyOnLoad and renames the active
            // scene, loading nothing, whereas Unity loads the named scene's objects in the next
            // frame.
            foreach (GameObject root in GameObject.roots.ToArray())
                if (!root.dontDestroyOnLoad) Object.Destroy(root);
            active = new Scene { name = sceneName };
        }
    }
}
