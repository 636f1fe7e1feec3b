/*
 * Asks the current Android activity, through JNI, to run its TryQuit method, and discards the int
 * it returns.
 */
using UnityEngine;

public class TryQuit
{

    public static void popupJavaQuitUI()
    {
        using (AndroidJavaClass clazz = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = clazz.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call<int> ("TryQuit");
            }
        }
    }
}
