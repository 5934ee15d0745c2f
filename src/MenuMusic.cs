/*
 * Applies the stored Settings when the menu starts, muting or unmuting all audio through
 * AudioListener.volume and enabling the menu music source from the Music flag. It also plays four
 * UI clips as one-shots on this object's AudioSource.
 */
using UnityEngine;

public class MenuMusic : MonoBehaviour
{
	public AudioClip snd_gomb;
	public AudioClip snd_back;
	public AudioClip snd_price;
	public AudioClip snd_error;
	public GameObject Menumusic;
	public GameObject Music;
	public GameObject SFX;

	void Awake ()
	{
	}

	void Start ()
	{
		AudioListener.volume = StorageManager.Data<Settings>().Sound ? 1 : 0;

		Menumusic.gameObject.GetComponent<AudioSource>().enabled = StorageManager.Data<Settings>().Music;
	}

	void Update ()
	{

	}

	public void PlayGomb ()
	{
		// The volume scale is the listener volume, which Start sets to 1 or 0.
		GetComponent<AudioSource>().PlayOneShot(snd_gomb, AudioListener.volume);
	}

	public void PlayBack ()
	{
		GetComponent<AudioSource>().PlayOneShot(snd_back, AudioListener.volume);
	}

	public void PlayPrice ()
	{
		GetComponent<AudioSource>().PlayOneShot(snd_price, AudioListener.volume);
	}

	public void PlayError ()
	{
		GetComponent<AudioSource>().PlayOneShot(snd_error, AudioListener.volume);
	}
}
