/*
 * Sends conversion, deep-link conversion and custom event reports to a native measurement plugin.
 * On Android, each static method gets the current activity through UnityPlayer, opens the plugin's
 * Java class, and posts the plugin call to the activity's UI thread with runOnUiThread, so the
 * caller may return before the plugin runs. The iOS methods are native functions declared against
 * "__Internal". The class keeps no state between calls.
 */
using UnityEngine;
using System.Runtime.InteropServices;
/// <summary>
/// SMAAD計測用送信
/// </summary>
public class SmaadAdvertiser : MonoBehaviour {
 
    /// <summary>
    /// "__Internal" binds to code linked statically into the iOS player, so these declarations
    /// resolve only in an iOS build.
    /// </summary>
    [DllImport("__Internal")]
	public static extern void SendConversionIOS(string accountId, string appId, string urlData);
 
    [DllImport("__Internal")]
    public static extern void SendDeepLinkConversionIOS(string accountId, string appId, string scheme);
    
    [DllImport("__Internal")]
	public static extern void SendEventIOS(string appId, string eventId);

    /// <summary>
    /// 計測送信メソッド
    /// </summary>
	public static void SendConversion() {
        // AndroidJavaClass needs the Android JNI runtime, so this path works only on an Android
        // device.
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
Debug.LogError("smaAD getunityPlayerClass : " + unityPlayerClass.ToString());
        AndroidJavaObject activityObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
Debug.LogError("smaAD getActivity : " + activityObject.ToString());
        // conversion receives the application context, while the other two plugin calls receive
        // the activity itself.
        AndroidJavaObject context = activityObject.Call<AndroidJavaObject>("getApplicationContext");
Debug.LogError("smaAD context : " + context.ToString());
        AndroidJavaClass plugin = new AndroidJavaClass("jp.gmotech.smaad.SmaadUnityPlugin.SmaadUnityPlugin");
Debug.LogError("smaAD plugin : " + plugin.ToString());

        // The lambda captures context and plugin, and runs later on the UI thread, so the log
        // below records the posting, not a finished conversion.
        activityObject.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            plugin.CallStatic("conversion", context);
        }));
Debug.LogError(" call static conversion ");
	}

    public static void SendDeepLinkConversion() {
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        // getIntent returns the intent that started this activity, so the plugin reads the
        // deep-link data that opened the app.
        AndroidJavaObject intent = activity.Call<AndroidJavaObject>("getIntent");
        AndroidJavaClass plugin = new AndroidJavaClass("jp.gmotech.smaad.SmaadUnityPlugin.SmaadUnityPlugin");
        activity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            plugin.CallStatic("deeplinkConversion", activity, intent);
        }));
    }
    // SMAADイベント送信用 （例：メルマガの購読登録）
    public static void SendEvent(long eventId) {
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass plugin = new AndroidJavaClass("jp.gmotech.smaad.SmaadUnityPlugin.SmaadUnityPlugin");
        activity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            // eventId is passed as a 64-bit value, which maps to a Java long.
            plugin.CallStatic("sendEvent", activity, eventId);
        }));
    }
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
