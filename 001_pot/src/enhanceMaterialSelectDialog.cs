/*
 * Runs a material-picking screen where the player marks up to selectMax units in a unitBox and
 * sees them mirrored in a child EnhanceSelectDialog. DialogCreate must run first: its Init call
 * wires the back, sort, remove and card events, and show then fills the box, preselects units and
 * applies the saved sort. Each selected card carries a SelectNumber, and MultipleShowUpdate turns
 * those numbers into the slot list multipleChara that the child dialog displays and the OK button
 * hands out. onUpdate polls the sort and unit-status dialogs once per frame, moves a dragged card
 * clone with the touch point, and pushes the grayed list to the box.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pot;
using Calrivio.peripheral;

public class enhanceMaterialSelectDialog : Control
{
    [SerializeField] private unitBox unitBox;
    [SerializeField] private GameObject dialogBase;
	[SerializeField] private Camera controlCamera;
	[SerializeField] private GameObject unitselectDialogObject;
	[SerializeField] private GameObject sortDialogPrefab;
    private SortDialog sortDialog = null;
	[SerializeField] private ui_dollstatus_coll dollStatusColl;
    [SerializeField] private GameObject removeButtonParent;
    [SerializeField] private TextButton removeButton;
    [SerializeField] private GameObject enhanceSelectDialogPrefab;
    [SerializeField] private Transform enhanceSelectDialogParent;
	[SerializeField] private SortButton sortButton;

    private EnhanceSelectDialog enhance_select_dialog = null;

    public unitBox UnitBox
    {
        get { return unitBox; }
    }
    public int SelectMax
    {
        set { selectMax = value; }
    }
    public SelectMode CardSelectMode
    {
        get { return this.select_mode; }
        set { select_mode = value; }
    }
    /// <summary>
    /// Only one mode exists, but the switches below still branch on it, so any new value needs its
    /// own case in each of them.
    /// </summary>
    public enum SelectMode
    {
        multiple,
    }

    public TextMesh DollboxPlate;

    public unitBox.CardEvent onSelectCardEvent;
    public unitBox.CardEvent onChangeCardEvent;
    public cardSelectDialog.CANCEL_EVENT onCancelEvent;
    public pot.UsrUnitData baseUnit;
    public ui_dollmenu_enhance.MaterialOkButtonTapedEvent onOkButtonTapedEvent;
    public unitBox.CardEvent onPressedCardEvent = null;
    public ui_tutorial_party.TutorialEvent onTutorialEvent = null;
    public List<pot.UsrUnitData> tutorial_list;
    private SelectMode select_mode = SelectMode.multiple;
    /// <summary>
    /// Upper bound on picks; it also sets how many null slots MultipleShowUpdate pads multipleChara
    /// to, so four picks give four slots.
    /// </summary>
    private int selectMax = 4;
    private Control.Event orgBackbutton;

	// リストの選択ユニットがしまってある番号
	List<pot.UsrUnitData> multipleChara = new List<UsrUnitData>();
	// ボックス画面で選択しているカード、元のリストからの番号の関係で選択順ではない
	List<unitBoxCard> multipleCard = new List<unitBoxCard>();

	/// <summary>
	/// Units the box draws grayed out; onUpdate copies it to unitBox every frame, so replacing this
	/// reference is enough to change the display.
	/// </summary>
	List<UsrUnitData> GrayedList;
	public delegate List<UsrUnitData> GrayedUnitCheck();
	GrayedUnitCheck onGrayedUnitCheck = null;

    /// <summary>
    /// Id of the card last passed to unitBox_onSelectCard; the remove button and the status-dialog
    /// result both reuse it, and SetUnitList passes 0.
    /// </summary>
    private long temp_id_card = 0;
	unitBoxCard temp_obj_card;

	private UnitSelectDialog unitselect_dialog = null;

    /// <summary>
    /// Stays acquisitionDate only until show applies the saved sort mode through SortFuntion.
    /// </summary>
    private SortDialog.eResult lastSortResult = SortDialog.eResult.acquisitionDate;
    /// <summary>
    /// When true, cards show their number through PartySelectNumberShow instead of
    /// SelectNumberShow.
    /// </summary>
    private bool party_select = false;

    /// <summary>
    /// Clone made when a drag starts; onUpdate moves it and destroys it when touch 0 is released.
    /// </summary>
    private GameObject dragObject;

    public override void onAwake()
    {
		base.onAwake ();
        if(ui_root.instance.checkIsTutorial)
        {
            // Uses the same condition as show_init, which passes this list to showBox while either
            // tutorial step is unfinished.
            if(!ui_root.instance.checkTutorial_enhance || !ui_root.instance.checkTutorial_rebirth)
            {
                this.tutorial_list = new List<pot.UsrUnitData>();
            }
        }
    }

	public override void onStart()
	{
		base.onStart ();
		

	}



    private void onBackTaped(Control sender, Int32 id, Int32 status)
	{
		// A cancel handler takes priority; the back handler saved in Init runs only when no cancel
		// handler is set.
		if (this.onCancelEvent != null)
		{
			this.onCancelEvent();
		}
        else if (this.orgBackbutton != null)
        {
            this.orgBackbutton(sender, id, status);
        }
	}

    public override void onUpdate()
    {
		this.unitBox.GrayedCardList = this.GrayedList;

		// While a sort dialog exists, including the frame it closes, the rest of the update is
		// skipped, so dragging and status polling pause.
		if (onSortUpdate () == true)
		{
			return;
		}

        if (this.dragObject != null)
        {
            if (Calrivio.peripheral.Touch.Instance.isReleased(0))
            {
                GameObject.Destroy(this.dragObject);
                this.dragObject = null;
            }
            else
            {
                // The touch point is converted through the dialog's camera, and the clone keeps
                // its own z so its draw depth does not change.
                Vector2 pos = this.controlCamera.ScreenToWorldPoint(Calrivio.peripheral.Touch.Instance.getPosition(0));

                this.dragObject.transform.position = new Vector3(pos.x, pos.y, this.dragObject.transform.position.z);
            }
        }

		switch (this.select_mode) {
			case SelectMode.multiple: {
					UnitSelectFunc ();
					this.unitBox.ScrollBarRefresh ();
				}
			break;
		}
		onSortUpdate ();
        base.onUpdate();
    }

    public void SortFuntion(SortDialog.eResult result)
    {
        this.lastSortResult = result;
        this.unitBox.sort(result);

		// Saving the mode in local settings lets the next show and the sort button start from it.
		pot.UsrData.LocalSettings.UsrCardSortMode = result;
        this.SelectCardDress();
    }

	protected bool onSortUpdate()
	{
		if (this.sortDialog != null)
		{
			if (this.sortDialog.isEnd == true)
			{
				this.SortFuntion(this.sortDialog.result);
				if (this.sortButton != null) {
					this.sortButton.mode = (int)this.sortDialog.result;
				}// if

				this.sortDialog.destroy();
				this.sortDialog = null;
			}
			// Returns true whenever a sort dialog existed at the start of the call, not only on
			// the frame it finishes.
			return true;
		}
		return false;
	}

	public void Init()
	{
        // The original handler is kept so onBackTaped can fall back to it and hide can restore it.
        this.orgBackbutton = ui_root.instance.commonButtons.onBackEvent;
        ui_root.instance.commonButtons.onBackEvent = onBackTaped;
		if (this.sortButton != null) {
			this.sortButton.mode = (int)pot.UsrData.LocalSettings.UsrCardSortMode;
			this.sortButton.onTapedEvent = delegate (Control sender, int a, int b) {
				// Only one sort dialog at a time; it opens on the button's current mode.
				if (this.sortDialog == null) {
					this.sortDialog = SortDialog.show(this.sortDialogPrefab, (SortDialog.eResult)this.sortButton.mode);
					this.sortDialog.transform.parent = this.transform;
				}
			};
		}// if

		this.unitBox.onSelectCardEvent += this.unitBox_onSelectCard;
		this.unitBox.startDragCard += this.unitBox_startDrag;

        this.removeButton.onTapedEvent += delegate (Control sender, Int32 a, Int32 b) {
            this.onChangeCardEvent(this.temp_id_card, null);
			// Recomputes the grayed units through the callback stored by show, so this button
			// depends on show having been called.
			this.GrayedListUpdate (this.onGrayedUnitCheck ());
        };

        this.enhance_select_dialog = EnhanceSelectDialog.CreateDialog (enhanceSelectDialogPrefab, EnhanceSelectDialog.eCond.ok);
        this.enhance_select_dialog.transform.parent = this.enhanceSelectDialogParent;
        this.enhance_select_dialog.CardButtonUp ();
        this.enhance_select_dialog.onCardTaped += delegate(Control sender, int id, int _) {
        if(ui_root.instance.checkIsTutorial)
        {
            if(!ui_root.instance.checkTutorial_enhance || !ui_root.instance.checkTutorial_rebirth)
            {
                return;
            }
        }

            // Card ids from the child dialog are 1-based: id 1 maps to UnitList[0], and ids out of
            // range or pointing at empty slots are ignored.
            int index = id - 1;
            if (this.enhance_select_dialog.UnitList == null || index < 0 || this.enhance_select_dialog.UnitList.Count <= index)
            {
                return;
            }
            if (this.enhance_select_dialog.UnitList[index] == null)
            {
                return;
            }
            foreach (unitBoxCard card in this.unitBox.CardList)
            {
                if (card == null || card.UnitData == null)
                {
                    continue;
                }
                // Matches on UnitID rather than on the card object, and stops at the first match.
                if (card.UnitData.UnitID == this.enhance_select_dialog.UnitList[index].UnitID)
                {
                    this.MultipleSelectRemove(card);
                    break;
                }
            }

            this.MultipleShowUpdate();

        };
        this.enhance_select_dialog.onOkTaped += delegate (Control sender, int a, int b) {
            if (this.onOkButtonTapedEvent != null) {
                // Hands over the slot list, where an empty slot is null, rather than a packed list
                // of units.
                this.onOkButtonTapedEvent (this.multipleChara);
            }
        };
    }

	public void GrayedListUpdate(List<UsrUnitData> grayed_unit_list)
	{
		this.GrayedList.Clear ();
		this.GrayedList = grayed_unit_list;
		this.unitBox.setGrayedCardList (true, this.GrayedList);
	}


	public static enhanceMaterialSelectDialog DialogCreate(GameObject prefab)
	{
		// The prefab must carry this component at its root, since GetComponent is called on the
		// new instance.
		GameObject obj = Instantiate (prefab, Vector3.zero, Quaternion.identity) as GameObject;

		enhanceMaterialSelectDialog dialog = obj.GetComponent<enhanceMaterialSelectDialog> ();
		dialog.Init ();

		return dialog;
	}

	public void show (int subboxNum, GrayedUnitCheck grayedUnits,
                     List<UsrUnitData> setUnit)
	{
		onGrayedUnitCheck = grayedUnits;
		// The callback is stored so the remove button can run it again later.
		this.GrayedList = onGrayedUnitCheck ();
		this.show_init(subboxNum);
        // Must come after show_init, because SetUnitList looks up cards in the CardList that
        // showBox fills.
        this.SetUnitList(setUnit);
        this.SortFuntion(pot.UsrData.LocalSettings.UsrCardSortMode);
	}

	private void show_init(int subboxNum)
	{
        this.dialogBase.SetActive (true);
        this.select_mode = SelectMode.multiple;
        if(ui_root.instance.checkIsTutorial)
        {
            if(!ui_root.instance.checkTutorial_enhance || !ui_root.instance.checkTutorial_rebirth)
            {
                // During the enhance or rebirth tutorial the box lists only tutorial_list; the
                // first argument is 5 on both paths.
                this.unitBox.showBox (5, subboxNum, SortDialog.eResult._none_, this.tutorial_list);
            }
        }
        else
        {
            this.unitBox.showBox (5, subboxNum, SortDialog.eResult._none_);
        }

		this.SelectCardDress ();
		// Animator state 1 shows the dialog; hide sets it back to 0.
		this.gameObject.GetComponent<Animator>().SetInteger("state", 1);
	}

	public void SetUnitList(List<UsrUnitData> units)
	{
		if (units != null) {
			// MultipleShowUpdate rebuilds this list from the selected cards at the end, so the
			// copy only lasts until then.
			this.multipleChara = new List<UsrUnitData> (units);
			foreach (var unit in units) {
	            Debug.Log(unit);
				if (unit == null) {
					continue;
				}
				foreach (var obj in this.unitBox.CardList) {
					if (obj == null) {
						continue;
					}
					// Matching uses == on the unit objects, and each match goes through the same
					// toggle path as a tap, so a card that is already selected would be
					// unselected.
					if (unit == obj.UnitData) {
						this.unitBox_onSelectCard (0, obj);
					}
				}
			}
		}
		this.MultipleShowUpdate ();
	}

    public void hide()
    {
		ui_root.instance.commonButtons.onBackEvent = this.orgBackbutton;

		this.gameObject.GetComponent<Animator>().SetInteger("state", 0);
        if (ui_root.instance != null)
        {
            ui_root.instance.commonButtons.onSortEvent = null;
        }
    }

    public void destroy()
    {
        Destroy(this.gameObject);
    }

    private unitBoxCard tempObjCard
    {
        get { return this.temp_obj_card; }
        set { this.temp_obj_card = value; }
    }

    // ユニットデータの初期化
    private void DeckUnitInit(List<pot.UsrUnitData>multipleUnits)
    {
		// 並び替え保存されたfilterの番号
		this.lastSortResult = pot.UsrData.LocalSettings.UsrCardSortMode;
        // The cards are numbered in SelectNumber order, skipping null slots in multipleChara: with
        // slots [null, A, null, B], the first card gets 1 and the second gets 3.
        this.multipleCard.Sort((a, b) => a.SelectNumber - b.SelectNumber);
        int i = 0;
        foreach (var card in this.multipleCard)
        {
            while (i < this.multipleChara.Count && this.multipleChara[i] == null)
            {
                i++;
            }
            if (this.party_select)
            {
				card.PartySelectNumberShow(i);
            }
            else
            {
                card.SelectNumberShow(i);
            }

            i++;
        }
        this.unitBox.DressFunc();
        this.SelectCardDress();
    }

    private void SelectCardDress()
    {
        this.unitBox.sortFunc(this.lastSortResult);
        int i = 0;
        foreach(var unitData in this.unitBox.CardList)
        {
            // lastIndex records each card's place in the sort just applied, and the comparison
            // below uses it as a tie-breaker.
            unitData.lastIndex = i++;
            unitData.UseShow = false;
            // A card is marked in use when its unit appears in any deck, by reference.
            foreach (var deckdata in pot.UsrData.Deck.Data)
            {
                if (deckdata != null)
                {
                    foreach (var unit in deckdata.Units)
                    {
                        if (unit == unitData.UnitData)
                        {
                            unitData.UseShow = true;
                        }
                    }
                }
            }
        }
        // Cards are ordered by SortSelectNumber first, and ties fall back to lastIndex. List.Sort
        // is not stable, so that tie-breaker is what keeps the user's sort order among equal
        // cards.
        unitBox.CardList.Sort((a, b) => {
            if (a.SortSelectNumber != b.SortSelectNumber)
            {
                return a.SortSelectNumber - b.SortSelectNumber;
            }
            else
            {
                return a.lastIndex - b.lastIndex;
            }
        });

        this.unitBox.DressFunc();
    }

    private void unitBox_onSelectCard(long idCard, unitBoxCard objCard)
	{
		this.temp_id_card = idCard;
		switch (this.select_mode) {
		case SelectMode.multiple:
			{
				if (objCard.isSelect == true)
				{
					this.MultipleSelectRemove (objCard);
				}
                else if (this.multipleCard.Count < this.selectMax) {
					this.MultipleSelectAdd (objCard);
				}
				this.MultipleShowUpdate ();
			}
			break;
		}
	}

    private void multipleBar_onPartyDecision()
    {
        // Drops slots from the end until at most selectMax remain.
        while (this.multipleChara.Count > this.selectMax)
        {
            this.multipleChara.RemoveAt(this.multipleChara.Count - 1);
        }

        if (this.multipleChara.Count > this.selectMax || this.multipleChara.Count < 0)
        {
            Debug.Log(this.multipleChara.Count);
            Debug.Break();
        }
    }

    private void multipleBar_onReset()
    {
        // Clearing the list first lets MultipleShowUpdate pad it back to selectMax nulls, so the
        // child dialog shows every slot empty.
        this.multipleChara.Clear();
        foreach (var card in this.multipleCard)
        {
            if (card == null)
            {
                continue;
            }
            card.SelectNumberHidden();
        }
		this.unitBox.PartyComplete (false);
        this.multipleCard.Clear();
        this.MultipleShowUpdate();

        this.enhance_select_dialog.Reset ();
    }

    private void MultipleSelectRemove(unitBoxCard objCard)
    {
        if (this.select_mode != SelectMode.multiple || objCard == null)
        {
            return;
        }
		this.multipleCard.Remove (objCard);
		objCard.SelectNumberHidden ();

        // Clears the box's full state after a removal, since the selection can no longer be at
        // selectMax.
        this.unitBox.PartyComplete(false);
    }

    private void MultipleSelectAdd(unitBoxCard objCard)
    {
        if (this.select_mode != SelectMode.multiple || objCard == null)
        {
            return;
        }

        var lastNumber = 0;
        this.multipleCard.Add(objCard);
        unitBoxCard tempCard = null;
        // After sorting, the walk counts selected cards numbered 0, 1, 2, … and stops at the first
        // gap, while the unselected newcomer becomes tempCard. For example, with selected numbers
        // 0, 1 and 3 and the newcomer sorted ahead of them, lastNumber climbs to 2, stops at 3,
        // and the new card shows 2.
        this.multipleCard.Sort((a, b) => a.SelectNumber - b.SelectNumber);
        foreach (var card in this.multipleCard)
        {
            Debug.Log(card.SelectNumber + ":" + card.UnitData.MstUnitData.Name);
            if (card.isSelect == false)
            {
                tempCard = card;
            }
            else if (card.SelectNumber == lastNumber)
            {
                lastNumber++;
            }
            else
            {
                break;
            }
        }

        if (tempCard != null)
        {
			switch (this.select_mode) {
				case SelectMode.multiple:
					{
						if (this.party_select) {
							tempCard.PartySelectNumberShow (lastNumber);
						} else {
							tempCard.SelectNumberShow (lastNumber);
						}
					}
					break;
			}
			// Reaching selectMax tells the box the selection is full.
			if (this.multipleCard.Count >= this.selectMax) {
				this.unitBox.PartyComplete (true);
			}
        }
        else
        {
            Debug.Log("エラー");
            // Debug.Break pauses the Unity editor when no unselected card was found in the walk.
            Debug.Break();
        }
    }

    private void MultipleShowUpdate()
    {
        int i = 0;

        // Pads the list to selectMax entries and then nulls every entry, so slots freed by earlier
        // removals come back empty.
        for (int idx = this.multipleChara.Count; idx < this.selectMax; idx++)
        {
            this.multipleChara.Add(null);
        }

        for (int idx = 0; idx < this.multipleChara.Count; idx++)
        {
            this.multipleChara[idx] = null;
        }

        foreach (var card in this.multipleCard)
        {
            if (card == null)
            {
                continue;
            }
            // SelectNumber is used directly as a slot index, so each selected card's number must
            // lie inside the padded list.
            i = card.SelectNumber;
            this.multipleChara[i] = card.UnitData;
        }

        if(this.enhance_select_dialog != null)
        {
            this.enhance_select_dialog.SetUnitList(this.multipleChara, baseUnit);
        }
    }

    void unitstatusDialog(UsrUnitData unitData)
    {
		// Only one status dialog at a time; it is parented to this dialog and placed at local z
		// -50.
		if (this.unitselect_dialog == null)
		{
			this.unitselect_dialog = UnitSelectDialog.show(unitselectDialogObject, unitData);
			this.unitselect_dialog.transform.parent = this.transform;

            Vector3 pos = new Vector3();
            pos.x = 0;
            pos.y = 0;
            pos.z = -50;
            this.unitselect_dialog.transform.localPosition = pos;

            if(this.onTutorialEvent != null)
            {
                this.unitselect_dialog.TutorialMode();
                this.onTutorialEvent(ui_tutorial_party.TutorialPhase.step6);
            }
		}
	}

	void UnitSelectFunc()
	{

		if (this.unitselect_dialog == null)
		{
			return;
		}
		if (this.unitselect_dialog.isEnd == true)
		{
			// Results are read only after isEnd. A select result is forwarded with the stored card
			// id, and an information result opens the doll status screen.
			switch (this.unitselect_dialog.result)
			{
				case UnitSelectDialog.eResult.select:
					if (this.onSelectCardEvent != null)
					{
						this.onSelectCardEvent(this.temp_id_card, this.tempObjCard);
					}
				break;
				case UnitSelectDialog.eResult.information:
					dollstatus.show(this.tempObjCard.UnitData, true);
				break;
			}
			this.unitselect_dialog.destroy();
			this.unitselect_dialog = null;
		}// if
	}public void ConversionChk()
	{
		unitBox.FavoriteChk ();
	}
    private void unitBox_startDrag(long idCard, unitBoxCard objCard)
    {
        // The clone is made at the card's world position with no parent; onUpdate then moves it
        // and destroys it.
        dragObject = Instantiate(objCard.gameObject, objCard.transform.position, Quaternion.identity) as GameObject;
        Debug.Log("start drag");
    }
};
