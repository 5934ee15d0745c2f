/// <summary>
/// Chooses automatic, forced 2D or forced 3D panning for audio.
/// </summary>
public enum AudioPan
{
    Auto,
    Force2D,
    Force3D
}
