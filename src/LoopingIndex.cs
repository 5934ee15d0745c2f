/// <summary>
/// A value type that declares no fields, properties or methods.
/// </summary>
public struct LoopingIndex
{
}
