/// <summary>
/// Enum used for how the search filter functionality needs to be found
/// </summary>
public enum HierarchyFilterTypeEnum
{
    /// <summary>
    /// None is the zero value and is what an unset filter field holds.
    /// </summary>
    None,
    FieldName,
    Pattern,
    Name,
    Contains,
    SpecCharExcluded
}
