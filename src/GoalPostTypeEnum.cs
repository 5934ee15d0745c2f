/// <summary>
/// Goal post positions as enum values: left, right and up.
/// </summary>
public enum GoalPostTypeEnum
{
    Left,
    Right,
    Up
}
