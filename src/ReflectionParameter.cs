using System;
using System.Globalization;
using RalroRo.Extensions;

/// <summary>
/// One serialized argument of a ReflectionCall: its type name and its value as text.
/// </summary>
[Serializable]
public class ReflectionParameter
{
    public string InternalTypeName;
    public string Value;

    /// <summary>
    /// The value converted to the parameter's type.
    /// </summary>
    public object GetCurrentParam
    {
        get
        {
            Type type = ReflectionExtension.GetCachedType(InternalTypeName);
            return type.IsEnum ? Enum.Parse(type, Value) : Convert.ChangeType(Value, type, CultureInfo.InvariantCulture);
        }
    }
}
