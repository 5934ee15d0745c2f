/*
 * Contract for objects that render themselves as a JSON string.
 */
using UnityEngine;
public interface IJson<T> {

    string ToJson();
}
