/*
 * Drives a doll enhancement screen where the player picks one base unit and up to mateMax material
 * units, then previews the experience gained, the coin cost and the resulting stats. onLoad queues
 * card resources for the unit box, onLoading waits for them, and onInit either restores a unit
 * carried over from a repeat or opens the base selection dialog. Button taps open a
 * cardSelectDialog with a list of grayed cards; its callbacks write into baseUnit or mateUnit
 * according to edit_change, then InitReset and showRefresh rebuild the preview. onUpdate polls
 * phase each frame to run the rare-material confirmation and warning dialogs, and a non-null dlg
 * blocks opening a second selection dialog.
 */
using UnityEngine;
using pot;
using System.Collections.Generic;
using System.Linq;
using pot.Auth;
using pot.Extension;

public class DollEnhance_old : ui_template {
    public enum Phase{
        init,
        main,
        rare_doll_check,
        warning,
    }
    private enum UnitChange{
        _none,
        baseUnit,
        mateUnit,
        multiple
    }
    private enum eStatus{
        none,
        select_base,
        select_materials
    }
    [SerializeField]
    protected DollEnhance_MateInfo mateInfo;
    [SerializeField]
    protected DollEnhance_BaseInfo baseInfo;
    [SerializeField]
    protected DollEnhance_SpriteInfo frameInfo;
    [SerializeField]
    protected Control composeButton;
    [SerializeField]
    protected Control resetButton;
    [SerializeField]
    protected Control multipleButton;
    [SerializeField]
    protected UnityEngine.GameObject cardSelectDialogPrefab;
    [SerializeField]
    protected UnityEngine.GameObject rareDollWarningPrefab;
    [SerializeField]
    protected UnityEngine.GameObject selectMaterialView;
    [SerializeField]
    protected TextButton debugCompose;
    /// <summary>
    /// Records which slot the open selection dialog is editing, so setUnit, card_onChange and
    /// DollStatusComeBack know whether a pick goes to the base, a single material slot, or the
    /// multi-select.
    /// </summary>
    private UnitChange edit_change;
    protected Phase phase;
    public UsrUnitData baseUnit;
    public UsrUnitData levelupUnit;
    /// <summary>
    /// Material slots, which may hold null entries for empty slots; every loop over the list skips
    /// or tolerates nulls.
    /// </summary>
    public List<UsrUnitData> mateUnit = new List<UsrUnitData>();
    /// <summary>
    /// Upper bound on material slots; it sizes the multi-select dialog and the null padding added
    /// before it opens.
    /// </summary>
    protected int mateMax = 5;
    private bool composeFlag = true;
    private CommonDialog rare_doll_dialog;
    /// <summary>
    /// The single open selection dialog, or null; each opener checks for null first, and every
    /// close path hides it and sets it back to null.
    /// </summary>
    private cardSelectDialog dlg;
    /// <summary>
    /// Index into mateUnit that setUnit writes when edit_change is mateUnit; card_onChange stores
    /// it before opening the dialog.
    /// </summary>
    private int edit_index;
    protected CommonDialog warning_dialog;
    /// <summary>
    /// Besides storing the flag, the setter enables or disables the compose button and tints it
    /// white or gray, so assigning it keeps the button and the flag in step.
    /// </summary>
    public bool ComposeFlag {
        get{
            return this.composeFlag;
        }
        set{
            this.composeFlag = value;
            this.composeButton.enabled = value;
            if (this.composeFlag) {
                this.composeButton.gameObject.GetComponent<UnityEngine.SpriteRenderer>().color = new UnityEngine.Color(1f, 1f, 1f);
            }
            else {
                this.composeButton.gameObject.GetComponent<UnityEngine.SpriteRenderer>().color = UnityEngine.Color.gray;
            }
        }
    }
    /// <summary>
    /// Queues a load request for each unit in box 0 and starts the shared loading coroutine;
    /// onLoading then reports readiness once RuntimeData stops loading.
    /// </summary>
    protected override bool onLoad() {
        var units = UsrData.GetUnitBox(0);
        foreach(var unit in units) RuntimeData.requestLoadCard(unit.MstUnitData, null);
        StartCoroutine(RuntimeData.loadResource());
        return true;
    }
    protected override bool onLoading() {
        return !RuntimeData.isLoading;
    }
    protected override bool onInit() {
        root.telopBar.Text = MstData.LibraryTelopData.GetTelopData(MstLibraryTelopData.SecenKind.DollEnhance).Sentence;
        SceneBase.BGM("08_Doll");
        commonButtons.show(global::commonButtons.eState.doll_box);
        InitReset();
        // The repeat flag is cleared before AoutSet, so the automatic reselection of the repeated
        // unit happens only once per request.
        if (RuntimeData.StlengthenRepeat) {
            RuntimeData.NotStlengthenRepeat();
            AoutSet();
        }
        else {
            // Otherwise a base selection dialog opens at once with an empty grayed list; its pick
            // is handled by selectedBaseCard.
            dlg = cardSelectDialog.DialogCreate(cardSelectDialogPrefab);
            dlg.transform.parent = transform;
            dlg.onSelectCardEvent += selectedBaseCard;
            dlg.show(0, FirstUnitGrayedList());
        }
        return base.onInit();

    }
    /// <summary>
    /// Closes the initial base dialog after a pick and rebuilds the preview; Animator state 0 is
    /// the plain editing view, while 1 is set whenever a selection dialog is shown.
    /// </summary>
    void selectedBaseCard(long idCard,unitBoxCard objCard) {
        baseUnit = objCard.UnitData;
        InitReset();
        dlg.hide();
        dlg = null;
        this.gameObject.GetComponent<Animator>().SetInteger("state",0);
    }
    /// <summary>
    /// Phase.init moves to main on the first update and fires the first-selection warning hook
    /// once; rare_doll_check and warning poll their dialogs every frame until those dialogs end.
    /// </summary>
    protected override bool onUpdate() {
        switch(phase) {
            case Phase.init:
                phase = Phase.main;
                FirstSelectWarning();
                break;
            case Phase.main:
                break;
            case Phase.rare_doll_check:
                RareDollCheck();
                break;
            case Phase.warning:
                WarningCheck();
                break;
        }
        return base.onUpdate();
    }
    /// <summary>
    /// Creates the list with one null slot only when it is null; an existing list keeps its
    /// entries, and the slot widgets are then rebuilt from it.
    /// </summary>
    protected virtual void ResetMateUnit() {
        if (mateUnit == null) {
            mateUnit = new List<UsrUnitData>();
            mateUnit.Add(null);
        }
        
        MateInfoInit();
    }
    /// <summary>
    /// Falls back to the first owned unit when no base is chosen, then rebuilds the base preview
    /// and reassigns every button handler; every selection callback calls it again after a pick or
    /// cancel.
    /// </summary>
    protected virtual void InitReset() {
        ResetMateUnit();
        if (baseUnit == null) {
            baseUnit = UsrData.Unit.Data[0];
        }
        BaseInfoInit();
        mateInfo.setTapedEvent(RemoveButton_onTaped);
        composeButton.onTapedEvent = ComposeButton_onTaped;
        resetButton.onTapedEvent = ResetButton_onTaped;
        multipleButton.onTapedEvent = MultipleButton_onTaped;
        baseInfo.baseCardButton.onTapedEvent = BaseChangeButton_onTaped;
    }
    private void MateInfoInit() {
        mateInfo.Init(mateUnit, MateChangeButton_onTaped,mateMax);
    }
    /// <summary>
    /// With no base the preview is blanked and the exp bar set to 0, and the rest is skipped.
    /// </summary>
    protected virtual void BaseInfoInit() {
        if (baseUnit == null) {
            baseInfo.TextClear();
            frameInfo.expBar.value = 0f;
            baseInfo.cardSprite.sprite = null;
            return;
        }
        baseInfo.cardSprite.sprite = RuntimeData.GetCardSprite(baseUnit.MstID).Sprite;
        BaseInfoInit_beforeStatus(baseUnit);
        // Level is saved before SetExp(0) and restored afterward, so re-adding the saved exp
        // starts from the same level and the unit's exp-derived values are rebuilt from its stored
        // exp.
        int temp_exp = baseUnit.Exp;
        int level = baseUnit.Level;
        baseUnit.SetExp(0);
        baseUnit.Level = level;
        baseUnit.AddExp(temp_exp);
        float getExp = 0;
        int coin = 0;
        int matenum = 0;
        // Materials supply total exp, count and coin cost; the result unit gets that exp, the cost
        // decides whether compose is allowed, and the result drives the after-status texts.
        BaseInfoInit_mateCalculate(ref coin, ref getExp, ref matenum);
        levelupUnit = BaseInfoInit_resultUnit(baseUnit, getExp, matenum);
        ComposeFlagCheck(coin, matenum);
        mateInfo.coin_text.setValue(coin, 11, true);
        baseInfo.valueText(DollEnhance_BaseInfo.tKind.getExp).text = string.Format("+{0}", (int)getExp);
        BaseInfoInit_afterStatus(levelupUnit);
    }
    /// <summary>
    /// Compose stays allowed when the cost equals the player's coins and is blocked only when the
    /// cost is strictly greater; for example, 500 coins allow a cost of 500 but not 501.
    /// </summary>
    protected virtual void ComposeFlagCheck(int coin, int mate_num) {
        if (coin > UsrData.Status.Coin) {
            ComposeFlag = false;
        }
        else {
            ComposeFlag = true;
        }
    }
    /// <summary>
    /// Adds each material's exp from the table keyed by rarity and level. For example, materials
    /// worth 100 and 250 give getExp 350 and mate_num 2, and coin = EnhanceCoin(baseUnit, 350) with
    /// the total truncated to int.
    /// </summary>
    protected virtual void BaseInfoInit_mateCalculate(ref int coin, ref float getExp, ref int mate_num) {
        foreach(var unit in mateUnit) {
            if (unit == null) continue;
            getExp += MstData.LibraryEnhanceExp.Get(unit.MstUnitData.Rarity,unit.Level).Exp;
            Debug.Log("一人当たりの経験値:" + getExp + " もともと:" + unit.Exp);
            mate_num += 1;
        }
        coin = StatusCalculate.EnhanceCoin(baseUnit, (int)getExp);
    }
    /// <summary>
    /// Exp beyond what the base can still take is clamped to ToMaxExp. For example, with 300 left
    /// to max, 350 gained adds only 300. The exp is added to the newly built result rather than to
    /// bUnit.
    /// </summary>
    protected virtual UsrUnitData BaseInfoInit_resultUnit(UsrUnitData bUnit, float getExp, int mate_num) {
        UsrUnitData result = null;
        result = new UsrUnitData(bUnit);
        if (getExp >= StatusCalculate.ToMaxExp(bUnit)) {
            getExp = StatusCalculate.ToMaxExp(bUnit);
        }
        result.AddExp((int)getExp);
        
        return result;
    }
    /// <summary>
    /// Fills the current-level, cap, stat and exp texts and number widgets from the unit before any
    /// material exp is applied; the exp bar shows the unit's surplus exp rate.
    /// </summary>
    protected virtual void BaseInfoInit_beforeStatus(UsrUnitData unit) {
        baseInfo.valueText(DollEnhance_BaseInfo.tKind.nowLevel).text = unit.Level.ToString();
        baseInfo.nowLevel.setValue(unit.Level);
        baseInfo.valueText(DollEnhance_BaseInfo.tKind.maxLevel).text = string.Format("[Max {0}]", unit.MaxLevel);
        baseInfo.maxLevel.setValue(unit.MaxLevel);

        baseInfo.valueText(DollEnhance_BaseInfo.tKind.nowHp).text = unit.Ability.Hp.ToString();
        baseInfo.nowHp.setValue(unit.Ability.Hp);
        baseInfo.valueText(DollEnhance_BaseInfo.tKind.nowAtk).text = unit.Ability.Attack.ToString();
        baseInfo.nowAtk.setValue(unit.Ability.Attack);
        baseInfo.valueText(DollEnhance_BaseInfo.tKind.nowDef).text = unit.Ability.Defence.ToString();
        baseInfo.nowDef.setValue(unit.Ability.Defence);

        baseInfo.valueText(DollEnhance_BaseInfo.tKind.nextExp).text = StatusCalculate.ToNextExp(unit).ToString();
        baseInfo.nextExp.setValue(StatusCalculate.ToNextExp(unit));
        baseInfo.valueText(DollEnhance_BaseInfo.tKind.maxExp).text = StatusCalculate.ToMaxExp(unit).ToString();
        baseInfo.maxExp.setValue(StatusCalculate.ToMaxExp(unit));
        frameInfo.expBar.value = StatusCalculate.SurplusExpRate(unit);
    }
    /// <summary>
    /// Shows the previewed unit's values, and each one is colored by comparing it with the same
    /// value on baseUnit, so unchanged and raised stats look different.
    /// </summary>
    protected virtual void BaseInfoInit_afterStatus(UsrUnitData unit) {
        baseInfo.valueText(DollEnhance_BaseInfo.tKind.upLevel).text = unit.Level.ToString();
        baseInfo.upLevel.setValue(unit.Level);
        baseInfo.valueText(DollEnhance_BaseInfo.tKind.upLevel).color = StatusCalculate.CompareTextColor(baseUnit.Level, unit.Level);
        baseInfo.upLevel.setNumberColor(StatusCalculate.CompareTextColor(baseUnit.Level, unit.Level));
        baseInfo.valueText(DollEnhance_BaseInfo.tKind.upHp).text = string.Format("{0}", unit.Ability.Hp);
        baseInfo.upHp.setValue(unit.Ability.Hp);
        baseInfo.valueText(DollEnhance_BaseInfo.tKind.upHp).color = StatusCalculate.CompareTextColor(baseUnit.Ability.Hp, unit.Ability.Hp);
        baseInfo.upHp.setNumberColor(StatusCalculate.CompareTextColor(baseUnit.Ability.Hp, unit.Ability.Hp));
        baseInfo.valueText(DollEnhance_BaseInfo.tKind.upAtk).text = string.Format("{0}", unit.Ability.Attack);
        baseInfo.upAtk.setValue(unit.Ability.Attack);
        baseInfo.valueText(DollEnhance_BaseInfo.tKind.upAtk).color = StatusCalculate.CompareTextColor(baseUnit.Ability.Attack, unit.Ability.Attack);
        baseInfo.upAtk.setNumberColor(StatusCalculate.CompareTextColor(baseUnit.Ability.Attack, unit.Ability.Attack));
        baseInfo.valueText(DollEnhance_BaseInfo.tKind.upDef).text = string.Format("{0}", unit.Ability.Defence);
        baseInfo.upDef.setValue(unit.Ability.Defence);
        baseInfo.valueText(DollEnhance_BaseInfo.tKind.upDef).color = StatusCalculate.CompareTextColor(baseUnit.Ability.Defence, unit.Ability.Defence);
        baseInfo.upDef.setNumberColor(StatusCalculate.CompareTextColor(baseUnit.Ability.Defence, unit.Ability.Defence));
    }

    /// <summary>
    /// Reselects the repeated unit as the base through setUnit, with edit_change set first so
    /// setUnit routes it to baseUnit; if the stored id finds no unit, the first owned unit is used.
    /// </summary>
    public void AoutSet() {
        edit_change = UnitChange.baseUnit;
        var temp = UsrData.GetUnit(RuntimeData.stlengthen_repeat_unit_id);
        if (temp == null) setUnit(UsrData.Unit.Data[0]);
        else {
            setUnit(UsrData.GetUnit(RuntimeData.stlengthen_repeat_unit_id));
        }
    }
    //ベースカードの変更
    public void BaseChangeButton_onTaped(Control sender, int id, int status) {
        edit_change = UnitChange.baseUnit;
        BaseUnitChange(sender, 0, id, 0);
    }
    //素材カードの変更
    public void MateChangeButton_onTaped(Control sender, int id, int status) {
        // Material slots react only in the main phase, so taps during the rare-doll or warning
        // dialogs are ignored.
        if (phase != Phase.main)return;
        edit_change = UnitChange.mateUnit;
        MateUnitChange(sender, 0, id, 0);
    }
    //素材カードを外す
    public void RemoveButton_onTaped(Control sender, int id, int status) {
        // id is treated as one-based here: id 1 clears mateUnit[0].
        mateUnit[id - 1] = null;
        showRefresh();
    }
    //すべての素材カードをまっさらに
    public void ResetButton_onTaped(Control sender, int id, int status) {
        MateUnitReset();
    }
    /// <summary>
    /// Empties the list to zero slots rather than filling it with nulls; MultipleButton_onTaped
    /// pads it back to mateMax before opening the multi-select.
    /// </summary>
    protected void MateUnitReset() {
        mateUnit.Clear();
        showRefresh();
    }
    //素材カードを一気に選択
    public virtual void MultipleButton_onTaped(Control sender, int id, int status) {
        // Unlike single-slot selection, this dialog is parented to the scene root and is given a
        // decision callback that receives the whole selection.
        commonButtons.show(global::commonButtons.eState.doll_box);
        if (dlg == null) {
            
            dlg = cardSelectDialog.DialogCreate(cardSelectDialogPrefab);
            dlg.transform.parent = transform.root;
            dlg.transform.localPosition = new Vector3(0f, 0f, -30f);
            dlg.onSelectCardEvent = cardSelectDialog_CardEvent;
            dlg.onCancelEvent = cardSelectDialog_Cancel;
            dlg.onPartyDecision = cardSelectDialog_onDecision;
            dlg.SelectMax = mateMax;
            // Pads with nulls so the dialog and cardSelectDialog_onDecision can index up to
            // mateMax slots. For example, 2 entries and mateMax 5 add 3 nulls.
            for(int i = mateUnit.Count;i < mateMax;i++) {
                mateUnit.Add(null);
            }
            dlg.showMultiple(0, MultipleUnitGrayedList(),mateUnit,false);
            MateSelectWarning();
            this.gameObject.GetComponent<Animator>().SetInteger("state",1);
            edit_change = UnitChange.multiple;
        }
    }
    /// <summary>
    /// Creates the warning dialog only if none exists, pushes it to z = -30 in front of the screen,
    /// and parents it to this object; WarningCheck later consumes it.
    /// </summary>
    protected void CreateWarningDialog(GameObject prefab) {
        if (warning_dialog == null) {
            warning_dialog = CommonDialog.show(prefab);
            var tempVec = warning_dialog.transform.localPosition;
            tempVec.z = -30;
            warning_dialog.transform.localPosition = tempVec;
            warning_dialog.transform.parent = this.gameObject.transform;
        }
    }
    /// <summary>
    /// Every result, cancel or otherwise, fades out to the doll menu; the dialog is then destroyed
    /// and cleared so a later call can create a new one.
    /// </summary>
    protected virtual void WarningCheck() {
        if (warning_dialog == null)return;
        if (warning_dialog.isEnd) {
            switch (warning_dialog.result) {
                case CommonDialog.eResult.cansel:
                default:
                    fadeToEnd("ui_dollmenu");
                    break;
            }
            warning_dialog.destroy();
            warning_dialog = null;
        }
    }
    /// <summary>
    /// The first call only creates the confirmation dialog and returns; later frames wait for
    /// isEnd. Yes composes and no returns to main; any other result destroys the dialog while the
    /// phase stays unchanged, so the next frame shows it again.
    /// </summary>
    public void RareDollCheck() {
        if (rare_doll_dialog == null) {
            rare_doll_dialog = CommonDialog.show(rareDollWarningPrefab);
            var tempVec = rare_doll_dialog.transform.localPosition;
            tempVec.z = -30;
            rare_doll_dialog.transform.localPosition = tempVec;
            rare_doll_dialog.transform.parent = this.gameObject.transform;
            return;
        }
        if(rare_doll_dialog.isEnd) {
            switch(rare_doll_dialog.result) {
                case CommonDialog.eResult.yes:
                    Compose();
                    phase = Phase.main;
                    break;
                case CommonDialog.eResult.no:
                    phase = Phase.main;
                    break;
            }
            rare_doll_dialog.destroy();
            rare_doll_dialog = null;
        }
    }
    //合成処理
    public void ComposeButton_onTaped(Control sender, int id, int status) {
        // Composing needs the flag set by the coin check, a base unit, and at least one filled
        // material slot.
        if (!composeFlag)return;
        if (baseUnit == null)return;
        int mate = 0;
        bool rare = false;
        foreach(var unit in mateUnit) {
            if(unit!= null) {
                mate += 1;
                // This relies on RarityKind being ordered, so SR and every higher rarity count as
                // rare and route through the confirmation phase.
                if (unit.MstUnitData.Rarity >= RarityKind.SR)rare = true;
            }
        }
        if (mate <= 0)return;
        if(rare) {
            phase = Phase.rare_doll_check;
        }
        else Compose();
    }
    /// <summary>
    /// Collects the UnitID of each filled material slot into a list, skipping empty slots.
    /// </summary>
    protected virtual void Compose() {
        List<long> temp = new List<long>();
        foreach (var unit in mateUnit) {
            if (unit != null)temp.Add(unit.UnitID);
        }
    }
    #region 選択画面
    //最初に表示されているときの灰色リスト
    protected virtual List<UsrUnitData> FirstUnitGrayedList() {
        List<UsrUnitData> units = new List<UsrUnitData>();
        return units;
    }
    //ベースカードを変更しているときは素材カードと選択しているものを灰色
    protected virtual List<UsrUnitData> BaseUnitGrayedList() {
        List<UsrUnitData> units = new List<UsrUnitData>();
        foreach(var unit in mateUnit) {
            units.Add(unit);
        }
        units.Add(baseUnit);

        return units;
    }
    //素材カードを選択しているときは保護カードやデッキに入っているもの、選択しているものを灰色
    protected virtual List<UsrUnitData> MateUnitGrayedList() {
        // The HashSet drops duplicates, such as a favorite unit that is also in a deck, and
        // collapses empty null slots into one entry before the result is turned into a list.
        HashSet<UsrUnitData> units = new HashSet<UsrUnitData>();
        foreach(var unit in UsrData.Unit.Data) {
            if(unit.Favorite) {
                units.Add(unit);
            }
        }
        foreach(var deck in UsrData.Deck.Data) {
            foreach(var unit in deck.Units) {
                units.Add(unit);
            }
        }
        foreach(var unit in mateUnit) {
            units.Add(unit);
        }
        units.Add(baseUnit);
        return  units.ToList<UsrUnitData>();
    }
    //強化素材複数選択時灰色
    protected virtual List<UsrUnitData> MultipleUnitGrayedList() {
        HashSet<UsrUnitData> units = new HashSet<UsrUnitData>();
        foreach (var unit in UsrData.Unit.Data) {
            if (unit.Favorite) {
                units.Add(unit);
            }
        }
        foreach (var deck in UsrData.Deck.Data) {
            foreach (var unit in deck.Units) {
                units.Add(unit);
            }
        }
        units.Add(baseUnit);
        return units.ToList<UsrUnitData>();
    }
    private void BaseUnitChange(Control sender, int deck_id, int index, long card_id) {
        card_onChange(sender,deck_id, index, card_id,BaseUnitGrayedList());
    }
    private void MateUnitChange(Control sender, int deck_id, int index, long card_id) {
        card_onChange(sender, deck_id, index, card_id,MateUnitGrayedList());
    }

    /// <summary>
    /// Shared opener for single-slot selection; it does nothing while another dialog is open, and
    /// it records the slot index so setUnit can write into it.
    /// </summary>
    private void card_onChange(Control sender,int deck_id,int index,long card_id,List<UsrUnitData> units) {
        commonButtons.show(global::commonButtons.eState.doll_box);
        if (dlg == null) {
            edit_index = index;
            dlg = cardSelectDialog.DialogCreate(cardSelectDialogPrefab);
            dlg.transform.parent = transform;
            dlg.transform.localPosition = new Vector3(0f, 0f, -30f);
            dlg.onSelectCardEvent = cardSelectDialog_CardEvent;
            dlg.onCancelEvent = cardSelectDialog_Cancel;
            dlg.show(0,units);
            // Only the base and single-material modes fire a warning hook; _none and multiple show
            // none.
            switch(edit_change) {
                case UnitChange._none:
                    break;
                case UnitChange.baseUnit:
                    BaseSelectWarning();
                    break;
                case UnitChange.mateUnit:
                    MateSelectWarning();
                    break;
                case UnitChange.multiple:
                    break;
            }
            this.gameObject.GetComponent<Animator>().SetInteger("state",1);
        }
    }
    protected virtual void FirstSelectWarning() {
    }
    protected virtual void BaseSelectWarning() {
    }
    protected virtual void MateSelectWarning() {
    }
    #endregion

    #region 編集画面
    //編集画面のキャンセル時の処理
    private void cardSelectDialog_Cancel() {
        // Closing without a pick still rebuilds the preview, because InitReset and showRefresh
        // rerun the calculation from the current base and materials.
        commonButtons.show(global::commonButtons.eState.doll_strengthen);
        if (dlg != null) {
            dlg.hide();
            dlg = null;
        }
        InitReset();
        showRefresh();
        this.gameObject.GetComponent<Animator>().SetInteger("state",0);
    }
    // カード選択処理
    private void cardSelectDialog_CardEvent(long idCard, unitBoxCard objCard) {
        setUnit(objCard.UnitData);
    }
    //編集画面で選択されたカードのセット
    protected virtual void setUnit(UsrUnitData unit) {
        commonButtons.show(global::commonButtons.eState.doll_strengthen);
        Debug.Log("呼び出しされている" + 0);
        // The matching refresh hook runs after the new unit is stored and before the dialog closes
        // and the screen is rebuilt.
        switch(edit_change) {
            case UnitChange._none:
                break;
            case UnitChange.baseUnit:
                baseUnit = unit;
                setBaseUnitRefresh();
                break;
            case UnitChange.mateUnit:
                mateUnit[edit_index] = unit;
                setMateUnitRefresh();
                break;
            case UnitChange.multiple:
                break;
        }
        
        if (dlg != null) {
            dlg.hide();
            dlg = null;
        }
        InitReset();
        showRefresh();
        this.gameObject.GetComponent<Animator>().SetInteger("state", 0);
    }
    protected virtual void setBaseUnitRefresh() {

    }
    protected virtual void setMateUnitRefresh() {

    }
    //更新したデータを画面に表示する
    protected void showRefresh() {

        mateInfo.Reset();
        MateInfoInit();
        BaseInfoInit();
    }
    //複数強化のセット
    private void cardSelectDialog_onDecision(List<UsrUnitData> units) {
        commonButtons.show(global::commonButtons.eState.doll_strengthen);
        int index = 0;
        foreach (var temp in units) {
            mateUnit[index] = temp;
            index++;
        }
        dlg.hide();
        dlg = null;
        InitReset();
        setMateUnitRefresh();
        showRefresh();
        
        this.gameObject.GetComponent<Animator>().SetInteger("state", 0);
    }
    //選択画面から戻ってきたときにカードが灰色になるのか否かのチェック
    protected virtual void DollStatusComeBack() {
        if (dlg != null) {
            dlg.ConversionChk();
            switch(edit_change) {
                case UnitChange._none:
                    break;
                case UnitChange.baseUnit:
                    dlg.UnitBox.GrayedCardList = BaseUnitGrayedList();
                    break;
                case UnitChange.mateUnit:
                    dlg.UnitBox.GrayedCardList = MateUnitGrayedList();
                    break;
                case UnitChange.multiple:
                    foreach(var temp in MultipleUnitGrayedList()) {
                        foreach(var mate in mateUnit) {
                            if(temp == mate) {
                                dlg.MultipleSelectRemove(mate);
                            }
                        }
                    }
                    dlg.UnitBox.GrayedCardList = MultipleUnitGrayedList();
                    break;
            }
        }
    }
    /// <summary>
    /// Runs the grayed-list recheck only when the screen regains focus, not when it loses it.
    /// </summary>
    public override bool onFocus(bool value) {
        if (value) {
            DollStatusComeBack();
        }
        return base.onFocus(value);
    }
    #endregion
}
