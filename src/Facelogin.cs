/*
 * Checks each frame for a left mouse press over the facebook GUITexture; the branch it enters does
 * nothing.
 */
using UnityEngine;

public class Facelogin : MonoBehaviour
{
    public GUITexture facebook;

    void Start()
    {
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && facebook.HitTest(Input.mousePosition))
        {
        }
    }
}
