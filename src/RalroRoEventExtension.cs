/*
 * Subscribes a RalroRoEvent to a named event by reflection, compiling a handler of that event's
 * delegate type that calls ReflectionCall.Invoke on it.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Object = UnityEngine.Object;

public static class RalroRoEventExtension
{
    /// <summary>
    /// Adds the event's call to the sender's event of that name; the callers only subscribe.
    /// </summary>
    public static void SubscribeEvent(this Object sender, string eventName, RalroRoEvent evt, bool subscribe)
    {
        // Instance events only, public or not.
        EventInfo info = sender.GetType().GetEvent(eventName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (info == null)
            throw new ArgumentException(sender.GetType().Name + " has no event " + eventName);

        // The lambda must take the delegate's own parameters, unused by the body, or
        // Expression.Lambda rejects the delegate type.
        ParameterExpression[] parameters = info.EventHandlerType.GetMethod("Invoke").GetParameters()
            .Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
        Delegate handler = Expression.Lambda(info.EventHandlerType, Expression.Call(Expression.Constant(evt), typeof(ReflectionCall).GetMethod("Invoke")), parameters).Compile();
        info.AddEventHandler(sender, handler);
    }
}
