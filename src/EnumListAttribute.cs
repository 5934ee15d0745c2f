/*
 * Unity property attribute recording the enum Type supplied at construction.
 */
using System;
using UnityEngine;

public class EnumListAttribute : PropertyAttribute
{
	public readonly Type Enum;

	public EnumListAttribute(Type E)
	{
		Enum = E;
	}
}
