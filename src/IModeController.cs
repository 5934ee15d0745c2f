/// <summary>
/// Contract for a controller notified on activation, deactivation and shot end.
/// </summary>
public interface IModeController
{
    void OnActivateController();
    void OnDeactivateController();
    void OnBallShootedEnd();
}
