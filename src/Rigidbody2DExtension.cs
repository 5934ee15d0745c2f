/*
 * Pushes a 2D rigidbody away from an explosion point with a force that falls off linearly with
 * distance.
 */
using UnityEngine;

public static class Rigidbody2DExtension
{
    public static void AddExplosionForce(this Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius)
    {
        // Uses the body's own position as the point being pushed.
        AddExplosionForce(body, body.transform.position, explosionForce, explosionPosition, explosionRadius);
    }

    public static void AddExplosionForce(this Rigidbody2D body, Vector3 targetPosition, float explosionForce, Vector3 explosionPosition, float explosionRadius)
    {
        var dir = (targetPosition - explosionPosition);
        // Linear falloff: with radius 4 and distance 1 the factor is 0.75. Beyond the radius it
        // is 0.
        float wearoff = Mathf.Max(0f, 1 - dir.magnitude / explosionRadius);
        // The force points from the explosion toward the target. The Vector3 converts to a
        // Vector2, dropping z.
        body.AddForce((dir.normalized * explosionForce * wearoff));
    }
}
