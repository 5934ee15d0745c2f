using ActionManagment;

/// <summary>
/// The callback interface provided for certain despawning functions. 
/// </summary>
public interface IDespawn
{
    /// <summary>
    /// The default for safe is fixed at each call site, so changing it needs callers rebuilt.
    /// </summary>
    void Despawn(bool safe = false);
}
