/*
 * Starts loading the scene named by NextLevelName in the background and copies the load progress
 * into the Line image's fill amount each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Logo : MonoBehaviour {
    public RuntimeImage Line;

    public string NextLevelName;
    AsyncOperation async;

    public void Start() {
        StartCoroutine( AsyncLoadLevel() );
    }

    IEnumerator AsyncLoadLevel() {
        async = SceneManager.LoadSceneAsync(NextLevelName);

        // Yielding null resumes the loop on the next frame, so the bar updates once per frame
        // until loading finishes.
        while ( !async.isDone ) {
            Debug.Log( async.progress );
            Line.fillAmount = async.progress;

            yield return null;
        }
    }
}
