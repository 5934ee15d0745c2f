using System;

/// <summary>
/// Marks a saved class whose copies are deep: its *Extension class gives DeepClone and Cast that
/// copy every saved member, nested objects included.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class DeepCloneAttribute : Attribute
{
}
