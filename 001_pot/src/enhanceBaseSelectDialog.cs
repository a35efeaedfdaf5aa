/*
 * A Unity dialog control that shows a unit box where the player picks one card, and reports the
 * pick through public callbacks. Init must run first, and DialogCreate calls it: Init saves and
 * replaces the shared back-button handler, wires the sort button and the unit box events, and in
 * tutorial mode builds a fixed set of units and a deck. show stores a grayed-unit callback and
 * opens the box. Each onUpdate pushes the grayed list to the box, stalls while a sort dialog is
 * open, moves any drag copy and polls the unit select dialog. After every sort, the cards are
 * reordered by deck membership, then by select number, then by their previous position, and hide
 * restores the saved back handler.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using pot;
using pot.settings;
using Calrivio;
using Calrivio.peripheral;

public class enhanceBaseSelectDialog : Control
{
	[SerializeField] unitBox unitBox;
	[SerializeField] GameObject dialogBase;
	[SerializeField] Camera controlCamera;
	[SerializeField] GameObject unitselectDialogObject;
	[SerializeField] GameObject sortDialogPrefab;
	SortDialog sortDialog;
	[SerializeField] ui_dollstatus_coll dollStatusColl;
	[SerializeField] SortButton sortButton;
	public TextMesh DollboxPlate;

	public SelectMode CardSelectMode {get {return this.select_mode; } set {this.select_mode = value; }}
	
	public enum SelectMode
	{
		single
	}

	public delegate bool OkButtonTapedEvent(UsrUnitData unit_data);
	public OkButtonTapedEvent onOkButtonTapedEvent;
	public unitBox.CardEvent onSelectCardEvent;
	public cardSelectDialog.CANCEL_EVENT onCancelEvent;
	public delegate List<UsrUnitData> GrayedUnitCheck();
	public ui_tutorial_party.TutorialEvent onTutorialEvent;
	public unitBox.CardEvent onPressedCardEvent;
	public List<UsrUnitData> tutorial_list;
	public UsrDeckData tutorial_deck;
	public List<UsrUnitData> tutorial_unit;

	int[] tutorialFirstPartyUnitID = new int[]{	
		23000800,
		23000800,
		};

	int[] tutorialUserUnitID = new int[]{
		13000400,
		23000500,
		21000500,
		21000500,
		21000500,
		21000500,
		22001400,
		42000500
	};
	SelectMode select_mode;
	Control.Event orgBackbutton;

	List<UsrUnitData> GrayedList;
	GrayedUnitCheck onGrayedUnitCheck;

	List<UsrUnitData> multipleChara = new List<UsrUnitData>();		//単体（空の場合もあり＝空スロットへ設定可能）
	List<unitBoxCard> multipleCard = new List<unitBoxCard>();
		bool	party_select = true;
	SortDialog.eResult lastSortResult = SortDialog.eResult.acquisitionDate;

	public unitBox UnitBox{get{ return this.unitBox;}}

	long	temp_id_card;
	unitBoxCard	temp_obj_card;
	unitBoxCard	tempObjCard
	{
		get {
			return this.temp_obj_card;
		} 
		set{
			this.temp_obj_card = value;
		}
	}


	public override void onAwake()
	{
		base.onAwake();
		if(UsrData.LocalSettings.isTutorial) {
			tutorial_list = new List<UsrUnitData>();
		}
	}

	public override void onStart()
	{
		base.onStart();
	}

	/// <summary>
	/// The cancel callback wins when set; otherwise the handler saved in Init runs; with neither
	/// set, the tap does nothing.
	/// </summary>
	void onBackTaped(Control sender, int id, int status)
	{
		if(this.onCancelEvent != null) {
			 this.onCancelEvent();
		} else if(this.orgBackbutton != null) {
			this.orgBackbutton(sender, id, status);
		}
	}

	public override void onUpdate()
	{
		// The field is reassigned every frame, so a list that SingleModeCardTapedEvent replaces
		// still reaches the box.
		unitBox.GrayedCardList = GrayedList;
		
		// While a sort dialog exists the frame ends here, so dragging, unit select polling and
		// base.onUpdate all pause until it closes.
		if(onSortUpdate())
		{
			return;
		}

		if(dragObject != null)
		{
			// The drag copy is destroyed when touch 0 is released; until then it follows the
			// touch, converted to world space through controlCamera, and keeps its own z.
			if(Calrivio.peripheral.Touch.Instance.isReleased(0))
			{
				Destroy(dragObject);
				dragObject = null;
			}
			else
			{
				Vector2 pos = controlCamera.ScreenToWorldPoint(Calrivio.peripheral.Touch.Instance.getPosition(0));
				dragObject.transform.position = new Vector3(pos.x, pos.y, dragObject.transform.position.z);
			}
		}

		switch(select_mode)
		{
		case SelectMode.single:
			UnitSelectFunc();
			unitBox.ScrollBarRefresh();
			break;
		}

		onSortUpdate();
		base.onUpdate();
	}

	protected bool onSortUpdate()
	{
		if(sortDialog!=null)
		{
			// On close, the result is remembered, applied to the box, saved to local settings and
			// mirrored on the sort button; then the dialog is destroyed and SortEndEvent reorders
			// the cards.
			if(sortDialog.isEnd)
			{
				this.lastSortResult = this.sortDialog.result;
				unitBox.sort(this.sortDialog.result);
				pot.UsrData.LocalSettings.UsrCardSortMode = this.sortDialog.result;
				pot.UsrData.saveLocalSettings();
				if(this.sortButton != null) {
					this.sortButton.mode = (int)this.sortDialog.result;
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
		// The previous handler is kept so hide can restore it.
		this.orgBackbutton = ui_root.instance.commonButtons.onBackEvent;
		ui_root.instance.commonButtons.onBackEvent = new Control.Event(onBackTaped);

		if(this.sortButton != null) {
			this.sortButton.mode = (int)pot.UsrData.LocalSettings.UsrCardSortMode;
			this.sortButton.onTapedEvent = (Control sender, int a, int b)=>{
				// Only one sort dialog opens at a time; it starts on the button's current mode and
				// is parented under this dialog.
				if(sortDialog==null) {	
					this.sortDialog = SortDialog.show(this.sortDialogPrefab, (SortDialog.eResult)this.sortButton.mode);
					this.sortDialog.transform.parent = this.transform;
				}
			};
		}

		if(ui_root.instance.checkIsTutorial){
			// Tutorial units are built only while the enhance or rebirth tutorial is still
			// unfinished.
			if((!ui_root.instance.checkTutorial_enhance ||
			    (!ui_root.instance.checkTutorial_rebirth))){
				//強化と転生の序盤チュートリアルが終わったら以下初期化はなくてもいいはず
				this.tutorial_deck = new UsrDeckData(0);
				this.tutorial_unit = new List<UsrUnitData>();
				int i = 0;
				foreach(var c in this.tutorialUserUnitID) {
					var unit = MstData.GetUnit(c);
					CharaParameter limitCharaParam = new CharaParameter();
					limitCharaParam = new CharaParameter(unit,1);
					var data = new UsrUnitData(limitCharaParam,1,0);
					// UnitID is set to the list index 0 to 7, so each tutorial unit gets its own
					// id.
					data.UnitID = i++;
					this.tutorial_unit.Add(data);
				}

				i = 0;
				foreach(var c in this.tutorialFirstPartyUnitID) {
					// The loop runs once per entry of tutorialFirstPartyUnitID, so with two
					// entries, deck slots 0 and 1 get tutorial_unit[4] and tutorial_unit[5].
					this.tutorial_deck.setUnit(i,this.tutorial_unit[i+4]);
					i++;
				}
			}
		}
		this.unitBox.onSelectCardEvent += unitBox_onSelectCard;
		this.unitBox.startDragCard += unitBox_startDrag;
	}

	public static enhanceBaseSelectDialog DialogCreate(GameObject prefab)
	{
		GameObject obj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		enhanceBaseSelectDialog dialog = obj.GetComponent<enhanceBaseSelectDialog>();
		dialog.Init();
		return dialog;
	}

	public void show(int subboxNum, GrayedUnitCheck grayedUnits)
	{
		onGrayedUnitCheck = grayedUnits;
		// The callback's list must not be null, because SingleModeCardTapedEvent calls Clear on it
		// before asking the callback again.
		GrayedList = onGrayedUnitCheck();
		show_init(subboxNum);

	}

	void show_init(int subboxNum)
	{
		dialogBase.SetActive(true);

		this.CardSelectMode = SelectMode.single;

		if(ui_root.instance.checkIsTutorial){
			if((!ui_root.instance.checkTutorial_enhance ||
			    (!ui_root.instance.checkTutorial_rebirth))){
				this.unitBox.showBox(7,subboxNum,SortDialog.eResult._none_,this.tutorial_list);
			}
		}else{
			this.unitBox.showBox(7,subboxNum,SortDialog.eResult._none_);
		}

		DeckUnitInit(multipleChara);
		// Animator state 1 opens the dialog; hide sets it back to 0.
		this.gameObject.GetComponent<Animator>().SetInteger("state",1);

	}

	public void hide()
	{
		ui_root.instance.commonButtons.onBackEvent = this.orgBackbutton;
		this.gameObject.GetComponent<Animator>().SetInteger("state",0);
		if(ui_root.instance != null) {
			ui_root.instance.commonButtons.onSortEvent = null;
		}
	}

	public void destroy()
	{
		Destroy(this.gameObject);
	}


	void DeckUnitInit(List<UsrUnitData> multipleUnits)
	{
		lastSortResult = pot.UsrData.LocalSettings.UsrCardSortMode;
		// Cards are ordered by ascending SelectNumber; each then shows the index of the next
		// non-null multipleChara slot, as a party number while party_select is true.
		multipleCard.Sort((a, b)=>{
			return a.SelectNumber - b.SelectNumber;
		});

		int count = 0;
		foreach(var c in multipleCard)
		{
			for(;multipleChara[count] == null && count < multipleChara.Count;count++);
			if(party_select)
				c.PartySelectNumberShow(count);
			else
				c.SelectNumberShow(count);
			count ++;
		}
		unitBox.DressFunc();
		SortEndEvent();
	}

	public void SortEndEvent()
	{
		SelectCardDress();
	}

	void SelectCardDress()
	{
		unitBox.sortFunc(lastSortResult);//ロングタップ直後にソートが必要なため常に実行

		// カード一覧内のカードにパーティ登録済みか否かのフラグをセットする
		int count = 0;
		// UseShow is set when the card's unit is found in any deck by reference comparison;
		// lastIndex records the order left by sortFunc.
		foreach(unitBoxCard card in unitBox.CardList)
		{
			if(card == null)
				continue;
			card.UseShow = false;
			foreach(UsrDeckData pc in UsrData.Deck.Data)
			{
				if(pc!=null)
				{
					foreach(UsrUnitData c in pc.Units)
					{
						if(c == card.UnitData)
							card.UseShow = true;
					}
				}
			}
			card.lastIndex = count++;
		}
		// 上記でセットされたフラグを基にソートを行う。更にそれぞれでソートをかけるためにラムダ式を使っている
		unitBox.CardList.Sort((a, b)=>{
			int cmp = 0;
			if(cmp == 0)
			{
				cmp = cmp_party(a, b);	//パーティ登録済みソート
			}
			if(cmp == 0 && a.SortSelectNumber != b.SortSelectNumber)	//選択番号ソート
			{
				return a.SortSelectNumber - b.SortSelectNumber;
			}
			if(cmp == 0)
				cmp = a.lastIndex - b.lastIndex;
			return cmp;
		});
		unitBox.DressFunc();
	}
	/// <summary>
	/// A unit's position is deck*slot+1 for the last matching slot, or 0 when it is in no deck. If
	/// both cards are in decks, the lower position comes first; otherwise b-a puts the deck card
	/// first. For example, a in deck 1, slot 2 gives 3 and b in no deck gives 0, so the result is
	/// -3 and a comes first. Every slot of deck 0 gives 1.
	/// </summary>
	public static int cmp_party(unitBoxCard a,unitBoxCard b){
		int a_party = 0;
		int b_party = 0;
		int deck = 0;
		
		foreach(var c in pot.UsrData.Deck.Data)
		{
			if(c!=null){  
				int num = 0;
				foreach(var d in c.Units)
				{
					if(d == a.UnitData)
						a_party = deck * num + 1;
					if(d == b.UnitData)
						b_party = deck * num + 1;
					num++;
				}
			}
			deck++;
		}
		if(a_party > 0 && b_party > 0){
			return a_party - b_party;
		}else{
			return b_party - a_party;
		}
	}

	void unitBox_onSelectCard(long idCard, unitBoxCard objCard)
	{
		switch(select_mode)
		{
		case SelectMode.single:
			temp_id_card = idCard;
			tempObjCard = objCard;
			SingleModeCardTapedEvent(objCard);
			break;
		}
	}

	void SingleModeCardTapedEvent(unitBoxCard objCard)
	{	
		// The callback can reject the pick by returning false; with no callback, every tapped card
		// is accepted.
		if(this.onOkButtonTapedEvent != null && this.onOkButtonTapedEvent((UsrUnitData)objCard.UnitData) == false) {
			return;
		}

		this.GrayedList.Clear();
		this.GrayedList = this.onGrayedUnitCheck();
		// The tapped unit is added to the callback's fresh list, so it shows grayed along with the
		// units the callback reports.
		this.GrayedList.Add(objCard.UnitData);
		this.unitBox.setGrayedCardList(true, this.GrayedList);
	}

	void unitstatusDialog(UsrUnitData unitData)
	{
		if(unitselect_dialog == null)
		{
			// Only one unit select dialog exists at a time; it sits 50 units toward the camera in
			// z, relative to this dialog.
			unitselect_dialog = UnitSelectDialog.show(unitselectDialogObject, unitData);
			unitselect_dialog.transform.parent = base.transform;
			Vector3 vec;
			vec = new Vector3();
			vec.x=0.0f;
			vec.y=0.0f;
			vec.z=-50.0f;
			unitselect_dialog.transform.localPosition = vec;
			if(onTutorialEvent!= null){
				// In tutorial mode the dialog switches to tutorial behaviour and the tutorial
				// advances to step6.
				unitselect_dialog.TutorialMode();
				onTutorialEvent(ui_tutorial_party.TutorialPhase.step6);
			}
		}
	}

	UnitSelectDialog unitselect_dialog;
	GameObject dragObject;

	void UnitSelectFunc()
	{
		if(unitselect_dialog == null)
			return;

		// select forwards the card saved in unitBox_onSelectCard to onSelectCardEvent; information
		// opens the status view for that unit; the dialog is destroyed after any result.
		if(unitselect_dialog.isEnd)
		{
			switch(unitselect_dialog.result)
			{
				case UnitSelectDialog.eResult.select:
					if(onSelectCardEvent!= null){
						onSelectCardEvent(temp_id_card, tempObjCard);
					}
				break;

				case UnitSelectDialog.eResult.information:
					dollstatus.show(tempObjCard.UnitData, true);
					break;

				case UnitSelectDialog.eResult.back:
					break;
			}

			unitselect_dialog.destroy();
			unitselect_dialog = null;
		}
	}

	public void ConversionChk(){
		this.unitBox.FavoriteChk();
	}


	void unitBox_startDrag(long idCard, unitBoxCard objCard)
	{
		// A clone of the card is made at the card's position, and onUpdate moves it until the
		// touch is released.
		dragObject = Instantiate(objCard.gameObject, objCard.transform.position, Quaternion.identity) as GameObject;
		Debug.Log("start drag");
	}

}
