/// <summary>
/// Single callback an implementer receives when a panel becomes visible.
/// </summary>
public interface IPanelBecameVisible
{
    void PanelBecameVisible();
}
