/*
 * Flag values: Serializing is implicitly 1 and Deserializing 2, so Always is their union 3, and
 * DefaultValue is 4.
 */
using System;

[System.Flags()]
public enum JsonIgnoreWhen : int
{
    Never = 0,
    Serializing,
    Deserializing,
    Always = Serializing | Deserializing,
    DefaultValue = 4,
}
