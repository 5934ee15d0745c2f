/*
 * Holds one pending native dialog and routes its button result back to the caller's callback
 * through a platform factory.
 */
using System;

public class NativeDialog
{
  public string Title;
  public string Message;
  public string Button1Text;
  public string Button2Text;
  public string Button3Text;
  public Action<NativeDialogResult> Callback;
}

public static class NativeDialogManager
{
  static INativeDialogFactory Factory;
  static NativeDialog CurrentDialog;

  public static void SetFactory(INativeDialogFactory factory)
  {
	// The first factory set wins, and later calls are ignored.
	if (Factory == null)
	{
	  Factory = factory;
	}
  }

  public static void CreateNativeDialog(string Title, string Message, string Button1Text, string Button2Text, string Button3Text, Action<NativeDialogResult> callback)
  {
	// Only one dialog is tracked, so a new call replaces the previous one, and any later result
	// goes to the newest callback.
	CurrentDialog = new NativeDialog()
	{
	  Title = Title,
	  Message = Message,
	  Button1Text = Button1Text,
	  Button2Text = Button2Text,
	  Button3Text = Button3Text,
	  Callback = callback
	};

	// Factory must already be set, or this call throws NullReferenceException.
	Factory.DisplayDialog(CurrentDialog);
  }

  public static void DialogFinishedCallback(NativeDialogResult result)
  {
	// Requires an earlier CreateNativeDialog call, because CurrentDialog is null until then.
	CurrentDialog.Callback(result);
  }
}
