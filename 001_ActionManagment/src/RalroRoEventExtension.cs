using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Object = UnityEngine.Object;

public static class RalroRoEventExtension
{
    private static readonly Dictionary<RalroRoEvent, Delegate> handlers = new Dictionary<RalroRoEvent, Delegate>();

    /// <summary>
    /// Adds (or, with subscribe false, removes) the event's call to the sender's event of that name.
    /// </summary>
    public static void SubscribeEvent(this Object sender, string eventName, RalroRoEvent evt, bool subscribe)
    {
        EventInfo info = sender.GetType().GetEvent(eventName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        if (info == null)
            throw new ArgumentException(sender.GetType().Name + " has no event " + eventName);

        Delegate handler;
        if (!handlers.TryGetValue(evt, out handler))
        {
            ParameterExpression[] parameters = info.EventHandlerType.GetMethod("Invoke").GetParameters()
                .Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            handler = Expression.Lambda(info.EventHandlerType, Expression.Call(Expression.Constant(evt), typeof(ReflectionCall).GetMethod("Invoke")), parameters).Compile();
            handlers[evt] = handler;
        }

        if (subscribe)
            info.AddEventHandler(info.AddMethod.IsStatic ? null : sender, handler);
        else
            info.RemoveEventHandler(info.RemoveMethod.IsStatic ? null : sender, handler);
    }
}
