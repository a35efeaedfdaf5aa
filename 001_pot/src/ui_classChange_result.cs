/*
 * Runs through the ui_template steps: onLoad queues the card, doll and unit resources of the
 * changed unit and starts loading, onLoading holds until loading ends, and onInit fills the telop
 * and layout and hides the shared buttons. onUpdate then opens the before/after dialog once, and
 * when it ends destroys it and fades out.
 */
using UnityEngine;
using pot;

/// <summary>
/// クラスチェンジ結果画面
/// Shows the doll after the class change and the before/after dialog, then goes back to the class
/// change screen (ui_rebirth_result's sibling).
/// </summary>
public class ui_classChange_result : ui_template
{
	[SerializeField]
	private dollstatus_layout layout = null;

	[SerializeField]
	private GameObject dollResultDialogPrefab = null;

	private UsrClassChangeResult result;
	private DollResultDialog doll_result_dialog = null;
	private bool result_end = false;

	protected override bool onLoad()
	{
		// UsrData.ClassChangeResult must be set before this screen loads; AfterUnitData is used
		// with no null check.
		result = UsrData.ClassChangeResult;
		RuntimeData.requestLoadCard(result.AfterUnitData.MstUnitData, null);
		RuntimeData.requestLoadDoll(result.AfterUnitData.MstUnitData, null);
		// The doll's status in onInit shows its unit sprite (dollstatus_smallChara).
		RuntimeData.requestLoadUnit(result.AfterUnitData.MstUnitData, null);
		StartCoroutine(RuntimeData.loadResource());
		return true;
	}

	protected override bool onLoading()
	{
		return RuntimeData.isLoading == false;
	}

	protected override bool onInit()
	{
		base.onInit();
		root.telopBar.Text = MstData.LibraryTelopData.GetTelopData(MstLibraryTelopData.SecenKind.DollRebirth).Sentence;
		layout.init(result.AfterUnitData);
		this.commonButtons.show(commonButtons.eState.none);
		shortcutBar.hide();
		return true;
	}

	protected override bool onUpdate()
	{
		// After the dialog closes, this flag keeps a second one from opening while the fade runs.
		if (result_end)
		{
			return base.onUpdate();
		}
		if (doll_result_dialog == null)
		{
			doll_result_dialog = DollResultDialog.show(dollResultDialogPrefab, result.BeforeUnitData, result.AfterUnitData);
			doll_result_dialog.transform.parent = gameObject.transform;
			doll_result_dialog.transform.localPosition = new Vector3(0, 6, 0);
		}
		else if (doll_result_dialog.isEnd)
		{
			doll_result_dialog.destroy();
			doll_result_dialog = null;
			result_end = true;
			fadeToEnd("ui_dollmenu_classChange", "ui_home");
		}
		return base.onUpdate();
	}
}
