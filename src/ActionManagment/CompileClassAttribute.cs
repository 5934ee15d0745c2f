using System;

namespace ActionManagment
{
    /// <summary>
    /// Marks a job class for the worker generator: the worker's name, the loop it runs in, and
    /// whether a scaled and an unscaled worker are made of it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class CompileClassAttribute : Attribute
    {
        public CompileClassAttribute(string workerName, InvokeTypeEnum invokeType, bool scaledPair = false)
        {
        }
    }
}
