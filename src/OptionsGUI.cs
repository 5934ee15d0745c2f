/*
 * Shows stored Settings flags as on-markers and flips them when their textures are clicked. Start
 * sets the Y scale of the marker children, finds the tagged music object and syncs the markers.
 * Update hit-tests one control per press, writes the flipped flag into the shared StorageManager
 * Settings, applies any audio side effect, plays the click sound and calls Refresh. The reset
 * button starts a coroutine that owns input until Yes or No is pressed; Yes clears PlayerPrefs and
 * sets every flag back to true.
 */
using System;
using UnityEngine;

public class OptionsGUI : MonoBehaviour {
    public GUITexture Back;
    public GameObject Menu_scene;
    /// <summary>
    /// Found by tag in Start; if no object carries the "Music" tag this stays null, and the music
    /// toggle and a confirmed reset then fail on it.
    /// </summary>
    private GameObject Music;
    public GUITexture No_btn;
    public GameObject PopUp;
    public GUITexture Yes_btn;
    public AudioClip button_snd;
    public GUITexture fb_on;
    public GUITexture music_on;
    public Transform offs;
    public Transform ons;
    public GUITexture reset_btn;
    private float scaley;
    public GUITexture sound_on;
    public GUITexture tutorial_on;
    public GUITexture tweet_on;
    public GUITexture vibration_on;

    // Use this for initialization
    private void Start() {
        // Each direct child of offs and ons gets its local Y scale set to this value through SetY,
        // so every marker starts flattened to 0.1 on Y.
        scaley = 0.1f;
        foreach (Transform of in this.offs)
            of.localScale = of.localScale.SetY(this.scaley);
        foreach (Transform on in this.ons)
            on.localScale = on.localScale.SetY(this.scaley);
        Music = GameObject.FindGameObjectWithTag("Music");

        // Markers must match the stored flags before the first press, since nothing else shows
        // them.
        Refresh();
    }

    /// <summary>
    /// Each marker's object is active only while its flag is true; call this after any flag change,
    /// as markers are not otherwise tied to the data.
    /// </summary>
    private void Refresh() {
        music_on.gameObject.SetActive(StorageManager.Data<Settings>().Music);
        sound_on.gameObject.SetActive(StorageManager.Data<Settings>().Sound);
        vibration_on.gameObject.SetActive(StorageManager.Data<Settings>().Vibration);
        fb_on.gameObject.SetActive(StorageManager.Data<Settings>().FacebookAuto);
        tweet_on.gameObject.SetActive(StorageManager.Data<Settings>().TwitterAuto);
        tutorial_on.gameObject.SetActive(StorageManager.Data<Settings>().ShowTutorial);
    }

    // Update is called once per frame
    private void Update() {
        // Only one control reacts per press; the checks run in this order and the first hit wins,
        // so overlapping hit areas go to the earlier check. While the reset popup shows, only it
        // takes presses.
        if (Input.GetMouseButtonDown(0) && !PopUp.activeSelf)
            if (reset_btn.HitTest(Input.mousePosition)) {
                // StartCoroutine runs PopUpAsk up to its first yield inside this Update call, so
                // this same press is also tested against Yes and No.
                StartCoroutine(PopUpAsk());
            }
            else if (music_on.HitTest(Input.mousePosition)) {
                StorageManager.Data<Settings>().Music = !StorageManager.Data<Settings>().Music;
                // Turns off only the music object's AudioSource; the click below still plays
                // because it uses this object's own source.
                Music.GetComponent<AudioSource>().enabled = StorageManager.Data<Settings>().Music;
                GetComponent<AudioSource>().PlayOneShot(button_snd, AudioListener.volume);
                Refresh();
            }
            else if (sound_on.HitTest(Input.mousePosition)) {
                StorageManager.Data<Settings>().Sound = !StorageManager.Data<Settings>().Sound;
                // Convert.ToInt32 maps true to 1 and false to 0, so the global volume is either
                // full or silent; after muting, the PlayOneShot below plays at volume 0.
                AudioListener.volume = Convert.ToInt32(StorageManager.Data<Settings>().Sound);
                GetComponent<AudioSource>().PlayOneShot(button_snd, AudioListener.volume);
                Refresh();
            }
            else if (vibration_on.HitTest(Input.mousePosition)) {
                StorageManager.Data<Settings>().Vibration = !StorageManager.Data<Settings>().Vibration;
                GetComponent<AudioSource>().PlayOneShot(button_snd, AudioListener.volume);
                Refresh();
            }
            else if (tutorial_on.HitTest(Input.mousePosition)) {
                StorageManager.Data<Settings>().ShowTutorial = !StorageManager.Data<Settings>().ShowTutorial;

                // Every per-item hint flag follows the new ShowTutorial value: switching tutorials
                // on makes all hints show again, switching off hides them all.
                if (StorageManager.Data<Settings>().ShowTutorial) {
                    StorageManager.Data<Settings>().isFirstKers = true;
                    StorageManager.Data<Settings>().isFirstRedGate = true;
                    StorageManager.Data<Settings>().isFirstYellowCard = true;

                    StorageManager.Data<Settings>().isFirstRedCard = true;
                    StorageManager.Data<Settings>().isFirstGoal = true;
                    StorageManager.Data<Settings>().isFirstRedGate = true;
                    StorageManager.Data<Settings>().isFirstGreenCard = true;
                    StorageManager.Data<Settings>().isFirstNail = true;
                    StorageManager.Data<Settings>().isFirstWater = true;
                    StorageManager.Data<Settings>().isFirstDoubleScore = true;
                    StorageManager.Data<Settings>().isFirstSingleScore = true;
                }
                else {
                    StorageManager.Data<Settings>().isFirstKers = false;
                    StorageManager.Data<Settings>().isFirstRedGate = false;
                    StorageManager.Data<Settings>().isFirstYellowCard = false;

                    StorageManager.Data<Settings>().isFirstRedCard = false;
                    StorageManager.Data<Settings>().isFirstGoal = false;
                    StorageManager.Data<Settings>().isFirstRedGate = false;
                    StorageManager.Data<Settings>().isFirstGreenCard = false;
                    StorageManager.Data<Settings>().isFirstNail = false;
                    StorageManager.Data<Settings>().isFirstWater = false;
                    StorageManager.Data<Settings>().isFirstDoubleScore = false;
                    StorageManager.Data<Settings>().isFirstSingleScore = false;
                }

                GetComponent<AudioSource>().PlayOneShot(button_snd, AudioListener.volume);
                Refresh();
            }
            else if (fb_on.HitTest(Input.mousePosition)) {
                StorageManager.Data<Settings>().FacebookAuto = !StorageManager.Data<Settings>().FacebookAuto;
                GetComponent<AudioSource>().PlayOneShot(button_snd, AudioListener.volume);
                Refresh();
            }
            else if (tweet_on.HitTest(Input.mousePosition)) {
                StorageManager.Data<Settings>().TwitterAuto = !StorageManager.Data<Settings>().TwitterAuto;
                GetComponent<AudioSource>().PlayOneShot(button_snd, AudioListener.volume);
                Refresh();
            }
            else if (Back.HitTest(Input.mousePosition)) {
            }
    }

    private System.Collections.IEnumerator PopUpAsk() {
        // While this object is active, Update ignores presses, so only Yes and No react.
        PopUp.gameObject.SetActive(true);
        do {
            // Checks run once per frame; a press outside both buttons leaves the popup open.
            if (Input.GetMouseButtonDown(0))
                if (Yes_btn.HitTest(Input.mousePosition)) {
                    // Wipes all saved preferences, then puts every toggle back to on so the screen
                    // does not show the wiped state, and the sound, music and hints with them.
                    PlayerPrefs.DeleteAll();
                    StorageManager.Data<Settings>().Music = true;
                    StorageManager.Data<Settings>().Sound = true;
                    StorageManager.Data<Settings>().Vibration = true;
                    StorageManager.Data<Settings>().FacebookAuto = true;
                    StorageManager.Data<Settings>().TwitterAuto = true;
                    StorageManager.Data<Settings>().ShowTutorial = true;
                    // Restores full global volume and music to match the Sound and Music flags
                    // just set to true.
                    AudioListener.volume = 1;
                    Music.GetComponent<AudioSource>().enabled = true;
                    StorageManager.Data<Settings>().isFirstKers = true;
                    StorageManager.Data<Settings>().isFirstRedGate = true;
                    StorageManager.Data<Settings>().isFirstYellowCard = true;
                    StorageManager.Data<Settings>().isFirstRedCard = true;
                    StorageManager.Data<Settings>().isFirstGoal = true;
                    StorageManager.Data<Settings>().isFirstGreenCard = true;
                    StorageManager.Data<Settings>().isFirstNail = true;
                    StorageManager.Data<Settings>().isFirstWater = true;
                    StorageManager.Data<Settings>().isFirstDoubleScore = true;
                    StorageManager.Data<Settings>().isFirstSingleScore = true;
                    // Markers show the restored flags before the popup closes.
                    Refresh();
                    break;
                }
                else if (No_btn.HitTest(Input.mousePosition)) {
                    break;
                }
            // Yields one frame so the loop waits for the next press instead of blocking.
            yield return null;
        } while (true);
        // Reached after either answer, which hands input back to Update.
        PopUp.gameObject.SetActive(false);
    }
}
