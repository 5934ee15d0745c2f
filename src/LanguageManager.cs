using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts in the device's language, read from the Language_&lt;language&gt; asset; a
/// language with no asset gets the English texts. The language is checked on every call, so the
/// texts follow a change of the device language.
/// </summary>
public static class LanguageManager
{
    private const string ASSET_PREFIX = "Language_";

    private static SystemLanguage language;
    private static Dictionary<string, string> texts;

    /// <summary>
    /// The text of the key in the current language, or the key itself when it has no text.
    /// </summary>
    public static string Get(string key)
    {
        string text;
        return Texts.TryGetValue(key, out text) ? text : key;
    }

    /// <summary>
    /// The text of the key with {0}, {1}... replaced by the arguments.
    /// </summary>
    public static string GetFormat(string key, params object[] args)
    {
        return string.Format(Get(key), args);
    }

    private static Dictionary<string, string> Texts
    {
        get
        {
            if (texts == null || language != Application.systemLanguage)
            {
                language = Application.systemLanguage;
                LanguageTexts asset = Resources.Load<LanguageTexts>(ASSET_PREFIX + language)
                    ?? Resources.Load<LanguageTexts>(ASSET_PREFIX + SystemLanguage.English);
                texts = asset.Texts;
            }
            return texts;
        }
    }
}
