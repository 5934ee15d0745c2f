/*
 * Receives 2D collision-enter events forwarded as Collision2D data.
 */
using UnityEngine;

public interface ICollisionHelper
{
    void OnCollisionHelperEnter2D(Collision2D col);
}
