/*
 * Scene that shows a web page inside the screen area of this object's 2D collider. showUrl stores
 * the address, the web base URL plus the given path, in a static field and loads the scene. Start
 * then turns the collider bounds into screen pixels, works out margins against the camera's
 * original pixel rect, creates a WebViewObject child and loads the stored address.
 */
using UnityEngine;
using pot;

public class ui_servicecompletion : MonoBehaviour {

	WebViewObject webViewObject;

	public static string __show_url = "http://dev.example/web/menu/info2";

	public static void showUrl( string url ) {
		// The field is static, so the value survives the scene load and Start can read it.
		__show_url = pot.Env.wevBaseUrl + "/" + url;
		Application.LoadLevel( "ui_servicecompletion" );
	}

	// Use this for initialization
	void Start () {
		cameraAspect2d cam = Camera.main.GetComponent<cameraAspect2d>();
		Rect scr_org = Camera.main.GetComponent<cameraAspect2d>().orgPixcelRect;
		Rect pixelrect = Camera.main.pixelRect;
		Debug.Log( Camera.main.pixelRect );
		pixelrect = cam.BoundsToScreen( GetComponent<Collider2D>().bounds );
		Debug.Log( pixelrect );
		int left = (int)pixelrect.x;
		// Right and bottom are what remains of the original rect. With a 1080x1920 rect and bounds
		// at x 40, y 200 with size 1000x1500, left is 40, right 40, top 200 and bottom 220.
		int right = (int)( scr_org.width - ( pixelrect.width + left ) );
		int top = (int)pixelrect.y;
		int bottom = (int)( scr_org.height - ( pixelrect.height + top ) );

		webViewObject = new GameObject("WebViewObject").AddComponent<WebViewObject>();
		webViewObject.transform.parent = this.transform;
		webViewObject.Init( message );
		webViewObject.SetMargins(left, bottom, right, top );
		webViewObject.SetVisibility(true);

		webViewObject.LoadHtml("<body width=\"100%\" height=\"100%\" style=\"background-color:black;\"></body>");
		
		webViewObject.LoadURL( __show_url );
	}

	/// <summary>
	/// Messages from the page are only logged here; "close" has no action.
	/// </summary>
	void message( string msg ) {
		Debug.Log( string.Format( "CallFromJS[{0}]", msg ) );
		switch( msg ) {
		case "close":
			break;
		}
	}
}
