/*
 * Dialog for picking the base unit of a class change from the unit box. Init hooks the shared back
 * button, the sort button, card taps and drags, and must run before show. Show takes a callback
 * listing the units to gray out, opens the box and applies the saved sort. Each frame, onUpdate
 * first waits on any open sort dialog, then moves a dragged card copy and polls the unit-select
 * dialog. A tapped card is offered to the OK callback, which can veto it; otherwise it is grayed
 * out along with the callback's list.
 */
using UnityEngine;
using pot;
using System.Collections.Generic;

public class classChangeBaseSelectDialog	:Control
{
	#region Inspector
	
	[SerializeField]
	private unitBox					unitBox;
	
	[SerializeField]
	private GameObject				dialogBase;
	[SerializeField]
	private Camera					controlCamera;
	
	[SerializeField]
	private	GameObject				unitselectDialogObject;
	
	[SerializeField]
	private GameObject		sortDialogPrefab;
	private SortDialog		sortDialog;

	[SerializeField]
	private	ui_dollstatus_coll		dollStatusColl;					//クラスチェンジ時ベース表示
	[SerializeField]
	private UnitDetail				baseUnitDetail;

	public TextMesh DollboxPlate;

	[SerializeField]
	private	GameObject	okButtonParent;
	[SerializeField]
	private TextButton	okButton;

	[SerializeField]
	private SortButton		sortButton;

	#endregion
	/// <summary>
	/// Returns false to reject the chosen unit; the card tap handler then leaves the grayed list
	/// unchanged.
	/// </summary>
	public delegate bool OkButtonTapedEvent (UsrUnitData unit_data);

	public OkButtonTapedEvent onOkButtonTapedEvent;
	public unitBox.CardEvent onSelectCardEvent;
	public cardSelectDialog.CANCEL_EVENT	onCancelEvent;

	public unitBox.CardEvent	onPressedCardEvent;		//カードタップしたとき

	public ui_tutorial_party.TutorialEvent	onTutorialEvent;

	public unitBox	UnitBox {
		get { return unitBox; }
	}

	/// <summary>
	/// Invoked on show and on every accepted tap to rebuild the list of grayed cards.
	/// </summary>
	public delegate List<UsrUnitData> GrayedUnitCheck();

	public void SetBaseUnit(UsrUnitData unit)
	{
	}



	////////////////////

	public enum SelectMode
	{
		single,
	}

	SelectMode	select_mode;
	public SelectMode	CardSelectMode {
		get { return select_mode; }
		set { select_mode = value; }
	}

	public override void onAwake ()
	{
		base.onAwake ();

	}
	
	public override void onStart ()
	{
		base.onStart ();

	}

	/// <summary>
	/// The cancel callback, when set, takes the place of the back handler that was active before
	/// Init.
	/// </summary>
	void onBackTaped (Control sender, int id, int status)
	{
		if (onCancelEvent != null) {
			onCancelEvent ();
		} else {
			if (orgBackbutton != null)
				orgBackbutton (sender, id, status);
		}
	}
	
	public override void onUpdate ()
	{
		unitBox.GrayedCardList = GrayedList;

		// While a sort dialog is open, drag and selection handling are skipped for the frame.
		if (onSortUpdate())
		{
			return;
		}

		if (dragObject != null) {
			// Releasing touch 0 ends the drag and destroys the copy; otherwise the copy follows
			// the touch in world space and keeps its own z depth.
			if ( Calrivio.peripheral.Touch.Instance.isReleased(0) ) {
				Destroy (dragObject);
				dragObject = null;
			}else{
				for (int i = 0; i < 1; i++) {
					UnityEngine.Vector2 pos = controlCamera.ScreenToWorldPoint (Calrivio.peripheral.Touch.Instance.getPosition(i));
					dragObject.transform.position = new Vector3(pos.x, pos.y, dragObject.transform.position.z);
				}
			}
		}

		switch (select_mode) {
			
		case SelectMode.single:
			UnitSelectFunc ();
			this.unitBox.ScrollBarRefresh ();
			break;
			
		}
		onSortUpdate();

		base.onUpdate ();
		
	}
	
	///////////////////////////////////////////////
	public void SortFuntion (SortDialog.eResult result)
	{
		// Stored so SelectCardDress reapplies the same order; the choice is also saved to local
		// settings.
		lastSortResult = result;
		this.unitBox.sort (result);
		
		UsrData.LocalSettings.UsrCardSortMode = result;
		UsrData.saveLocalSettings ();

		SortEndEvent ();
		
		
	}
	
	protected bool onSortUpdate ()
	{
		// Returns true for every frame the sort dialog exists, including the frame it closes,
		// after its result is applied and the sort button's mode is synced.
		if (sortDialog != null) {
			if (sortDialog.isEnd) {
				SortFuntion (sortDialog.result);
				if (sortButton != null) {
					sortButton.mode = (int)sortDialog.result;
				}
				sortDialog.destroy ();
				sortDialog = null;
			}
			return true;
		}
		return false;
	}
	
	#region APIメソッド
	public void Init ()
	{
		// The previous back handler is kept so hide can restore it and onBackTaped can fall back
		// to it.
		orgBackbutton = ui_root.instance.commonButtons.onBackEvent;
		ui_root.instance.commonButtons.onBackEvent = this.onBackTaped;

		// ボタンタップ
		if (sortButton != null) {
			sortButton.mode = (int)(UsrData.LocalSettings.UsrCardSortMode);

					sortButton.onTapedEvent = (sender, a, b) => {
						if (sortDialog == null) {
							// Only one sort dialog is open at a time, and it starts with the
							// button's current mode preselected.
							sortDialog = SortDialog.show (sortDialogPrefab, (SortDialog.eResult)sortButton.mode);
							sortDialog.transform.parent = this.transform;
						}
					};
		}
		
		
		// カードを選択したとき
		unitBox.onSelectCardEvent += this.unitBox_onSelectCard;
		unitBox.startDragCard += this.unitBox_startDrag;
		
		okButton.onTapedEvent += (Control sender, int a, int b) => {
					// Sends the unit shown in the detail panel, so onOkButtonTapedEvent must be
					// assigned before the OK button is tapped.
					onOkButtonTapedEvent (baseUnitDetail.UnitData);
				};
		
		baseUnitDetail.Init ();
		
	}

	/// <summary>
	/// ダイアログ新規生成
	/// </summary>
	public static classChangeBaseSelectDialog	DialogCreate (GameObject prefab)
	{
		var obj = Instantiate (prefab, Vector3.zero, Quaternion.identity) as GameObject;
		var dlg = obj.GetComponent<classChangeBaseSelectDialog> ();
		dlg.Init ();
		return dlg;
	}



	/// <summary>
	/// 表示
	/// </summary>
	public void show (int subboxNum, GrayedUnitCheck grayedUnits)
	{

		onGrayedUnitCheck = grayedUnits;
		// grayedUnits is invoked at once, so it must not be null.
		GrayedList = onGrayedUnitCheck ();
		
		
		show_init (subboxNum);
		
		// Applying the saved sort mode here also writes it back to settings and redresses the
		// cards.
		SortFuntion (UsrData.LocalSettings.UsrCardSortMode);
			}
	
	void show_init (int subboxNum)
	{
		dialogBase.SetActive (true);
		select_mode = SelectMode.single;
		
		unitBox.showBox (UNIT_BOX_ID, subboxNum);

		DeckUnitInit (multipleChara);

		this.gameObject.GetComponent<Animator>().SetInteger ("state", 1);
	}

	/// <summary>
	/// 非表示
	/// </summary>
	public void hide ()
	{
		ui_root.instance.commonButtons.onBackEvent = orgBackbutton;
		this.gameObject.GetComponent<Animator>().SetInteger ("state", 0);
		if (ui_root.instance != null) {
			ui_root.instance.commonButtons.onSortEvent = null;
		}
	}

	#region 破棄

	public void destroy ()
	{
		Destroy (this.gameObject);
	}

	#endregion //破棄

	#endregion //APIメソッド

	#region プロパティ

	// ------------------------------------------------------------
	
	unitBoxCard tempObjCard {
		get { return temp_obj_card; }
		set { temp_obj_card = value; }
	}
	#endregion //プロパティ

	#region インスタンス変数

	Control.Event orgBackbutton;
	
	long temp_id_card;
	unitBoxCard temp_obj_card;

	private UnitSelectDialog	unitselect_dialog;


	private	List<UsrUnitData>	GrayedList;
	private GrayedUnitCheck		onGrayedUnitCheck;

	GameObject dragObject;
	//分割の管理
	bool	party_select = true;	//パーティー分割かどうか

	List<pot.UsrUnitData>	multipleChara = new List<pot.UsrUnitData> ();
	List<unitBoxCard>		multipleCard = new List<unitBoxCard> ();

	#endregion //インスタンス変数

	/// <summary>
	/// 最後に選択したソート.
	/// </summary>
	SortDialog.eResult lastSortResult = SortDialog.eResult.acquisitionDate;

	// カードボックス
	const int UNIT_BOX_ID = 7;

	#region デッキ分割管理

	void DeckUnitInit (List<UsrUnitData> multipleUnits)
	{
		lastSortResult = pot.UsrData.LocalSettings.UsrCardSortMode;

		multipleCard.Sort (delegate (unitBoxCard a, unitBoxCard b) {
			return a.SelectNumber - b.SelectNumber;
		});

		int temp = 0;
		// Each card gets the index of the next non-null slot in multipleChara, taken in
		// SelectNumber order; with slots [null, A, null, B] the two cards show 1 and 3.
		foreach (var card in multipleCard) {
			for(; temp < multipleChara.Count && multipleChara[temp] == null; ++temp){
			}
			if(party_select){
				card.PartySelectNumberShow (temp);
			}else{
				card.SelectNumberShow (temp);
			}
			++temp;
		}
		unitBox.DressFunc ();

		SortEndEvent ();
	}

	#endregion

	public void SortEndEvent ()
	{
		SelectCardDress ();
	}

	void SelectCardDress()
	{
		unitBox.sortFunc (lastSortResult);

		int arrangeCount = 0;

		// UseShow marks cards whose unit appears in any deck, and lastIndex records the position
		// after sortFunc so that it can serve below as the last tiebreak, keeping that order among
		// otherwise equal cards.
		foreach (var card in unitBox.CardList) {
			if (card == null) {
				continue;
			}
			card.UseShow = false;
			foreach (UsrDeckData deck in pot.UsrData.Deck.Data) {
				if (deck != null) {
					foreach (var unit in deck.Units) {
						if (unit == card.UnitData) {
							card.UseShow = true;
						}
					}
				}
			}
			card.lastIndex = arrangeCount++;
		}

		// Order is deck position from cmp_party, then SortSelectNumber, then the previous
		// position.
		unitBox.CardList.Sort (delegate (unitBoxCard a, unitBoxCard b) {
			int cmp = 0;
				if(cmp == 0) {
					cmp = cmp_party(a, b);
				}
			
			if(cmp == 0 && a.SortSelectNumber != b.SortSelectNumber){
				return a.SortSelectNumber - b.SortSelectNumber;
			}
			if(cmp == 0) {
				cmp = a.lastIndex - b.lastIndex;
			}
			return cmp;
		});	//選択順に並べ替え
		unitBox.DressFunc ();
	}

	/// <summary>
	/// デッキ内の配置位置でカードを比較する.
	/// </summary>
	public static int cmp_party(unitBoxCard a, unitBoxCard b)
	{
		int decka = 0, deckb = 0, dn = 0;
		foreach(pot.UsrDeckData deck in pot.UsrData.Deck.Data)
		{
			if(deck != null)
			{
				int un = 0;
				foreach (pot.UsrUnitData unit in deck.Units)
				{
					if(unit == a.UnitData)
					{
						// The key is deck index times slot index plus one: deck 2, slot 3 gives 7,
						// while a unit in no deck keeps 0.
						decka = dn * un+1;
					}
					if(unit == b.UnitData)
					{
						deckb = dn * un+1;

					}
					un++;
				}
			}
			dn++;
		}

		// When only one card is in a deck the result is the negated key, so that card sorts first;
		// two cards outside any deck compare equal.
		if(decka > 0 && deckb > 0)
		{
			return decka - deckb;
		}else{
			return deckb - decka;

		}
	}

	// タップ後のカードデータを覚えておく
	public void unitBox_onSelectCard (long idCard, unitBoxCard objCard)
	{

		switch (select_mode) {
		case SelectMode.single:
			temp_id_card = idCard;
			tempObjCard = objCard;
			SingleModeCardTapedEvent (objCard);
			break;
	
		}
		
	}

	void SingleModeCardTapedEvent (unitBoxCard objCard)
	{
		// A veto from the OK callback stops here, leaving the grayed list and the base unit
		// unchanged.
		if (onOkButtonTapedEvent != null && !onOkButtonTapedEvent (objCard.UnitData)) {
			return;
		}

		GrayedList.Clear ();
		GrayedList = onGrayedUnitCheck ();
		GrayedList.Add (objCard.UnitData);
		unitBox.setGrayedCardList (true, GrayedList);

		SetBaseUnit (objCard.UnitData);
	}

	void unitstatusDialog (UsrUnitData unitData)
	{
		// Opens at most one unit-select dialog at local z -50; in tutorial mode it also switches
		// that dialog to tutorial behaviour and reports step6.
		if (unitselect_dialog == null) {
			unitselect_dialog = UnitSelectDialog.show (unitselectDialogObject, unitData);
			unitselect_dialog.transform.parent = this.transform;
			var pos = new Vector3 ();
			pos.x = 0.0f;
			pos.y = 0.0f;
			pos.z = -50;
			unitselect_dialog.transform.localPosition = pos;
			if (onTutorialEvent != null) {
				unitselect_dialog.TutorialMode ();
				onTutorialEvent (ui_tutorial_party.TutorialPhase.step6);
			}
		}
	}

	void UnitSelectFunc ()
	{
		if (unitselect_dialog == null) {
			return;
		}
		// Polled from onUpdate: once the dialog ends, its result is acted on with the card
		// remembered from the last tap, and then the dialog is destroyed.
		if (unitselect_dialog.isEnd) {
			switch (unitselect_dialog.result) {
				
			case UnitSelectDialog.eResult.select:
				if (onSelectCardEvent != null) {
					onSelectCardEvent (temp_id_card, tempObjCard);
					
				}
				break;
				
				// 図鑑に

			case UnitSelectDialog.eResult.information:
				dollstatus.show (tempObjCard.UnitData, true);
				break;
				
			//戻った場合
			case UnitSelectDialog.eResult.back:
	
				break;
			}
			unitselect_dialog.destroy ();
			unitselect_dialog = null;
		}
	}

	public void ConversionChk ()
	{
		this.unitBox.FavoriteChk ();
	}

	void unitBox_startDrag (long idCard, unitBoxCard objCard)
	{
		// The dragged object is a copy of the card, moved by onUpdate until touch 0 is released.
		dragObject = Instantiate (objCard.gameObject, objCard.transform.position, Quaternion.identity) as GameObject;
		Debug.Log ("start drag");
	}
}
