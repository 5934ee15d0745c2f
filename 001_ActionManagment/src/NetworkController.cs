using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Plain HTTP requests, sent in the background by the coroutine host; the callback hears whether
/// the request succeeded, and the answer.
/// </summary>
public static class NetworkController
{
    public static void GET(string url, Action<bool, WWW> callback)
    {
        CoroutineHandler.Instance.StartCoroutine(Request(new WWW(url), callback));
    }

    public static void POST(string url, byte[] body, Action<bool, WWW> callback)
    {
        CoroutineHandler.Instance.StartCoroutine(Request(new WWW(url, body), callback));
    }

    private static IEnumerator Request(WWW www, Action<bool, WWW> callback)
    {
        using (www)
        {
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
                Debug.LogWarning("Request to " + www.url + " failed: " + www.error);

            if (callback != null)
                callback(string.IsNullOrEmpty(www.error), www);
        }
    }
}
