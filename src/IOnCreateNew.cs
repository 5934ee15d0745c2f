/*
 * Callback contract notifying an implementer through OnCreateNew.
 */
using UnityEngine;

public interface IOnCreateNew
{
    void OnCreateNew();
}
