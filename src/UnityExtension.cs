/*
 * Attaches a method to a Button's click event as a persistent listener by reading the button's
 * non-public event field and invoking the event's non-public methods through reflection. The
 * MethodInfo overload registers the method directly. The string overload registers a named method
 * with a fixed int argument. Both write into slot 0 of the persistent call list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Reflection;

public static class UnityExtension
{
    public static void SetButtonPersistentListener(this Button button, Object methodParent, MethodInfo method)
    {
        // The click event is read from the private m_OnClick field, not through the public onClick
        // property.
        object listeners = typeof(Button).GetField("m_OnClick", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(button);
        int eventCount = (int)listeners.GetType().GetMethod("GetPersistentEventCount", BindingFlags.Public | BindingFlags.Instance).Invoke(listeners, null);
        // Slot 0 must exist before registering, so an empty list first gets one blank persistent
        // call.
        if (eventCount == 0)
        {
            listeners.GetType().GetMethod("AddPersistentListener", BindingFlags.NonPublic | BindingFlags.Instance, null, new System.Type[0], null).Invoke(listeners, null);
        }
        // Writes into slot 0, replacing whatever persistent call was there.
        listeners.GetType().GetMethod("RegisterPersistentListener", BindingFlags.NonPublic | BindingFlags.Instance, null, new System.Type[] { typeof(int), typeof(object), typeof(MethodInfo) }, null).Invoke(listeners, new object[] { 0, methodParent, method });
    }

    public static void SetButtonPersistentListener(this Button button, Object methodParent, string method, int number)
    {
        object listeners = typeof(Button).GetField("m_OnClick", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(button);
        int eventCount = (int)listeners.GetType().GetMethod("GetPersistentEventCount", BindingFlags.Public | BindingFlags.Instance).Invoke(listeners, null);
        if (eventCount == 0)
        {
            listeners.GetType().GetMethod("AddPersistentListener", BindingFlags.NonPublic | BindingFlags.Instance, null, new System.Type[0], null).Invoke(listeners, null);
        }
        // The persistent call list is looked up two base types above the listener object's class,
        // then registered as an int-argument call at index 0 with the given number.
        object persistantCalls = listeners.GetType().BaseType.BaseType.GetField("m_PersistentCalls", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(listeners);
        persistantCalls.GetType().GetMethod("RegisterIntPersistentListener", BindingFlags.Instance | BindingFlags.Public, null, new System.Type[] { typeof(int), typeof(Object), typeof(int), typeof(string) }, null).Invoke(persistantCalls, new object[] { 0, methodParent, number, method });
    }



    public static bool IsGUIDFileExists(this string GUID)
    {
        return false;
    }
}
