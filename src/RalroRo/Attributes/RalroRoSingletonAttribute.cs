/*
 * Class-only attribute of singleton options: three flags that default to false, plus a prefab name
 * string.
 */
using System;

namespace RalroRo.Attributes
{
    [AttributeUsage(System.AttributeTargets.Class)]
    public class RalroRoSingletonAttribute : Attribute
    {
        public bool DontCreateNew = false;
        public bool DontDestroyOnLoad = false;
        public bool LoadFromPrefab = false;
        public string PrefabName;
    }
}
