/*
 * Opens an embedded web view over the camera's current pixel area and turns messages sent from the
 * page's script into scene changes or external links. onInit turns off the root UI, creates the
 * view as a child, registers message as its callback, shows a black page and then loads Url.
 * message handles "close", a scene name with an optional page index after '#', and commands that
 * open outside links.
 */
using UnityEngine;
using System.Collections.Generic;

public class ui_webviewTest : SceneBase {

	public string Url;
	private WebViewObject webViewObject;
	
	static Dictionary<string, int> tz;

	protected override bool onInit()
	{
		root.disableAll();

		UnityEngine.Rect cameraRect = Camera.main.GetComponent<cameraAspect2d>().orgPixcelRect;
		UnityEngine.Rect viewRect = Camera.main.pixelRect;
		Debug.Log (Camera.main.pixelRect);

		int left = (int)viewRect.x;
		// Margins are the gap between the camera's original pixel rect and its current one; for
		// example an original width of 1136 with a view 1000 wide at x 68 gives right = 1136 -
		// (1000 + 68) = 68.
		int right = (int)(cameraRect.width - (viewRect.width + left));
		int bottom = (int)viewRect.y;
		int top = (int)(cameraRect.height - (viewRect.height + bottom));

		webViewObject = new GameObject ("WebViewObject").AddComponent<WebViewObject> ();
		webViewObject.transform.parent = transform;		


		webViewObject.Init (message);

		webViewObject.SetMargins (left, top, right, bottom);
		webViewObject.SetVisibility (true);

		// The black body is loaded before LoadURL, so the view has a black page to show while Url
		// loads.
		webViewObject.LoadHtml("<body width=\"100%\" height=\"100%\" style=\"background-color:black;\"></body>");
		webViewObject.LoadURL(Url);

 		
 		return base.onInit();
	}
	
	void message(string msg)
	{
		Debug.Log(string.Format("CallFromJS[{0}]", msg));

		switch (msg)
		{		
			case "close":
				fadeToBack();
				break;
			default:
				if (!string.IsNullOrEmpty(msg))
				{
					// For "ui_summon#2" datas is ["ui_summon", "2"], so page 2 is stored in both
					// gacha page fields and the scene fades to "ui_summon"; a non-numeric index
					// makes int.Parse throw.
					string[] datas = msg.Split('#');
					if (datas[0] == "ui_summon" || datas[0] == "ui_event_week_select" || datas[0] == "ui_event_dialy_select") {
						
						string url = datas[0];
						if(datas.Length > 1) {
							ui_summon.open_gacha_page = int.Parse(datas[1]);
							ui_root.instance.open_gachaPage_num = int.Parse(datas[1]);
						}
						if(msg == "ui_summon#0") {
							ui_root.instance.open_gachaPage_num = 0;
						}
						fadeToEnd(url);
					} else if (msg == "call_homepage") {
						string url = "http://www.homepage.example/";
						Application.OpenURL(url);
					} else if (msg == "call_twitter") {
						string tweetBaseUrl = "https://twitter.com/intent/tweet?&text={0}";
						string tweetwrittenByEncodeUrl = string.Format(tweetBaseUrl, WWW.EscapeURL("パペスライド! #パペスラ #パペスライド"));
						Application.OpenURL(tweetwrittenByEncodeUrl);
					} else if (msg.StartsWith("http")) {
						Application.OpenURL(msg);
					}
				}
				break;
		}
	}
	
}
