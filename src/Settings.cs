/*
 * Loads player preferences into public fields when constructed, reading integer PlayerPrefs keys
 * and turning them into booleans. The class is serializable and derives from SyncableObject.
 */
using System;
using UnityEngine;

[Serializable]
public class Settings : SyncableObject
{
    public bool Music;
	public bool Sound;
	public bool Vibration;
	public bool FacebookAuto;
	public bool TwitterAuto;

	public bool isFirstKers;
	public bool isFirstRedGate;
	public bool isFirstYellowCard;
	public bool isFirstRedCard;
	public bool isFirstGreenCard;
	public bool isFirstNail;
	public bool isFirstWater;
	public bool isFirstDoubleScore;
	public bool isFirstSingleScore;
	public bool isFirstGoal;

    public bool Starts;
    public bool ShowTutorial;

    public Settings()
    {
        FacebookAuto = PlayerPrefs.GetInt("Facebook_auto") == 1;
		TwitterAuto = PlayerPrefs.GetInt("Twitter_auto") == 1;
        Music = PlayerPrefs.GetInt("Music") == 1;
        Sound = PlayerPrefs.GetInt("Sound") == 1;
        // The test here is inverted: an unset key reads 0, so vibration starts on while Music and
        // Sound start off.
        Vibration = PlayerPrefs.GetInt("Vibration") == 0;

		// Each flag read here stays true until its key holds a non-zero value, so all of them
		// start true on a fresh install.
		isFirstKers = PlayerPrefs.GetInt("isFirstKers") == 0;
		isFirstRedGate = PlayerPrefs.GetInt("isFirstRedGate") == 0;
		isFirstYellowCard = PlayerPrefs.GetInt("isFirstYellowCard") == 0;
		isFirstRedCard = PlayerPrefs.GetInt("isFirstRedCard") == 0;
		isFirstGreenCard = PlayerPrefs.GetInt("isFirstGreenCard") == 0;
		isFirstNail = PlayerPrefs.GetInt("isFirstNail") == 0;
		isFirstWater = PlayerPrefs.GetInt("isFirstWater") == 0;
		isFirstDoubleScore = PlayerPrefs.GetInt("isFirstDoubleScore") == 0;
		isFirstSingleScore = PlayerPrefs.GetInt("isFirstSingleScore") == 0;

        Starts = PlayerPrefs.GetInt("Starts")==1;
        // Set to true on every construction, whatever is stored.
        ShowTutorial = true;
    }
}
