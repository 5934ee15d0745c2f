/*
 * Builds a request as frames (header bytes, a one-byte parameter count, then one frame per
 * parameter as UTF-8 text or raw bytes), and Send writes them in order. OnMessage, fed each
 * incoming frame, reads the first frame as a one-byte response code. OK, and codes other than
 * Error and Multipart, complete at once. Error waits for one text frame, and Multipart waits for a
 * count frame, then that many data frames. Completion passes a WSCallback through
 * WebSocketProxy.AsyncToSyncInvoke and calls OnFinished directly with an error flag and message.
 * responseCode and responseCount are per-instance, so one instance serves one reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using WebSocketSharp;

public class WSMessage

{
    /// <summary>
    /// Frame order matters: the server reads header, count, then parameters.
    /// </summary>
    public List<byte[]> Messages = new List<byte[]>();
    private List<MessageEventArgs> receivedMessage;
    public Action <WSCallback> OnCallbackReceived;
    public Action <bool, string> OnFinished;
    /// <summary>
    /// Stays 0 until a Multipart reply's count frame arrives.
    /// </summary>
    public int responseCount;
    public bool canRead;


    private WSCallback wsCallback;

    /// <summary>
    /// 0 means no header frame has been read yet.
    /// </summary>
    private int responseCode;

    public WSMessage(Action<WSCallback> callback, Action <bool, string> onFinished, byte[] header, params string[] par )
	{
        OnCallbackReceived = callback;
        responseCount = 0;
        OnFinished = onFinished;
        receivedMessage = new List<MessageEventArgs>();

        Messages.Add(header);
        // The count is one byte: two strings give frames header, [2], "a", "b"; 256 parameters
        // would wrap to 0.
        Messages.Add(new byte[] { (byte)par.Length });
        foreach (string s in par)
        {
            Messages.Add(Encoding.UTF8.GetBytes(s));
        }

        canRead = false;
        responseCode = 0;
        wsCallback=null;
	}

    public WSMessage(Action<WSCallback> callback, byte[] header, params string[] par)
    {
        Messages = new List<byte[]>();
        OnCallbackReceived = callback;
        responseCount = 0;
        OnFinished = null;
        receivedMessage = new List<MessageEventArgs>();

        Messages.Add(header);
        Messages.Add(new byte[] { (byte)par.Length });
        foreach (string s in par)
        {
            Messages.Add(Encoding.UTF8.GetBytes(s));
        }

        canRead = false;
        responseCode = 0;
        wsCallback = null;
    }

    /// <summary>
    /// Byte-array parameters are sent as given, with no encoding.
    /// </summary>
    public WSMessage(Action<WSCallback> callback, Action <bool, string> onFinished, byte[] header, params byte[][] par)
    {
        Messages = new List<byte[]>();
        OnCallbackReceived = callback;
        responseCount = 0;
        OnFinished = onFinished;
        receivedMessage = new List<MessageEventArgs>();

        Messages.Add(header);
        Messages.Add(new byte[] { (byte)par.Length });
        foreach (byte [] b in par)
        {
            Messages.Add(b);
        }

        canRead = false;
        responseCode = 0;
        wsCallback = null;
    }

    public WSMessage(Action<WSCallback> callback, byte[] header, params byte[][] par)
    {
        Messages = new List<byte[]>();
        OnCallbackReceived = callback;
        responseCount = 0;
        OnFinished = null;
        receivedMessage = new List<MessageEventArgs>();

        Messages.Add(header);
        Messages.Add(new byte[] { (byte)par.Length });
        foreach (byte[] b in par)
        {
            Messages.Add(b);
        }

        canRead = false;
        responseCode = 0;
        wsCallback = null;
    }

    public void Send(WebSocket ws)
    {
        send(ws, 0);
    }

    /// <summary>
    /// Recurses one level per frame, so the depth equals the frame count.
    /// </summary>
    private void send(WebSocket ws, int index)
    {
        if (index < Messages.Count)
        {
            // The library's SendAsync rests on delegate BeginInvoke, which .NET does not run.
            ws.Send(Messages[index]);
            send(ws, index + 1);
        }
    }

    public void OnMessage (object sender, MessageEventArgs e)
    {
        // The first frame of a reply is the header; every later frame is body.
        if (responseCode == 0)
        {//Header

            // A header must be exactly one byte; anything else ends the reply as Error with null
            // args.
            if (e.RawData != null && e.RawData.Length == 1)
            {

                responseCode = e.RawData[0];
                switch (responseCode)
                {
                    case (int)WSResponseCodeEnum.OK:
                        wsCallback = new WSCallback(WSResponseCodeEnum.OK, receivedMessage);
                        if (OnCallbackReceived != null)
                        {
                            // The lambda reads the wsCallback field when it runs, while OnFinished
                            // below is called directly within OnMessage.
                            WebSocketProxy.AsyncToSyncInvoke(() => { OnCallbackReceived(wsCallback); });
                        }
                        if (OnFinished != null)
                        {
                            // false with no message signals success to OnFinished.
                            OnFinished(false, null);
                        }
                        break;
                    case (int)WSResponseCodeEnum.Error:
                    case (int)WSResponseCodeEnum.Multipart:
                        // The body frames follow.
                        break;
                    default:
                        // A code with no body (ServerError and the rest) is the whole reply.
                        wsCallback = new WSCallback((WSResponseCodeEnum)responseCode, receivedMessage);
                        if (OnCallbackReceived != null)
                        {
                            WebSocketProxy.AsyncToSyncInvoke(() => { OnCallbackReceived(wsCallback); });
                        }
                        if (OnFinished != null)
                        {
                            // Reported as an error, with the code's enum name as the message.
                            OnFinished(true, ((WSResponseCodeEnum)responseCode).ToString());
                        }
                        break;
                }
            }
            else
            {
                UnityEngine.Debug.Log("Invalid Header");
                wsCallback = new WSCallback(WSResponseCodeEnum.Error, null);
                if (OnCallbackReceived != null)
                {
                    WebSocketProxy.AsyncToSyncInvoke(() => { OnCallbackReceived(wsCallback); });
                }
                if (OnFinished != null)
                {
                    OnFinished(false, null);
                }
            }
        }
        else//Body
        {
            switch (responseCode)
            {
                case (int)WSResponseCodeEnum.Error:
                    wsCallback = new WSCallback(WSResponseCodeEnum.Error, receivedMessage);
                    if (OnCallbackReceived != null)
                    {
                        WebSocketProxy.AsyncToSyncInvoke(() => { OnCallbackReceived(wsCallback); });
                    }
                    if (OnFinished != null)
                    {
                        // Error replies carry their text in this single body frame; the callback's
                        // list stays empty.
                        OnFinished(true,e.Data);
                    }
                    break;
                case (int)WSResponseCodeEnum.Multipart:
                    if (responseCount == 0)
                    {
                        // The first body frame holds the count: header Multipart, then [3], then
                        // three frames; the third makes Count equal 3 and completes.
                        responseCount = e.RawData[0];
                    }
                    else
                    {
                        receivedMessage.Add(e);
                        // Frames beyond the count are still added, but Count never equals
                        // responseCount again, so nothing fires twice.
                        if (receivedMessage.Count == responseCount)
                        {
                            wsCallback = new WSCallback(WSResponseCodeEnum.Multipart, receivedMessage);
                            if (OnCallbackReceived != null)
                            {
                                WebSocketProxy.AsyncToSyncInvoke(() => { OnCallbackReceived(wsCallback); });
                            }
                            if (OnFinished != null)
                            {
                                OnFinished(false, null);
                            }
                        }
                    }
                    break;
            }

        }
    }
}
