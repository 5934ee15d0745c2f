/*
 * Assignment helpers for property setters. Each one writes the new value only when it differs from
 * the current one and returns whether it wrote, so callers can mark a graphic dirty only on a real
 * change.
 */
using UnityEngine;

static class SetPropertyUtility
{
    public static bool SetColor(ref Color currentValue, Color newValue)
    {
        // Compares the four channels exactly, with no tolerance.
        if (currentValue.r == newValue.r && currentValue.g == newValue.g && currentValue.b == newValue.b && currentValue.a == newValue.a)
            return false;

        currentValue = newValue;
        return true;
    }

    public static bool SetStruct<T>(ref T currentValue, T newValue) where T : struct
    {
        if (currentValue.Equals(newValue))
            return false;

        currentValue = newValue;
        return true;
    }

    public static bool SetClass<T>(ref T currentValue, T newValue) where T : class
    {
        // Two nulls count as equal; otherwise equality is decided by the current value's Equals.
        if ((currentValue == null && newValue == null) || (currentValue != null && currentValue.Equals(newValue)))
            return false;

        currentValue = newValue;
        return true;
    }
}
