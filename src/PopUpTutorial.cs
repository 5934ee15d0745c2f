/*
 * Pauses the game when the popup starts and, on a click on its OK texture, resumes the game and
 * destroys the popup.
 */
using UnityEngine;

public class PopUpTutorial : MonoBehaviour {
    public GUITexture ok_btn;

    void Start() {
        GameManager.Pause();
    }

    void Update() {
        if (Input.GetMouseButtonDown(0) && gameObject.activeSelf)
            if (ok_btn.HitTest(Input.mousePosition)) {
                GameManager.Resume();
                Destroy(gameObject);
            }
    }
}
