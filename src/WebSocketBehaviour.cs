/*
 * Starts the coroutine in AsynToSyncEnumerator once, in Start, if it was assigned before Start
 * runs.
 */
using System.Collections;
using UnityEngine;

public class WebSocketBehaviour : MonoBehaviour
{
    public IEnumerator AsynToSyncEnumerator;

    void Start()
    {
        if (AsynToSyncEnumerator != null)
        {
            Debug.Log("Starting Enumerator");
            StartCoroutine(AsynToSyncEnumerator);
        }
    }
}
