using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Facebook.MiniJSON;


/// <summary>
/// Static crash reporter. On the first exception it loads the "Error" scene and then sends a JSON
/// report. If the connectivity check or the upload fails, the report is stored in LogManagerData
/// for the next start.
/// </summary>
public static class CrashLogManager
{
    #region Methods

    [RuntimeInitializeOnLoadMethod]
    public static void init()
    {
        // Stays inactive unless crash reporting is on and a report id is set, because the id is
        // part of the upload URL.
        if (!ScriptableObjectBase<RalroRo.Settings.Component.ComponentSettings>.Instance.CrashReport
            || string.IsNullOrEmpty(ScriptableObjectBase<RalroRo.Settings.Component.ComponentSettings>.Instance.CrashReportId))
        {
            return;
        }
        UnityEngine.Debug.Log("Register  Application.logMessageReceived");
        Application.logMessageReceived += HandleLogEntry;
        quitting = false;

        // A report stored by an earlier offline run is resent here, with crashAfter false so
        // startup continues normally.
        if (LogManagerData.Instance.PreviousMessage != null)
        {
            TryToSendMessage(LogManagerData.Instance.PreviousMessage, false);
        }
    }


    static void HandleLogEntry(string logEntry, string stackTrace, LogType logType)
    {
        // Only the first exception is handled. Anything logged afterwards, including errors raised
        // while switching scenes, is ignored.
        if (quitting)
        {
            return;
        }
        if (logType == LogType.Exception)
        {
            // Set before anything is scheduled, so an exception thrown by the steps below does not
            // start a second report.
            quitting = true;

            // Get the final little detail we'll add to our crash JSON
            string messageBody = GetMessageBody(logEntry, stackTrace, logType);

            CoroutineHandler.Invoke(
                () =>
                {
                    ActionManagment.ActionManager.DestroyInstance();
                    UnityEngine.SceneManagement.SceneManager.LoadScene("Error");
                },
                0f, string.Empty, true);

            // It is likely that the game is about to freeze, so we have to try to load a new scene 
            // -before- sending the crash report (which might never complete)
            CoroutineHandler.Invoke(
                () => { TryToSendMessage(Encoding.UTF8.GetBytes(messageBody), true); },
                1f, string.Empty, true);
        }
    }

    /// <summary>
    /// With crashAfter true, factory.PerformCrash runs after the report has been either sent or
    /// stored.
    /// </summary>
    static void TryToSendMessage(byte[] message, bool crashAfter)
    {
        RalroRoSingleton<CoroutineHandler>.Instance.StartCoroutine(CheckConnection(delegate (bool b)
        {
            OnPingFinished(b, message, crashAfter);
        }));
    }


    static void OnPingFinished(bool success, byte[] message, bool crashAfter)
    {
        if (success)
        {
            var headers = new Dictionary<string, string>
            {
                { "Accept", "*/*"},
                { "Content-Type", "application/json"}
            };

            var crashUrl = string.Format(ScriptableObjectBase<RalroRo.Settings.Component.ComponentSettings>.Instance.CrashReportUrl,
                ScriptableObjectBase<RalroRo.Settings.Component.ComponentSettings>.Instance.CrashReportId);

            RalroRoSingleton<CoroutineHandler>.Instance.StartCoroutine(SendCoroutine(crashUrl, message, headers, sent =>
            {
                // The stored report is cleared once it is sent; a failed upload keeps it for the next start.
                LogManagerData.Instance.PreviousMessage = sent ? null : message;
                LogManagerData.Save();
                if (crashAfter)
                {
                    factory.PerformCrash();
                }
            }));
        }
        else
        {
            // Offline: the bytes are kept so the next init resends them. Only one report is kept,
            // and a newer one replaces the older.
            LogManagerData.Instance.PreviousMessage = message;
            LogManagerData.Save();
            if (crashAfter)
            {
                factory.PerformCrash();
            }
        }
    }

    /// <summary>
    /// Calls onFinish(true) when the ping completes, or onFinish(false) after more than 10 seconds
    /// of Time.timeSinceLevelLoad.
    /// </summary>
    static IEnumerator CheckConnection(Action<bool> onFinish)
    {
        float startTime = Time.timeSinceLevelLoad;

        // Ping the host of the settings (a public one by default)
        Ping ping = new Ping(ScriptableObjectBase<RalroRo.Settings.Component.ComponentSettings>.Instance.CrashPingAddress);

        // wait until the ping is done
        while (ping.isDone == false)
        {
            // if connection takes more than 10 seconds we stop!
            if (Time.timeSinceLevelLoad - startTime > 10)
            {
                onFinish(false);
                yield break;
            }
            yield return null;
        }
        onFinish(true);
    }

    static IEnumerator SendCoroutine(string url, byte[] body, Dictionary<string, string> headers, Action<bool> onFinish)
    {
        using (var www = new WWW(url, body, headers))
        {
            yield return www;

            onFinish.Invoke(www.error == null);
        }
    }

    /// <summary>
    /// All values are strings. For example, a NullReferenceException becomes a "message" string
    /// with "log_level" "Exception" and "counter" "1".
    /// </summary>
    public static string GetMessageBody(string logEntry, string stackTrace, LogType logType)
    {
        var logDictionary = new Dictionary<string, string>();
        logDictionary.Add("user_id", GameCenterProxy.UserName);
        logDictionary.Add("message", logEntry);
        logDictionary.Add("stack_trace", stackTrace);
        logDictionary.Add("log_level", logType.ToString());
        logDictionary.Add("operating_system", SystemInfo.operatingSystem);
        logDictionary.Add("device_model", SystemInfo.deviceModel);
        logDictionary.Add("device_type", SystemInfo.deviceType.ToString());
        logDictionary.Add("graphics_device", SystemInfo.graphicsDeviceID.ToString());
        logDictionary.Add("version", ScriptableObjectBase<RalroRo.Settings.Component.ComponentSettings>.Instance.AppBuild.ToString());
        logDictionary.Add("counter", "1");

        return Json.Serialize(logDictionary);
    }

    #endregion

    #region Internals

    static readonly CrashLogDummyClient factory = new CrashLogDummyClient();

    private static bool quitting = false;

    static Application.LogCallback s_PrevLogCallback;
    static Action s_RestoreLogCallback;
    #endregion
}
