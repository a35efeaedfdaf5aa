/*
 * Wraps an Android web view that lives in a Java plugin, forwarding load, visibility, margin,
 * navigation and script calls through one AndroidJavaObject. Init must run first, because every
 * other instance method returns without effect while webView is null. Init passes this
 * GameObject's name to the plugin. CallFromJS and CallError are public entry points that hand a
 * string or an int to the stored delegates.
 */
using UnityEngine;
using System;

public class WebViewObject : MonoBehaviour {
	System.Action<string> callback;

	System.Action<int> error;

	private AndroidJavaObject webView;

	private Vector2 offset;

	public void Init(System.Action<string> cb = null)
	{
		callback = cb;
		
		// Each Init resets the offset to zero.
		offset = new Vector2(0, 0);

		webView = new AndroidJavaObject("com.cyridex.potplugin2.WebViewPlugin");

		// name is the GameObject name of this component.
		webView.Call("Init", new object[] {name});
	}

	void OnDestroy()
	{
		// If Init never ran, destroying the component makes no Java call.
		if (webView == null) return;
		webView.Call("Destroy");
	}

	public void SetOrigin(float left, float top)
	{
		if (webView == null) return;
		offset = new Vector2(left, top);
	}

	public void SetRect(float left, float top,
						float width, float height)
	{
		if (webView == null) return;
		offset = new Vector2(left, top);
	}

	/// <summary>
	/// Only left and top are stored in offset, but all four margins go to the plugin.
	/// </summary>
	public void SetMargins(int left, int top, int right, int bottom)
	{
		if (webView == null) return;
		offset = new Vector2(left, top);
		webView.Call("SetMargins", new object[] {left, top, right, bottom});
	}

	public void SetVisibility(bool v)
	{
		if (webView == null) return;
		webView.Call("SetVisibility", new object[] {v});
	}

	public void LoadHtml(string html)
	{
		if (webView == null) return;
		webView.Call("LoadHtml", new object[] {html});
	}

	public void LoadURL(string url)
	{
		if (webView == null) return;
		webView.Call("LoadURL", new object[] {url});
	}

	public bool canGoBack()
	{
		if (webView == null) return false;
		return false;
	}

	public bool canGoForward()
	{
		if (webView == null) return false;
		return false;
	}

	public void goBack()
	{
		if (webView == null) return;
		webView.Call("goBack");
	}

	public void goForward()
	{
		if (webView == null) return;
	}

	public void EvaluateJS(string js)
	{
		if (webView == null) return;
		// Runs script by loading a javascript: URL. For example, "f()" becomes "javascript:f()".
		webView.Call("LoadURL", "javascript:" + js);
	}


	public void CallFromJS(string message)
	{
		// A message is dropped when Init received no callback.
		if (callback != null) callback(message);
	}
	public void CallError(int message)
	{
		if (error != null) error(message);
	}

	// chrome内でキャッシュされたデータが残っていて古いデータが表示されるのを回避するために追加。 bug3223 古いデータが表示されないように修正
	public static void removeAllCachedResponses() {
		// This is static, so it needs no Init and uses its own class path.
		AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com/cyridex/potplugins/WebViewPlugin");
		unityPlayerClass.CallStatic("removeAllCachedResponses");
	}
}
