/*
 * Pairs a response code with the received message frames, handed to WSMessage's callback on
 * completion.
 */
using WebSocketSharp;
using System.Collections.Generic;
using ProtoBuf;

public class WSCallback
{
    public WSResponseCodeEnum code;
    public List<MessageEventArgs> args;

    public WSCallback(WSResponseCodeEnum code, List<MessageEventArgs> args)
    {
        this.code = code;
        this.args = args;
    }
}
