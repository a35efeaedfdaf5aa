/*
 * Serial-code entry scene. The input button opens the device keyboard, and onUpdate copies the
 * finished keyboard text into the shown field. OK sends the code to the server, and all three
 * buttons stay grayed until serialcodeInputResult reports the outcome.
 */
using UnityEngine;
using Network;

public class ui_serialcode : SceneBase 
{
	[SerializeField]
	private TextMesh text;

	[SerializeField]
	private TextMesh input_text;

	[SerializeField]
	private Control btnOK;

	[SerializeField]
	private Control btnBack;

	[SerializeField]
	private Control btnInput;

	[SerializeField]
	private Canvas canvas;

	[SerializeField]
	UnityEngine.UI.InputField inputFields;

	TouchScreenKeyboard keyboard;

	private string input_serialcode = string.Empty;

	protected override bool onInit()
	{
		this.root.enableAll();
		this.commonButtons.show(global::commonButtons.eState.serialcode);
		
		SceneBase.BGM("09_Select");
		
		text.text = "シリアルコードを入力してください。";

		btnOK.onTapedEvent = (Control sender, int id, int status) => {
			// Empty input is ignored: no request is sent and the buttons stay enabled.
			if(!string.IsNullOrEmpty(this.input_serialcode)){
				btnOK.Grayed = true;
				btnBack.Grayed = true;
				btnInput.Grayed = true;
				pot.UsrData.serialcodeInput (this.input_serialcode, this.serialcodeInputResult);
			}
		};
		btnBack.onTapedEvent = (Control sender, int id, int status) => {
			this.fadeToBack();
		};
		btnInput.onTapedEvent = (Control sender, int id, int status) => {
			keyboard = TouchScreenKeyboard.Open(this.input_serialcode, TouchScreenKeyboardType.ASCIICapable, false, false);
		};

		return base.onInit();
	}

	private void serialcodeInputResult(int status, object result, object usr_data){

		btnOK.Grayed = false;
		btnBack.Grayed = false;
		btnInput.Grayed = false;
		btnInput.gameObject.GetComponent<SpriteRenderer> ().color = Color.black;
		// On success the result string picks the message. Any other result string, and any status
		// other than success or -1, leaves the text unchanged, though the buttons are re-enabled
		// in every case.
		switch(status){
		case API.SUCCESS:
			switch((string)result){
			case "true":
				text.text = "シリアルコード報酬を\nメールで送信しました。";
				break;
			case "false":
				text.text = "そのシリアルコードは合致しません。";
				break;
			case "used":
				text.text = "そのシリアルコードは使用済みです。";
				break;
			}
			break;
		case -1:
			text.text = "エラーが発生しました。";
			break;
		}
	}

	protected override bool onUpdate ()
	{
		if (keyboard != null){ 
			// The keyboard reference is kept after done, so its text is copied again on every
			// later frame until a new keyboard opens.
			if(keyboard.done){
				input_serialcode = keyboard.text;
				input_text.text = input_serialcode;
			}
		}
		return base.onUpdate();
	}
}
