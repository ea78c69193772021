/*
 * Shows a message to the player. Off Android it only writes it to the Unity log and returns; on
 * Android it takes the current activity from UnityPlayer and posts a Toast to that activity's UI
 * thread.
 */
using UnityEngine;

/// <summary>
/// Android 相关
/// </summary>
public static class AndroidMgr
{
    /// <summary>
    /// 向玩家显示消息：Android 上用 Toast，其它平台打印日志
    /// </summary>
    public static void ShowAndroidMessage(string message)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            Debug.Log(message);
            return;
        }
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast");
        // Android only lets a Toast be made on a thread with a Looper, hence runOnUiThread rather
        // than calling makeText here.
        activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            toast.CallStatic<AndroidJavaObject>("makeText", activity, message, 0).Call("show");
        }));
    }
}
