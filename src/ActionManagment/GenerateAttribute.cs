using System;

namespace ActionManagment
{
    /// <summary>
    /// Marks a job member as a parameter of the generated register methods, in the given order.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class GenerateAttribute : Attribute
    {
        public GenerateAttribute(int order)
        {
        }
    }
}
