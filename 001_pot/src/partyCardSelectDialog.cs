/*
 * Shows a box of the player's unit cards so one can be picked to replace a party slot, with the
 * slot's current unit in one detail panel and the tapped card in another. DialogCreate
 * instantiates the prefab and runs Init, which hooks the shared back and sort buttons and the card
 * box events. show fetches the grayed list from the caller's callback and opens the box, and hide
 * puts the earlier back handler back. Tapping a card stores it as the pending choice; the change
 * button hands it out through onChangeCardEvent, and the remove button hands out null. onUpdate
 * polls the sort dialog, the drag ghost and the unit menu each frame.
 */
using UnityEngine;
using System.Collections.Generic;

//パーティカードセレクト用

public class partyCardSelectDialog : Control
{

	[SerializeField]
	private unitBox unitBox;

	[SerializeField]
	private GameObject dialogBase;

	[SerializeField]
	private Camera controlCamera;

	public unitBox UnitBox
	{
		get
		{
			return unitBox;
		}
	}

	/// <summary>
	/// Callback passed to show that returns the units to gray out. It is run again after each
	/// change or removal, so the grayed set follows the caller's party.
	/// </summary>
	public delegate List<pot.UsrUnitData> GrayedUnitCheck();

	public enum SelectMode
	{
		single, //単体選択モード
	}

	enum eAnimState { hide, show }	// Animator "state"

	//単体選択モード用
	[SerializeField]
	private GameObject unitselectDialogObject;

	[SerializeField]
	private GameObject sortDialogPrefab ;

	private SortDialog sortDialog;

	[SerializeField]
	private ui_dollstatus_coll dollStatusColl;

	[SerializeField]
	private UnitDetail baseUnitDetail;

	[SerializeField]
	private UnitDetail changeUnitDetail;

	[SerializeField]
	private GameObject changeButtonParent;

	[SerializeField]
	private TextButton changeButton;
	public UnitDetail ChageUnitDetail{
		get { return changeUnitDetail; }
	}

	[SerializeField]
	private GameObject removeButtonParent;
	[SerializeField]
	private TextButton removeButton;

	/// <summary>
	/// Fills the left detail panel with the unit in the slot being edited. The remove button
	/// appears only for a non-null unit while the slot is not the leader, so an empty slot or the
	/// leader slot can't be cleared.
	/// </summary>
	public void SetBaseUnit(pot.UsrUnitData unit){
		baseUnitDetail.SetUnitData(unit);
		if (unit == null) {
			removeButtonParent.SetActive(false);
		} else {
			if (!set_leader) {
				removeButtonParent.SetActive(true);
			}
		}
	}
	private bool set_leader = false;
	/// <summary>
	/// Setting true hides the remove button. Setting false does not show it again, so a later
	/// SetBaseUnit decides its state.
	/// </summary>
	private bool SetLeader
	{
		set{
			set_leader = value;
			if (set_leader) {
				removeButtonParent.SetActive(false);
			}
		}
	}

	private SelectMode select_mode;
	public SelectMode CardSelectMode
	{
		get { return select_mode; }
		set { select_mode = value; }
	}

	public unitBox.CardEvent onSelectCardEvent;
	public unitBox.CardEvent onChangeCardEvent;

	public cardSelectDialog.CANCEL_EVENT onCancelEvent;

	public unitBox.CardEvent onPressedCardEvent;

	public ui_tutorial_party.TutorialEvent onTutorialEvent;

	private long temp_id_card;//カードの対象ID
	private unitBoxCard temp_obj_card;//カードの対象OBJ
	/// <summary>
	/// Setting the pending card also drives the right panel and the change button. A card shows its
	/// unit and the button; null clears the panel and hides the button.
	/// </summary>
	private unitBoxCard tempObjCard
	{
		get
		{
			return temp_obj_card;
		}
		set
		{
			temp_obj_card = value;

			if (temp_obj_card != null) {
				changeUnitDetail.SetUnitData (temp_obj_card.UnitData);
				changeButtonParent.SetActive (true);
			} else {
				changeUnitDetail.SetUnitData (null);
				changeButtonParent.SetActive (false);
			}

		}
	}
	private List<pot.UsrUnitData> GrayedList;
	private GrayedUnitCheck onGrayedUnitCheck;

	private UnitSelectDialog  unitselect_dialog;

	//ドラッグ用
	private GameObject dragObject;


	//	multi_mode用マルチモード用
	private List<pot.UsrUnitData> multipleChara = new List<pot.UsrUnitData>();
	private List<unitBoxCard> multipleCard = new List<unitBoxCard>();
	private bool party_select = true;

	private SortDialog.eResult lastSortResult = SortDialog.eResult.acquisitionDate;

	/// <summary>
	/// Back handler that was installed before this dialog. It is kept so onBackTaped can fall
	/// through to it and hide can restore it.
	/// </summary>
	private Control.Event orgBackbutton;

	public override void onAwake()
	{
		base.onAwake();
	}

	public override void onStart()
	{
		base.onStart();
	}

	/// <summary>
	/// An assigned onCancelEvent takes over the back button; only without one does the press reach
	/// the earlier handler.
	/// </summary>
	private void onBackTaped( Control sender, int id, int status ){
		if(onCancelEvent != null)
		{
			onCancelEvent();
		}
		else if(orgBackbutton != null)
		{
			orgBackbutton( sender, id, status );
		}
	}

	public override void onUpdate()
	{
		// The grayed list is pushed to the box every frame, so a list replaced by the change or
		// remove handlers shows on the next update.
		unitBox.GrayedCardList = GrayedList;

		// While a sort dialog exists the rest of the frame is skipped, so dragging and the unit
		// menu wait until sorting ends.
		if( onSortUpdate() )
		{
			return;
		}
		if(dragObject != null)
		{
			if( Calrivio.peripheral.Touch.Instance.isReleased() )
			{
				Destroy(dragObject);
				dragObject = null;
			}
			else
			{
				// The ghost follows the touch, converted to world space through controlCamera, and
				// keeps its own z.
				Vector2 pos = controlCamera.ScreenToWorldPoint(Calrivio.peripheral.Touch.Instance.getPosition());
				dragObject.transform.position = new Vector3( pos.x, pos.y, dragObject.transform.position.z );
			}
		}
		switch( select_mode )
		{
			case SelectMode.single:
				UnitSelectFunc();
				unitBox.ScrollBarRefresh();
			break;
		}
		onSortUpdate();
		base.onUpdate();
	}


	/// <summary>
	/// Returns true on every frame a sort dialog exists, including the frame it ends. When it ends,
	/// the result sorts the box, is stored in local settings and on the shared sort button, and the
	/// cards are re-dressed.
	/// </summary>
	protected bool onSortUpdate()
	{
		if(sortDialog != null)
		{
			if(sortDialog.isEnd)
			{
				lastSortResult = sortDialog.result;
				unitBox.sort(sortDialog.result);
				pot.UsrData.LocalSettings.UsrCardSortMode = sortDialog.result;
				if (ui_root.instance != null) {
					ui_root.instance.commonButtons.SortMode = sortDialog.result;
				}

				sortDialog.destroy();
				sortDialog = null;
				SelectCardDress ();
			}
			return true;
		}
		return false;
	}

	public void InitUiRootEvent(){

		orgBackbutton = ui_root.instance.commonButtons.onBackEvent;
		ui_root.instance.commonButtons.onBackEvent = new Control.Event( this.onBackTaped );

	}

	/// <summary>
	/// DialogCreate runs this once. The card box handlers are added with +=, so each further call
	/// subscribes them again.
	/// </summary>
	public void Init()
	{
		InitUiRootEvent();

		if (ui_root.instance != null) {
			ui_root.instance.commonButtons.onSortEvent = delegate( Control sender, int a, int b )
			{
				if(sortDialog == null)
				{
					sortDialog = SortDialog.show(sortDialogPrefab, ui_root.instance.commonButtons.SortMode);
					sortDialog.transform.parent = transform;
				}
			};
		}
			unitBox.onSelectCardEvent += this.unitBox_onSelectCard;
			unitBox.startDragCard += this.unitBox_startDrag;

		changeButton.onTapedEvent += this.ChangeButtonTapedEvent;
		changeButtonParent.SetActive (false);

		// Remove sends the stored slot id with a null card. It then refreshes the grayed list and
		// redraws the cards without closing the dialog.
		removeButton.onTapedEvent += (Control sender, int a , int b)=>{
			onChangeCardEvent(temp_id_card, null);
			GrayedList.Clear();
			GrayedList = onGrayedUnitCheck();
			unitBox.setGrayedCardList(true, GrayedList);
			CardShowUpdate();
		};

		baseUnitDetail.Init ();
		changeUnitDetail.Init ();

		SelectCardDress();
	}

	public static partyCardSelectDialog DialogCreate(GameObject prefab)
	{
		GameObject obj = UnityEngine.Object.Instantiate (prefab, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity) as GameObject;
		partyCardSelectDialog dialog = obj.GetComponent<partyCardSelectDialog>();

		dialog.Init();
		return dialog;
	}

	/// <summary>
	/// The grayed callback runs before show_init, so the box opens with the right cards grayed.
	/// SetLeader comes last and hides the remove button for the leader slot.
	/// </summary>
	public void show( int subboxNum, GrayedUnitCheck grayedUnits , bool leader )
	{
		onGrayedUnitCheck = grayedUnits;
		GrayedList = onGrayedUnitCheck();
		show_init(subboxNum);
		SetLeader = leader;
	}

	/// <summary>
	/// Reloads the saved sort mode on each show, opens the box in that order and sets the Animator
	/// state to show.
	/// </summary>
	private void show_init(  int subboxNum )
	{
		dialogBase.SetActive(true);
		select_mode = SelectMode.single;
		lastSortResult = pot.UsrData.LocalSettings.UsrCardSortMode;
		unitBox.showBox((int)unitBox.CardStatus.base_datekama, subboxNum, lastSortResult);
		SelectCardDress();
		gameObject.GetComponent<Animator>().SetInteger("state", (int)eAnimState.show);
	}

	/// <summary>
	/// Restores the saved back handler and plays the hide animation; the object stays alive until
	/// destroy.
	/// </summary>
	public void hide()
	{
		ui_root.instance.commonButtons.onBackEvent = orgBackbutton;

		gameObject.GetComponent<Animator>().SetInteger("state", (int)eAnimState.hide);
		if (ui_root.instance != null) {
			ui_root.instance.commonButtons.onSortEvent = null;
		}
	}

	public void destroy()
	{
		Destroy (gameObject);
	}
	/**
	*	マルチモードの場合にカード選択した場合にリストに入れる
	*/
	private void DeckUnitInit(List<pot.UsrUnitData> multipleUnits )
	{

		lastSortResult = pot.UsrData.LocalSettings.UsrCardSortMode;

		// Orders the selected cards by SelectNumber, then numbers each by its position in
		// multipleChara, skipping null entries.
		multipleCard.Sort(new System.Comparison<unitBoxCard>(delegate(unitBoxCard a ,unitBoxCard b){
				return a.SelectNumber - b.SelectNumber;
		      }
		));

		// With entries A, null, B and two cards, the first card shows 0 and the second shows 2,
		// because the inner loop steps past index 1.
		int l_cnt = 0;

		foreach(unitBoxCard card in multipleCard){
			for (; multipleChara[l_cnt] == null && l_cnt < multipleChara.Count ; l_cnt++) {
			}

			if (party_select) {
				card.PartySelectNumberShow (l_cnt);
			} else {
				card.SelectNumberShow (l_cnt);
			}

			l_cnt++;
		}

			unitBox.DressFunc();
			SelectCardDress ();

	}

	public void CardShowUpdate(){

		unitBox.DressFunc();
		SelectCardDress ();
	}

	/////////////////カードの選択時/////////////////////

	private void SelectCardDress()
	{
		// Applies the chosen sort and records each card's resulting position as lastIndex. A card
		// is marked UseShow when its unit appears, compared with ==, in any non-null deck.
		unitBox.sortFunc (lastSortResult);

		int num = 0;
		foreach(unitBoxCard card in unitBox.CardList){
			card.lastIndex = num++;
			card.UseShow = false;
			foreach (pot.UsrDeckData deck in pot.UsrData.Deck.Data) {
				if(deck != null){
					foreach(pot.UsrUnitData unit in deck.Units){
						if(unit == card.UnitData){
							card.UseShow = true;
						}
					}
				}
			}
		}

		// Cards are grouped by SortSelectNumber. Ties fall back to lastIndex, which keeps the
		// sortFunc order because List.Sort is not stable.
		unitBox.CardList.Sort(new System.Comparison<unitBoxCard>(delegate(unitBoxCard a ,unitBoxCard b){
			if(a.SortSelectNumber != b.SortSelectNumber){
				return a.SortSelectNumber - b.SortSelectNumber;
			}
			return a.lastIndex - b.lastIndex;
		})
		);
		unitBox.DressFunc();
	}

	///////////////カードの選択時/////////////////////
	private void unitBox_onSelectCard(long idCard, unitBoxCard objCard)
	{
		// The id and card are kept for the change button and the unit menu; the card setter also
		// fills the right panel.
		switch( select_mode )
		{
			case SelectMode.single:
				temp_id_card = idCard;
				tempObjCard = objCard;
				SingleModeCardTapedEvent( objCard );
			break;
		}
	}

	/// <summary>
	/// Does nothing unless onChangeCardEvent is set. After handing over the pending card, it clears
	/// the choice, refreshes the grayed list and closes through onCancelEvent if one is set.
	/// </summary>
	private void ChangeButtonTapedEvent(Control sender, int id , int status){

		if (onChangeCardEvent != null) {
			onChangeCardEvent (temp_id_card, tempObjCard);
			tempObjCard = null;

			GrayedList.Clear();
			GrayedList = onGrayedUnitCheck();
			unitBox.setGrayedCardList(true, GrayedList);
			if (onCancelEvent != null) {
				onCancelEvent ();
			}
		}

	}

	private void SingleModeCardTapedEvent( unitBoxCard objCard )
	{
	}

	/// <summary>
	/// Opens at most one unit menu, as a child of this dialog at local z -50. With a tutorial
	/// listener the menu switches to tutorial mode and reports step6.
	/// </summary>
	private void unitstatusDialog( pot.UsrUnitData unitData )
	{
		if(unitselect_dialog == null)
		{
				unitselect_dialog = UnitSelectDialog.show( unitselectDialogObject, unitData );
				unitselect_dialog.transform.parent = transform;

				var pos = new Vector3();
				pos.x = 0;
				pos.y = 0;
				pos.z = -50.0f;
				unitselect_dialog.transform.localPosition = pos;
			if (onTutorialEvent != null) {
				unitselect_dialog.TutorialMode ();
				onTutorialEvent (ui_tutorial_party.TutorialPhase.step6);
			}
		}
	}

	//シングルのダイアログメニュー終了時の処理
	private void UnitSelectFunc()
	{
		if( unitselect_dialog == null )
		{
			return; //ダイアログのオープンのみ
		}
		else if(unitselect_dialog.isEnd)
		{
			// Select passes the stored card to onSelectCardEvent, information opens the unit's
			// status view, and back does nothing. Each result then destroys the menu, so a new one
			// can open.
			switch( unitselect_dialog.result )
			{
				case UnitSelectDialog.eResult.select:
				//カードを選択した時点でカードを閉じて
					if(onSelectCardEvent != null)
				{
					onSelectCardEvent(temp_id_card, tempObjCard);
				}
				break;
				case UnitSelectDialog.eResult.information:
				dollstatus.show( tempObjCard.UnitData, true );
				break;
				case UnitSelectDialog.eResult.back:
				break;
			}
			unitselect_dialog.destroy();
			unitselect_dialog = null;
		}
	}

	public void ConversionChk() {
		unitBox.FavoriteChk ();
	}

	/// <summary>
	/// Clones the pressed card as a drag ghost at its current position; onUpdate moves it and
	/// destroys it on release.
	/// </summary>
	private void unitBox_startDrag(long idCard, unitBoxCard objCard)
	{

		dragObject = Instantiate(objCard.gameObject, objCard.transform.position, Quaternion.identity) as GameObject;
			Debug.Log("start drag");
	}

}
