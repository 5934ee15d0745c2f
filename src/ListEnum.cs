/*
 * Plain attribute for fields or properties that stores a key enum Type.
 */
using System;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class ListEnum : Attribute
{
	public Type KeyEnum;

	public ListEnum(Type T)
	{
		KeyEnum = T;
	}
}
