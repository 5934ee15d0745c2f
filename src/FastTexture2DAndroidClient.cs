/*
 * Registers itself as the manager's factory after the first scene loads. On the first texture
 * request it creates one persistent callback object, whose name and receiver method names are
 * given to native code. It then starts native loads keyed by the uuid string and frees GL textures
 * by their integer id.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using RalroRo.Helpers;

public class FastTexture2DAndroidClient : IFastTexture2DFactory
{
    public const string CallbackObjectName = "FastTexture2DManager";
    public static GameObject CallbackObject;

    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
    public static void RegisterInterface(){
        FastTexture2DManager.SetFactory(new FastTexture2DAndroidClient());
    }

    public static void CreateInstance(){
        if(CallbackObject == null){
            CallbackObject = new GameObject(CallbackObjectName);
            // Kept across scene loads so native callbacks still find it by name.
            GameObject.DontDestroyOnLoad(CallbackObject);

            // These names must match the object name and the receiver's public methods, or native
            // messages will not arrive.
            AndroidHelper.Extension_SetTextureCallbackNames(CallbackObjectName, FastTexture2DAndroidCallbackReceiver.LoadMethodName, FastTexture2DAndroidCallbackReceiver.AttachCallbackMethodName);

            CallbackObject.AddComponent<FastTexture2DAndroidCallbackReceiver>();
        }
    }

    public void CreateFastTexture2D(string path, int uuid, bool resize, int width, int height){
        CreateInstance();

        AndroidHelper.Extension_AsyncLoadTexture(uuid.ToStringFast(), path);
    }

    public void CleanupFastTexture(IntPtr id){
        AndroidHelper.Extension_CleanUpTexture((int)id);
    }
}
