/*
 * Plays a named AudioManager sound when a left click lands on either of two GUI texts.
 */
using UnityEngine;

public class AudioManagerTest : MonoBehaviour
{

	public GUIText Button;
	public GUIText Flap;
	
	// Update is called once per frame

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// The two checks are independent, so overlapping texts play both sounds.
			if (Button.HitTest(Input.mousePosition))
				OnButton();
			if (Flap.HitTest(Input.mousePosition))
				OnFlap();
		}
	}

	public void OnButton()
	{
		AudioManager.PlaySound("button_pressed");
	}

	public void OnFlap()
	{
		AudioManager.PlaySound("flap3");
	}

}
