/*
 * A serializable AnimationEntry subtype with no members of its own, used for the player's
 * animation fields.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerAnimationEntry : AnimationEntry
{
}
