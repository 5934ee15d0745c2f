/*
 * On start, runs a coroutine that each frame eases x a deltaTime fraction toward -4 while x stays
 * at or below -3.99.
 */
using System.Collections;
using UnityEngine;

public class BallKick : MonoBehaviour
{
    void  Start()
    {
        StartCoroutine(Kick());
    }
    
    IEnumerator  Kick()
    {
        while (transform.position.x <= -3.99f)
        {
            transform.position = transform.position.SetX(Mathf.Lerp(transform.position.x, -4f, Time.deltaTime));
            yield return 0;
        }
    }
}
