using UnityEngine;

/// <summary>
/// Tutorial balloon. A tap marks the current text read (isTapedEnd); on the last text the tap
/// closes the balloon and raises DialogClose once, so the scene can close what belongs to it.
/// </summary>
public class BalloonDialog : CommonDialog {

	private bool last_text;
	private bool taped_end;
	private bool dialog_close;

	public bool isTapedEnd {
		get { return taped_end; }
	}

	public bool DialogClose {
		get { return dialog_close; }
		set { dialog_close = value; }
	}

	public static BalloonDialog show( GameObject prefab, string text, bool last ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		BalloonDialog dlg = obj.GetComponent<BalloonDialog>();

		dlg.text_label.text = text;
		dlg.last_text = last;

		return dlg;
	}

	public void TextChange( string str, bool last ) {
		text_label.text = str;
		taped_end = false;
		last_text = last;
	}

	void LateUpdate() {
		if( taped_end ) {
			return;
		}
		if( AnimeState != eStatus.open_in && AnimeState != eStatus.stay ) {
			return;
		}
		if( Calrivio.peripheral.Touch.Instance.isTaped( 0 ) ) {
			if( last_text ) {
				Close();
				dialog_close = true;
			} else {
				taped_end = true;
			}
		}
	}
}
