using System;

/// <summary>
/// Marks a method that the editor offers as a button on the component.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class RalroRoEditorAttribute : Attribute
{
}
