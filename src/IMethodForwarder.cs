/*
 * Receives a forwarded method invocation identified only by an integer ID.
 */
using UnityEngine;


public interface IMethodForwarder
{
    void OnMethodInvoked(int methodID);
}
