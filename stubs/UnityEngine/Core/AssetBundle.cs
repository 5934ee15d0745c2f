// Stand-in for the Unity engine: UnityEngine.AssetBundle. The art is not here: every asset a bundle gives is a blank
// placeholder named by the path it was asked for.
namespace UnityEngine
{
    public class AssetBundle : Object
    {
        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            return new AssetBundle();
        }

        /// <summary>A blank texture or clip; null for any other type.</summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            if (typeof(T).IsAssignableFrom(typeof(Texture2D)))
            {
                return new Texture2D(2, 2) { name = name } as T;
            }
            return typeof(T) == typeof(AudioClip) ? AudioClip.Create(name, 0, 1, 44100, false) as T : null;
        }
    }
}
