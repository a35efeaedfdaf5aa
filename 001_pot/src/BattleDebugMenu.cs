using UnityEngine;

/// <summary>
/// Hidden debug menu: a small key must be tapped repeatedly before the numeric keypad appears.
/// </summary>
public class BattleDebugMenu : MonoBehaviour {
	[SerializeField]
	private TextButton			open_button;
	[SerializeField]
	private TextButton			close_button;			// 戦闘デバッグメニュー閉じるボタン
	[SerializeField]
	private Control			numeric_key_button;
	[SerializeField]
	private DebugNumericKeypad	numerick_keypad;		// テンキー
	[SerializeField]
	private GameObject			origin;				// デバッグメニュウ
	private int cnt = 0;

	/// <summary>
	/// The tap key's place and scale in the scene, taken at Start.
	/// </summary>
	private Vector3 start_key = Vector3.zero;
	private Vector3 start_sca = Vector3.zero;

	// Use this for initialization
	void Start () {
		if(numeric_key_button != null){
			start_key = numeric_key_button.transform.localPosition;
			start_sca = numeric_key_button.transform.localScale;
		}
		if(open_button != null){
			open_button.gameObject.SetActive(false);
		}
		if(close_button != null){
			close_button.gameObject.SetActive(false);
		}
		if(numeric_key_button != null){
			numeric_key_button.gameObject.SetActive(false);
		}
		if(numerick_keypad != null){
			numerick_keypad.gameObject.SetActive(false);
		}
		if(origin != null){
			origin.gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Init the specified onEvent.
	/// </summary>
	/// <param name="onEvent">On event.</param>
	public void Init( DebugNumericKeypad.PassChkEvent onEvent ) {
		// Each call adds another handler, so calling Init twice makes the pass event fire twice.
		if( numerick_keypad != null ) {
			// 初期化
			numerick_keypad.Init();
			// パス解除時のイベントを登録
			numerick_keypad.onPassChkEvent += new DebugNumericKeypad.PassChkEvent( onEvent.Invoke );
		}
		// The tap key, the menu's open and close buttons answer their taps; the key takes taps from now on.
		if( numeric_key_button != null ) {
			numeric_key_button.onTapedEvent = numeric_key;
			numeric_key_button.gameObject.SetActive(true);
		}
		if( open_button != null ) {
			open_button.onTapedEvent = open;
		}
		if( close_button != null ) {
			close_button.onTapedEvent = close;
		}
	}
	/// <summary>
	/// Open the specified sender, id and status.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="id">Identifier.</param>
	/// <param name="status">Status.</param>
	public void open( Control sender, int id, int status ) {
		origin.SetActive(true);
	}
	/// <summary>
	/// Close the specified sender, id and status.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="id">Identifier.</param>
	/// <param name="status">Status.</param>
	public void close( Control sender, int id, int status ) {
		origin.SetActive(false);
	}
	public void numeric_key( Control sender, int id, int status ) {
		// Every tenth tap opens the keypad and resets the count; other taps close an open keypad.
		if( this.cnt>= 10 ) {
			this.cnt = 0;
			this.numerick_keypad.Show();
			sender.transform.localScale = start_sca*100f;
		}
		else
		{
			// テンキーが開いてる.
			if( this.numerick_keypad.gameObject.activeSelf ) {
				this.numerick_keypad.Hide();
			}
			sender.transform.localScale = start_sca;
		}
		this.cnt++;
		// The key moves 3 units left with each tap, so it shifts as the count builds.
		sender.transform.localPosition = new Vector3(start_key.x-cnt*3,start_key.y,start_key.z);

	}
}
