/// <summary>
/// Merges two arrays of any element type into one result array.
/// </summary>
public interface IOnMerge
{
    T[] Merge<T>(T[] a, T[] b);
}
