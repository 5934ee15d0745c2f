/*
 * Handles the string messages sent back from the Android side during a texture load. A finished
 * load is passed straight back to native code to attach, and a finished attach is parsed and
 * either handed to the manager or has its GL texture released.
 */
using System;
using UnityEngine;
using RalroRo.Helpers;

public class FastTexture2DAndroidCallbackReceiver : MonoBehaviour
{
    public const string LoadMethodName = "OnTextureLoadFinished";
    public const string AttachCallbackMethodName = "OnTextureAttachFinished";

    public void OnTextureLoadFinished(string result){
        AndroidHelper.Extension_AttachTexture(result);
    }

    public void OnTextureAttachFinished(string result){
        // The result is "uuid;textureID", so "3;17" gives entry 3 and GL texture 17.
        string[] tokens = result.Split(';');
        int uuid = Convert.ToInt32(tokens[0]);
        int textureID = Convert.ToInt32(tokens[1]);
        FastTexture2DManager.FastTexture2D ft2d;
        if(FastTexture2DManager.Instances.TryGetValue(uuid, out ft2d)){
            // The GL id must be stored before the finish callback, which builds the Texture2D from
            // it.
            ft2d.GLTextureID = (IntPtr)textureID;
            FastTexture2DManager.GLTextureCreateFinishedCallback(uuid);
        } else {
            Debug.Log("Entry not found");
            // The texture was cleaned up before its load attached, so its GL texture is released here.
            AndroidHelper.Extension_CleanUpTexture(textureID);
        }
    }
}
