/*
 * Serializable empty subclass of RalroRoBundle that adds no members of its own.
 */
using UnityEngine;

[System.Serializable]
public class AudioManagerBundle : RalroRoBundle
{
}
