/*
 * Test scene that opens a help page in the webview on init and reopens it each time the view
 * reports it has ended.
 */
using UnityEngine;

public class design_webview : SceneBase {

	[SerializeField]
	webview webview = default;

	protected override bool onInit()
	{
		this.webview.show("http://dev.example/web/menu/help", "menu/help");
		return base.onInit();
	}

	protected override bool onUpdate()
	{
		if (webview.isEnd){
			this.webview.show("http://dev.example/web/menu/help", "menu/help");
		}

		return base.onUpdate();
	}

}
