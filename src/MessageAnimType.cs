/// <summary>
/// Three message animation styles: fly away, pop and hit.
/// </summary>
public enum MessageAnimType
{
    FlyAway,
    Pop,
    Hit
}
