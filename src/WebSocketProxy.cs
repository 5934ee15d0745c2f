using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using WebSocketSharp;

/// <summary>
/// Owns the web-socket connection to the game server that WebSocketProxySettings names. Messages
/// go out one at a time, the replies are read by the message that waits for them, and the
/// callbacks run on the main thread, pumped by a WebSocketBehaviour.
/// </summary>
public static class WebSocketProxy
{
    private static readonly object sync = new object();
    private static readonly Queue<WSMessage> pending = new Queue<WSMessage>();
    private static readonly Queue<Action> mainThreadActions = new Queue<Action>();

    private static WebSocket socket;
    private static string socketUrl;
    private static bool open;
    private static WebSocketBehaviour pump;

    /// <summary>
    /// An argument frame: the UTF-8 bytes of the string.
    /// </summary>
    public static byte[] Encode(string value)
    {
        return Encoding.UTF8.GetBytes(value);
    }

    /// <summary>
    /// Queues a message of the header frame and the argument frames, connecting first when needed.
    /// onFinish gets the reply on the main thread; a message without one is sent all the same.
    /// Nothing is sent while the settings name no server.
    /// </summary>
    public static void Send(Action<WSCallback> onFinish, byte[] header, byte[][] args)
    {
        WebSocketProxySettings settings = WebSocketProxySettings.Instance;
        if (!settings.HasValidSetting)
        {
            return;
        }
        StartPump();

        string url = "ws://" + settings.CurrentEntry.URL + ":" + settings.CurrentEntry.Port;
        WSMessage message = new WSMessage(onFinish, OnMessageFinished, header, args);
        WebSocket target = null;
        lock (sync)
        {
            if (socket == null || socketUrl != url)
            {
                Connect(url);
            }
            pending.Enqueue(message);
            if (open && pending.Count == 1)
            {
                target = socket;
            }
        }
        if (target != null)
        {
            message.Send(target);
        }
    }

    /// <summary>
    /// Runs the action on the main thread at the next frame.
    /// </summary>
    public static void AsyncToSyncInvoke(Action action)
    {
        lock (sync)
        {
            mainThreadActions.Enqueue(action);
        }
    }

    private static void StartPump()
    {
        if (pump == null)
        {
            // Callbacks left from a game that was reset have nothing to go back to.
            lock (sync)
            {
                mainThreadActions.Clear();
            }
            GameObject go = new GameObject("WebSocketProxy");
            UnityEngine.Object.DontDestroyOnLoad(go);
            pump = go.AddComponent<WebSocketBehaviour>();
            pump.AsynToSyncEnumerator = RunMainThreadActions();
        }
    }

    private static IEnumerator RunMainThreadActions()
    {
        while (true)
        {
            Action[] actions;
            lock (sync)
            {
                actions = mainThreadActions.ToArray();
                mainThreadActions.Clear();
            }
            foreach (Action action in actions)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Called under the lock. Messages still waiting on an earlier connection are dropped with it.
    /// </summary>
    private static void Connect(string url)
    {
        // The library's ConnectAsync and CloseAsync rest on delegate BeginInvoke, which .NET does
        // not run, so the blocking calls run on the thread pool.
        if (socket != null)
        {
            WebSocket old = socket;
            Task.Run(() => old.Close());
        }
        pending.Clear();
        open = false;

        WebSocket ws = new WebSocket(url);
        ws.OnMessage += (sender, e) => OnMessage(ws, e);
        ws.OnClose += (sender, e) => OnClose(ws);
        ws.OnError += (sender, e) => AsyncToSyncInvoke(() => Debug.LogWarning("Game server " + url + ": " + e.Message));
        ws.Log.Output = (data, file) => { };
        socket = ws;
        socketUrl = url;
        // The first message goes out after Connect returns, not from OnOpen: a reply that came
        // during OnOpen would be handed on through BeginInvoke as well.
        Task.Run(() =>
        {
            ws.Connect();
            if (ws.ReadyState == WebSocketState.Open)
            {
                Opened(ws);
            }
        });
    }

    private static void Opened(WebSocket ws)
    {
        WSMessage first = null;
        lock (sync)
        {
            if (ws != socket)
            {
                return;
            }
            open = true;
            if (pending.Count > 0)
            {
                first = pending.Peek();
            }
        }
        if (first != null)
        {
            first.Send(ws);
        }
    }

    /// <summary>
    /// Replies come in the order of the messages, so each frame belongs to the oldest message.
    /// </summary>
    private static void OnMessage(WebSocket ws, MessageEventArgs e)
    {
        WSMessage current;
        lock (sync)
        {
            if (ws != socket || pending.Count == 0)
            {
                return;
            }
            current = pending.Peek();
        }
        current.OnMessage(ws, e);
    }

    /// <summary>
    /// The oldest message has its reply: the next one goes out.
    /// </summary>
    private static void OnMessageFinished(bool error, string data)
    {
        if (error)
        {
            AsyncToSyncInvoke(() => Debug.LogWarning("Game server error: " + data));
        }
        WSMessage next = null;
        WebSocket target;
        lock (sync)
        {
            if (pending.Count > 0)
            {
                pending.Dequeue();
            }
            if (pending.Count > 0)
            {
                next = pending.Peek();
            }
            target = socket;
        }
        if (next != null)
        {
            next.Send(target);
        }
    }

    /// <summary>
    /// A closed or failed connection drops its waiting messages; the next Send connects again.
    /// </summary>
    private static void OnClose(WebSocket ws)
    {
        lock (sync)
        {
            if (ws != socket)
            {
                return;
            }
            if (!open)
            {
                string url = socketUrl;
                AsyncToSyncInvoke(() => Debug.LogWarning("Game server " + url + " not reached"));
            }
            socket = null;
            socketUrl = null;
            open = false;
            pending.Clear();
        }
    }
}
