/*
 * Plays the impact sound for 2D collisions faster than the threshold, at most once per RepeatTime.
 */
using UnityEngine;

public class CollisionSound : MonoBehaviour
{
    public SoundEntry ImpactSound;
    public float ImpactTreshold;
    public float RepeatTime;
    private float LastTime;

    public void OnCollisionEnter2D(Collision2D col)
    {
        if (ImpactSound.Enabled && LastTime + RepeatTime < Time.time)
            if (ImpactTreshold < col.relativeVelocity.magnitude)
            {
                AudioManager.PlaySound(ImpactSound.Name, this.transform);
                // Only played sounds restart the cooldown; slow hits never delay the next one.
                LastTime = Time.time;
            }
    }
}
