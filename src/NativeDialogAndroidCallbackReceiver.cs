/*
 * Receives native Android dialog button presses and forwards them as results to
 * NativeDialogManager.
 */
using RalroRo.Helpers;
using UnityEngine;

public class NativeDialogAndroidCallbackReceiver : MonoBehaviour
{
  public const string CallbackObjectName = "NativeDialogAndroidCallbackReceiver";
  public const string CallbackMethodName = "OnButtonPressed";

  private void Awake()
  {
	// Renaming the object to the constant makes it match the names registered on the next line,
	// which the native side uses to find this receiver.
	gameObject.name = CallbackObjectName;
	AndroidHelper.NativeDialog_SetCallbackNames(CallbackObjectName, CallbackMethodName);
  }

  public void OnButtonPressed(string result)
  {
	// The string is parsed as an integer and cast to NativeDialogResult, so the native side must
	// send the enum's numeric value.
	NativeDialogManager.DialogFinishedCallback((NativeDialogResult) result.ToInt32());
  }
}
