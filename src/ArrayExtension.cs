using System;
using System.Collections.Generic;

/// <summary>
/// Array and list helpers: swapping, searching, picking the best element and projecting a list
/// into an array.
/// </summary>
public static class ArrayExtension
{
    /// <summary>
    /// Exchanges the elements at the two indices.
    /// </summary>
    public static void Swap<T>(T[] array, int first, int second)
    {
        T temp = array[first];
        array[first] = array[second];
        array[second] = temp;
    }

    /// <summary>
    /// The first element that matches, or the default when none does.
    /// </summary>
    public static T Find<T>(this T[] array, Predicate<T> match)
    {
        return array.Find(match, 0);
    }

    /// <summary>
    /// The first element from start on that matches, or the default when none does.
    /// </summary>
    public static T Find<T>(this T[] array, Predicate<T> match, int start)
    {
        for (int i = start; i < array.Length; i++)
        {
            if (match(array[i]))
            {
                return array[i];
            }
        }

        return default(T);
    }

    /// <summary>
    /// The index of the element with the largest value (the first one on a tie), or -1 when the
    /// array is empty.
    /// </summary>
    public static int MaxIndex<T>(this T[] array, Func<T, float> value)
    {
        int maxIndex = -1;
        float max = float.MinValue;
        for (int i = 0; i < array.Length; i++)
        {
            float current = value(array[i]);
            if (maxIndex == -1 || current > max)
            {
                maxIndex = i;
                max = current;
            }
        }

        return maxIndex;
    }

    /// <summary>
    /// A copy of the array in a random order; the array itself is left as it is.
    /// </summary>
    public static T[] Randomize<T>(this T[] array)
    {
        T[] result = (T[])array.Clone();
        for (int i = result.Length - 1; i > 0; i--)
        {
            Swap(result, i, UnityEngine.Random.Range(0, i + 1));
        }

        return result;
    }

    /// <summary>
    /// The indices of every element that matches, in order.
    /// </summary>
    public static List<int> FindAllIndex<T>(this List<T> list, Predicate<T> match)
    {
        List<int> indices = new List<int>();
        for (int i = 0; i < list.Count; i++)
        {
            if (match(list[i]))
            {
                indices.Add(i);
            }
        }

        return indices;
    }

    /// <summary>
    /// A new array holding the selector's result for each element of the list.
    /// </summary>
    public static TOut[] SelectArray<TIn, TOut>(this List<TIn> list, Func<TIn, TOut> selector)
    {
        TOut[] result = new TOut[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            result[i] = selector(list[i]);
        }

        return result;
    }
}
