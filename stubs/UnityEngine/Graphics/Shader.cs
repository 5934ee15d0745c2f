// Stand-in for the Unity engine: UnityEngine.Shader, a named placeholder, and the global shader values the game sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, Vector4> s_GlobalVectors = new Dictionary<string, Vector4>();

        private Shader(string name)
        {
            this.name = name;
        }

        /// <summary>There are no shader files here: every name finds its own placeholder.</summary>
        public static Shader Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            if (!s_Shaders.TryGetValue(name, out Shader shader) || shader == null)
            {
                shader = new Shader(name);
                s_Shaders[name] = shader;
            }
            return shader;
        }

        public static void SetGlobalVector(string name, Vector4 value)
        {
            s_GlobalVectors[name] = value;
        }

        internal static void Reset()
        {
            s_GlobalVectors.Clear();
        }
    }
}
