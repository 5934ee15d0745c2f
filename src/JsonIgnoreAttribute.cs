using System;

/// <summary>
/// Keeps a member out of the project's JSON: when writing, when reading, both (Always), or when
/// writing a value equal to its type's default (DefaultValue). Never leaves the member in.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class JsonIgnoreAttribute : Attribute
{
    public readonly JsonIgnoreWhen When;

    public JsonIgnoreAttribute(JsonIgnoreWhen when)
    {
        When = when;
    }
}
