using UnityEngine;

/// <summary>
/// Speech bubble of a character (the princess by default). With tap set, a tap while open marks
/// the current text read (isTapedEnd); on the last text (close set, or TextChange with last) the
/// tap closes the bubble instead.
/// </summary>
public class SpeechDialog : CommonDialog {

	[SerializeField] private SpriteRenderer chara_image;

	/// <summary>
	/// Event bubble labels: rank, top percent, points, battles.
	/// </summary>
	[SerializeField] private TextMesh ranking_text;
	[SerializeField] private TextMesh percent_text;
	[SerializeField] private TextMesh point_text;
	[SerializeField] private TextMesh battle_text;

	private bool tap_enable;
	private bool close_on_tap;
	private bool taped_end;

	public bool isTapedEnd {
		get { return taped_end; }
	}

	public static SpeechDialog show( GameObject prefab, CharaSprite chara, string text, bool tap ) {
		return show( prefab, chara, text, tap, false );
	}

	public static SpeechDialog show( GameObject prefab, CharaSprite chara, string text, bool tap, bool close ) {
		SpeechDialog dlg = showPrincess( prefab, text, tap, close );
		if( chara != null ) {
			dlg.chara_image.sprite = chara.sprite;
		}
		return dlg;
	}

	public static SpeechDialog showPrincess( GameObject prefab, string text, bool tap, bool close ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		SpeechDialog dlg = obj.GetComponent<SpeechDialog>();

		dlg.text_label.text = text;
		dlg.tap_enable = tap;
		dlg.close_on_tap = close;

		return dlg;
	}

	/// <summary>
	/// Shows the next text; last makes the next tap close the bubble.
	/// </summary>
	public void TextChange( string str, bool last ) {
		text_label.text = str;
		taped_end = false;
		close_on_tap = last;
	}

	public void ChangeFukidasi( string ranking, string percent, string point, string battle ) {
		ranking_text.text = ranking;
		percent_text.text = percent;
		point_text.text = point;
		battle_text.text = battle;
	}

	void LateUpdate() {
		if( !tap_enable || taped_end ) {
			return;
		}
		if( AnimeState != eStatus.open_in && AnimeState != eStatus.stay ) {
			return;
		}
		if( Calrivio.peripheral.Touch.Instance.isTaped( 0 ) ) {
			if( close_on_tap ) {
				Close();
			} else {
				taped_end = true;
			}
		}
	}
}
