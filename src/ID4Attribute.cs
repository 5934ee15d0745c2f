/*
 * Unity property attribute whose only data is a settable BaseType.
 */
using System;
using UnityEngine;

public class ID4Attribute : PropertyAttribute
{
    public Type BaseType;
}
