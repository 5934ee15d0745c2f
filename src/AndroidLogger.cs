/*
 * Declares an empty class with no members.
 */
using UnityEngine.UI;
using UnityEngine;

public class AndroidLogger
{
}
