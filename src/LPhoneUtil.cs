/*
 * Calls methods on the current Android activity through Unity's Java bridge. The activity is
 * fetched once and then reused. The activity class must define each named method with matching
 * string parameters.
 */
using UnityEngine;

public static class LPhoneUtil
{
    private static AndroidJavaObject activity;

    private static AndroidJavaObject Activity
    {
        get
        {
            if (activity == null)
            {
                activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            }
            return activity;
        }
    }

    public static void SetSharedPreferences(string key, string value)
    {
        Activity.Call("SetSharedPreferences", key, value);
    }

    public static void ConfirmationBox(string gameObjectName, string methodName, string title, string message, string okText, string cancelText)
    {
        Activity.Call("ConfirmationBox", gameObjectName, methodName, title, message, okText, cancelText);
    }
}
