/*
 * Declares an empty component with no fields, methods or behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class Prepare : MonoBehaviour {}
