using System.Collections.Generic;
using UnityEngine;
using pot;

/// <summary>
/// パーティの1枠の編成画面
/// card_0 fills the statics (party, slot, the scene to return to) before coming here. The slot is
/// edited in partyCardSelectDialog; each change marks the deck for party/registry, and leaving the
/// screen sends it with the party selection (kickServerData). During the party tutorial it drives
/// newtutorial_3_3 and then returns to the party screen.
/// </summary>
public class ui_party_set : ui_template
{
	[SerializeField]
	private GameObject partyCardSelectDialogPrefab = null;

	/// <summary>編集するパーティのDeckID</summary>
	public static int _edit_party = 1;
	/// <summary>編集する枠（0がリーダー）</summary>
	public static int card_Id = 0;
	/// <summary>戻り先のシーン名</summary>
	public static string partySetSceneName = "ui_dollmenu_party";

	private partyCardSelectDialog party_card_select_dialog = null;
	private UsrDeckData deck = null;
	private bool dialog_shown = false;

	protected override bool onLoad()
	{
		List<UsrUnitData> ulst = UsrData.GetUnitBox(0);
		foreach (var unit in ulst)
		{
			RuntimeData.requestLoadCard(unit.MstUnitData, null);
		}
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
		root.telopBar.Text = MstData.LibraryTelopData.GetTelopData(MstLibraryTelopData.SecenKind.DollParty).Sentence;
		this.commonButtons.show(commonButtons.eState.doll_party);

		deck = UsrData.Deck[_edit_party];

		party_card_select_dialog = partyCardSelectDialog.DialogCreate(partyCardSelectDialogPrefab);
		party_card_select_dialog.transform.parent = gameObject.transform;
		party_card_select_dialog.onChangeCardEvent = partyCardSelectDialog_ChangeCardEvent;
		party_card_select_dialog.onCancelEvent = partyCardSelectDialog_Cancel;
		party_card_select_dialog.onSelectCardEvent = delegate(long idCard, unitBoxCard objCard)
		{
			partyCardSelectDialog_ChangeCardEvent(idCard, objCard);
			partyCardSelectDialog_Cancel();
		};
		party_card_select_dialog.SetBaseUnit(deck.Units[card_Id]);

		if (root.checkIsTutorial && !root.checkTutorial_party)
		{
			newtutorial_3_3.ui_party_set = this;
			root.showMenu("newtutorial_3_3");
		}
		return true;
	}

	protected override bool onUpdate()
	{
		// The box is shown once the dialog has started (its unit box makes the tutorial's list in onStart).
		if (!dialog_shown)
		{
			dialog_shown = true;
			party_card_select_dialog.show(0, GrayedUnitCheckEvent, card_Id == 0);
		}
		if (tutorial_scene_3_3 != null)
		{
			tutorial_scene_3_3.doUpdate();
			// Steps 1 and 2 hold no handler of their own: they go on at once, as home does for 3_1.
			if (tutorial_scene_3_3.Phase == newtutorial_3_3.TutorialPhase.step1 || tutorial_scene_3_3.Phase == newtutorial_3_3.TutorialPhase.step2) tutorial_scene_3_3.StepAdd();
		}
		return base.onUpdate();
	}

	/// <summary>
	/// Units already in the party are grayed, so a unit is in a deck once at most.
	/// </summary>
	private List<UsrUnitData> GrayedUnitCheckEvent()
	{
		List<UsrUnitData> unitList = new List<UsrUnitData>();
		foreach (UsrUnitData unit in deck.Units)
		{
			unitList.Add(unit);
		}
		return unitList;
	}

	/// <summary>
	/// A null card empties the slot (the dialog offers removal only for other slots than the
	/// leader's).
	/// </summary>
	private void partyCardSelectDialog_ChangeCardEvent(long idCard, unitBoxCard objCard)
	{
		UsrUnitData unit = null;
		if (objCard != null)
		{
			unit = objCard.UnitData;
		}
		deck.setUnit(card_Id, unit);
		deck.invalidate = true;
		party_card_select_dialog.SetBaseUnit(unit);
	}

	private void partyCardSelectDialog_Cancel()
	{
		if (party_card_select_dialog != null)
		{
			party_card_select_dialog.hide();
			party_card_select_dialog = null;
		}
		fadeToBack();
	}

	public override void dispose()
	{
		UsrData.kickServerData();
		base.dispose();
	}

	#region チュートリアル

	public static newtutorial_3_3 tutorial_scene_3_3 = null;

	public void Tutorial3_FunctionChangeStep(newtutorial_3_3.TutorialPhase step)
	{
		newtutorial_3_3 t = tutorial_scene_3_3;
		switch (step)
		{
			case newtutorial_3_3.TutorialPhase.step2:	t.Step2Init();	break;
			case newtutorial_3_3.TutorialPhase.step3:	t.Step3Init();	break;
			case newtutorial_3_3.TutorialPhase.step4:	t.Step4Init();	break;
			case newtutorial_3_3.TutorialPhase.step5:	t.Step5Init();	break;
			case newtutorial_3_3.TutorialPhase.step6:	t.Step6Init();	break;
			case newtutorial_3_3.TutorialPhase.step7:	t.Step7Init();	break;
			case newtutorial_3_3.TutorialPhase.step8:	t.Step8Init();	break;
			case newtutorial_3_3.TutorialPhase.step9:	t.Step9Init();	break;
			case newtutorial_3_3.TutorialPhase.step10:
				// パーティ編成画面に戻って続き（newtutorial_3_4）
				t.Step10Init();
				t.SelfDestroy();
				tutorial_scene_3_3 = null;
				partyCardSelectDialog_Cancel();
				break;
		}
	}

	#endregion
}
