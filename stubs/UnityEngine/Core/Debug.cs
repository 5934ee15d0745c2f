// Stand-in for the Unity engine: UnityEngine.Debug, writing to the console and to Application.logMessageReceived.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    internal class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
    }

    public static class Debug
    {
        /// <summary>
        /// Always true here, unlike Unity, which gives false in a release player build.
        /// </summary>
        public static bool isDebugBuild => true;
        public static ILogger logger { get; } = new Logger();

        public static void Log(object message) => Write(LogType.Log, message, Environment.StackTrace);
        /// <summary>
        /// The context is dropped in this stub, unlike Unity, which keeps it with the message so
        /// the Editor can select that object.
        /// </summary>
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) => Write(LogType.Warning, message, Environment.StackTrace);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Write(LogType.Error, message, Environment.StackTrace);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? string.Empty);
        }

        private static void Write(LogType type, object message, string stackTrace)
        {
            if (!logger.logEnabled)
            {
                return;
            }
            string text = message?.ToString() ?? "Null";
            string shown = type == LogType.Log ? text : "[" + type + "] " + text;
            if (type == LogType.Exception)
            {
                // The first frames of the stack, as the engine's console shows under the message.
                shown += Environment.NewLine + string.Join(Environment.NewLine, stackTrace.Split('\n').Take(3)).TrimEnd();
            }
            Console.WriteLine(shown);
            Application.RaiseLog(text, stackTrace, type);
        }
    }
}
