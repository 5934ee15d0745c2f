// Stand-in for the Unity engine: UnityEngine.Application on a phone (platform, language, data path, log hook).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>The device the game runs on; the player and tests may set it.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        /// <summary>
        /// Always false here, unlike Unity, which gives true when the game runs inside its Editor.
        /// </summary>
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = 60;
        public static string version => "1.0";

        /// <summary>The folder of the saved data: $PLAYER_DATA, or ./PlayerData.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Path.GetFullPath(Environment.GetEnvironmentVariable("PLAYER_DATA") ?? "PlayerData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        public static void OpenURL(string url)
        {
            // Only prints the address to the console, unlike Unity, which hands it to the system
            // to open.
            Console.WriteLine("[Application] OpenURL " + url);
        }

        public static void Quit()
        {
            // Only prints a line and returns, so the program keeps running, unlike a Unity player,
            // which closes.
            Console.WriteLine("[Application] Quit");
        }

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        public static AsyncOperation LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadSceneAsync(name);
        public static AsyncOperation LoadLevelAsync(int index) => SceneManagement.SceneManager.LoadSceneAsync(index);

        internal static void Reset()
        {
            logMessageReceived = null;
            platform = RuntimePlatform.Android;
            systemLanguage = SystemLanguage.English;
        }
    }
}
