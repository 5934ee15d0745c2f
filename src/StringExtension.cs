/*
 * String helpers for reuse-based formatting, delimiter extraction, first-occurrence replace and
 * remove, word wrapping, random string generation, substring tests and caption spacing. It also
 * edits List<string> text line by line: replacing, inserting before, removing a range of lines, or
 * removing text within a line. The FormatFast overloads share one lazily created static
 * StringBuilder, which they clear before each use.
 */
using System.Linq;
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;

public static class StringExtension
{
    static StringBuilder s_formatBuilder;
    /// <summary>
    /// Generate picks uniformly from these 65 characters.
    /// </summary>
    const string base64 = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=";
    static StringBuilder formatBuilder {
        get {
            if (s_formatBuilder == null) {
                s_formatBuilder = new StringBuilder();
            }
            return s_formatBuilder;
        }
    }

    /// <summary>
    /// Formats the string with a shared StringBuilder.
    /// </summary>
    /// <param name="format">Format.</param>
    /// <param name="o">Object.</param>
    public static string FormatFast(this string format, object o)
    {
        // Setting Length to 0 clears the previous result while keeping the allocated buffer.
        formatBuilder.Length = 0;
        formatBuilder.AppendFormat(format, o);
        return formatBuilder.ToString();
    }

    /// <summary>
    /// G# version of http://answers.unity3d.com/questions/498569/string-format-not-functioning-in-ios-build.html
    /// </summary>
    public static string FormatFast(this string format, params object[] args)
    {
        formatBuilder.Length = 0;
        formatBuilder.AppendFormat(format, args);
        return formatBuilder.ToString();
    }

    public static string IfNull(this string original, string useThis)
    {
        // Falls back for an empty string as well as for null.
        return string.IsNullOrEmpty(original) ? useThis : original;
    }

    /// <summary>
    /// Matches text between delimiters. Used primarily for text descriptions
    /// </summary>
    /// <returns>The matches.</returns>
    /// <param name="input">String input.</param>
    /// <param name="leftMatch">Left matching text.</param>
    /// <param name="rightMatch">Right matching text.</param>
    /// <param name="includePatterns">Should the left and right search text be included?</param>
    public static List<string> Matches(this string input, string leftMatch, string rightMatch, bool includePatterns = false)
    {
        List<string> found = new List<string>();
        int leftLen = leftMatch.Length;
        int rightLen = rightMatch.Length;
        int start = 0;
        int end = 0;
        int current = -1;
        // For "a[b]c[d]" with "[" and "]": current=1 and end=3 give Substring(2, 1)="b", and the
        // search resumes at 4. With includePatterns it gives Substring(1, 3)="[b]". A left match
        // with no closing match after it stops the scan.
        while ((current = input.IndexOf(leftMatch, start)) > -1)
        {
            end = input.IndexOf(rightMatch, current + leftLen);
            if (end > 0)
            {
                found.Add(input.Substring(current + (includePatterns ? 0 : leftLen), end - current + (includePatterns ? rightLen : -leftLen)));
                start = end + rightLen;
            }
            else
            {
                break;
            }
        }
        return found;
    }

    /// <summary>
    /// Find and replace the first occurence of a string
    /// </summary>
    public static string ReplaceFirst(this string input, string search, string replace)
    {
        // For example, ("a-b-c", "-", "+") returns "a+b-c". Only the first match changes.
        int index = input.IndexOf(search);
        if (index < 0)
            return input;

        // Found, now perform the replacement.
        return (input.Substring(0, index) + replace + input.Substring(index + search.Length));
    }

    public static byte[] ToBytes(this string s)
    {
        return Encoding.UTF8.GetBytes(s);
    }

    public static int CountOccurrences(this string s, char c)
    {
        int counted = 0;
        for (int i = 0; i < s.Length; i++)
        {
            // This is an exact, ordinal char comparison.
            if (s[i].Equals(c))
            {
                counted++;
            }
        }
        return counted;
    }

    public static string Wrap(this string input, int lineLength)
    {
        string[] newlines = input.Split('\n');
        // The check is strict, so a line exactly lineLength long still triggers rewrapping. When
        // rewrapping, every existing newline turns into a space and the words are packed greedily.
        if (newlines.All(line => line.Length < lineLength))
        {
            return input;
        }
        
        string[] words = input.Replace("\n", " ").Split(' ');
        StringBuilder output = new StringBuilder(input.Length);
        int currentLength = 0;

        foreach (string word in words)
        {
            // A word longer than lineLength is never split. It goes on a line of its own.
            if (currentLength != 0 && currentLength + 1 + word.Length > lineLength)
            {
                output.AppendLine().Append(word);
                currentLength = word.Length;
            }
            else
            {
                if (currentLength != 0)
                {
                    output.Append(" ");
                    currentLength++;
                }
                output.Append(word);
                currentLength += word.Length;
            }
        }
        return output.ToString();
    }

    public static void ReplaceWithLine(this List<string> lines, string searchedLine, string replacedLine, bool findAll = false)
    {
        for (int l = 0; l < lines.Count; l++)
        {
            if (lines[l].Contains(searchedLine))
            {
                // The whole matching line is replaced, not just the matched text.
                lines[l] = replacedLine;
                if (!findAll)
                {
                    break;
                }
            }
        }
    }
    
    public static void InsertBefore(this List<string> lines, string searchedElement, string insertElement)
    {
        bool found = false;
        // The search runs from the end, so the last line containing the element is the anchor.
        int l = lines.Count - 1;
        while (l >= 0 && !found)
        {
            if (lines[l].Contains(searchedElement))
            {
                found = true;
            }
            else
            {
                l--;
            }
        }
        if (!found)
        {
            Debug.LogError("InsertBefore: element not found: " + searchedElement);
        }
        else
        {
            string[] newLines = insertElement.Split('\n');
            for (int l2 = 0; l2 < newLines.Length; l2++)
            {
                // Each piece goes in at l + l2, so the pieces keep their order ahead of the
                // anchor. For example, [A,B,C] with anchor "B" and "x\ny" becomes [A,x,y,B,C].
                lines.Insert(l + l2, newLines[l2]);
            }
        }
    }

    public static void RemoveBetween(this List<string> lines, string start, string end)
    {
        bool foundStart = false;
        bool foundEnd = false;
        int s = 0;
        int e = 0;
        for (int l = 0; l < lines.Count && (!foundEnd || !foundStart); l++)
        {
            // The start test comes first, so a later line that matches start again moves s
            // forward. An end match counts only after a start has been seen.
            if (lines[l].Contains(start))
            {
                foundStart = true;
                s = l;
            }
            else if (foundStart && lines[l].Contains(end))
            {
                foundEnd = true;
                e = l;
            }
        }
        if (foundEnd && foundStart)
        {
            // Removes the start and end lines inclusive. For example, s=2 and e=4 removes three
            // lines.
            lines.RemoveRange(s, e - s + 1);
        }
        else
        {
            Debug.Log("Unable to find element: " + start + " " + end);
        }
    }

    public static void RemoveFromLine(this List<string> lines, string removeElement, bool findAll = false)
    {
        for (int l = 0; l < lines.Count; l++)
        {
            if (lines[l].Contains(removeElement))
            {
                // Splitting on the element and joining with nothing removes every occurrence
                // within that one line.
                string[] toDelete = lines[l].Split(new string[]{ removeElement }, System.StringSplitOptions.RemoveEmptyEntries);
                lines[l] = string.Join(string.Empty, toDelete);
                if (!findAll)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Generate a random string of the given length from the base64 characters
    /// </summary>
    /// <param name="length">String length.</param>
    public static string Generate(int length) {
        StringBuilder _sb = new StringBuilder(length);
        for (int c = 0; c < length; c++)
        {
            _sb.Append(base64[UnityEngine.Random.Range(0, base64.Length)]);
        }
        return _sb.ToString();
    }

    /// <summary>
    /// Generates a random Unicode string with the specified length.
    /// </summary>
    public static string GenerateUnicode(int length){
        // Two bytes per character, low byte first, as Encoding.Unicode's little-endian UTF-16
        // expects.
        byte[] _Buffer = new byte[length * 2];
        System.Random _random = new System.Random();
        for (int i = 0; i < (length * 2); i += 2) {
            int randchar = _random.Next(55295);
            _Buffer[i + 1] = (byte)((randchar & 65280) >> 8);
            _Buffer[i] = (byte)(randchar & 255);
        }
        return System.Text.Encoding.Unicode.GetString(_Buffer);
    }

    public static bool ContainsFast(this string source, string match, bool ignoreCase = false) {
        // An empty match is found at index 0, so it always counts as contained.
        return source.IndexOf(match, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) >= 0;
    }
    /// <summary>
    /// Contains All of the search strings
    /// </summary>
    public static bool ContainsAll(this string haystack, bool ignoreCase = false, params string[] needles)
    {
        for (int i = 0, Length = needles.Length; i < Length; i++)
        {
            // With no needles this returns true even for a null haystack. With any needle, a null
            // or empty haystack returns false.
            if (string.IsNullOrEmpty(haystack) || !haystack.ContainsFast(needles[i], ignoreCase))
                return false;
        }

        return true;
    }
    /// <summary>
    /// Contains any of the array of possible matches.
    /// </summary>
    public static bool ContainsAny(this string haystack, bool ignoreCase = false, params string[] needles)
    {
        for (int i = 0, Length = needles.Length; i < Length; i++)
        {
            // With no needles this returns false.
            if (haystack.ContainsFast(needles[i], ignoreCase))
                return true;
        }

        return false;
    }


    /// <summary>
    /// Returns an approximate number of words
    /// </summary>
    public static int WordCount(this string text)
    {
        //  Split by space, dropping empty entries
        return text.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).Length;
    }

    /// <summary>
    /// Allows cameCase strings to gain spaces, like for UI headers
    /// </summary>
    public static string AddSpacesToColumnName(this string columnCaption)
    {
        if (String.IsNullOrEmpty(columnCaption) || columnCaption.Length < 2)
        {
            return columnCaption;
        }

        var sb = new StringBuilder(columnCaption.Length * 2);
        sb.Append(columnCaption[0]);
        int idx = 1;

        for (idx = 1; idx < columnCaption.Length; idx++)
        {
            // A space goes before an uppercase letter only when the previous char is not
            // uppercase, so "playerName" becomes "player Name" and "myURL" becomes "my URL".
            if (Char.IsUpper(columnCaption[idx]) && !Char.IsUpper(columnCaption[idx - 1]))
            {
                sb.Append(' ');
            }
            sb.Append(columnCaption[idx]);
        }

        return sb.ToString();

    }

    /// <summary>
    /// Removes the first instance of the text in string.
    /// </summary>
    public static string Remove(this string input, string removeme)
    {
        int findme = input.IndexOf(removeme);
        if (findme == -1)
        {
            return input;
        }
        // The string.Remove(int, int) instance method does the cut. Only the first occurrence
        // goes.
        return input.Remove(findme, removeme.Length);
    }

    /// <summary>
    /// Replaces illegal characters in given string with underscores
    /// </summary>
    /// <param name="s">string to convert</param>
    public static string RemoveIllegalCharacters(this string s) {
        string legalChars = string.Empty;
        
        foreach (char c in s) {
            //COMPARE EACH ONE.
            if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z')) //is legal.
            {
                legalChars += c;
            }//end if
            else {
                legalChars += '_';//not legal
            }//end else
        }
        return legalChars;
    }

    /// <summary>
    /// Returns string array value in a single string with return characters
    /// </summary>
    /// <param name="s">CSV array of string items</param>
    public static string ToStringArray(this string[] s) {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < s.Length; i++) {
            // Every element, including the last, ends with a newline.
            sb.AppendLine(s[i]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Returns sub string between 2 other sub string delimiters
    /// </summary>
    public static string Between(this string s, string leftDelimiter, string rightDelimiter) {
        // A missing left delimiter gives IndexOf -1, so pos1 is less than leftDelimiter.Length and
        // the result is empty. For "a(b)c" with "(" and ")": pos1=2, pos2=3, giving "b".
        int pos1 = s.IndexOf(leftDelimiter) + leftDelimiter.Length;
        int pos2 = pos1 < leftDelimiter.Length ? -1 : s.IndexOf(rightDelimiter, pos1);
        return pos2 < 0 ? string.Empty : s.Substring(pos1, pos2 - pos1);
    }

    /// <summary>
    /// Returns a string with the first character lowercase
    /// </summary>
    public static string ToLowerFirstChar(this string s) {
        // Reads s[0], so the string needs at least one character.
        return Char.ToLowerInvariant(s[0]) + s.Substring(1);
    }
}
