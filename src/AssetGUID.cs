/*
 * Wraps one asset GUID string in a serializable struct so Unity can store it.
 */
using UnityEngine;

[System.Serializable]
public struct AssetGUID
{
    public string GUID;
}
