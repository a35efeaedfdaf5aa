/*
 * Runs a friend-search panel whose open and close animation is driven by a status value pushed
 * into an Animator, while a number-pad keyboard fills in the ID to search for. The static show
 * instantiates the prefab and fills the labels, and Start wires the text box and search button and
 * then begins the open animation. Each frame, Update strips non-digits from the live keyboard
 * text. Once the keyboard is done, Update copies that text, capped at 12 characters, into
 * inputtedStr and the label. Tapping search records the result and starts the close, and isEnd
 * turns true only after CloseEnd.
 */
using System;
using UnityEngine;


/// <summary>
/// フレンド検索ダイアログ.
/// </summary>
public class FriendSearchDialog : MonoBehaviour {

	//	----	↓表示状態を制御するプロパティ	------
	public enum eStatus
	{
		//	----	基本	----
		_none,			// まだ何もしていない状態。
		open_in,		// 画面左、または右から見えるようになる時.
		stay,			// 画面に表示し、ユーザーの入力待ち.
		close_out,		// 画面外、左または右から消えていく時.
		end,
	}
	eStatus status;
	public Animator animator;		///< DialogAnimeの設定.
	TouchScreenKeyboard keyboard;	///< キーボード入力一時置き場.
	//---------------------------------------------
	
	// 自身のプレイヤーID設定 
	[SerializeField] TextMesh numLabel;
	// 入力した値 
	[SerializeField] TextMesh playerId;
	
	// テキストボックスの領域
	[SerializeField] Control textBox;
	// 検索ボタンの領域
	[SerializeField] Control searchButton;

	/// <summary>
	/// 説明文1
	/// </summary>
	[SerializeField] public TextMesh player_text;

	/// <summary>
	/// 説明文2
	/// </summary>
	[SerializeField] public TextMesh friend_text;
	
	[SerializeField] Canvas	canvas;
	// 入力フィールド
	[SerializeField] UnityEngine.UI.InputField inputFields;
    
	/// <summary>
	/// Values line up with button Ids: onTapedEvent casts the tapped control's Id straight to this
	/// enum, so an Id of 1 reads as search.
	/// </summary>
	public enum eResult {
		_none_,
		search,
		textBox,
		cansel,
	}
	eResult _result;

	/// <summary>
	/// Empty means nothing entered, which greys out the search button and makes SearchID read 0.
	/// </summary>
	string inputtedStr = string.Empty;

	//	----	↓表示状態を制御するプロパティ
	public FriendSearchDialog.eStatus AnimeState {
		get {
			return status;
		}
		set {
			// Skipping unchanged values keeps the Animator from being re-triggered, so the same
			// state cannot be replayed without first changing to another.
			if ( status == value )	{	return;	}	//	状態が変わっていなければ、なにもしない。
			
			status = value;
			// A paused Animator would not play the transition, so it is restarted before the new
			// integer is sent.
			if ( animator.speed != 1.0f ) {		// アニメーター停止中？
				animator.speed = 1.0f;			// 始動。
			}
			
			switch ( status ) {
				case FriendSearchDialog.eStatus._none:
					animator.SetInteger( "state", (int)FriendSearchDialog.eStatus._none );
					break;
				case FriendSearchDialog.eStatus.open_in:
					animator.SetInteger( "state", (int)FriendSearchDialog.eStatus.open_in );
					break;
				case FriendSearchDialog.eStatus.stay:
					animator.SetInteger( "state", (int)FriendSearchDialog.eStatus.stay );
					break;
				case FriendSearchDialog.eStatus.close_out:
					animator.SetInteger( "state", (int)FriendSearchDialog.eStatus.close_out );
					break;
				case FriendSearchDialog.eStatus.end:
					// end has no Animator state of its own and is sent as _none, while status
					// itself stays end so isEnd can report it.
					animator.SetInteger( "state", (int)FriendSearchDialog.eStatus._none );
					break;
			}
		}
	}


	/// <summary>
	/// Values of zero or below clear the entry instead of showing a non-positive ID.
	/// </summary>
	public long SearchID {
		set {
			if ( value > 0 )
			{
				inputtedStr = value.ToString();
				numLabel.text = inputtedStr;
			}
			else
			{
				inputtedStr = String.Empty;
				numLabel.text = inputtedStr;
			}
		}
		get {
			if (string.IsNullOrEmpty(inputtedStr) == false) {
				// inputtedStr holds only digits, and keyboard input is capped at 12 of them, which
				// fits in a long.
				return long.Parse(inputtedStr);
			}
			return (long)0;
		}
	}
	
	
	public void Show()			{	AnimeState = FriendSearchDialog.eStatus.open_in;	}
	public void ShowEnd()		{	AnimeState = FriendSearchDialog.eStatus.stay;		}
	public void Close()			{	AnimeState = FriendSearchDialog.eStatus.close_out;	}
	public void CloseEnd()		{	AnimeState = FriendSearchDialog.eStatus.end;		}

	// Use this for initialization
	void Start () {
		// ボタンの登録
		textBox.onTapedEvent += textBox_onTaped;
		// Tapping search goes to onTapedEvent, which records the result and starts the close
		// animation.
		searchButton.onTapedEvent += onTapedEvent;
		
		AnimeState = FriendSearchDialog.eStatus.open_in;
		
		// 字を入力はフレンドID専用
		KeyBoardTextCheck(ref inputtedStr);

		// The search button stays grey until some digits are present, and Update repeats this
		// check every frame.
		if(string.IsNullOrEmpty(inputtedStr)) {
			searchButton.Grayed = true;
		}
		else {
			searchButton.Grayed = false;
		}
	}

	// Update is called once per frame
	void Update () {
		if ( keyboard != null ) {
			// Filtering the keyboard text every frame and writing it back removes anything but
			// digits as soon as it is typed.
			string tmp_keyboard_text = keyboard.text;
			
			// キーボード文字列の文字数制限
			KeyBoardTextCheck(ref tmp_keyboard_text);
			
			keyboard.text = tmp_keyboard_text;
		}
		
		if ( keyboard != null && keyboard.done ) {
			inputtedStr = keyboard.text;
			
			// 入力した文字列の文字数制限
			if ( inputtedStr.Length > 12 ) {
				// Caps the entry at 12 digits, so 1234567890123 becomes 123456789012.
				inputtedStr = inputtedStr.Substring(0, 12);
			}
			
			numLabel.text = inputtedStr;
		}

		if(string.IsNullOrEmpty(inputtedStr)) {
			searchButton.Grayed = true;
		}
		else {
			searchButton.Grayed = false;
		}
	}

	/// <summary>
	/// テキストボックスをタップしたときのイベント
	/// </summary>
	public void textBox_onTaped(Control sender, int id, int status){
		// キーボード立ち上げ
		keyboard = TouchScreenKeyboard.Open(inputtedStr, TouchScreenKeyboardType.NumberPad, false, false);
		Debug.Log("テキストボックスをタップ");
	}
	
	/// <summary>
	/// 論数字だけが入るように入力をチェックする
	/// </summary>
	public void KeyBoardTextCheck(ref string str)
	{
		string tmp_str = String.Empty;
		
		// Keeps only the characters 0 to 9, so "12a-3" becomes "123" and a string with no digits
		// becomes empty.
		foreach( char c in str ) {
			if ( c >= '0' && c <= '9' ) {
				tmp_str += c;
			}
		}
		
		str = tmp_str;
	}
	
	
	/// <summary>
	/// 対象のフレンド検索画面を生成する。
	/// </summary>
	/// <param name="prefab"> 生成元プレハブ. </param>
	/// <param name="player_id"> プレイヤー情報. </param>
	public static FriendSearchDialog show(GameObject prefab, long player_id) {
		GameObject dialog_obj = GameObject.Instantiate(prefab) as GameObject;
		FriendSearchDialog dialog = dialog_obj.GetComponent<FriendSearchDialog>();
		
		// プレイヤー名ステータス情報を流し込む。
		dialog.playerId.text = player_id.ToString();
		
		// 名前の初期化
		dialog.numLabel.text = dialog.inputtedStr;
		
		return dialog;
	}
	
	
	/// <summary>
	/// 破棄する。
	/// </summary>
	public void destroy() {
		GameObject.Destroy(gameObject);
	}
	
	
	/// <summary>
	/// 終わったか容易に判定できるように。
	/// </summary>
	/// <value><c>true</c> if this instance is end; otherwise, <c>false</c>.</value>
	public bool isEnd {
		get {
			if ( status == FriendSearchDialog.eStatus.end ) {
				return true;
			} else {
				return false;
			}
		}
	}
	
	
	/// <summary>
	/// ダイアログの結果
	/// </summary>
	public eResult result {
		get {
			return _result;
		}
	}
	
	private void onTapedEvent(Control sender, int id, int status){
		// The tapped button's Id doubles as the dialog result, and the dialog only starts closing
		// here, so callers poll isEnd before reading it.
		_result = (eResult)id;
		AnimeState = FriendSearchDialog.eStatus.close_out;
	}
}
