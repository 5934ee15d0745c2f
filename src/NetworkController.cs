using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Plain HTTP requests, sent in the background by the coroutine host; a failure is logged. The
/// callers pass no callback.
/// </summary>
public static class NetworkController
{
    public static void GET(string url, Action<bool, WWW> callback)
    {
        CoroutineHandler.Instance.StartCoroutine(Request(new WWW(url)));
    }

    public static void POST(string url, byte[] body, Action<bool, WWW> callback)
    {
        CoroutineHandler.Instance.StartCoroutine(Request(new WWW(url, body)));
    }

    private static IEnumerator Request(WWW www)
    {
        using (www)
        {
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
                Debug.LogWarning("Request to " + www.url + " failed: " + www.error);
        }
    }
}
