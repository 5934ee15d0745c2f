/*
 * Unity property attribute holding a member name plus one value or several values.
 */
using UnityEngine;

public class HideConditionalAttribute : PropertyAttribute
{
    public string Name;
    public object Value;
    public object[] Values = new object[] {};
}
