using System;
using UnityEngine;

public interface IFastTexture2DFactory {

    void CreateFastTexture2D(string path, int uuid, bool resize, int width, int height);
    void CleanupFastTexture(IntPtr id);
}
