/*
 * Queues HTTP requests to the game server and runs them one at a time in the service coroutine
 * started from Start, handing each parsed JSON reply to the caller's API_EVENT callback. A failed
 * transfer, an unreadable reply or a maintenance, version or session status shows a dialog, and
 * the coroutine polls until Update has destroyed that dialog before sending the same request
 * again. While the network error or maintenance dialog is up, Update routes touches to Control
 * components through updateControl. The static response methods also pick up Set-Cookie headers
 * into shared static state, and separate coroutines handle split-file content download, resume
 * login, suspend and logout.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System.Security.Cryptography;

/// <summary>
/// API Service Class
/// </summary>
public class ApiService : MonoBehaviour {

	/// <summary>
	/// Seconds a transfer may go without any change in progress before the wait is abandoned; the
	/// timer restarts each time progress moves.
	/// </summary>
	private const float TIMEOUT = 10.0f;

	//---------------------------------------------------------------- INSPECTOR SETTING
	[SerializeField] private GameObject networkDialog;
	[SerializeField] private GameObject okDialog;
	[SerializeField] private GameObject maintenanceDialog;
	[SerializeField] private Collider2D baseCollider;

	//---------------------------------------------------------------- PRIVATE VALUE

	private int close_delay = 0;
	/// <summary>
	/// Connection dialog shown while a request is in flight; Update closes it once close_delay
	/// counts down to zero.
	/// </summary>
	private CommonDialog dlgConnection;
    private dialog dlgNetworkError;
	private dialog dlgServerError;
	private webview dlgServerMaintenance;

	/// <summary>
	/// Set in Start; the static HTTP_* entry points quietly drop requests while it is null, but
	/// isBusy, isError and contentsDownload read it without a check.
	/// </summary>
	private static ApiService instance;
	private bool busy = false;
	/// <summary>
	/// Control under the finger since the last press; hold, tap, move and release events go only to
	/// it.
	/// </summary>
	private Control focusedControl = null;

	private bool b_hold = false;
	private float f_hold_time = 0.0f;

	private bool _isResume = false;

	private Vector2 lastPos = Vector2.zero;

	//---------------------------------------------------------------- STATIC PRIVATE VALUE
	private static readonly string private_key = "YOUR_PRIVATE_KEY";
    private static readonly DateTime UNIX_EPOCH = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    /// <summary>
    /// Pending requests, served in FIFO order by service, one at a time.
    /// </summary>
    private Queue<Request> _requests = new Queue<Request> ();

	// dictionary for header
	private static Dictionary<string, string> m_headers = new Dictionary<string, string> ();
	/// <summary>
	/// Last cookie string taken from a Set-Cookie header, compared so the header map and cache are
	/// rewritten only when it changes.
	/// </summary>
	private static string m_cookie = string.Empty;

    //---------------------------------------------------------------- STATIC PUBLIC

    public static long unixTimestamp() {
        // Whole seconds since the Unix epoch in UTC; the cast drops the fraction, so 10.9 seconds
        // after the epoch gives 10.
        return (long)(DateTime.UtcNow - UNIX_EPOCH).TotalSeconds;
    }

    public static string generateHash(long timestamp) {
		// The signature input is the key followed by the timestamp in decimal, encoded as UTF-8
		// and passed to pot.Env.hashSHA1, whose string form is returned.
		var text = private_key + timestamp.ToString();

		return new pot.Env.hashSHA1(System.Text.Encoding.UTF8.GetBytes(text)).ToString();
    }

    public static string getPrivateKey() {
        return private_key;
    }

	public static bool isBusy { 
		get { 
			// Also counts queued requests, because busy is only set once service dequeues one, up
			// to a frame after it was queued.
			return instance.busy || instance._requests.Count > 0;
		} 
	}

    public static bool isError {
        // True while the network error dialog exists; Update clears it once the dialog reports
        // isEnd.
        get { return instance.dlgNetworkError != null; }
    }



    /// <summary>
	/// 各種エラー表示文
    /// </summary>
    private static string _dt5202               = "通信エラーが発生しました。\n通信環境の良いところで\n再度お試しください。\nエラーコード:{0}";
    private static string session_error_text    = "セッションエラーが発生しました。";


    //---------------------------------------------------------------- UNITY SYSTEM
	void Start () {
		// Must run before any static entry point is used, since they all go through instance.
		instance = this;

		StartCoroutine( service() );
	}


	void Update() {
        // configure Dialog ウェイト込みでクローズ
        if ( dlgConnection != null && close_delay > 0) {
			// Counts down one per frame after hideConnection set five, so the dialog closes five
			// frames later unless showConnection resets the count to zero first.
			if (--close_delay == 0) {
                dlgConnection.Close();
                dlgConnection = null;
			}
		}

		// Dialog ネットワークエラー
        if (dlgNetworkError != null){
            // Touch input is handled here only while a blocking dialog is up, so its buttons can
            // be pressed.
            updateControl();

			// 終了したら削除
			if ( dlgNetworkError.isEnd ){
                Destroy(dlgNetworkError.gameObject);
                dlgNetworkError = null;
			}
		}


		// Dialog メンテナンス
		if (dlgServerMaintenance != null){
			updateControl();

			// 終了したら削除
			if (dlgServerMaintenance.isEnd){
				Destroy(dlgServerMaintenance.gameObject);
				dlgServerMaintenance = null;
			}
		}

        // Nothing shown here sets this dialog; the check only destroys it once it reports isEnd.
        if (dlgServerError != null){
            // 終了したら削除
            if (dlgServerError.isEnd){
				Destroy(dlgServerError.gameObject);
				dlgServerError = null;
            }
        }
    }

    private void showNetworkError(int error_code)
	{
       if (dlgNetworkError == null) {
            // The code -99999 selects the session error text; any other code is formatted into the
            // communication error text.
            if (error_code != -99999)
            {
                dlgNetworkError = dialog.showOk(okDialog, string.Format(_dt5202, error_code));
            }
            else {
                dlgNetworkError = dialog.showOk(okDialog, session_error_text);
            }

			
			// The prefab's local position is read before parenting and restored after, with z
			// forced to -1.
			Vector3 local_position = dlgNetworkError.transform.localPosition;
			local_position.z = -1;

            dlgNetworkError.transform.parent = transform;
			dlgNetworkError.transform.localPosition = local_position;
		}
	}

	/// <summary>
	/// メンテナンス通知
	/// </summary>
	private void showServerMainntenance()
	{
		if (dlgServerMaintenance == null) {
			// The maintenance, version-up and internal-error notices all share
			// dlgServerMaintenance, so at most one of them is up at a time and a second call does
			// nothing.
			dlgServerMaintenance = webview.showUrl(maintenanceDialog, pot.Env.wevBaseUrl + "/menu/info2", string.Format("只今メンテナンス中です。"));
			Vector3 local_position = dlgServerMaintenance.transform.localPosition;
			local_position.z = -1;
			dlgServerMaintenance.transform.parent = transform;
			dlgServerMaintenance.transform.localPosition = local_position;
		}
	}

	/// <summary>
	/// バージョンアップ通知
	/// </summary>
	private void showVersionUp()
	{
		if (dlgServerMaintenance == null) {
			dlgServerMaintenance = webview.showUrl(maintenanceDialog, pot.Env.wevBaseUrl + "/menu/info", string.Format("バージョンアップが必要です。"));
			Vector3 local_position = dlgServerMaintenance.transform.localPosition;
			local_position.z = -1;
			dlgServerMaintenance.transform.parent = transform;
			dlgServerMaintenance.transform.localPosition = local_position;
		}
	}

	/// <summary>
	/// 内部サーバーエラー通知
	/// </summary>
	private void showInternalServerError(string path)
	{
		if (dlgServerMaintenance == null) {
			// Unlike the other two notices, the page comes from ContentsPath joined with the given
			// path.
			dlgServerMaintenance = webview.showUrl(maintenanceDialog, pot.Env.ContentsPath + "/" + path, string.Format("Internal Server Error"));
			Vector3 local_position = dlgServerMaintenance.transform.localPosition;
			local_position.z = -1;
			dlgServerMaintenance.transform.parent = transform;
			dlgServerMaintenance.transform.localPosition = local_position;
		}
	}

    /// <summary>
    /// 接続中演出
    /// </summary>
    private void showConnection() {
        // Creates the dialog only if none exists, so consecutive requests reuse one dialog.
        if (dlgConnection == null) {
            {
                GameObject obj = (GameObject)Instantiate(networkDialog);
                dlgConnection = obj.GetComponent<CommonDialog>();
                var local_position = dlgConnection.transform.localPosition;
                dlgConnection.transform.parent = transform;
                dlgConnection.transform.localPosition = local_position;
            }
        }
        // Cancels any pending timed close started by hideConnection.
        close_delay = 0;
    }

	/// <summary>
	/// 接続演出を閉じる
	/// </summary>
	/// 接続終了したから閉じるというわけではない
	private void hideConnection() {
        if (dlgConnection != null) {
			// Only starts the five-frame countdown; the dialog stays if showConnection runs again
			// before it ends.
			close_delay = 5;
		}
	}

	/// <summary>
	/// WWW service ( update )
	/// </summary>
	private IEnumerator service() {
		// Runs for the object's lifetime and checks the queue once per frame.
		while(true) {
			busy = false;
			if( _requests.Count > 0 ) {
				busy = true;

				bool retry = true;

			    // The request is dequeued once and kept across retries, so a retry resends the
			    // same request.
			    Request req = _requests.Dequeue();
			    do {
                    baseCollider.enabled = true;
                    if (req.isSilent == false) {
                        showConnection();
                    }
			        // Each send builds a fresh timestamp and hash, so every retry is signed again.
			        WWW www = req.send();

			        float startTime = Time.time;
			        float progress  = 0f;
			        // Example: if progress stops changing at 0.4, the loop exits ten seconds later
			        // with isDone false, and response then reports 408.
			        while( !www.isDone ) {
			            if( progress != www.progress ) {
			                progress = www.progress;
			                startTime = Time.time;
			            }

			            if( Time.time - startTime < TIMEOUT ) {
			                yield return null;
			            } else {
			                break;
			            }
			        }

				    ServerResult result;

                    // A false return with a null result means the body was not a JSON object.
                    // An error dialog is shown and retry stays true, so the same request is sent
                    // again after the dialog closes.
                    if (response(www, out result)) {
						// Only replies shorter than 1024 characters are logged.
						if (www.text.Length < 1024) {
							Logger.api.log(www.text);
						}

						switch (result.Status){
						case 1:
							// Status 1 hands the callback only the Data dictionary, while status
							// -1 below hands it the whole ServerResult.
							req.callback(result.Status, result.Data);
							retry = false;
							break;
                            
						case -1:
							req.callback(result.Status, result);
							retry = false;
							break;
						case -3:
						case -2:
							hideConnection();
							showServerMainntenance();
							Logger.api.log(www.error);
							
                            // Server に問い合わせなおし。
							do {
								// Polls once a second until Update destroys the maintenance
								// notice, then retry stays true and the same request is sent
								// again.
								yield return new WaitForSeconds(1f);
							} while(dlgServerMaintenance != null);
							retry = true;
							break;
						case -4:
							// service completion
							ui_servicecompletion.showUrl("menu/info2");
							// Drops every request still queued; the current one is not resent.
							_requests.Clear();
							retry = false;
							break;
						case -5:
							hideConnection();
							showVersionUp();
							Logger.api.log(www.error);

							// Server に問い合わせなおし。
							do {
								yield return new WaitForSeconds(1f);
							} while(dlgServerMaintenance != null);
							retry = true;
							break;
						case -6:
						// Status -6 and any unknown status show the session error and, since retry
						// stays true, resend the request after the dialog closes.
						default:
							Logger.api.log(result.error);
							showNetworkError(-99999);
							do {
								yield return new WaitForSeconds(1f);
							} while(dlgNetworkError != null);
							break;

						}
                    } else {

                        //WWW通信自体の失敗
                        hideConnection();

                        // Response() always sets a result when it returns false for an HTTP
                        // failure. A null result here only comes from a JSON parse failure, which
                        // shows the error dialog for the 200 response before retrying.
                        if (result != null)
                        {
                            Logger.api.log(result.error);

                            // The formatted text shows the HTTP code, or 408 when the transfer
                            // stalled.
                            showNetworkError(result.response_code);
                        }
                        else
                        {
                            showNetworkError(200);
                        }
                        do {
                            yield return new WaitForSeconds(1f);
                        } while(dlgNetworkError != null);
					  
					}
					// Runs after every attempt, so a retry that calls showConnection again cancels
					// this close and keeps the same dialog.
					hideConnection();
				} while(retry);

				// The collider stays enabled from the first attempt until the request finishes,
				// retries included.
				baseCollider.enabled = false;
			}
			yield return null;
		}
	}

	/// <summary>
	/// HTTP GET実行
	/// </summary>
	/// <param name="api">API名</param>
	/// <param name="param">リクエストメッセージ</param>
	/// <param name="_event">レスポンス通知用コールバック</param>
	/// <param name="usr_data">任意オブジェクト</param>
	public static void HTTP_GET(string api, Dictionary<string, object> param, API_EVENT _event, object usr_data ){
        // Queued only; the request is sent later by service, and the callback runs from that
        // coroutine.
        if (instance != null) {
		    instance._requests.Enqueue( Request.HTTP_GET(api, param, _event, usr_data ));
		}
	}

	/// <summary>
	/// HTTP POST実行
	/// </summary>
	/// <param name="api">API名</param>
	/// <param name="param">リクエストメッセージ</param>
	/// <param name="_event">レスポンス通知用コールバック</param>
	/// <param name="usr_data">任意オブジェクト</param>
	public static void HTTP_POST(string api, Dictionary<string, object> param, API_EVENT _event = null, object usr_data = null ){
        if (instance != null) {
		    // The callback and user data are optional here, and a null callback is skipped when
		    // the reply arrives.
		    instance._requests.Enqueue( Request.HTTP_POST(api, param, _event, usr_data ));
		}
	}

	/// <summary>
	/// HTTP JSON送信実行
	/// </summary>
	/// <param name="api">API名</param>
	/// <param name="param">リクエストメッセージ</param>
	/// <param name="_event">レスポンス通知用コールバック</param>
	/// <param name="usr_data">任意オブジェクト</param>
	public static void HTTP_JSON(string api, string jsonText, API_EVENT _event, object usr_data ){
        if (instance != null) {
		    // The JSON text becomes the request body; the signature still goes in the query
		    // string.
		    instance._requests.Enqueue( Request.HTTP_JSON(api, jsonText, _event, usr_data ));
		}
	}

	/// <summary>
	/// HTTP ソースファイルダウンロード
	/// </summary>
	/// <param name="file">ファイルパス</param>
	/// <param name="_event">レスポンス通知用コールバック</param>
	/// <param name="usr_data">任意オブジェクト</param>
	public static void HTTP_DOWNLOAD(string url, Dictionary<string, object> param, API_EVENT _event, object usr_data ){
        if (instance != null) {
		    // Goes through the same queue and status handling as API calls, so the reply must
		    // parse as a JSON object to reach the callback.
		    instance._requests.Enqueue( Request.HTTP_DOWNLOAD(url, param, _event, usr_data ));
		}
	}

	/// <summary>
	/// [サイレント]HTTP GET実行
	/// </summary>
	/// <param name="api">API名</param>
	/// <param name="param">リクエストメッセージ</param>
	/// <param name="_event">レスポンス通知用コールバック</param>
	/// <param name="usr_data">任意オブジェクト</param>
	/// <remakes>内部演出無し</remakes>
	public static void HTTP_GET_SILENT(string api, Dictionary<string, object> param, API_EVENT _event, object usr_data ){
        if (instance != null) {
		    // Silent requests skip the connection dialog but still enable baseCollider and show
		    // error dialogs.
		    instance._requests.Enqueue( Request.HTTP_GET(api, param, _event, usr_data, true ));
		}
	}

	/// <summary>
	/// [サイレント]HTTP POST実行
	/// </summary>
	/// <param name="api">API名</param>
	/// <param name="param">リクエストメッセージ</param>
	/// <param name="_event">レスポンス通知用コールバック</param>
	/// <param name="usr_data">任意オブジェクト</param>
	/// <remakes>内部演出無し</remakes>
	public static void HTTP_POST_SILENT(string api, Dictionary<string, object> param, API_EVENT _event, object usr_data ){
        if (instance != null) {
		    instance._requests.Enqueue( Request.HTTP_POST(api, param, _event, usr_data, true ));
		}
	}

	/// <summary>
	/// 画面入力監視
	/// </summary>
	protected virtual void updateControl() {
		// Does nothing until the UI root supplies a control camera.
		var camera = ui_root.instance.controlCamera;
		if( camera == null ) return;

		var touch = Calrivio.peripheral.Touch.Instance;

		// 長押し監視
		if( focusedControl != null && b_hold ){
			f_hold_time += Time.deltaTime;
			
			// A press held 0.5 seconds without a tap, move or release fires onHolded once, since
			// b_hold is then cleared.
			if ( f_hold_time >= 0.5f ) {
				var position = touch.getPosition(0);
				position = (Vector2)camera.ScreenToWorldPoint(new Vector3(position.x, position.y, -100));

				Vector2 delta = position - lastPos;

				focusedControl.onHolded(null, position, delta);
				b_hold = false;
			}
		}
		
		// タップ監視
		// OnTrigger を使わないのはそれだとスケール中の座標が取れないため
		if( focusedControl != null && touch.isTaped(0) ){
			b_hold = false;
			var position = touch.getPosition(0);
			position = (Vector2)camera.ScreenToWorldPoint(new Vector3(position.x, position.y, -100));
			
			Vector2 delta = position - lastPos;
			
			// The tap reaches the focused control only if the collider under the finger still
			// belongs to that same control.
			Collider2D collider = Physics2D.OverlapPoint(position);
			if( collider != null ){
				var control = collider.gameObject.GetComponent<Control>();
				if( collider != null && control == focusedControl ) {
					focusedControl.onTaped(null, position, delta);
				}
			}
		}

		// 解放監視
		if( touch.isReleased(0) ){
			// Release is handled before press, so a press in the same frame starts a fresh focus
			// after the old one is cleared.
			b_hold = false;
			var position = touch.getPosition(0);
			position = (Vector2)camera.ScreenToWorldPoint(new Vector3(position.x, position.y, -100));

			Vector2 delta = position - lastPos;

			if( focusedControl ) {
				focusedControl.onReleased(null, position, delta);
			}
			
			focusedControl = null;
		}

		// 押下監視
		if( touch.isPressed(0) ){
			// Records the press point as the base for move and hold deltas and restarts the hold
			// timer for the control found there.
			lastPos = (Vector2)camera.ScreenToWorldPoint(touch.getPosition(0));
			
			var collider = Physics2D.OverlapPoint(lastPos);
			if( collider != null ){
				focusedControl = collider.GetComponent<Control>();
				if( focusedControl != null ) {
					focusedControl.onPressed(null, lastPos, Vector2.zero);
					b_hold = true;
					f_hold_time = 0.0f;
				}
			}
		}
		
		// 移動監視
		if( focusedControl != null && touch.isMoved(0) ){
			b_hold = false;
			// Each move reports the step since the last point and then advances lastPos, so deltas
			// are per move and not totals.
			Vector2 position = (Vector2)camera.ScreenToWorldPoint(Calrivio.peripheral.Touch.Instance.getPosition(0));
			
			Vector2 delta = position - lastPos;
			
			if( focusedControl ) {
				focusedControl.onMoved(null, position, delta);
			}

			lastPos = position;
		}
	}

    /// <summary>
	/// 3D コンテンツDL
	/// </summary>
    public static void contentsDownload(pot.MstContentsInfo contentsInfo, API_EVENT callback, object usr_data) {
        // Starts its own coroutine rather than using the queue, so it can run alongside queued API
        // requests.
        instance.StartCoroutine(instance._contensDwonload(contentsInfo, callback, usr_data));
    }

    private IEnumerator _contensDwonload(pot.MstContentsInfo contentsInfo, API_EVENT callback, object usr_data) {
        // Any previous file at this path is deleted and a new one is created, so each download
        // starts from an empty file.
        string contentFile = string.Format("{0}/{1}", pot.Env.CachePath, contentsInfo.Name);
        if (System.IO.File.Exists(contentFile)) {
            System.IO.File.Delete(contentFile);
            yield return null;
        }

        // ダウンロードしたファイルを書き出すストリームを開く
        using (System.IO.Stream strm = System.IO.File.Create(contentFile)) {
            // Bytes written from earlier split files, used as the base for progress reports.
            float dwonloadBytes = 0;
            // Split files are fetched in order and appended, so the output is their concatenation.
            foreach (pot.MstContentsInfo.SplitFile file in contentsInfo.SplitFiles) {
                Request req = Request.HTTP_DOWNLOAD(string.Format("{0}{1}", contentsInfo.Url, file.Name), null, callback, usr_data);
                bool retry = true;

                do {
                    // ダウンロード開始
                    using (WWW www = req.send()) {
                        // ダウンロード中の情報を渡す
                        req.callback(1, new API_DOWNLOAD_FILE(www, file));
                        // Progress is reported as bytes: with earlier files totalling 2000 and a
                        // 1000-byte file at 0.5, the report is 2500.
                        req.callback(2, www.progress * file.Length + dwonloadBytes);

                        float startTime = Time.time;
                        float progress = 0;
                        while (!www.isDone) {
                            if (progress != www.progress) {
                                req.callback(2, www.progress * file.Length + dwonloadBytes);
                                progress = www.progress;
                                startTime = Time.time;
                            }

                            if (Time.time - startTime < TIMEOUT) {
                                yield return null;
                            } else {
                                break;
                            }
                        } // while (!www.isDone)

                        // Here a success is any 200 reply; the body is not parsed as JSON.
                        int response_code = response(www);
                        if (response_code != 200) {
                            if (response_code == 408) {
                                showNetworkError(response_code);
                                Logger.api.log("408 Request Timeout");
                            } else {
                                showNetworkError(response_code);
                                Logger.api.log(www.error);
                            }
                            www.Dispose();
                            // retry stays true, so after the dialog closes the same split file is
                            // fetched again from the same byte base.
                            do {
                                yield return new WaitForSeconds(1f);
                            } while (dlgNetworkError != null);
                        } else {
                            // ファイルに書き出す
                            strm.Write(www.bytes, 0, www.bytes.Length);
                            // Each split file's bytes are written as soon as it arrives, before
                            // the next one is requested.
                            strm.Flush();

                            dwonloadBytes += file.Length;
                            req.callback(2, dwonloadBytes);
                            retry = false;
                        }
                    }
                } while (retry);
            }

            // Only disabled here; this coroutine never enables the collider itself.
            baseCollider.enabled = false;
        }

        // Invoked directly rather than through Request.callback, so a null callback reaches this
        // call with no check.
        callback.Invoke(3, contentFile, usr_data);
    }

    public static void mailTo(string address, string subject, string body) {
        // Subject and body are percent-escaped, so a subject of a b becomes a%20b, while the
        // address is inserted as given.
        string url = string.Format("mailto:{0}?subject={1}&body={2}"
                                   , address
                                   , Uri.EscapeDataString(subject)
                                   , Uri.EscapeDataString(body));
        Application.OpenURL(url);
    }

    /// <summary>
    /// WEBから戻った時などに、サーバーにログインOKかリクエストを投げ続けるやつ。
    /// </summary>
	public static bool isResume {
		get {
            // True from the first resume login attempt until a reply carries a session_id.
            return instance._isResume;
		}
	}

    /// <summary>
    /// WEBから戻った時などに、サーバーにログインOKかリクエストを投げ続けるやつ。
    /// </summary>
    static public void resume() {
        if (instance != null) {
            // Starts nothing when instance is null.
            instance.StartCoroutine(_resume());
        }
    }

	static private IEnumerator _resume(){
		Logger.api.log("resume - request");
		long player_id = pot.Env.PlayerID;
		// With no player ID there is no login attempt and isResume stays as it was.
		if( player_id != 0 ) {
            instance._isResume = true;
            // Loops with no attempt limit until a login reply with status 1 carries a session_id.
            while (instance._isResume) {
				WWWForm form = new WWWForm ();
				long timestamp = unixTimestamp ();
				string hash = generateHash (timestamp);
				form.AddField ("hash", hash.ToString ());
				form.AddField ("timestamp", timestamp.ToString ());
				form.AddField ("player_id", player_id.ToString ());
                form.AddField ("device_id", pot.Env.deviceUniqueIdentifier );

				WWW www = new WWW (pot.Env.contentsUrl + "/player/login", form);

				yield return www;

				ServerResult result;

				response (www, out result);

				// A failed or unparseable reply leaves result null or non-1, so the loop waits and
				// tries again.
				if (result != null && result.Status == 1) {
					Dictionary<string, object> json = result.Data;

					if (json.ContainsKey ("session_id")) {
						pot.Env.SessionID = pot.JsonValue.get (json, "session_id", pot.Env.SessionID);
						instance._isResume = false;
					}

				}

				// The wait also runs after success, so the loop ends five seconds after the
				// session ID is stored.
				yield return new WaitForSeconds (5f);
			}
		}
		Logger.api.log ("resume - recive responce");
	}

	static public void suspend() {
        if (instance != null) {
            instance.StartCoroutine(_suspend());
        }
	}
	
	static private IEnumerator _suspend() {
		Logger.api.log ("suspend - request");
		long player_id = pot.Env.PlayerID;
		// Sends one signed request and ignores the reply apart from any cookie that response picks
		// up.
		if( player_id != 0 ){
			WWWForm form = new WWWForm();
			long timestamp = unixTimestamp();
			string hash = generateHash(timestamp);
			form.AddField("hash", hash.ToString());
			form.AddField("timestamp", timestamp.ToString());
			form.AddField("player_id", player_id.ToString());
			
			WWW www = new WWW(pot.Env.contentsUrl + "/player/suspend", form);

			yield return www;
			
			ServerResult result;

			response(www, out result);
		}
		Logger.api.log ("suspend - recive responce");
	}

	static public void logout() {
        if (instance != null) {
		instance.StartCoroutine(_logout());
        }
	}
	
	static private IEnumerator _logout() {
		Logger.api.log ("logout - request");
		long player_id = pot.Env.PlayerID;
		// Sends one signed request and ignores the reply apart from any cookie that response picks
		// up.
		if( player_id != 0 ){
			WWWForm form = new WWWForm();
			long timestamp = unixTimestamp();
			string hash = generateHash(timestamp);
			form.AddField("hash", hash.ToString());
			form.AddField("timestamp", timestamp.ToString());
			form.AddField("player_id", player_id.ToString());
			
			WWW www = new WWW(pot.Env.contentsUrl + "/player/suspend", form);

			yield return www;
			
			ServerResult result;

			response(www, out result);
		}
		Logger.api.log ("logout - recive responce");
	}

	static public int parseResponseCode(string error) {
		// Reads the leading number from an error text: 404 Not Found gives 404, while text
		// starting with a letter, such as Couldn't resolve, gives -1.
		var split = error.Split(' ');
		var code = split[0];
		foreach(char ch in code) {
			if(ch < '0' || ch > '9') {
				return -1;
			}
		}
		return int.Parse(split[0]);
	}

	// レスポンスコード取得
	static public int response(WWW www){
		// An unfinished transfer means service or the download gave up waiting, and it is reported
		// as 408.
		if( false == www.isDone ) return 408;

		if( false == string.IsNullOrEmpty( www.error ) ) { 
			Logger.api.log("{0}:{1}", www.error, www.url);
			return parseResponseCode(www.error);
		}

		{ // HEADER
			string cookie = string.Empty;
			string delim = string.Empty;
			var responseHeader = www.responseHeaders;
			foreach(var e in responseHeader){
				// Header names are compared case-insensitively by lowering the key first.
				if( e.Key.ToLower().Equals("set-cookie") ){
					var cookieSplit = e.Value.Split(new string[] { "; " }, StringSplitOptions.None);
					foreach(var chunk in cookieSplit) {
						// Drops path attributes and rejoins the rest: a=1; path=/; b=2 becomes
						// a=1; b=2. The match is case-sensitive, so Path= is kept.
						if (false == chunk.StartsWith("path=", StringComparison.Ordinal)) {
							cookie += delim + chunk;
							delim = "; ";
						}
					}

					if( cookie.Length > 0 ) {
						if( m_cookie != cookie ) {
							m_cookie = cookie;
							if(m_headers.ContainsKey("Cookie") ) {
								m_headers["Cookie"] = m_cookie;
							} else {
								m_headers.Add("Cookie", m_cookie);
							}
							pot.Env.saveTextCache("cookie",m_cookie);

						}			
					} else {

						// A Set-Cookie header that leaves nothing after filtering empties every
						// stored header.
						m_headers.Clear();
					}
				}
			}
		}

		return 200;
	}

	// 200 以外の時は ServerResult.error にエラー文がセットされる
	// 200 の時は ServerResult.Status、Message、Data がそれぞれセットされる
	static public bool response(WWW www, out ServerResult result){
		// Null until set, so a false return with a null result means the body was not a JSON
		// object.
		result = null;
		int response_code = response(www);

		// 通信不良
		if( 200 != response_code ) {
			if(response_code == 408) {
				result = new ServerResult(response_code, "408 Request Timeout");
			} else {
				result = new ServerResult(response_code, www.error);
			}
			Logger.api.log("{0} ({1})", result.error, www.url);
			return false;
		}

		//Server側で吐かれるBOMを削除する
		string jsonString = www.text;
		while(jsonString.Length > 0 && jsonString[0] == '\uFEFF' ) jsonString = jsonString.Substring(1);

		// Anything but a JSON object, such as an array or invalid text, gives null here.
		var j = Json.Deserialize(jsonString) as Dictionary<string, object>;
		if(j == null) {
			// Logs the raw text, then each character's code and the characters quoted: ok gives ok
			// 006f 006b, a newline, then 'o' 'k'.
			string jstr = www.text;
			foreach(char c in www.text) {
				jstr += string.Format(" {0:x4}", (int) c);
			}
			jstr += "\n";
			foreach(char c in www.text) {
				jstr += string.Format(" '{0}'", c);
			}
			Logger.api.log(jstr);
			return false;
		}

		result = serverResult(j);
		return true;
	}

	// json から ServerResult へ変換
	static public ServerResult serverResult(Dictionary<string, object> json){
		// Field extraction is left to the ServerResult constructor.
		var result = new ServerResult(json);
		return result;
	}

	public static void AssetBundleDownload(){
        // The URL is logged through the error channel.
        UnityEngine.Debug.LogError(pot.MstData.contentsInfo.Url);

        contentsDownload(pot.MstData.contentsInfo, (status,result,usr_data) => {
            switch(status) {
                case 1 :
                    // 分割ファイルダウンロード開始
                    break;
                case 2 :
                    Debug.LogError("api contentsDownload now loading");
                    break;
                case 3 :	
                    Debug.LogError(" download compleated !");
                    break;
            }

        }, null);
    }

	/// <summary>
	/// Extracts the archive that contentsDownload writes, at the same cache path built from
	/// contentsInfo.Name, into StoragePath.
	/// </summary>
	public void AssetBundleInstall(){

		string zip = string.Format("{0}/{1}", pot.Env.CachePath, pot.MstData.contentsInfo.Name);
			
			StartCoroutine(Calrivio.Zip.Extract(zip, pot.Env.StoragePath,
                              (int status, string file, int num, int max) => {
                switch(status) {
                case 1:
                    UnityEngine.Debug.Log(string.Format("extract:{0}", file));
                    break;
                case 2 :
					UnityEngine.Debug.LogError("now installing");
					break;
				case 3 :
                    UnityEngine.Debug.LogError("install complete");
					break;
				}
			}));
	}

    //---------------------------------------------------------------- PUBLIC DELEGATE
	public delegate void API_EVENT(int status, object result, object usr_data);
	/// <summary>
	/// Matches the status 1 case in service, which passes the Data dictionary to the callback.
	/// </summary>
	public const int API_EVENT_SUCCESS = 1;	// API_EVENT の status: 成功
	public static class API_STATUS { public const int OK = API_EVENT_SUCCESS; }
	// contentsDownload の status: 1 開始 (API_DOWNLOAD_FILE), 2 ダウンロード中 (bytes), 3 完了
	public static class Contents { public const int STATUS_DOWNLOAD_START = 1; public const int STATUS_DOWNLOADING = 2; public const int STATUS_DOWNLOADED = 3; }


    /// <summary>
    /// Passed with status 1 at the start of each split file so the listener can follow that file's
    /// transfer.
    /// </summary>
    public class API_DOWNLOAD_FILE {
        public pot.MstContentsInfo.SplitFile fileCurrent;
        public WWW wwwCurrent;
        public API_DOWNLOAD_FILE(WWW www, pot.MstContentsInfo.SplitFile file) {
            this.fileCurrent = file;
            this.wwwCurrent = www;
        }
    }

    //---------------------------------------------------------------- REQUEST CLASS
	public class Request {
		
		//---------------------------------------------------------------- SETTING

		private bool silent = false;	// 擬音演出

		//---------------------------------------------------------------- PRIVATE VALUE
		// enum
		private enum TYPE {
			HTTP_GET,
			HTTP_POST,
			HTTP_JSON,
			HTTP_DOWNLOAD,
		}

		// member
		private TYPE type;
		/// <summary>
		/// For API requests this is contentsUrl joined with the API name, and for downloads the URL
		/// as given.
		/// </summary>
		string _url;
		Dictionary<string,object> _params;
		object data;

		// runtime
		WWW _www;

		// event
		API_EVENT _event;
		object _usr_data;

		//---------------------------------------------------------------- CONSTRUCTOR
		public Request() {
		}

		//---------------------------------------------------------------- PUBLIC METHOD

		/// <summary>
		/// HTTP GET リクエストオブジェクト作成
		/// </summary>
		public static Request HTTP_GET(string api, Dictionary<string, object> param, API_EVENT _event, object usr_data, bool silent = false ){
			// Only the object is built; nothing is sent until send is called.
			var request = new Request();

			request.silent = silent;
			
			request.type = TYPE.HTTP_GET;
			request._url = string.Format("{0}/{1}", pot.Env.contentsUrl, api);
			request._params = param;
			request._event = _event;
			request._usr_data = usr_data;

			return request;
		}

		/// <summary>
		/// HTTP POST リクエストオブジェクト作成
		/// </summary>
		public static Request HTTP_POST(string api, Dictionary<string, object> param, API_EVENT _event, object usr_data, bool silent = false ){
			var request = new Request();

			request.silent = silent;

			request.type = TYPE.HTTP_POST;
			// The API name is joined to contentsUrl with a slash.
			request._url = string.Format("{0}/{1}", pot.Env.contentsUrl, api);
			request._params = param;
			request._event = _event;
			request._event = _event;
			request._usr_data = usr_data;

			return request;
		}

		/// <summary>
		/// HTTP JSON送信 リクエストオブジェクト作成
		/// </summary>
		public static Request HTTP_JSON(string api, string jsonText, API_EVENT _event, object usr_data, bool silent = false ){
			var request = new Request();

			request.silent = silent;

			request.type = TYPE.HTTP_JSON;
			// The JSON text is kept in data and not in _params, so the query carries only hash and
			// timestamp.
			request._url = string.Format("{0}/{1}", pot.Env.contentsUrl, api);
			request.data = jsonText;
			request._event = _event;
			request._usr_data = usr_data;

			return request;
		}

		/// <summary>
		/// HTTP DOWNLOAD リクエストオブジェクト作成
		/// </summary>
		public static Request HTTP_DOWNLOAD(string url, Dictionary<string, object> param, API_EVENT _event, object usr_data, bool silent = false ){
			var request = new Request();

			request.silent = silent;

			request.type = TYPE.HTTP_DOWNLOAD;
			// The URL is used as given, with no base prefix.
			request._url = url;
            request._params = param;
			request._event = _event;
			request._usr_data = usr_data;

			return request;
		}

		/// <summary>
		/// リクエスト情報を文字列化
		/// </summary>
		public string dump(){
			// JSON requests log their body after the question mark; the others log the full query.
			if( type == TYPE.HTTP_JSON ){
				return string.Format("{0}?{1}", this.url, (string)this.data);
			}
			return (this.url + this.paramString());
		}

		// ---------------------------------------------------------------- PUBLIC PROPERTY

		/// <summary>
		/// [サイレント]リクエスト情報を文字列化
		/// </summary>
		/// <remakes>内部演出無し</remakes>
		public bool isSilent{ 
			// Read by service to decide whether to show the connection dialog.
			get { return silent;}
			set { silent = value;}
		}

		// ---------------------------------------------------------------- PRIVATE PROPERTY
		/// <summary>
		/// ログ出力用
		/// </summary>
		string url { get { return _url; } }
		
		// ---------------------------------------------------------------- HTTP
		/// <summary>
		/// get 用レスポンスフォーム取得
		/// </summary>
		string paramString() {
			// Result has the form ?hash=H&timestamp=T&id=5 for params {id: 5}; keys and values are
			// appended without URL escaping.
			StringBuilder sb = new StringBuilder();

			// 署名JSON生成
			long timestamp = ApiService.unixTimestamp();
			string hash = ApiService.generateHash(timestamp);
			// The signature always comes first, even when _params is null.
			sb.AppendFormat("?hash={0}", hash);
			sb.AppendFormat("&timestamp={0}", timestamp);

			// リクエストJSON生成
			if( _params != null ){
				var join = "&";
				foreach(var parameter in _params) {
					// Each value must be non-null, because ToString is called on it.
					sb.AppendFormat("&{1}={2}"
									, join
									, parameter.Key
									, parameter.Value.ToString());
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// post 用レスポンスフォーム取得
		/// </summary>
		WWWForm paramForm() {
			// Same signature and fields as paramString, sent as form fields instead of a query
			// string.
			WWWForm form = new WWWForm();

			// 署名JSON生成
			long timestamp = ApiService.unixTimestamp();
			string hash = ApiService.generateHash(timestamp);
			form.AddField("hash", hash.ToString());
			form.AddField("timestamp", timestamp.ToString());

			// リクエストJSON生成
			if( _params != null ){
				foreach(var parameter in _params){
					form.AddField(parameter.Key, parameter.Value.ToString());
				}
			}
			return form;
		}

		/// <summary>
		/// リクエスト開始
		/// </summary>
		public WWW send() {
			Logger.api.log(dump());
			
			// A GET, JSON or download request carries the signature in the URL; a POST carries it
			// in the form.
			switch( type ) {
			case TYPE.HTTP_GET:
				_www = new WWW(url + paramString());
				break;
			case TYPE.HTTP_POST:
				_www = new WWW(url, paramForm());
				break;
			case TYPE.HTTP_JSON:
				UTF8Encoding encoding = new UTF8Encoding();
				// Supplying body bytes makes WWW send a POST with the JSON text as the body.
				_www = new WWW(url+paramString(), encoding.GetBytes( (string)data));
				break;		
			case TYPE.HTTP_DOWNLOAD:
                _www = new WWW(url+paramString());
                break;
			}
			return _www;
		}
		
		public void release() {
			_www = null;
		}

		// ---------------------------------------------------------------- EVENT
		/// <summary>
		/// レスポンスイベントの発行
		/// </summary>
		public void callback(int status, object result) {
		// A request without a callback discards the reply.
		if( _event != null ) _event(status, result, _usr_data);
		}
	}
}
