/*
 * A RalroRoBehaviour subclass that declares no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class RuntimeRawImageSwitcher : RalroRoBehaviour {
}
