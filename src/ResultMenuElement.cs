using UnityEngine;

/// <summary>
/// Has no fields or methods; it only marks the latest-result block of the legacy menu.
/// </summary>
public class ResultMenuElement : MonoBehaviour
{
}
