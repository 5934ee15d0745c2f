/*
 * Callback contract notifying an implementer through OnSave.
 */
using UnityEngine;

public interface IOnSave
{
    void OnSave();
}
