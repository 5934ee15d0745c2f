/*
 * A component pool whose items are RuntimeRawImage components.
 */
using UnityEngine;

public class RuntimeRawImagePool : ComponentPool<UnityEngine.UI.RuntimeRawImage> { }
