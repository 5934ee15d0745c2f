/// <summary>
/// An index that runs over a count of items and wraps around at the end.
/// </summary>
public struct LoopingIndex
{
    public int Index;
    public int Count;
}
