/*
 * Gathers small helpers: logging to the Unity console with an optional echo to the screen through
 * Main, setting the game time scale, checking and filtering player names, testing names against a
 * word table, and formatting prices and Unix times.
 */
using UnityEngine;

public static class LUtil
{
    public enum LogType
    {
        Normal,
    }

    public static void Log(string msg)
    {
        Debug.Log(msg);
    }

    /// <summary>
    /// type is accepted but does not change the output.
    /// </summary>
    public static void Log(string msg, LogType type)
    {
        Debug.Log(msg);
    }

    public static void Log(string msg, LogType type, bool toScreen)
    {
        Debug.Log(msg);
        if (toScreen)
        {
            Main.LogToScreen(msg);
        }
    }

    public static void LogWarning(string msg, bool toScreen = false)
    {
        Debug.LogWarning(msg);
        if (toScreen)
        {
            Main.LogToScreen(msg);
        }
    }

    public static void LogError(string msg)
    {
        Debug.LogError(msg);
    }

    public static void TimeSpeed(float speed)
    {
        Time.timeScale = speed;
    }

    public static void UseVariable(object o)
    {
    }

    /// <summary>
    /// Counts ASCII characters as 1 and all other characters as 2, then returns 1 if the count is
    /// over max, -1 if it is under min, and 0 otherwise. For example, two ASCII letters and one
    /// non-ASCII character count 4, so with min 2 and max 3 the result is 1.
    /// </summary>
    public static int CheckNameLen(string name, uint min, uint max)
    {
        uint len = 0;
        foreach (char ch in name)
        {
            len += ch < 0x80 ? 1u : 2u;
        }
        // max is checked first, so if min is greater than max, an over-length name still returns
        // 1.
        return len > max ? 1 : len < min ? -1 : 0;
    }

    /// <summary>
    /// Keeps only letters and digits, writes the filtered text back into name, and returns false if
    /// anything was removed; "a b" becomes "ab" and the result is false.
    /// </summary>
    public static bool CheckNameChar(ref string name)
    {
        System.Text.StringBuilder kept = new System.Text.StringBuilder();
        foreach (char ch in name)
        {
            if (char.IsLetterOrDigit(ch))
            {
                kept.Append(ch);
            }
        }
        bool ok = kept.Length == name.Length;
        name = kept.ToString();
        return ok;
    }

    /// <summary>
    /// Does a case-insensitive substring match against every ECsvWord row; the first use loads that
    /// table.
    /// </summary>
    public static bool ContainSheild(string name)
    {
        foreach (ECsvBase row in LSingleton<MCsv>.Instance.GetDict<ECsvWord>().Values)
        {
            if (name.IndexOf(((ECsvWord)row).word, System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
        }
        return false;
    }

    public static string ToShopPriceString(double price)
    {
        // Keeps up to two decimals and drops trailing zeros, so 12.5 gives "12.5" and 3.0 gives
        // "3", using the current culture's separator.
        return price.ToString("0.##");
    }

    public static System.DateTime UnixTime2DateTime(long time)
    {
        // Treats time as seconds since the Unix epoch and converts it to the device's local zone.
        return System.DateTimeOffset.FromUnixTimeSeconds(time).LocalDateTime;
    }
}
