using UnityEngine;

public class appClipboard {
	// Get the java class.
	private const string ClipboardClassName = "com.cyridex.potplugin2.Clipboard";

	// Set the text to the clipboard.
	public static void set(string text) {
		// A new Java class handle is made on each call. This works only on Android.
		AndroidJavaClass unityPlayerClass = new AndroidJavaClass(ClipboardClassName);
		unityPlayerClass.CallStatic ("SetString", new object[] { text });
	}

	// Get the text from the clipboard.
	public static string get() {
		AndroidJavaClass unityPlayerClass = new AndroidJavaClass(ClipboardClassName);
		string str = unityPlayerClass.CallStatic<string> ("GetString");
		return str;
	}
}
