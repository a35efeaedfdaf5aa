using UnityEngine;

/// <summary>
/// Shown when the doll box is full (summon) or over full (summon_over, with the excess count).
/// The buttons lead to the box extension, to the doll box, or close.
/// </summary>
public class DollSurplusDialog : CommonDialog {

	public enum TextType {
		summon,
		summon_over,
	}

	public new enum eResult {
		_none_ = 0,
		extension = 1,
		dollbox = 2,
		cansel = 3,
	}

	[SerializeField] private TextButton extension_button;
	[SerializeField] private TextButton dollbox_button;
	[SerializeField] private TextButton cansel_button;

	/// <summary>
	/// One text per TextType; only the one shown is active.
	/// </summary>
	[SerializeField] private GameObject summon_text;
	[SerializeField] private DollSurplusDialogText summon_over_text;

	public new eResult result {
		get { return (eResult)(int)_result; }
	}

	public static DollSurplusDialog show( GameObject prefab, TextType type, int diff ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		DollSurplusDialog dlg = obj.GetComponent<DollSurplusDialog>();

		dlg.extension_button.Id = (int)eResult.extension;
		dlg.extension_button.onTapedEvent += dlg.onTapedEvent;
		dlg.dollbox_button.Id = (int)eResult.dollbox;
		dlg.dollbox_button.onTapedEvent += dlg.onTapedEvent;
		dlg.cansel_button.Id = (int)eResult.cansel;
		dlg.cansel_button.onTapedEvent += dlg.onTapedEvent;

		dlg.summon_text.SetActive( type == TextType.summon );
		dlg.summon_over_text.gameObject.SetActive( type == TextType.summon_over );
		dlg.summon_over_text.Over = diff.ToString();

		return dlg;
	}
}
