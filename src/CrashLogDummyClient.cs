/*
 * Implements ICrashLogFactory with a PerformCrash that only writes a log message.
 */
using UnityEngine;

public class CrashLogDummyClient : ICrashLogFactory
{
	public void PerformCrash()
	{
		Debug.Log("CrashLogDummyClient: PerformCrash");
	}
}
