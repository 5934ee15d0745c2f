/*
 * Declares a BaseBehaviour subclass that adds no members of its own.
 */
using UnityEngine;

public class StrikerBehaviour : BaseBehaviour
{
}
