using UnityEngine;

/// <summary>
/// The system message box of ui_root and ApiService: a text and one or two buttons. The first
/// button gives result 1 (ok / yes), the second result 2 (cancel / no); the prefab passed in
/// carries the captions.
/// </summary>
public class dialog : CommonDialog {

	[SerializeField] private TextButton button1;
	[SerializeField] private TextButton button2;

	public new int result {
		get { return (int)_result; }
	}

	static dialog create( GameObject prefab, string text, bool two_buttons ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		dialog dlg = obj.GetComponent<dialog>();

		dlg.text_label.text = text;
		dlg.button1.Id = (int)eResult.ok;
		dlg.button1.onTapedEvent += dlg.onTapedEvent;
		dlg.button2.Id = (int)eResult.cansel;
		dlg.button2.onTapedEvent += dlg.onTapedEvent;
		dlg.button2.gameObject.SetActive( two_buttons );

		return dlg;
	}

	public static dialog showOk( GameObject prefab, string text ) {
		return create( prefab, text, false );
	}

	public static dialog showYesNo( GameObject prefab, string text ) {
		return create( prefab, text, true );
	}

	public static dialog showOkCancel( GameObject prefab, string text ) {
		return create( prefab, text, true );
	}
}
