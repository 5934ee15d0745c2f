/*
 * Marker attribute with no data, allowed by AttributeUsage only on fields.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
public class SerializeEditorFieldAttribute : Attribute
{
}
