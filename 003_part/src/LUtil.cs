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
}
