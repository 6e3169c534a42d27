// Stand-in for the PlayerPrefsX helper the scripts use (global namespace): an int array saved
// through PlayerPrefs as one comma-separated string.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
        return true;
    }

    /// <summary>
    /// The saved array, or defaultSize copies of defaultValue when none is saved.
    /// </summary>
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            int[] defaults = new int[defaultSize];
            for (int i = 0; i < defaultSize; i++)
            {
                defaults[i] = defaultValue;
            }
            return defaults;
        }
        string saved = PlayerPrefs.GetString(key);
        return saved.Length == 0 ? new int[0] : Array.ConvertAll(saved.Split(','), int.Parse);
    }
}
