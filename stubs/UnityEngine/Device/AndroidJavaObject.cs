// Stand-in for the Unity engine: UnityEngine.AndroidJavaObject, a handle on a Java object. There is no Java here:
// every call is logged and answers the default of its type, but a Java object result, which the device always gives,
// answers a new handle standing for it. The Java side's answers come back the engine's way, as a SendMessage that
// the player's `message` command sends.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args) : this(className)
        {
            Debug.Log("[AndroidJava] new " + className + "(" + Describe(args) + ")");
        }

        internal AndroidJavaObject(string className, bool quiet) : this(className)
        {
        }

        private AndroidJavaObject(string className)
        {
            m_ClassName = className;
        }

        /// <summary>The Java class (or, for a returned object, where it came from).</summary>
        public string className => m_ClassName;

        public void Call(string methodName, params object[] args)
        {
            Log("Call", methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Log("Call", methodName, args);
            return Answer<T>(methodName + "()");
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Log("CallStatic", methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Log("CallStatic", methodName, args);
            return Answer<T>(methodName + "()");
        }

        public T GetStatic<T>(string fieldName)
        {
            Debug.Log("[AndroidJava] " + m_ClassName + " GetStatic " + fieldName);
            return Answer<T>(fieldName);
        }

        public void Dispose()
        {
        }

        public override string ToString()
        {
            return m_ClassName;
        }

        private void Log(string kind, string methodName, object[] args)
        {
            Debug.Log("[AndroidJava] " + m_ClassName + " " + kind + " " + methodName + "(" + Describe(args) + ")");
        }

        private T Answer<T>(string member)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(m_ClassName + "." + member, true);
            }
            return default(T);
        }

        private static string Describe(object[] args)
        {
            if (args == null)
            {
                return string.Empty;
            }
            return string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : a == null ? "null" : a.ToString()));
        }
    }
}
