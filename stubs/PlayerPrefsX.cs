// Replacement for the PlayerPrefsX array helper (not the helper itself): int and string arrays kept in
// PlayerPrefs as one string each.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    // Ends every string element, so that empty strings survive a save.
    const char End = '\u001F';

    public static void SetIntArray(string key, int[] intArray) => PlayerPrefs.SetString(key, string.Join(",", intArray));

    public static int[] GetIntArray(string key)
    {
        string saved = PlayerPrefs.GetString(key);
        return saved == "" ? new int[0] : Array.ConvertAll(saved.Split(','), int.Parse);
    }

    public static void SetStringArray(string key, string[] stringArray) =>
        PlayerPrefs.SetString(key, string.Concat(stringArray.Select(s => s + End)));

    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
        var parts = PlayerPrefs.GetString(key).Split(End);
        return parts.Take(parts.Length - 1).ToArray();
    }
}
