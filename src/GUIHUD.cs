using UnityEngine;

/// <summary>
/// This class declares no members; everything comes from RalroRoSingleton&lt;GUIHUD&gt;.
/// </summary>
public class GUIHUD :RalroRoSingleton<GUIHUD>
{
}
