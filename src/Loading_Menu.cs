/*
 * Loads GameManager.NextScene, or "Menu2" when it is empty, in the background, and activates it
 * only after loading finishes and the left mouse button is clicked.
 */
using UnityEngine;
using System.Collections;

public class Loading_Menu : MonoBehaviour
{
	private AsyncOperation async;
	
	public void Start()
	{
		if (string.IsNullOrEmpty(GameManager.NextScene))	
			GameManager.NextScene = "Menu2";
		
		async = Application.LoadLevelAsync(GameManager.NextScene);
		
		async.allowSceneActivation = false;

		StartCoroutine("LoadLevel");
	}
	
	private IEnumerator LoadLevel()
	{
		// While activation is held back, progress stops at 0.9.
		while (async.progress < 0.9f)
		{
			yield return null;
		}
		
		while (!Input.GetMouseButtonDown(0))
		{
			yield return null;
		}
		
		async.allowSceneActivation = true;

		yield return async;
	}
}
