/*
 * Shows the unit card box for choosing the base unit of a rebirth, with cards in any party deck
 * listed first. DialogCreate instantiates the prefab and runs Init, which takes over the shared
 * back button, wires the dialog's own sort button and subscribes to the box's select and drag
 * events. show fetches the grayed list from the caller and opens the box; in the tutorial it
 * either fills the box from tutorial_list or leaves it unopened. A tapped card is offered to
 * onOkButtonTapedEvent, which can refuse it, and an accepted card is added to the grayed list.
 */
using UnityEngine;
using System.Collections.Generic;

//カードの輪廻用
public class rebirthBaseSelectDialog : Control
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

	public delegate List<pot.UsrUnitData> GrayedUnitCheck();

	public enum SelectMode
	{
		single, //単体選択モード
	}

	enum eAnimState { hide, show }	// Animator "state"

	/// <summary>
	/// Veto hook for a tapped card: returning false leaves the grayed list untouched.
	/// </summary>
	public delegate bool OkButtonTapedEvent( pot.UsrUnitData unit_data );

	//単体選択モード用
	[SerializeField]
	private GameObject unitselectDialogObject;

	[SerializeField]
	private GameObject sortDialogPrefab ;

	private SortDialog sortDialog;

	[SerializeField]
	private ui_dollstatus_coll dollStatusColl;

	[SerializeField]
	private SortButton sortButton;
	
	public TextMesh DollboxPlate;

	public OkButtonTapedEvent onOkButtonTapedEvent;

	public unitBox.CardEvent onSelectCardEvent;

	public cardSelectDialog.CANCEL_EVENT onCancelEvent;

	public unitBox.CardEvent onPressedCardEvent;

	public ui_tutorial_party.TutorialEvent onTutorialEvent;

	/// <summary>
	/// Created in onAwake only while the tutorial flag is set, and passed to showBox during the
	/// rebirth tutorial.
	/// </summary>
	public  List<pot.UsrUnitData> tutorial_list;

	private SelectMode select_mode;
	public SelectMode CardSelectMode
	{
		get { return select_mode; }
		set { select_mode = value; }
	}

//	単体モード時用のテンポラリ

	private long temp_id_card;//カードの対象ID
	private unitBoxCard temp_obj_card;//カードの対象OBJ
	private unitBoxCard tempObjCard
	{
		get
		{
			return temp_obj_card;
		}
		set
		{
			temp_obj_card = value;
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

	private Control.Event orgBackbutton;

	public override void onAwake()
	{
		base.onAwake();
		if (pot.UsrData.LocalSettings.isTutorial) {
			tutorial_list = new List<pot.UsrUnitData> ();
		}
	}

	public override void onStart()
	{
		base.onStart();
	}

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
		// Pushed every frame, so the list replaced in SingleModeCardTapedEvent reaches the box.
		unitBox.GrayedCardList = GrayedList;

		// While a sort dialog exists, dragging and the unit menu wait for the next frame.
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
	/// Returns true while a sort dialog exists. When it ends, the result sorts the box, is written
	/// to local settings and saved, is shown on sortButton, and the cards are re-dressed through
	/// SortEndEvent.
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
				pot.UsrData.saveLocalSettings();
				if (sortButton != null) {
					sortButton.mode = (int)sortDialog.result;
				}
				sortDialog.destroy();
				sortDialog = null;
				SortEndEvent();
			}
			return true;
		}
		return false;
	}

	public void Init()
	{
		orgBackbutton = ui_root.instance.commonButtons.onBackEvent;
		ui_root.instance.commonButtons.onBackEvent = new Control.Event( this.onBackTaped );

		// The sort button is optional. When it is present, its mode starts from the saved setting,
		// and a tap opens a single sort dialog with that mode.
		if (sortButton != null) {
			sortButton.mode = (int)pot.UsrData.LocalSettings.UsrCardSortMode;
			sortButton.onTapedEvent = delegate(Control sender,int a,int b)
			{
				if(sortDialog == null)
				{
					sortDialog = SortDialog.show(sortDialogPrefab, (SortDialog.eResult)sortButton.mode);
					sortDialog.transform.parent = transform;

				}
			};
		}
			unitBox.onSelectCardEvent += this.unitBox_onSelectCard;
			unitBox.startDragCard += this.unitBox_startDrag;

	}

	public static rebirthBaseSelectDialog DialogCreate(GameObject prefab)
	{
		GameObject obj = UnityEngine.Object.Instantiate (prefab, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity) as GameObject;
		rebirthBaseSelectDialog dialog = obj.GetComponent<rebirthBaseSelectDialog>();

		dialog.Init();
		return dialog;
	}

	public void show( int subboxNum, GrayedUnitCheck grayedUnits )
	{
		onGrayedUnitCheck = grayedUnits;
		GrayedList = onGrayedUnitCheck();
		show_init(subboxNum);
	}

	private void show_init(  int subboxNum )
	{
		dialogBase.SetActive(true);
		select_mode = SelectMode.single;

		// In the tutorial, the box opens with tutorial_list only until checkTutorial_rebirth is
		// set; after that, showBox is not called. Outside the tutorial the box opens unsorted
		// (_none_), and DeckUnitInit then applies the saved order.
		if (ui_root.instance.checkIsTutorial) {
			if (!ui_root.instance.checkTutorial_rebirth) {
				unitBox.showBox ((int)unitBox.CardStatus.rebirth, subboxNum, SortDialog.eResult._none_, tutorial_list);
			}
		} else {
			unitBox.showBox ((int)unitBox.CardStatus.rebirth, subboxNum ,SortDialog.eResult._none_);
		}

		DeckUnitInit(multipleChara);
		gameObject.GetComponent<Animator>().SetInteger("state", (int)eAnimState.show);
	}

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

		// Reloads the saved sort mode so that SortEndEvent, run at the end, sorts with it.
		lastSortResult = pot.UsrData.LocalSettings.UsrCardSortMode;

		multipleCard.Sort(new System.Comparison<unitBoxCard>(delegate(unitBoxCard a ,unitBoxCard b){
				return a.SelectNumber - b.SelectNumber;
		      }
		));

		// Numbers cards by their position in multipleChara, skipping nulls. With A, null, B and
		// two cards, the first card shows 0 and the second shows 2.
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
			SortEndEvent ();

	}

	public void SortEndEvent(){
		SelectCardDress ();
	}

	private void SelectCardDress()
	{
		unitBox.sortFunc (lastSortResult);

		int num = 0;
		foreach(unitBoxCard card in unitBox.CardList){
			// Null entries are skipped and take no lastIndex, so num counts only real cards.
			if(card == null){
			}else{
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
				card.lastIndex = num++;
			}
		}

		// Orders party members first by cmp_party, then by SortSelectNumber, then by lastIndex,
		// which keeps the sortFunc order.
		unitBox.CardList.Sort(new System.Comparison<unitBoxCard>(delegate(unitBoxCard a ,unitBoxCard b){
				int val = 0;
				if(val == 0){
					val = cmp_party(a , b);
				}
				if(val == 0 && a.SortSelectNumber != b.SortSelectNumber){
					return a.SortSelectNumber - b.SortSelectNumber;
				}
				if(val == 0){
					val = a.lastIndex - b.lastIndex;
				}
				return val;
		}));
		unitBox.DressFunc();

	}
	/// <summary>
	/// Gives each card the key deck index times slot index plus one, or 0 when its unit is in no
	/// deck. A unit in deck 1, slot 2 gets 3, and every unit in deck 0 gets 1. A later match
	/// overwrites an earlier one, and num also counts null decks.
	/// </summary>
	public static int cmp_party(unitBoxCard a , unitBoxCard b){
		int a_val = 0 , b_val = 0 ;
		int num = 0;
		foreach (pot.UsrDeckData deck in pot.UsrData.Deck.Data) {
			if(deck != null){
				int cnt = 0;
				foreach(pot.UsrUnitData unit in deck.Units){
					if(unit == a.UnitData){
						a_val = num * cnt + 1;
					}
					if(unit == b.UnitData){
						b_val = num * cnt + 1;
					}
					cnt++;
				}
			}
			num++;
		}
		// When both cards are in decks, the smaller key comes first. Otherwise, b_val - a_val puts
		// a card in a deck ahead of one that isn't, and two cards in no deck compare equal.
		if (a_val > 0 && b_val > 0) {
			return a_val - b_val;
		}
		return b_val - a_val;
	}

	///////////////カードの選択時/////////////////////
	private void unitBox_onSelectCard(long idCard, unitBoxCard objCard)
	{
		switch( select_mode )
		{
			case SelectMode.single:
				temp_id_card = idCard;
				tempObjCard = objCard;
				SingleModeCardTapedEvent( objCard );
			break;
		}
	}


	private void SingleModeCardTapedEvent( unitBoxCard objCard )
	{
		// The veto runs before any change. An accepted card replaces the grayed list with a fresh
		// one from the callback plus the tapped unit, so the unit shows as taken.
		if(onOkButtonTapedEvent != null && !onOkButtonTapedEvent( objCard.UnitData ) )
		{
			return;
		}

		GrayedList.Clear();
		GrayedList = onGrayedUnitCheck();
		GrayedList.Add(objCard.UnitData);
		unitBox.setGrayedCardList(true, GrayedList);
	}

	private void unitstatusDialog( pot.UsrUnitData unitData )
	{
		// Opens at most one unit menu, as a child of this dialog at local z -50, and switches it
		// to tutorial mode when a tutorial listener is set.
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
			// Select passes the stored card to onSelectCardEvent, information opens the status
			// view, and back does nothing. The menu is then destroyed so a new one can open.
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
	/// Clones the pressed card as a drag ghost; onUpdate moves it with the touch and destroys it on
	/// release.
	/// </summary>
	private void unitBox_startDrag(long idCard, unitBoxCard objCard)
	{

		dragObject = Instantiate(objCard.gameObject, objCard.transform.position, Quaternion.identity) as GameObject;
			Debug.Log("start drag");
	}

}
