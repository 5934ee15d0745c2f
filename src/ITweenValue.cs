/*
 * Tween target that receives a float progress value, with duration and timing options and a
 * finished callback.
 */
using UnityEngine;

public interface ITweenValue
{
    void TweenValue(float floatPercentage);
    bool ignoreTimeScale { get; }
    float duration { get;}
    bool late {get;} 
    bool ValidTarget();
    void Finished();
}
