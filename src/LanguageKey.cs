using System;

/// <summary>
/// A text key kept in data (team, ball, shop and achievement names); Value, or the key used as a
/// string, is its text in the current language.
/// </summary>
[Serializable]
public class LanguageKey
{
    public string Key;

    public LanguageKey(string key)
    {
        Key = key;
    }

    public string Value
    {
        get { return LanguageManager.Get(Key); }
    }

    public static implicit operator string(LanguageKey languageKey)
    {
        return languageKey.Value;
    }
}
