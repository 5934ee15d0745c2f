/// <summary>
/// Single callback an implementer receives when a panel becomes invisible.
/// </summary>
public interface IPanelBecameInvisible
{
    void PanelBecameInisible();
}
