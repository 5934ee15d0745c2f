/*
 * Marker attribute with no data, limited by AttributeUsage to classes.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Class)]
public class JsonMethodAttribute : Attribute
{
}
