using System;

namespace RalroRo.Utils
{
    /// <summary>
    /// Describes a settings asset: BuildTargetDependent ones have an asset per build target.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ScriptableObjectAttribute : Attribute
    {
        public bool BuildTargetDependent;
    }
}
