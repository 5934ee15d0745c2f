/*
 * Each method returns a new vector built from the one it is called on. Vector3 and Vector2 are
 * structs, so that vector is not changed and the result must be assigned, as in transform.position
 * = transform.position.SetY(0f).
 */
using UnityEngine;

/// <summary>
/// Copies of a vector with one component set or moved, for one-line position and size updates.
/// </summary>
public static class VectorExtension
{
    public static Vector3 SetX(this Vector3 vector, float x)
    {
        return new Vector3(x, vector.y, vector.z);
    }

    public static Vector3 SetY(this Vector3 vector, float y)
    {
        return new Vector3(vector.x, y, vector.z);
    }

    public static Vector3 SetZ(this Vector3 vector, float z)
    {
        return new Vector3(vector.x, vector.y, z);
    }

    /// <summary>
    /// The Add methods offset a component rather than replace it: (1, 2, 3).AddX(0.5f) gives (1.5,
    /// 2, 3), where SetX(0.5f) would give (0.5, 2, 3).
    /// </summary>
    public static Vector3 AddX(this Vector3 vector, float x)
    {
        return new Vector3(vector.x + x, vector.y, vector.z);
    }

    public static Vector3 AddY(this Vector3 vector, float y)
    {
        return new Vector3(vector.x, vector.y + y, vector.z);
    }

    public static Vector3 AddZ(this Vector3 vector, float z)
    {
        return new Vector3(vector.x, vector.y, vector.z + z);
    }

    public static Vector2 SetY(this Vector2 vector, float y)
    {
        return new Vector2(vector.x, y);
    }
}
