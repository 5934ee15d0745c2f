using System;

/// <summary>
/// Marks a pooled behaviour that has a pool holder and pooled-object pair (its *PoolHelper.cs).
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class CreatePoolAttribute : Attribute
{
}
