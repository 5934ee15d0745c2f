using System;
using Object = UnityEngine.Object;

/// <summary>
/// A ReflectionCall run when an event of the sender fires (SenderMethod names the event); the
/// receiver is the object the call is meant for.
/// </summary>
[Serializable]
public class RalroRoEvent : ReflectionCall
{
    public Object Sender;
    public Object Receiver;
}
