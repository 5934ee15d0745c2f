using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Random rolls on top of UnityEngine.Random: coin flips, percent chances, ranges and picks from
/// lists and weight tables.
/// </summary>
public static class RandomExtension
{
    /// <summary>
    /// True or false, each with even chance.
    /// </summary>
    public static bool Boolean()
    {
        return UnityEngine.Random.Range(0, 2) == 0;
    }

    /// <summary>
    /// True with the given percent chance: 0 or less never, 100 or more always.
    /// </summary>
    public static bool Percentage(this float percentage)
    {
        if (percentage >= 100f)
        {
            return true;
        }

        return UnityEngine.Random.Range(0f, 100f) < percentage;
    }

    /// <summary>
    /// A value from min to max, both inclusive, other than excluded.
    /// </summary>
    public static int Exclude(int min, int max, int excluded)
    {
        if (excluded < min || excluded > max)
        {
            return UnityEngine.Random.Range(min, max + 1);
        }

        // One value fewer to pick from; values from the excluded one up shift by one.
        int value = UnityEngine.Random.Range(min, max);
        if (value >= excluded)
        {
            value++;
        }

        return value;
    }

    /// <summary>
    /// A value from min (inclusive) to max (exclusive), as UnityEngine.Random.Range: 0.Range(6) gives 0..5.
    /// </summary>
    public static int Range(this int min, int max)
    {
        return UnityEngine.Random.Range(min, max);
    }

    /// <summary>
    /// One of the given values, each with even chance.
    /// </summary>
    public static float Union(params float[] values)
    {
        return values[UnityEngine.Random.Range(0, values.Length)];
    }

    /// <summary>
    /// A random index of the list (0 when it is empty).
    /// </summary>
    public static int RandomIndex<T>(this List<T> list)
    {
        return UnityEngine.Random.Range(0, list.Count);
    }

    /// <summary>
    /// A random element of the list, or the default when it is empty.
    /// </summary>
    public static T Random<T>(this List<T> list)
    {
        if (list.Count == 0)
        {
            return default(T);
        }

        return list[list.RandomIndex()];
    }

    /// <summary>
    /// A random element of the list for which except is false, or the default when every element
    /// is excepted.
    /// </summary>
    public static T RandomExcept<T>(this List<T> list, Predicate<T> except)
    {
        List<T> allowed = new List<T>(list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            if (!except(list[i]))
            {
                allowed.Add(list[i]);
            }
        }

        return allowed.Random();
    }

    /// <summary>
    /// A random index, each index as likely as its weight out of sum. Whatever the weights leave of
    /// the sum falls to the last index.
    /// </summary>
    public static int RandomIndexByWeight(this int[] weights, int sum)
    {
        int roll = UnityEngine.Random.Range(0, sum);
        int accumulated = 0;
        for (int i = 0; i < weights.Length; i++)
        {
            accumulated += weights[i];
            if (roll < accumulated)
            {
                return i;
            }
        }

        return weights.Length - 1;
    }
}
