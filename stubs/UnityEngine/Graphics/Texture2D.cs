// Stand-in for the Unity engine: UnityEngine.Texture2D, a blank placeholder that holds its size, format and the
// native texture it wraps.
using System;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        private static Texture2D s_BlackTexture;
        private IntPtr m_NativeTexture;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            mipmapCount = mipChain ? 1 + (int)Math.Floor(Math.Log(Math.Max(Math.Max(width, height), 1), 2)) : 1;
        }

        public TextureFormat format { get; private set; }
        public int mipmapCount { get; private set; }

        /// <summary>A 4x4 black texture, made once.</summary>
        public static Texture2D blackTexture => s_BlackTexture != null ? s_BlackTexture : (s_BlackTexture = new Texture2D(4, 4) { name = "BlackTexture" });

        /// <summary>Wraps a texture made outside the engine (a native GL id).</summary>
        public static Texture2D CreateExternalTexture(int width, int height, TextureFormat format, bool mipChain, bool linear, IntPtr nativeTex)
        {
            Texture2D texture = new Texture2D(width, height, format, mipChain);
            texture.m_NativeTexture = nativeTex;
            return texture;
        }

        public void UpdateExternalTexture(IntPtr nativeTex)
        {
            m_NativeTexture = nativeTex;
        }

        public IntPtr GetNativeTexturePtr()
        {
            return m_NativeTexture;
        }
    }
}
