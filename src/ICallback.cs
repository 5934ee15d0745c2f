/*
 * Callback contract with a plain overload and one taking a 2D collision.
 */
using UnityEngine;

public interface ICallback
{
    void Callback();
    void Callback(Collision2D col);
}
