using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The texts of one language, by key: the asset Language_&lt;language&gt; that LanguageManager reads.
/// </summary>
public class LanguageTexts : ScriptableObject
{
    public Dictionary<string, string> Texts = new Dictionary<string, string>();
}
