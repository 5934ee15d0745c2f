/// <summary>
/// Enum used for pattern matching functionality
/// </summary>
public enum HierarchyPatternMachTypeEnum
{
    /// <summary>
    /// All is the zero value, so an unset match type means All.
    /// </summary>
    All,
    Any
}
