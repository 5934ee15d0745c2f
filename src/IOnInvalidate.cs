/*
 * Callback contract notifying an implementer through OnInvalidate.
 */
using UnityEngine;

public interface IOnInvalidate
{
     void OnInvalidate();
}
