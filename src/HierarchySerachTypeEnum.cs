/// <summary>
/// Enum used for how a certain component needs to be acquired.
/// </summary>
public enum HierarchySerachTypeEnum
{
    /// <summary>
    /// Keep new entries at the end so stored integer values still match.
    /// </summary>
    GetComponentsInChildren,
    GetComponentInChildren,
    GetComponent,
    GetComponents,
    GetComponentInParent,
    GetComponentsInParent,
    Parent,
    Recursive
}
