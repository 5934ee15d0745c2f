using UnityEngine;

/// <summary>
/// Fixed set of Capacity components of type T under this object: the ones already among its
/// children first, then copies of Prefab.
/// </summary>
public class ComponentPool<T> : RalroRoBehaviour where T : Component
{
    public T Prefab;
    public int Capacity;
    public T[] Container = new T[0];

    /// <summary>
    /// Fills Container with Capacity components.
    /// </summary>
    public void Init()
    {
        T[] found = GetComponentsInChildren<T>(true);
        Container = new T[Capacity];
        for (int i = 0; i < Capacity; i++)
            Container[i] = i < found.Length ? found[i] : Instantiate(Prefab, transform);
    }
}
