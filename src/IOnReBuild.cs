/*
 * Callback contract notifying an implementer through OnReBuild.
 */
using UnityEngine;

public interface IOnReBuild
{
    void OnReBuild();
}
