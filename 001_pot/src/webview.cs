/*
 * Scene panel that hosts a WebViewObject inside the screen area of this object's 2D collider, with
 * optional back and close buttons, a caption and an animator driving open and close. A caller
 * either instantiates it through showUrl, which makes Start call show, or calls show directly.
 * show sets animator state 1, or loads at once through show_url when there is no animator. Closing
 * destroys the WebViewObject and sets state 0, and isEnd turns true in onHided. Strings sent from
 * the page arrive in message, which switches scenes, opens external links or starts a support
 * mail.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pot;

public class webview : SceneBase {
	WebViewObject webViewObject;
	[SerializeField] private bool StartOnUrl = false;
	[SerializeField] private string Url = "http://dev.example/web/menu/info2";
	[SerializeField] private string captionText = "";
	[SerializeField] private Control buttonBack = null;
	[SerializeField] private Control buttonClose = null;
	[SerializeField] private TextMesh textCaption = null;
	[SerializeField] private Animator animator = null;
	/// <summary>
	/// Reset to false by show and set to true by onHided; read through isEnd.
	/// </summary>
	private bool bEnd = false;

	public string caption {
		set {
			captionText = value;
			// Checked for null because the setter can run on an instance that has no caption text
			// mesh.
			if( textCaption != null ) {
				textCaption.text = captionText;
			}
		}
		get {
			return captionText;
		}
	}

	public bool isEnd {
		get {
			return bEnd;
		}
	}
	/**
	　外部から
	*/
	public static webview showUrl( GameObject o, string url, string caption ) {
		GameObject g = GameObject.Instantiate( o ) as GameObject;
		webview wv = g.GetComponent<webview>();
		// Start runs after Instantiate returns, so these assignments are already in place when
		// Start checks StartOnUrl and calls show.
		wv.Url = url;
		wv.caption = caption;
		wv.StartOnUrl = true;
		return wv;
	}

	// Use this for initialization
	void Awake () {
		if( buttonBack != null ) {
			// Back only moves through the page history, and only while a web view exists.
			buttonBack.onTapedEvent = (Control sender, int id, int status) => {
				if( webViewObject != null ) {
					webViewObject.goBack();
				}
			};
		}
	
		if( buttonClose != null ) {
			// The field is set to null after Destroy, so later button taps and the message handler
			// skip the dead view.
			buttonClose.onTapedEvent = (Control sender, int id, int status) => {
				if( webViewObject != null ) {
					Destroy( webViewObject.gameObject );
					webViewObject = null;
				}
				
				if( animator != null ) {
					animator.SetInteger("state", 0); 
				}
			};
		}

		// Copies the serialized caption into the text mesh, because the property setter does not
		// run for inspector values.
		if( textCaption != null ) {
			textCaption.text = captionText;
		}
	}
	
	void Start() {
		if( StartOnUrl == true ) {
			show( Url, caption );
		}
	}

	/// <summary>
	/// With an animator, loading waits in AnimeCheck until the current animation finishes; without
	/// one, the page loads at once.
	/// </summary>
	private void onStayed() {
		if( animator != null ) {
			StartCoroutine( AnimeCheck() );
		} else {
			show_url( Url );
		}
	}
    /// <summary>
    /// Polls layer 0 every frame until normalizedTime reaches 1.0, which means the current state
    /// has played through once, and then loads the stored Url.
    /// </summary>
    private IEnumerator AnimeCheck() {
		AnimatorStateInfo animInfo = animator.GetCurrentAnimatorStateInfo(0); 
        while (animInfo.normalizedTime < 1.0f ) {
            animInfo = animator.GetCurrentAnimatorStateInfo(0); 
            yield return 0; // 次のフレームまで待機 
        }
		show_url( Url );
    }

	private void onHided() {
		bEnd = true;
	}

	/// <summary>
	/// With an animator, this only sets state 1 and loads nothing; the page load then happens in
	/// onStayed.
	/// </summary>
	public void show( string url, string caption ) {
		bEnd = false;
		this.caption = caption;
		Url = url;
		if( animator != null ) {
			animator.SetInteger("state", 1); 
		} else {
			show_url( url );
		}
	}
	public void show_url( string url ) {
		cameraAspect2d cam = Camera.main.GetComponent<cameraAspect2d>();
		Rect scr_org = Camera.main.GetComponent<cameraAspect2d>().orgPixcelRect;
		Rect pixelrect = Camera.main.pixelRect;
		Debug.Log( Camera.main.pixelRect );
		pixelrect = cam.BoundsToScreen( GetComponent<Collider2D>().bounds );
		Debug.Log( pixelrect );
		int left = (int)pixelrect.x;
		// Same margin arithmetic as ui_servicecompletion: with a 1080x1920 original rect and
		// bounds at x 40, y 200 sized 1000x1500, left is 40, right 40, top 200 and bottom 220.
		int right = (int)( scr_org.width - ( pixelrect.width + left ) );
		int top = (int)pixelrect.y;
		int bottom = (int)( scr_org.height - ( pixelrect.height + top ) );

		// Creates a new child view object on each call; the close paths destroy it and clear the
		// field.
		webViewObject = new GameObject("WebViewObject").AddComponent<WebViewObject>();
		webViewObject.transform.parent = this.transform;
		webViewObject.Init( message );
		webViewObject.SetMargins(left, bottom, right, top );
		webViewObject.SetVisibility(true);

		// Fills the view with a black page before the requested URL is loaded.
		webViewObject.LoadHtml("<body width=\"100%\" height=\"100%\" style=\"background-color:black;\"></body>");
		
		webViewObject.LoadURL( url );
	}


	// Update is called once per frame
	void Update () {
	
	}

	void message( string msg ) {
		Debug.Log( string.Format( "CallFromJS[{0}]", msg ) );
		switch( msg ) {
		// Same teardown as the close button: destroy the view, clear the field and set animator
		// state 0.
		case "close":
			if( webViewObject != null ) {
				Destroy( webViewObject.gameObject );
				webViewObject = null;
			}

			if( animator != null ) {
				animator.SetInteger("state", 0); 
			}
			break;
		default:
			if( !string.IsNullOrEmpty( msg ) ) {
				// The message is split on '#', or on '-' when there is no '#'. For example,
				// "ui_summon#3" and "ui_summon-3" both give the scene ui_summon with page 3.
				string[] splits = msg.Split( '#' );
				if( splits.Length == 1 ) {
					splits = msg.Split( '-' );
				}
				if( splits[0] == "ui_summon" 
					|| splits[0] == "ui_event_week_select" 
					|| splits[0] == "ui_event_dialy_select" ) {
					string scene = splits[0];
					if( splits.Length > 1 ) {
						// int.Parse throws FormatException if the second part is not an integer,
						// and the rest of this branch is skipped.
						ui_summon.open_gacha_page = int.Parse( splits[1] );
						ui_root.instance.open_gachaPage_num = int.Parse( splits[1] ) ; 
						ui_root.instance.gachaPos = int.Parse( splits[1] );
					}
					if( msg == "ui_summon#0") {
						ui_summon.open_gacha_page = 0;
						ui_root.instance.open_gachaPage_num = 0 ; 
						ui_root.instance.gachaPos = 0;
					}
					// Starts the scene change first and then tears down the view and sets animator
					// state 0.
					fadeToEnd( scene );
					if( webViewObject != null ) {
						Destroy( webViewObject.gameObject );
						webViewObject = null;
					}
					
					if( animator != null ) {
						animator.SetInteger("state", 0); 
					}
				} else if( msg=="call_homepage") {
					string url = "http://www.game.example/";
					Application.OpenURL( url );
				} else if( msg=="call_twitter") {
					string url = "https://twitter.com/example_game";
					Application.OpenURL( url );
				} else if( splits[0] == "inquiry" ) {
					string systeminfo = string.Format("パペスラ\nver.{0}\ndat.{1}\nPlayerID:{2}\n{3}\n",
						pot.Env.clientVersionString,
						MstData.LibraryAsset.VersionString,
						pot.Env.PlayerID,
						getSystemInfoString());
					ApiService.mailTo( "support@game.example", "[パペスラ]お問い合わせ", string.Format( "お問い合わせ内容：\n\n{0}", systeminfo ) );
				} else if( msg.StartsWith( "http" ) ) {
					Application.OpenURL( msg );
				} else if( msg.StartsWith( "scene#" ) ) {
					fadeToEnd( msg.Substring(6) );
				}
			}
			break;
		}
	}

	/// <summary>
	/// One line per device field, with both memory sizes in megabytes.
	/// </summary>
	private string getSystemInfoString() {
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		sb.AppendFormat( "OS:{0}\n", SystemInfo.operatingSystem );
		sb.AppendFormat( "CPU:{0}\n", SystemInfo.deviceModel );
		sb.AppendFormat( "SystemMemory:{0}MB\n", SystemInfo.systemMemorySize );
		sb.AppendFormat( "GraphicsDevice:{0}\n", SystemInfo.graphicsDeviceName );
		sb.AppendFormat( "GraphicsMemory:{0}MB\n", SystemInfo.graphicsMemorySize );
		return sb.ToString();
	}
}
