/*
 * Base for mode controllers: activating one starts the ball's rotation, and the other hooks do
 * nothing unless overridden.
 */
using UnityEngine;

public class BaseGameModeController<T> : BaseSingleton<T>, IModeController where T: BaseGameModeController<T>
{
    public virtual void OnActivateController()
    {
        Ball.Instance.StartRotation();
    }

    public virtual void OnDeactivateController()
    {
    }

    public virtual void OnBallShootedEnd()
    {
    }
}
