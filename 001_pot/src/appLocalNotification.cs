using System;
using UnityEngine;

/// <summary>
/// Stand-in for the device's local notifications: this machine shows none, so the calls are
/// logged and nothing is scheduled.
/// </summary>
public static class appLocalNotification
{
	public static void register()
	{
		Debug.Log("appLocalNotification.register");
	}

	public static void cancelAll()
	{
		Debug.Log("appLocalNotification.cancelAll");
	}

	public static void set(DateTime time, string message)
	{
		Debug.Log(string.Format("appLocalNotification.set {0:yyyy-MM-dd HH:mm:ss} {1}", time, message));
	}
}
