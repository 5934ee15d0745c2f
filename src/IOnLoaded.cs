/*
 * Callback contract notifying an implementer through OnLoaded.
 */
using UnityEngine;

public interface IOnLoaded
{
    void OnLoaded();
}
