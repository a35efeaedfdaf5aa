/*
 * Deck editing scene. onLoad queues card resources for every unit in box 0 and starts loading, and
 * onLoading reports completion once RuntimeData stops loading. onInit then shows the unit box and
 * deck view and wires their events. Selecting a card sends it to the deck view, and pressing one
 * opens it in the status panel. That panel hides this scene while it is shown and reactivates it
 * when closed.
 */
using UnityEngine;
using System.Collections.Generic;

public class deckMain : SceneBase {

	[SerializeField]
	protected ui_dollstatus_coll dollStatusColl;

	public deckView deckView;
	public unitBox unitBox;
	#region SceneBase
	protected override bool onStart() {
		return true;
	}

	protected override bool onLoad() {
		List<pot.UsrUnitData> lstCard = pot.UsrData.GetUnitBox(0);
		int len = lstCard.Count;
		for(int i = 0; i < len; i++) {
			RuntimeData.requestLoadCard(lstCard[i].MstUnitData);
		}

		StartCoroutine(RuntimeData.loadResource());
		return true;
	}

	protected override bool onLoading() {
		return !RuntimeData.isLoading;
	}

	protected override bool onInit() {

		this.headerBar.GetComponent<HeaderBar> ().onInit ();

		this.unitBox.onSelectCardEvent += card_onSelected;
		this.unitBox.showBox(6,0, SortDialog.eResult._none_);
		this.deckView.show ();
		unitBox.onPressedCardEvent = UnitCard_onPressed;
		dollStatusColl.onEndEvent = backButton_onTaped;
		dollStatusColl.onStatusShowEvent = Hidden;
		return true;
	}

	/// <summary>
	/// Passes the scene's update on to the status panel.
	/// </summary>
	protected override bool onUpdate() {
		dollStatusColl.doUpdate ();
		return true;
	}
	#endregion
	#region MenuBar Handler
	private void shortcutBar_onSelect(object sender, string value) {
		fadeToEnd (value);
	}
	private void subboxBar_onSelect(object sender, string value) {
		fadeToEnd (value);
	}
	#endregion

	public void card_onSelected(long idCard, unitBoxCard objCard) {
		this.deckView.setSelectCard(objCard.UnitData);
	}

	public void UnitCard_onPressed(long idCard, unitBoxCard objCard) {
		dollStatusColl.setUnitBoxCard (idCard, objCard);
	}

	private void backButton_onTaped(Control sender, int id, int status) {
		this.gameObject.SetActive (true);
	}

	private void Hidden(){
		this.gameObject.SetActive (false);
	}
}
