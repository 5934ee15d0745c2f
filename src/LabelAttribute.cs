/*
 * Unity property attribute carrying a display name string and a tooltip string.
 */
using UnityEngine;

public class LabelAttribute : PropertyAttribute
{
    public string Name;
    public string Tooltip;
}
