/*
 * Drives the material-selection screen used for rebirth: the user picks up to selectMax units, 4
 * by default, from a unit box, and the picks are mirrored into a RebirthSelectDialog list beneath
 * it. DialogCreate instantiates the prefab and calls Init, which takes over the common back
 * button, wires the sort button, builds temporary tutorial units when a tutorial is running and
 * subscribes to unit-box and material-list events. show must then be called to supply the
 * grayed-unit callback, open the box and restore earlier picks. Selected cards live in
 * multipleCard, and MultipleShowUpdate rebuilds multipleChara from them by SelectNumber. Each
 * frame onUpdate refreshes the gray list, services an open sort dialog, moves a dragged card copy
 * and polls the unit popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class rebirthMaterialSelectDialog : Control
{
    [SerializeField] private unitBox unitBox;								//	ユニットのボックス
    [SerializeField] private GameObject dialogBase;							//	ユニットセレクトの大元
    [SerializeField] private Camera controlCamera;
    [SerializeField] private GameObject unitselectDialogObject;				//	ユニットセレクトのポップアップ
    [SerializeField] private GameObject sortDialogPrefab;					//	ソートダイアログ
    private SortDialog sortDialog;											//	ソートダイアログの保持用インスタンス
    [SerializeField] private ui_dollstatus_coll dollStatusColl;				//	ユニットステータスの集約オブジェクト

    //	キャラ選択のための変数
    [SerializeField] private GameObject removeButtonParent;					//	外すボタンのペアレントオブジェクト
    [SerializeField] private TextButton removeButton;						//	外すボタン

    [SerializeField] private GameObject rebirthSelectDialogPrefab;			//	素材選択の下の一覧のプレハブ
    [SerializeField] private Transform rebirthSelectDialogParent;			//	素材選択の下の一覧の親
    [SerializeField] private SortButton sortButton;							//	ソートボタン

    /// <summary>
    /// Created in Init and parented under rebirthSelectDialogParent; MultipleShowUpdate pushes the
    /// current selection into it, and its tap and OK events feed back into this dialog.
    /// </summary>
    RebirthSelectDialog rebirth_select_dialog;

    public TextMesh DollboxPlate;										//	キャラストックの表示
    public unitBox.CardEvent onSelectCardEvent;							//	キャラ選択された
    public unitBox.CardEvent onChangeCardEvent;							//	スワップが選ばれた
    public cardSelectDialog.CANCEL_EVENT onCancelEvent;					//	キャンセルが押された
    public pot.UsrUnitData baseUnit;									//	スワップ用キャラ

    public ui_dollmenu_rebirth.MaterialOkButtonTapedEvent onOkButtonTapedEvent;	// OKボタンが押された時に呼ばれる

    /// <summary>
    /// The callback passed to show; it is called there and again after each removal to recompute
    /// the units that must stay grayed.
    /// </summary>
    public delegate List<pot.UsrUnitData> GrayedUnitCheck();      // 素材選択で使う
    public unitBox.CardEvent onPressedCardEvent;        // 押された時に発行　素材キャラのみ

    //チュートリアルのイベント前準備
    int[] tutorialUserUnitID = new int[7] { 23000500, 23000500, 23000500, 23000500, 23000500, 23000500, 23000500 };//キャラ選択肢に出るキャラ
    /// <summary>
    /// Both entries place tutorial_unit[4] and tutorial_unit[5] into deck slots 0 and 1; the loop
    /// in Init uses only the array's length, not these IDs.
    /// </summary>
    int[] tutorialFirstPartyUnitID = new int[2] { 23000500, 23000500 };               //最初からパーティにいるキャラ

    public ui_tutorial_party.TutorialEvent onTutorialEvent;                            //チュートリアルイベント用　UIマネージャへイベント通知

    // チュートリアル用の変数
    public List<pot.UsrUnitData> tutorial_list;
    /// <summary>
    /// Built in Init while the enhance or rebirth tutorial is unfinished; slots 0 and 1 hold the
    /// fixed party units.
    /// </summary>
    public pot.UsrDeckData tutorial_deck;
    /// <summary>
    /// Seven temporary units, one per entry of tutorialUserUnitID, given UnitIDs 0 through 6.
    /// </summary>
    public List<pot.UsrUnitData> tutorial_unit;

    public enum SelectMode
    {
        multiple,
    }
    /// <summary>
    /// Defaults to multiple, the enum's only member, and show_init sets it again explicitly.
    /// </summary>
    SelectMode select_mode;

    /// <summary>
    /// The back handler that was installed before Init replaced it; onBackTaped falls back to it
    /// and hide puts it back.
    /// </summary>
    Control.Event orgBackbutton;

    /// <summary>
    /// Both the add limit in unitBox_onSelectCard and the length MultipleShowUpdate pads
    /// multipleChara to.
    /// </summary>
    int selectMax = 4;                                  //何体まで選べるか
    /// <summary>
    /// After MultipleShowUpdate this holds at least selectMax slots, with null where no selected
    /// card has that SelectNumber; it is the list handed to onOkButtonTapedEvent.
    /// </summary>
    List<pot.UsrUnitData> multipleChara = new List<pot.UsrUnitData>();    //選択したキャラ  2014/05/13
    /// <summary>
    /// The selected cards themselves; MultipleShowUpdate rebuilds multipleChara from this list.
    /// </summary>
    List<unitBoxCard> multipleCard = new List<unitBoxCard>();             //選択したキャラカード

    /// <summary>
    /// Reused by SelectCardDress so the box keeps the user's sort order each time selected cards
    /// are moved to the front.
    /// </summary>
    SortDialog.eResult lastSortResult = SortDialog.eResult.acquisitionDate; //ソートダイアログに送る用の値

    //素材選択キャラの場合、絶対に外してはいけないキャラがいる。
    List<pot.UsrUnitData> GrayedList;
    // グレー判定用の外部メソッド
    GrayedUnitCheck onGrayedUnitCheck;

    /// <summary>
    /// ユニット情報取得用プロパティ
    /// </summary>
    public unitBox UnitBox { get { return this.unitBox; } }

    /// <summary>	スロットの数変更    /// </summary>
    public int SelectMax { set { selectMax = value; } }

    /// <summary>
    /// キャラ選択モードの設定・取得プロパティ
    /// </summary>
    public SelectMode CardSelectMode { get { return select_mode; } set { select_mode = value; } }

    //============ メインループ ============//
    public override void onAwake()
    {
        base.onAwake();

        // チュートリアルの設定
        if (ui_root.instance.checkIsTutorial && ui_root.instance.checkTutorial_rebirth == false)
        {
            // show_init hands this list to unitBox.showBox in place of the user's units while the
            // rebirth tutorial step is unfinished.
            tutorial_list = new List<pot.UsrUnitData>();
        }

    }

    public override void onStart()
    {
        base.onStart();
    }

    void onBackTaped(Control sender, int id, int status)
    {
        // A cancel listener takes precedence; only when none is set does the saved original back
        // handler run, and with neither the tap does nothing.
        if (onCancelEvent != null)
        {
            onCancelEvent();
            return; 
        }

        if (orgBackbutton != null)
        {
            orgBackbutton(sender, id, status);
            return;
        }
    }

    public override void onUpdate()
    {
        // Reassigned every frame so the box always uses the current GrayedList reference,
        // including one swapped in by show or GrayedListUpdate.
        unitBox.GrayedCardList = GrayedList;        // グレー処理更新

        // While a sort dialog exists the rest of the frame is skipped, including drag handling,
        // the unit popup poll and base.onUpdate.
        if (onSortUpdate()) return;

        //	ドラッグ処理
        if (dragObject != null)
        {
            // Releasing touch 0 ends the drag by destroying the copy; otherwise the copy follows
            // the finger in world space and keeps its own z.
            if (Calrivio.peripheral.Touch.Instance.isReleased(0))
            {
                Destroy(dragObject);
                dragObject = null;
            }
            else
            {
                // Only x and y of the converted point are kept, since the result is stored in a
                // Vector2.
                Vector2 vec = controlCamera.ScreenToWorldPoint(Calrivio.peripheral.Touch.Instance.getPosition(0));

                dragObject.transform.position = new Vector3(vec.x, vec.y, dragObject.transform.position.z);
            }
        }

        switch (select_mode)
        {
            // multiple is the only mode, so this branch runs every frame that is not spent on the
            // sort dialog.
            case SelectMode.multiple:
                UnitSelectFunc();
                this.unitBox.ScrollBarRefresh();
                break;
        }

        //	ソートダイアログ
        onSortUpdate();

        base.onUpdate();
    }

    /// <summary>
    /// ソート用
    /// </summary>
    /// <param name="result">ソート</param>
    public void SortFuntion(SortDialog.eResult result)
    {
        // The choice is stored both for SelectCardDress and in local settings, so the next show
        // starts with the same order; SelectCardDress then moves the selected cards back to the
        // front.
        lastSortResult = result;
        this.unitBox.sort(result);
        pot.UsrData.LocalSettings.UsrCardSortMode = result;

        SelectCardDress();
    }

    /// <summary>ソート更新</summary>
    protected bool onSortUpdate()
    {
        if (sortDialog != null)
        {
            // The sort dialog is polled rather than called back: once it ends, its result is
            // applied and mirrored on the sort button, then the dialog is destroyed and the field
            // cleared so a new one can open.
            if (sortDialog.isEnd)
            {
                SortFuntion(sortDialog.result);

                if (sortButton != null)
                    sortButton.mode = (int)sortDialog.result;

                sortDialog.destroy();
                sortDialog = null;


            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Must run once after instantiation, as DialogCreate does; it subscribes with +=, so each
    /// extra call adds another set of handlers.
    /// </summary>
    public void Init()
    {
        //	BackButton 設定
        orgBackbutton = ui_root.instance.commonButtons.onBackEvent;
        ui_root.instance.commonButtons.onBackEvent = onBackTaped;

        //	ソート設定
        if (sortButton != null)
        {
            sortButton.mode = (int)pot.UsrData.LocalSettings.UsrCardSortMode;
            sortButton.onTapedEvent = (Control sender, int a, int b) =>
            {
                // Repeated taps while a sort dialog is open do not create a second one.
                if (sortDialog == null)
                {
                    // The dialog opens preset to the button's current mode and is parented to this
                    // object.
                    sortDialog = SortDialog.show(sortDialogPrefab, (SortDialog.eResult)sortButton.mode);

                    sortDialog.transform.parent = transform;
                }
            };
        }

        //チュートリアル用処理 固have剤選択用
        if (ui_root.instance.checkIsTutorial)
        {
            // Temporary units are built when either the enhance or the rebirth tutorial is
            // unfinished.
            if (!ui_root.instance.checkTutorial_enhance || !ui_root.instance.checkTutorial_rebirth)
            {
                tutorial_deck = new pot.UsrDeckData(0);
                tutorial_unit = new List<pot.UsrUnitData>();

                int i = 0;
                foreach (int t in tutorialUserUnitID)               //キャラ選択候補の登録
                {
                    //キャラデータを臨時に生成
                    pot.MstUnitData mstunit = pot.MstData.GetUnit(t);
                    CharaParameter param = new CharaParameter();

                    param = new CharaParameter(mstunit, 1);

                    pot.UsrUnitData useunit = new pot.UsrUnitData(param, 1, 0);
                    // UnitID is overwritten with 0 through 6, so the seven units built from the
                    // same master ID get distinct IDs, which the material list tap handler matches
                    // on.
                    useunit.UnitID = i++;

                    tutorial_unit.Add(useunit);
                }

                i = 0;
                foreach (int t in tutorialFirstPartyUnitID)          //最初からパーティにいる固定キャラ
                {
                    tutorial_deck.setUnit(i, tutorial_unit[4 + i]);
                    i++;
                }
            }
        }

        unitBox.onSelectCardEvent += unitBox_onSelectCard;
        unitBox.startDragCard += unitBox_startDrag;
        removeButton.onTapedEvent += (Control sender, int a, int b) =>
        {
            // Removes the card remembered from the last unitBox selection through the owner's
            // onChangeCardEvent, then recomputes the grayed units; onChangeCardEvent and the
            // callback given to show must both be set by then.
            onChangeCardEvent(temp_id_card, null);
            GrayedListUpdate(onGrayedUnitCheck());
        };

        // 素材リスト作成
        rebirth_select_dialog = RebirthSelectDialog.CreateDialog(rebirthSelectDialogPrefab, RebirthSelectDialog.eCond.ok);
        rebirth_select_dialog.transform.parent = rebirthSelectDialogParent;
        rebirth_select_dialog.CardButtonUp();
        rebirth_select_dialog.onCardTaped += (Control sender, int id, int b) =>
        {
            // The list reports 1-based ids, so id 1 maps to UnitList[0].
            id = id - 1;
            // ごみデータが見に来てるかも
            if (rebirth_select_dialog.UnitList == null || rebirth_select_dialog.UnitList.Count < id) return;

            // クリック位置にユニットが居なかったら戻る
            if (rebirth_select_dialog.UnitList[id] == null) return;

            // Matches on UnitID rather than on the object, then deselects the first matching card
            // in the box.
            foreach (unitBoxCard cardobj in unitBox.CardList)
            {
                if (cardobj == null || cardobj.UnitData == null) continue;

                if (cardobj.UnitData.UnitID == rebirth_select_dialog.UnitList[id].UnitID)
                {
                    MultipleSelectRemove(cardobj);
                    break;
                }
            }

            MultipleShowUpdate();
        };
        rebirth_select_dialog.onOkTaped += (Control sender, int a, int b) =>
        {
            // The owner receives multipleChara itself, null slots included, not a copy.
            if (onOkButtonTapedEvent != null)
            {
                onOkButtonTapedEvent(multipleChara);
            }
        };
    }

    /// <summary>
    /// グレーのキャラを更新
    /// </summary>
    /// <param name="grayed_unit_list"></param>
    public void GrayedListUpdate(List<pot.UsrUnitData> grayed_unit_list)
    {
        // Requires show to have run first, since GrayedList is first assigned there.
        GrayedList.Clear();
        GrayedList = grayed_unit_list;
        this.unitBox.setGrayedCardList(true, GrayedList);
    }

    /// <summary>作成</summary>
    /// <param name="prefab">プレハブ</param>
    /// <returns>自身のインスタンス</returns>
    public static rebirthMaterialSelectDialog DialogCreate(GameObject prefab)
    {
        GameObject obj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
        rebirthMaterialSelectDialog rd = obj.GetComponent<rebirthMaterialSelectDialog>();
        rd.Init();
        return rd;
    }


    /// <summary>復帰処理</summary>
    public void show(int subboxNum, GrayedUnitCheck grayedUnits, List<pot.UsrUnitData> setUnit)
    {
        // Order matters: the gray list is fetched before the box is built, show_init creates the
        // cards SetUnitList searches, and the final sort moves the restored picks to the front.
        onGrayedUnitCheck = grayedUnits;
        GrayedList = onGrayedUnitCheck();       // メソッドからGrayedリストにを更新

        show_init(subboxNum);
        SetUnitList(setUnit);
        SortFuntion(pot.UsrData.LocalSettings.UsrCardSortMode);
    }

    void show_init(int subboxNum)
    {
        dialogBase.SetActive(true);
        select_mode = SelectMode.multiple;

        // cardSelectDialogから　cardの画面構成を拝借
        if (ui_root.instance.checkIsTutorial)
        {
            // During the tutorial the box is built only while the rebirth tutorial step is
            // unfinished; otherwise showBox is not called here.
            if (ui_root.instance.checkTutorial_rebirth == false)
            {
                unitBox.showBox(5, subboxNum, SortDialog.eResult._none_, tutorial_list);
            }
        }
        else
        {
            unitBox.showBox(5, subboxNum, SortDialog.eResult._none_);
        }

        SelectCardDress();

        this.gameObject.GetComponent<Animator>().SetInteger("state", 1);
    }

    /// <summary>
    /// councePrefabから押されたキャラのリストを受け取る
    /// </summary>
    /// <param name="units"></param>
    public void SetUnitList(List<pot.UsrUnitData> units)
    {
        if (units != null)
        {
            // A copy, so later slot changes in multipleChara never alter the caller's list.
            multipleChara = new List<pot.UsrUnitData>(units);

            foreach (pot.UsrUnitData target in units)
            {
                Debug.Log(target);
                if (target == null) continue;

                foreach (unitBoxCard card in unitBox.CardList)
                {
                    if (card == null) continue;
                    if (target == card.UnitData)
                    {
                        // Each match goes through the normal tap path, so it gets a select number
                        // and the selectMax limit applies; units with no matching box card are
                        // left out when MultipleShowUpdate rebuilds multipleChara.
                        unitBox_onSelectCard(0, card);
                    }
                }
            }
        }

        MultipleShowUpdate();
    }

    public void hide()
    {
        // Restores the back handler saved in Init and clears the shared sort event so it no longer
        // reaches this dialog.
        ui_root.instance.commonButtons.onBackEvent = orgBackbutton;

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

    //============ 選択されたユニットひとりひとりの処理 ============//

    /// <summary>
    /// 一時保存用
    /// </summary>
    unitBoxCard temp_obj_card;
    unitBoxCard tempObjCard { get { return temp_obj_card; } set { temp_obj_card = value; } }

    /// <summary>
    /// 複数選択で使う配列の初期化
    /// </summary>
    void DeckUnitInit(List<pot.UsrUnitData> multipleUnits)
    {
        lastSortResult = pot.UsrData.LocalSettings.UsrCardSortMode;

        multipleCard.Sort((unitBoxCard a, unitBoxCard b) => a.SelectNumber - b.SelectNumber);

        int n = 0;
        foreach (unitBoxCard card in multipleCard)
        {
            for (; multipleChara[n] == null && n < multipleChara.Count; ++n) ;

            if (party_select) card.PartySelectNumberShow(n);
            else card.SelectNumberShow(n);

            ++n;
        }

        unitBox.DressFunc();
        SelectCardDress();
    }

    //	ソート処理
    void SelectCardDress()
    {
        //	ソートを基にボックスをソートして記録する
        this.unitBox.sortFunc(lastSortResult);

        //	選択されたカードを先頭にもってくる
        int cnt = 0;
        foreach (unitBoxCard card in this.unitBox.CardList)
        {
            // lastIndex records the position after sortFunc so the comparison below can break
            // ties; List.Sort is not stable, and without this, equal cards could lose the chosen
            // order.
            card.lastIndex = cnt++;
            card.UseShow = false;

            // Every deck and unit is scanned for each card, so the cost grows with cards times
            // deck slots.
            foreach (var deckdata in pot.UsrData.Deck.Data)
            {
                if (deckdata == null) continue;

                foreach (var units in deckdata.Units)
                {
                    if (units == card.UnitData)
                    {
                        card.UseShow = true;
                    }
                }
            }
        }

        this.unitBox.CardList.Sort((unitBoxCard a, unitBoxCard b) =>
           a.SortSelectNumber != b.SortSelectNumber ? a.SortSelectNumber - b.SortSelectNumber : a.lastIndex - b.lastIndex
        );

        this.unitBox.DressFunc();
    }


    //
    // ユニット一覧からのイベントを管理
    //
    void unitBox_onSelectCard(long idCard, unitBoxCard objCard)
    {
        // Remembered for the remove button and for the unit popup's select result.
        temp_id_card = idCard;

        switch (select_mode)
        {
            case SelectMode.multiple:
                switch (SelectMode.multiple)
                {
                    case SelectMode.multiple:
                        //	クリックで選択切り替え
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
                break;
        }
    }

    /// <summary>
    /// キャラ確定　素材選択時　確認も入らない気がする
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
    }

    /// <summary>
    /// 各リセット
    /// </summary>
    void multipleBar_onReset()
    {
        // Clears both selection lists, hides every card's number, resets the box's full-selection
        // state and empties the material list.
        multipleChara.Clear();

        foreach (unitBoxCard card in multipleCard)
        {
            if (card == null) continue;

            card.SelectNumberHidden();
        }
        unitBox.PartyComplete(false);

        multipleCard.Clear();
        MultipleShowUpdate();

        rebirth_select_dialog.Reset();
    }

    /*複数のキャラ選択部分. */
    void MultipleSelectRemove(unitBoxCard objCard)
    {
        if (select_mode != SelectMode.multiple || objCard == null) return;

        // Only the card list is changed here; callers rebuild multipleChara with
        // MultipleShowUpdate afterwards.
        multipleCard.Remove(objCard);

        objCard.SelectNumberHidden();
        // Undoes the full-selection state that MultipleSelectAdd sets when the limit is reached.
        this.unitBox.PartyComplete(false);
    }


    void MultipleSelectAdd(unitBoxCard objCard)
    {
        if (select_mode != SelectMode.multiple || objCard == null) return;

        int i = 0;
        multipleCard.Add(objCard);

        unitBoxCard unselectCard = null;

        // The walk below counts i up while selected cards hold consecutive numbers from 0 and
        // stops at the first gap; the unselected card seen on the way gets i. For example, if the
        // new card sorts first and numbers 0 and 2 are taken, i stops at 1 and the new card shows
        // 1.
        multipleCard.Sort((unitBoxCard a, unitBoxCard b) => a.SelectNumber - b.SelectNumber);
        foreach (unitBoxCard card in multipleCard)
        {
            Debug.Log(card.SelectNumber + ":" + card.UnitData.MstUnitData.Name);
            if (card.isSelect == false)
            {
                unselectCard = card;
            }
            else if (card.SelectNumber == i)
            {
                ++i;
            }
            else
            {
                break;
            }
        }

        if (unselectCard != null)
        {
            switch (select_mode)
            {
                case SelectMode.multiple:
                    if (party_select)
                        unselectCard.PartySelectNumberShow(i);
                    else
                        unselectCard.SelectNumberShow(i);
                    break;

            }

            // Reaching selectMax marks the box full; MultipleSelectRemove and the reset clear that
            // state.
            if (multipleCard.Count >= selectMax)
                this.unitBox.PartyComplete(true);

        }
        else
        {
            Debug.Log("エラー");
            Debug.Break();
        }
    }

    void MultipleShowUpdate()
    {
        int i = 0;

        // Pads multipleChara to selectMax, nulls every slot, then places each card's unit at the
        // index of its SelectNumber; each SelectNumber must be below the list length or the
        // indexer throws.
        for (int j = multipleChara.Count; j < selectMax; j++)
        {
            multipleChara.Add(null);
        }

        for (int j = 0; j < multipleChara.Count; ++j)
        {
            multipleChara[j] = null;
        }

        // With cards numbered 0 and 2 and the default limit of 4, the result is unitA, null,
        // unitB, null.
        foreach (unitBoxCard card in multipleCard)
        {
            if (card == null) continue;

            i = card.SelectNumber;
            multipleChara[i] = card.UnitData;
        }

        // 素材一覧に反映させてOKだけ表示する               20151210
        if (rebirth_select_dialog != null)
            rebirth_select_dialog.SetUnitList(multipleChara, baseUnit);
    }

    void unitstatusDialog(pot.UsrUnitData unitData)
    {
        // Only one popup at a time; UnitSelectFunc clears the field once the popup ends.
        if (unitselect_dialog == null)
        {
            unitselect_dialog = UnitSelectDialog.show(unitselectDialogObject, unitData);
            unitselect_dialog.transform.parent = transform;

            Vector3 vec = new Vector3();
            vec.x = 0;
            vec.y = 0;
            vec.z = -50;

            unitselect_dialog.transform.localPosition = vec;

            // With a tutorial listener set, the popup switches to tutorial mode and the listener
            // is told step6 has been reached.
            if (onTutorialEvent != null)
            {
                unitselect_dialog.TutorialMode();
                onTutorialEvent(ui_tutorial_party.TutorialPhase.step6);
            }
        }
    }

    UnitSelectDialog unitselect_dialog;

    void UnitSelectFunc()
    {
        // Polled from onUpdate; once the popup reports isEnd, its result is acted on and the popup
        // is destroyed so a new one can open.
        if (unitselect_dialog == null) return;

        if (unitselect_dialog.isEnd)
        {

            switch (unitselect_dialog.result)
            {
                case UnitSelectDialog.eResult.select:
                    if (onSelectCardEvent != null) onSelectCardEvent(temp_id_card, tempObjCard);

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

    public void ConversionChk()
    {
        this.unitBox.FavoriteChk();
    }

    // --drag処理--//

    bool party_select = false;

    /// <summary>
    /// Id of the last selected card, set in unitBox_onSelectCard and read by the remove button and
    /// the popup's select result.
    /// </summary>
    long temp_id_card;
    /// <summary>
    /// Non-null only while a card copy is being dragged.
    /// </summary>
    GameObject dragObject = null;

    void unitBox_startDrag(long idCard, unitBoxCard objCard)
    {
        // Clones the pressed card's object at its current position; onUpdate moves the clone and
        // destroys it when touch 0 is released.
        dragObject = Instantiate(objCard.gameObject, objCard.transform.position,
                        Quaternion.identity) as GameObject;
        Debug.Log("start drag");
    }
}
