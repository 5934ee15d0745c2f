/*
 * Tracks pending and loaded textures in a dictionary keyed by a rising counter. Creating a texture
 * records its entry and then asks the platform factory to load it. Once the GL texture is
 * attached, the finish callback wraps it in an external Texture2D and calls the caller's callback.
 * Cleanup releases the GL texture, destroys the Texture2D and drops the entry. A factory must be
 * set before any texture is created.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public interface IFastTexture2DFactory{
    void CreateFastTexture2D(string path, int uuid, bool resize, int width, int height);
    void CleanupFastTexture(IntPtr texID);
}

public static class FastTexture2DManager{
    
    private static int TextureCounter = 0;

    private static IFastTexture2DFactory Factory;

    public static Dictionary<int, FastTexture2D> s_Instances = null;
    public class FastTexture2D{
        public string Path;

        public int UUID;
        
        public bool Resize;
        public int Width;
        public int Height;
        
        public bool IsLoaded;
        
        public IntPtr GLTextureID;
        
        public Texture2D NativeTexture;
        
        public Action<FastTexture2D> Callback;
    }

    public static Dictionary<int, FastTexture2D> Instances {
        get{
            if(s_Instances == null){
                s_Instances = new Dictionary<int, FastTexture2D>();
            }
            return s_Instances;
        }
    }

    public static void SetFactory(IFastTexture2DFactory factory){
        // The first factory set stays in place, and later calls are ignored.
        if(Factory == null){
            Factory = factory;
        }
    }

    public static FastTexture2D CreateFastTexture2D(string path, bool resize, int width, int height, System.Action<FastTexture2D> callback){
        int uuid = TextureCounter;

        FastTexture2D ft2d = new FastTexture2D{
            Path = path,
            Resize = resize,
            Width = width,
            Height = height,
            IsLoaded = false,
            UUID = uuid,
            Callback = callback,
        };

        // The entry is added before the load starts so the attach callback can find it. Add throws
        // if the counter has wrapped onto an id that is still in use.
        Instances.Add(uuid, ft2d);

        // Wraps to 0 instead of overflowing, so int.MaxValue - 1 becomes (int.MaxValue) %
        // int.MaxValue = 0.
        TextureCounter = (TextureCounter + 1) % int.MaxValue;

        Factory.CreateFastTexture2D(path, uuid, resize, width, height);

        return ft2d;
    }

    public static void CleanupFastTexture(FastTexture2D ft2d){
        ft2d.IsLoaded = false;

        // The id is still zero if the attach has not arrived yet. In that case the callback
        // receiver frees the texture when its attach finds no entry.
        if(ft2d.GLTextureID != IntPtr.Zero){
            Factory.CleanupFastTexture(ft2d.GLTextureID);
            ft2d.GLTextureID = IntPtr.Zero;
        }

        if (ft2d.NativeTexture) {
            GameObject.Destroy(ft2d.NativeTexture);
        }

        Instances.Remove(ft2d.UUID);
    }

    public static void GLTextureCreateFinishedCallback(int uuid){
        // The indexer throws if the entry was already removed, and the receiver checks for the
        // entry before calling.
        FastTexture2D ft2d = Instances[uuid];
        // Uses the requested width and height, with no mipmaps and linear sampling.
        ft2d.NativeTexture = Texture2D.CreateExternalTexture(ft2d.Width, ft2d.Height, TextureFormat.ARGB32, false, true, ft2d.GLTextureID);
        ft2d.NativeTexture.UpdateExternalTexture(ft2d.GLTextureID);
        ft2d.IsLoaded = true;
        ft2d.Callback(ft2d);
    }
}
