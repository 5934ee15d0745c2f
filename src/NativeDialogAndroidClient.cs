/*
 * Android implementation of INativeDialogFactory that shows dialogs through AndroidHelper and
 * makes sure a callback receiver object exists first.
 */
using RalroRo.Helpers;
using UnityEngine;

public class NativeDialogAndroidClient : INativeDialogFactory
{ 
  public static GameObject CallbackObject;

  /// <summary>
  /// Runs once after the first scene loads; NativeDialogManager keeps only the first factory it is
  /// given.
  /// </summary>
  [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
  public static void RegisterInterface()
  {
	NativeDialogManager.SetFactory(new NativeDialogAndroidClient());
  }

  public static void CreateInstance()
  {
	// The receiver is created lazily on the first dialog and kept across scene loads, so a press
	// after a scene change still finds it.
	if (CallbackObject == null)
	{
	  CallbackObject = new GameObject();
	  CallbackObject.AddComponent<NativeDialogAndroidCallbackReceiver>();
	  GameObject.DontDestroyOnLoad(CallbackObject);
	}
  }

  public void DisplayDialog(NativeDialog dialog)
  {
	CreateInstance();
	AndroidHelper.NativeDialog_Show(dialog.Title, dialog.Message, dialog.Button1Text, dialog.Button2Text, dialog.Button3Text);
  }
}
