/*
 * Shows the player's units in a unitBox as a dialog with two modes. In single mode a tapped card
 * opens a UnitSelectDialog. onUpdate polls that dialog each frame until it ends, then reports the
 * chosen card through onSelectCardEvent or opens its status. In multiple mode taps add or remove
 * cards up to selectMax. multipleCard holds the chosen cards, and multipleChara mirrors them as a
 * slot list indexed by each card's select number; that list is pushed to multipleBar and finally
 * handed to onPartyDecision. Init must run before show or showMultiple, because it takes over the
 * shared back and sort buttons, which hide hands back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using _SPELL_V03_VIEW_SCRIPTS__SCENES;
using pot;
using pot.loader;
using pot.conf;
using Calrivio.peripheral;

public class cardSelectDialog : Control
{
    public enum SelectMode
    {
        single,
        multiple,
    }

    public delegate void CANCEL_EVENT();
    public delegate void MultipleTapedEvent();
    public delegate void ResetTapedEvent();
    public delegate void WarningDialog();

    [SerializeField] unitBox unitBox;
    [SerializeField] GameObject dialogBase;
    [SerializeField] Camera controlCamera;

    public unitBox.CardEvent onSelectCardEvent;
    public CANCEL_EVENT onCancelEvent;

    [SerializeField] GameObject unitselectDialogObject;
    [SerializeField] card_multiple_bar multipleBar;
    [SerializeField] GameObject sortDialogPrefab;
    [SerializeField] ui_dollstatus_coll dollStatusColl;

    SortDialog sortDialog;
    /// <summary>
    /// Sort order that SortEndEvent reapplies after chosen cards are pulled forward. DeckUnitInit
    /// reloads it from the saved settings, and onSortUpdate replaces it with each confirmed sort
    /// result.
    /// </summary>
    SortDialog.eResult lastSortResult = SortDialog.eResult.acquisitionDate;
    
    public unitBox.CardEvent onPressedCardEvent;
    public ui_tutorial_party.TutorialEvent onTutorialEvent;
    public doll_party_0.onPartyDecision onPartyDecision;


    public unitBox UnitBox { get { return this.unitBox; } }

    /// <summary>
    /// Upper limit on chosen cards in multiple mode. Taps beyond it are ignored, reaching it sets
    /// unitBox.PartyComplete(true), and MultipleShowUpdate pads the slot list to at least this
    /// length.
    /// </summary>
    private int selectMax = 5;
    public int SelectMax
    {
        set
        {
            selectMax = value;
        }
    }

    private SelectMode select_mode;
    public SelectMode CardSelectMode
    {
        get { return select_mode; }
        set { select_mode = value; }
    }

    /// <summary>
    /// Only read by showMultiple_init, which passes it to multipleBar.init, so it must be set
    /// before showMultiple.
    /// </summary>
    int deck_id;
    public int DeckId
    {
        set
        {
            deck_id = value;
        }
    }

    /// <summary>
    /// Back handler that was on the common buttons before Init replaced it; onBackTaped falls back
    /// to it and hide restores it.
    /// </summary>
    Event orgBackbutton;

    public override void onAwake()
    {
        base.onAwake();
    }

    public override void onStart()
    {
        base.onStart();
    }

    /// <summary>
    /// onCancelEvent takes priority; the tap goes on to the handler saved in Init only when no
    /// cancel handler is assigned.
    /// </summary>
    void onBackTaped(Control sender, int id, int status)
    {
        if (onCancelEvent != null)
        {
            onCancelEvent();
        }
        else if (orgBackbutton != null)
        {
            orgBackbutton(sender, id, status);
        }
    }

    /// <summary>
    /// Units shown greyed out. onUpdate reassigns this list to the box every frame, so a change to
    /// it shows on the next update.
    /// </summary>
    List<pot.UsrUnitData> GrayedList;

    /// <summary>
    /// Card remembered from the last single-mode tap, reported or inspected once the
    /// UnitSelectDialog it opened has ended.
    /// </summary>
    long id_card;
    unitBoxCard obj_card;

    public override void onUpdate()
    {
        unitBox.GrayedCardList = GrayedList;

        // While a sort dialog exists, including the frame it closes, drag handling, mode polling
        // and base.onUpdate are all skipped.
        if (onSortUpdate())
        {
            return;
        }
        else if (dragObject != null)
        {
            // The drag copy lives only while touch 0 is held. On release it is destroyed;
            // otherwise it follows the finger, converted through controlCamera, while keeping its
            // own z.
            if (Calrivio.peripheral.Touch.Instance.isReleased(0))
            {
                Destroy(dragObject);
                dragObject = null;
            }
            else
            {
                var v = controlCamera.ScreenToWorldPoint(Calrivio.peripheral.Touch.Instance.getPosition(0));
                dragObject.transform.position = new Vector3(v.x, v.y, dragObject.transform.position.z);
            }
        }

        // Single mode polls the open UnitSelectDialog; multiple mode needs no polling because its
        // selections are handled in the tap callback.
        switch (select_mode)
        {
            case SelectMode.single:
                UnitSelectFunc();
                unitBox.ScrollBarRefresh(); 
                break;
            case SelectMode.multiple:
                unitBox.ScrollBarRefresh(); 
                break;
        }

        onSortUpdate();
        base.onUpdate();
    }

    // Sort確定
    protected bool onSortUpdate()
    {
        // Returns true for as long as a sort dialog exists. Once it has ended, its result is
        // applied to the box, saved to local settings and mirrored on the common sort button. The
        // dialog is then dropped, the slot list is rebuilt, and SortEndEvent moves the chosen
        // cards back in front.
        if (sortDialog != null)
        {
            if (sortDialog.isEnd)
            {
				lastSortResult = sortDialog.result;
                unitBox.sort(sortDialog.result);
                UsrData.LocalSettings.UsrCardSortMode = sortDialog.result;
                if (ui_root.instance != null)
                {
                    ui_root.instance.commonButtons.SortMode = sortDialog.result;
                }
                sortDialog.destroy();
                sortDialog = null;
                MultipleShowUpdate();
				SortEndEvent();
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Orders cards by ascending SelectNumber; for example, numbers 3 and 1 give 1 before 3.
    /// </summary>
    static System.Comparison<unitBoxCard> compareSelectNumber = delegate(unitBoxCard a, unitBoxCard b)
    {
        return a.SelectNumber - b.SelectNumber;
    };

    /// <summary>
    /// Orders by SortSelectNumber and breaks ties with lastIndex. List.Sort is not stable, so the
    /// tie-break keeps the order sortFunc produced among cards with equal SortSelectNumber.
    /// </summary>
    static System.Comparison<unitBoxCard> compareSortSelectNumber = delegate(unitBoxCard a, unitBoxCard b)
    {
        if (a.SortSelectNumber != b.SortSelectNumber)
        {
            return a.SortSelectNumber - b.SortSelectNumber;
        }
        return a.lastIndex - b.lastIndex;
    };

    /// <summary>
    /// Each call adds another pair of unitBox handlers, so this is meant to run once per instance;
    /// DialogCreate calls it right after instantiation. The sort button opens at most one
    /// SortDialog at a time, seeded with the current sort mode and parented under this dialog.
    /// </summary>
    public void Init()
    {
        orgBackbutton = ui_root.instance.commonButtons.onBackEvent;
        ui_root.instance.commonButtons.onBackEvent = onBackTaped;

        // ソート
		if (ui_root.instance != null)
		{
			ui_root.instance.commonButtons.onSortEvent = delegate(Control sender, int a, int b)
			{
				if (sortDialog == null)
				{
                    sortDialog = SortDialog.show( sortDialogPrefab, ui_root.instance.commonButtons.SortMode );
					sortDialog.transform.parent = base.transform;
				}
			};
		}

        unitBox.onSelectCardEvent += new unitBox.CardEvent(unitBox_onSelectCard);
        unitBox.startDragCard += new unitBox.CardEvent(unitBox_startDrag);
    }

    public static cardSelectDialog DialogCreate(GameObject prefab)
    {
        GameObject w = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
        cardSelectDialog csd = w.GetComponent<cardSelectDialog>();
        csd.Init();
        return csd;
    }

    /// <summary>
    /// Single-mode entry. grayedUnits is kept by reference and reapplied to the box every frame.
    /// </summary>
    public void show(int subboxNum, List<pot.UsrUnitData> grayedUnits)
    {
        GrayedList = grayedUnits;
        show_init(subboxNum);
    }

    void show_init(int subboxNum)
    {
        multipleBar.gameObject.SetActive(false);
        dialogBase.SetActive(true);
        select_mode = SelectMode.single;
        unitBox.showBox(6, subboxNum, SortDialog.eResult._none_);        
        // Animator state 1 shows the dialog; hide sets it back to 0.
        gameObject.GetComponent<Animator>().SetInteger("state", 1);
    }

    /// <summary>
    /// partySelect chooses between PartySelectNumberShow and SelectNumberShow for the numbers drawn
    /// on chosen cards. multipleUnits is kept by reference and rewritten in place as the slot list,
    /// so the caller's list changes as the player edits the selection.
    /// </summary>
    public void showMultiple(int subboxNum, List<pot.UsrUnitData> grayedUnits, List<pot.UsrUnitData> multipleUnits, bool partySelect = true)
    {
        party_select = partySelect;
        GrayedList = grayedUnits;
        multipleChara = multipleUnits;
        showMultiple_init(subboxNum);
    }

    bool party_select = true;

    List<pot.UsrUnitData> multipleChara = new List<pot.UsrUnitData>();
    List<unitBoxCard> multipleCard = new List<unitBoxCard>();

    void showMultiple_init(int subboxNum)
    {
        dialogBase.SetActive(true);
        float col = 3.5f;
        unitBox.showBoxMultiple(6, subboxNum, SortDialog.eResult._none_, col);
        unitBox.GrayedCardList = GrayedList;

        // The mode must be multiple before DeckUnitInit runs, because MultipleSelectAdd ignores
        // cards in any other mode.
        select_mode = SelectMode.multiple;
        multipleBar.init(deck_id);

        multipleBar.onMultipleTapedEvent = multipleBar_onPartyDecision;
        multipleBar.onResetTapedEvent = multipleBar_onReset;
        DeckUnitInit(multipleChara);
        multipleBar.gameObject.SetActive(true);        
        gameObject.GetComponent<Animator>().SetInteger("state", 1);
    }
    
    /// <summary>
    /// Restores the back handler saved in Init and clears the sort handler, so the shared buttons
    /// stop reaching this dialog.
    /// </summary>
    public void hide()
    {
        ui_root.instance.commonButtons.onBackEvent = orgBackbutton;
        gameObject.GetComponent<Animator>().SetInteger("state", 0);
        if (ui_root.instance != null)
        {
            ui_root.instance.commonButtons.onSortEvent = null;
        }
    }

    public void destroy()
    {
        Destroy(gameObject);
    }
    

    /// <summary>
    /// Marks the cards of the preset units as chosen. Each entry of multipleChara is matched with
    /// == to the box card holding the same UnitData; an entry with no such card yields null, which
    /// MultipleSelectAdd ignores.
    /// </summary>
    void DeckUnitInit(List<pot.UsrUnitData> multipleUnits)
    {
        System.Predicate<unitBoxCard> nako;

        lastSortResult = UsrData.LocalSettings.UsrCardSortMode;

        foreach (pot.UsrUnitData unit in multipleChara)
        {
            nako = delegate(unitBoxCard a) { return a.UnitData == unit; };
            MultipleSelectAdd( UnitBox.CardList.Find(nako));
        }
        
        multipleCard.Sort(compareSelectNumber);
        int c = 0;
        
        // Cards are numbered by their slot in the preset list, skipping null slots. For [A, null,
        // B] the first card gets 0 and the second gets 2, so empty party slots stay where they
        // were.
        foreach ( unitBoxCard card in multipleCard )
        {
            for (; multipleChara[c] == null && c < multipleChara.Count; c++)
            {
            }
            if (party_select)
            {
            	card.PartySelectNumberShow(c);
            }
            else
            {
            	card.SelectNumberShow(c);
            }
            c++;
        }
        unitBox.DressFunc();
        MultipleShowUpdate();
		SortEndEvent();
    }
    

	public void SortEndEvent()
	{
		SelectCardDress(unitBox, lastSortResult);
	}

	/// <summary>
	/// sortFunc applies the chosen order and each card's resulting position is stored in lastIndex.
	/// The list is then re-sorted by SortSelectNumber, with lastIndex keeping that order within
	/// equal keys, before the box is redrawn.
	/// </summary>
	private static void SelectCardDress(unitBox box, SortDialog.eResult last)
	{
		box.sortFunc(last);
		int c = 0;
		foreach (unitBoxCard card in box.CardList)
		{
			card.lastIndex = c++;
		}
		box.CardList.Sort(compareSortSelectNumber);
        box.DressFunc();
	}
	
    private void unitBox_onSelectCard(long idCard, unitBoxCard objCard)
    {

		switch (select_mode)
        {
            case SelectMode.single:

                // Kept for UnitSelectFunc, which reports them once the dialog ends.
                id_card = idCard;
                obj_card = objCard;
                SingleModeCardTapedEvent(objCard);
                break;
            // A tap toggles the card. A chosen card is released, and an unchosen one is added only
            // while fewer than selectMax are chosen. The slot list is rebuilt either way.
            case SelectMode.multiple:
                Debug.Log("素材キャラを選択");

				if (objCard.isSelect)
                {
                    MultipleSelectRemove(objCard);
                }
                else if (multipleCard.Count < selectMax)
                {
                    MultipleSelectAdd(objCard);
                }
                MultipleShowUpdate();
                break;
        }
    }

    /// <summary>
    /// Only the first chosen card holding this unit is released; the slot list is rebuilt even when
    /// no card matches.
    /// </summary>
    public void MultipleSelectRemove( pot.UsrUnitData unit )
    {
        foreach( unitBoxCard card in multipleCard )
        {
            if ( card.UnitData == unit )
            {
                MultipleSelectRemove(card);
                break;
            }
        }
        MultipleShowUpdate();            
    }

    /// <summary>
    /// Ignored outside multiple mode or for null. Releasing any card clears the box's complete
    /// state.
    /// </summary>
    private void MultipleSelectRemove(unitBoxCard objCard)
    {
        if (select_mode != SelectMode.multiple || objCard == null)
        {
            return;
        }
        multipleCard.Remove(objCard);
        objCard.SelectNumberHidden();
        unitBox.PartyComplete(false);
    }

    /// <summary>
    /// Gives the new card the lowest free number at the start of the sequence. Cards are sorted by
    /// SelectNumber, the unselected one is taken as the newcomer, and key counts up while chosen
    /// cards carry 0, 1, 2 in a row, stopping at the first gap. With chosen numbers 0, 1 and 3, key
    /// ends at 2.
    /// </summary>
    private void MultipleSelectAdd(unitBoxCard objCard)
    {
        if (select_mode != SelectMode.multiple || objCard == null)
        {
            return;
        }

        int key = 0;
        multipleCard.Add(objCard);
        unitBoxCard ncard = null;

        multipleCard.Sort(compareSelectNumber);
        foreach (unitBoxCard spud in multipleCard)
        {
            Debug.Log(spud.SelectNumber + ":" + spud.UnitData.MstUnitData.Name);

            if (!spud.isSelect)
            {
                ncard = spud;
            }
            else if (spud.SelectNumber == key)
            {
                key++;
            }
            else
            {
                break;
            }
        }

        // If the loop met no unselected card, the else branch logs and calls Debug.Break, which
        // pauses the editor.
        if (ncard != null)
        {
            switch (select_mode)
            {
                case SelectMode.multiple:                
                    if (party_select)
                    {
                        ncard.PartySelectNumberShow(key);
                    }
                    else
                    {
                        ncard.SelectNumberShow(key);
                    }
                    break;
            }

            // Reaching selectMax tells the box the party is complete.
            if (multipleCard.Count >= selectMax)
            {
                unitBox.PartyComplete(true);
            }
        }
        else
        {
            //エラー
            Debug.Log("エラー");
            Debug.Break();
        }
    }

    /// <summary>
    /// Trims the slot list to selectMax entries, dropping from the end, and hands it to
    /// onPartyDecision. That handler is called without a null check, so it must be assigned.
    /// </summary>
    void multipleBar_onPartyDecision()
    {
        while (multipleChara.Count > selectMax)
        {
            multipleChara.RemoveAt(multipleChara.Count - 1);    
        }

        if (multipleChara.Count > selectMax || multipleChara.Count < 0)
        {
            Debug.Log(multipleChara.Count);
            Debug.Break();
        }

        onPartyDecision(multipleChara);
    }

    /// <summary>
    /// Clears both the slot list and the chosen cards; MultipleShowUpdate then refills the slot
    /// list with selectMax nulls.
    /// </summary>
    void multipleBar_onReset()
    {
        multipleChara.Clear();
        foreach (unitBoxCard card in multipleCard)
        {
            if (card == null)
            {
                continue;
            }
            card.SelectNumberHidden();
        }
        unitBox.PartyComplete(false);
        multipleCard.Clear();
        MultipleShowUpdate();
    }

    /// <summary>
    /// Rebuilds multipleChara as a slot list. It is padded to at least selectMax entries and fully
    /// cleared, then each chosen card's UnitData is placed at the index given by its SelectNumber.
    /// With selectMax 5, card A numbered 0 and card B numbered 2, the list becomes [A, null, B,
    /// null, null]. SelectNumber must fall inside the list, and the bar receives this same list
    /// object.
    /// </summary>
    private void MultipleShowUpdate()
    {
        int key = 0;
        for (int i = multipleChara.Count; i < selectMax; i++)
        {
            multipleChara.Add(null);
        }
        
        for (int i = 0; i < multipleChara.Count; i++)
        {
            multipleChara[i] = null;
        }

        foreach (unitBoxCard card in multipleCard)
        {
            if (card == null)
            {
                continue;
            }

            key = card.SelectNumber;
            multipleChara[key] = card.UnitData;
        }
        multipleBar.DeckUnitData = multipleChara;
    }

    GameObject dragObject;

    private void SingleModeCardTapedEvent(unitBoxCard objCard)
    {
        unitstatusDialog(objCard.UnitData);
    }

    UnitSelectDialog unitselect_dialog;
 
    /// <summary>
    /// Opens only when no UnitSelectDialog is already open, so taps while one is showing do
    /// nothing. The dialog becomes a child at local z -50. When a tutorial handler is assigned, the
    /// dialog runs in tutorial mode and step6 is reported.
    /// </summary>
    void unitstatusDialog(pot.UsrUnitData unitData)
    {
         
        if (unitselect_dialog == null)
        {
            unitselect_dialog = UnitSelectDialog.show(unitselectDialogObject, unitData);
            unitselect_dialog.transform.parent = transform;
            Vector3 pos;
            pos = new Vector3();
            pos.x = 0f;
            pos.y = 0f;
            pos.z = -50;
            unitselect_dialog.transform.localPosition = pos;
            if (onTutorialEvent != null)
            {
                unitselect_dialog.TutorialMode();
                onTutorialEvent(ui_tutorial_party.TutorialPhase.step6);                
            }
        }
    }



    /// <summary>
    /// Polled every frame in single mode. Once the dialog ends, select forwards the stored tap
    /// through onSelectCardEvent, information opens the status view for the stored card, and back
    /// does nothing. The dialog is then destroyed and cleared so the next tap can open another.
    /// </summary>
    void UnitSelectFunc()
    {
        if (unitselect_dialog == null)
        {
            return;
        }
        if (unitselect_dialog.isEnd)
        {
            switch (unitselect_dialog.result)
            {
                case UnitSelectDialog.eResult.select:
                    if (onSelectCardEvent != null)
                    {
                        onSelectCardEvent(id_card, obj_card);
                    }
                    break;
                case UnitSelectDialog.eResult.information:
                    dollstatus.show(obj_card.UnitData, true);
                    break;
                case UnitSelectDialog.eResult.back:
                    break;
            }
            unitselect_dialog.destroy();
            unitselect_dialog = null;
        }
    }

    public void ConversionChk()
    {
        unitBox.FavoriteChk();
    }


    /// <summary>
    /// The dragged image is a clone of the card's GameObject at the card's position; onUpdate moves
    /// it with the touch and destroys it on release.
    /// </summary>
    private void unitBox_startDrag(long idCard, unitBoxCard objCard)
    {
        dragObject = Instantiate(objCard.gameObject, objCard.transform.position, Quaternion.identity) as GameObject;
        Debug.Log("start drag");
    }
}
