using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Small helpers of the framework: a delayed call, and calls into the app's Android side.
/// </summary>
public class SCUtil
{
    /// <summary>
    /// Runs the action once, the given seconds of game time from now, on the script's coroutines:
    /// it does not run when the script's object is deactivated or destroyed before then.
    /// </summary>
    public class ScheduleOnce
    {
        public static void CreateActive(MonoBehaviour mono, float seconds, Action doing)
        {
            mono.StartCoroutine(Wait(seconds, doing));
        }

        static IEnumerator Wait(float seconds, Action doing)
        {
            yield return new WaitForSeconds(seconds);
            doing();
        }
    }

    /// <summary>
    /// The Android activity of the app.
    /// </summary>
    public static AndroidJavaObject CurrentActivity
    {
        get
        {
            using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                return player.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }
    }

    /// <summary>
    /// On Android, hands the Java class of that name and the activity to the call; elsewhere there
    /// is no Java side and nothing is called.
    /// </summary>
    public static void OnAndroidClassCallStatic(string className, Action<AndroidJavaClass, AndroidJavaObject> call)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        using (AndroidJavaClass javaClass = new AndroidJavaClass(className))
        using (AndroidJavaObject activity = CurrentActivity)
        {
            call(javaClass, activity);
        }
    }
}
