/*
 * Runs the doll class-change screen as a per-frame phase machine. The player picks a base unit in
 * a select dialog, and its resources load behind a fade. Its status and the material dialog then
 * appear, and the Phase setter checks the unit. After a confirmation dialog, Compose sends the
 * request and the scene fades to the result scene. Writing Phase has immediate side effects, while
 * onUpdate polls the waiting phases each frame. The static temp_BaseUnit, temp_MateUnit and
 * init_phase carry the selection and the starting phase into the next instance; onInit reads them
 * and clears them.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using pot;
using pot.menu;
using Network;

public class ui_dollmenu_classChange : SceneBase
{
	#region インスペクタ
	[SerializeField]
	private dollstatus_layout layout;
	[SerializeField]
	private ClassChangeMaterialDialog cc_select_dialog;
	[SerializeField]
	private GameObject ccBaseSelectDialogPrefab;
	#endregion
	
	#region 警告ボックスのプレハブ
	[SerializeField]
	private GameObject rareDollWarningPrefab;
	[SerializeField]
	private GameObject classChangeCheckDialogPrefab;
	[SerializeField]
	private GameObject classChangeWarningPrefab;
	#endregion

	[SerializeField]
	private dollstatus_layout dollstatusCc;
	

	#region ユニットレベルアップボタン
	[SerializeField]
	private TextButton level_up_button;
	#endregion

	[SerializeField]
	private GameObject sortDialogPrefab;

	[SerializeField]
	private SortButton sortButton;
	
	private SortDialog sortDialog = null;
	
	/// <summary>
	/// _phase starts at 0, which is init, so the first onUpdate moves straight to
	/// base_select_change.
	/// </summary>
	public enum ePhase : int
	{
		init = 0,							//!< 初期フェイズ
		base_select_change,					//!< 強化合成箱に変更開始
		base_select,						//!< 強化合成箱表示中
		stay_change,			//!< 在籍箱に変更開始
		stay,					//!< 在籍箱表示中
		material_select_change,			//!< 素材選択へ変更中
		material_select,
		rare_doll_check,
		class_chenge_check,
		class_chenge_warning,
		warning,							//!< 素材値の確認等での不許可
		load,								//!< ローディング待機（通信終了待ちもこっち）
		wait,								//!< 通信後応答待機
		complete,							//!< 完了後遷移待機
		error,								//!< エラーダイアログ中
	}

	#region 交換、強化ダイアログ
	classChangeBaseSelectDialog enhance_base_select_dialog = null;
	enhanceMaterialSelectDialog enhance_material_select_dialog = null;
	#endregion

	#region フェイズ、値

	/// <summary>現在のフェイズ</summary>
	protected ePhase _phase = 0;

	/// <summary>
	/// Written by SetBaseUnit and SetMateUnit so that the selection outlives this instance; onInit
	/// reads both and sets them back to null.
	/// </summary>
	public static pot.UsrUnitData temp_BaseUnit;
	public static List<pot.UsrUnitData> temp_MateUnit;
	#region ユニット基本情報
	public pot.UsrUnitData	baseUnit	= null;			//!< 進化合成親のデータ
	public List<pot.UsrUnitData> mateUnit	= new List<pot.UsrUnitData>();			//!< 進化合成素材のデータ
	public pot.UsrUnitData  levelupUnit = null;		//!< 強化合成親のデータ
	protected int mateMax = 5;							//!< 進化合成最大数
	#endregion
	private bool composeFlag = true;
	#endregion
	#region 共通ボックス
	#endregion

	#region フェイズ関数群
	private CommonDialog		common_dialog;

	/// <summary>
	/// Read by onInit and HeaderBarLayerDown. A value of stay_change makes onInit load straight
	/// into the status view. Any other non-init value is copied into _phase without the setter's
	/// side effects, and onInit then resets it to init.
	/// </summary>
	static public ePhase init_phase = ePhase.init;

	#endregion

	/// <summary>
	/// The sort button is visible only while a unit box is on screen, in base_select or
	/// material_select; a missing button makes this a no-op.
	/// </summary>
	private void SortButtonCheck(ePhase pha){
		if(this.sortButton == null){
			return ;
		}
		switch(pha){
		case ePhase.base_select:
		case ePhase.material_select:
			this.sortButton.gameObject.SetActive(true);
			break;
		default:
			this.sortButton.gameObject.SetActive(false);
			break;
		}
	}
	/// <summary>フェイズ操作プロパティ</summary>
	public ePhase Phase
	{
		// The header bar is left alone on the first change away from init, because _phase is
		// checked before it is overwritten.
		set {
			if (this._phase != ePhase.init){
				switch (value) {
				case ePhase.base_select_change:
				case ePhase.stay_change:
				case ePhase.material_select_change:
					this.HeaderBarLayerDown();
					break;
				case ePhase.base_select:
				case ePhase.stay:
				case ePhase.material_select:
					this.headerBar.LayerUp();
					break;
				}
			}
			this._phase = value;
			this.SortButtonCheck(this._phase);

			// Each case runs once, at the moment the phase is written; waiting for dialogs or
			// loading happens in onUpdate.
			switch (this._phase){
			case ePhase.init:
				break;
			case ePhase.stay_change:
				this.fader.fadeOut();
				break;
			case ePhase.base_select_change:
			case ePhase.material_select_change:
				this.fader.fadeOut();
				break;
			case ePhase.rare_doll_check:
				// Any open dialog is destroyed first, so only one confirmation dialog exists and
				// common_dialog refers to the one RareDollCheck will poll.
				if (this.common_dialog!= null) {
					Destroy(this.common_dialog.gameObject);
					this.common_dialog = null;
				}
				this.common_dialog = CommonDialog.show(this.rareDollWarningPrefab);
				Vector3 pos_rare_doll = this.common_dialog.transform.localPosition;
				pos_rare_doll.z = -26;
				this.common_dialog.transform.localPosition = pos_rare_doll;
				this.common_dialog.transform.parent = base.gameObject.transform;
				break;
			case ePhase.class_chenge_check:
				if (this.common_dialog!= null) {
					Destroy(this.common_dialog.gameObject);
					this.common_dialog = null;
				}
				this.common_dialog = CommonDialog.show(this.classChangeCheckDialogPrefab);
				Vector3 pos = this.common_dialog.transform.localPosition;
				pos.z = -26;
				this.common_dialog.transform.localPosition = pos;
				this.common_dialog.transform.parent = base.gameObject.transform;
				this.common_dialog.title_label.text = MstData.LibraryTextData ["dt5901t"];
				this.common_dialog.ValueText.text = MstData.LibraryTextData ["dt5901"];
				
				break;
			case ePhase.stay:
				string msg = "警告文章";
				int fSize = 18;
				// Checks run in order and the first one that fails picks the message. They are: no
				// base unit, no class-change data for its MstID, level below maximum, materials
				// missing (font 16 instead of 18), and too few coins for SpendCoin. Only when
				// every check passes does the phase stay at stay.
				bool flg = true;
				if (baseUnit == null) {
					msg = "例外エラー";
				} else if (pot.MstData.LibraryClassChangeAfterData.Get (baseUnit.MstID) == null) {
					msg = pot.MstData.LibraryTextData ["dt6001"];
				} else if (!baseUnit.isLevelMax) {
					msg = pot.MstData.LibraryTextData ["dt6101"];
				} else if (!cc_select_dialog.MaterialNeed) {
					msg = pot.MstData.LibraryTextData ["dt6201"];
					fSize = 16;
				} else if (cc_select_dialog.SpendCoin > pot.UsrData.Status.Coin) {
					msg = pot.MstData.LibraryTextData ["dt6202"];
				} else {
					flg = false;
				}

				if (flg) {
					if (this.common_dialog!= null) {
						Destroy(this.common_dialog.gameObject);
						this.common_dialog = null;
					}
					this.common_dialog = CommonDialog.show(this.classChangeWarningPrefab);
					this.common_dialog.ValueText.text = msg;
					Vector3 pos_warning = this.common_dialog.transform.localPosition;
					this.common_dialog.ValueText.fontSize = fSize;
					pos_warning.z = -26;
					this.common_dialog.transform.localPosition = pos_warning;
					this.common_dialog.transform.parent = base.gameObject.transform;
					// A failed check ends in class_chenge_warning, which onUpdate polls until the
					// dialog closes and then returns to base select.
					this.Phase = ePhase.class_chenge_warning;
				}
				break;
			case ePhase.load: break;
			case ePhase.wait: break;
			case ePhase.complete: break;
			case ePhase.error: break;
			}
		}
	}

	/// <summary>
	/// Acts only while the static init_phase is stay_change, which holds during onInit's LoadStart
	/// call. After onInit resets it, the *_change phases leave the header bar as it is.
	/// </summary>
	public void HeaderBarLayerDown(){
		switch(ui_dollmenu_classChange.init_phase){
		case ePhase.stay_change:
			if(this.dollstatusCc != null){
				this.headerBar.LayerDown(this.dollstatusCc.gameObject.layer);
			}else{
				this.headerBar.LayerDown(this.gameObject.layer);
			}
			break;
		default:
			break;
		}
	}

	private ePhase loading_next;
	/// <summary>
	/// Fades out, remembers the target phase, queues the base unit's resources and enters load.
	/// doLoading then switches to loading_next once RuntimeData stops loading. baseUnit must
	/// already be set, because loading dereferences it.
	/// </summary>
	public void LoadStart(ePhase phase)
	{
		this.fader.fadeOut();
		this.loading_next = phase;
		if (phase == ePhase.stay_change) {
			this.commonButtons.hide ();
			this.SelectDialogHide();
			this.HeaderBarLayerDown();
			this.shortcutBar.hide();
			this.telopBar.hide();
		}
		this.loading();
		this.Phase = ePhase.load;
	}

	public bool ComposeFlag
	{
		get {
			return this.composeFlag;
		}
		set {
			this.composeFlag = value;
		}
	}
	//===============================================

	/// <summary>void onLoad()</summary>
	protected override bool onLoad()
	{
		// Queues card assets for every unit in box 0; onLoading reports readiness once RuntimeData
		// is no longer loading.
		List<UsrUnitData> boxs = UsrData.GetUnitBox(0);
		foreach (UsrUnitData unit in boxs) {
			RuntimeData.requestLoadCard(unit.MstUnitData, null);
		}

		StartCoroutine(RuntimeData.loadResource());
		return true;
	}

	/// <summary>bool onLoading()</summary>
	protected override bool onLoading()
	{
		return !RuntimeData.isLoading;
	}

	/// <summary>void loading()</summary>
	private void loading()
	{
		// 素材読み込み
		
		RuntimeData.requestLoadUnit(this.baseUnit.MstUnitData, null);
		RuntimeData.requestLoadDoll(this.baseUnit.MstUnitData, null);
		RuntimeData.requestLoadBundle(this.baseUnit.MstUnitData.ResName + "_name");
		StartCoroutine(RuntimeData.loadResource());
	}

	/// <summary>bool onLInit()</summary>
	protected override bool onInit()
	{
		root.telopBar.Text = MstData.LibraryTelopData.GetTelopData ( MstLibraryTelopData.SecenKind.DollRebirth ).Sentence;

		SceneBase.BGM("08_Doll");

		sortButton.mode = (int)UsrData.LocalSettings.UsrCardSortMode;
		// Only one sort dialog exists at a time; onUpdate reads and applies its result.
		sortButton.onTapedEvent = delegate(Control sender, int a, int b) {
			if(this.sortDialog == null){
				this.sortDialog = SortDialog.show(this.sortDialogPrefab, (SortDialog.eResult)this.sortButton.mode);
				this.sortDialog.gameObject.transform.parent = this.gameObject.transform;
			}
		};
		this.cc_select_dialog.Init();
		// OK on the material dialog leads to the class-change confirmation through
		// onTapedEnhanceButton.
		this.cc_select_dialog.onOkTaped = new Control.Event(onTapedEnhanceButton);

		if(this.level_up_button != null){
			// Raises baseUnit.Level by one locally unless it is already at maximum, then redraws
			// the status; this code sends no request.
			this.level_up_button.onTapedEvent = (Control sendr, int a, int b) => {
				if(this.dollstatusCc != null && baseUnit != null){
					if(baseUnit == null || baseUnit.isLevelMax){
					}else{
						baseUnit.Level += 1;
					}
					this.dollstatusCc.init (this.baseUnit);
				}
			};
		}
	
		// The saved base unit is matched by UnitID against the current unit list, so baseUnit
		// points at the live entry; with no match, baseUnit stays unchanged.
		if(temp_BaseUnit != null){
			foreach(pot.UsrUnitData data in pot.UsrData.Unit.Data){
				if(data == null)continue;
				if(temp_BaseUnit.UnitID == data.UnitID){
					this.baseUnit = data;
				}
			}
		}
		temp_BaseUnit = null;
		if(temp_MateUnit != null){
			// mateUnit takes the saved list itself, not a copy.
			this.mateUnit = temp_MateUnit;
		}

		temp_MateUnit = null;
		base.onInit();

		if(ui_dollmenu_classChange.init_phase != ePhase.init){
			switch(ui_dollmenu_classChange.init_phase){
			case ePhase.stay_change:
				this.LoadStart(ePhase.stay_change);
				this.shortcutBar.hide();
				this.telopBar.hide();
				break;
			default:
				this._phase = ui_dollmenu_classChange.init_phase;
				break;
			}
			ui_dollmenu_classChange.init_phase = ePhase.init;
		}

		GameObjectCommon.ChildLayerUnifyAll(this.headerBar.gameObject, this.gameObject.layer);

		return true;
	}

	/// <summary>毎フレーム処理</summary>
	protected override bool onUpdate()
	{
		// ソートダイアログの結果反映
		if (this.sortDialog != null && this.sortDialog.isEnd) {
			// Applies a finished sort to the box of the current phase, saves the mode in
			// LocalSettings, and destroys the dialog so that a new one can open.
			if (this.sortButton != null) {
				this.sortButton.mode = (int)this.sortDialog.result;
			}
			if (this._phase == ePhase.base_select) {
				this.enhance_base_select_dialog.UnitBox.sort(this.sortDialog.result);
			} else if (this._phase == ePhase.material_select) {
				this.enhance_material_select_dialog.UnitBox.sort(this.sortDialog.result);
			}
			UsrData.LocalSettings.UsrCardSortMode = this.sortDialog.result;
			this.sortDialog.destroy();
			this.sortDialog = null;
		}

		// Phases that are left by callbacks or taps (base_select, stay, material_select, wait,
		// warning) do nothing here; error goes back to stay, which runs the setter's checks again.
		switch (this._phase) {
		case ePhase.init:
			this.Phase = ePhase.base_select_change;
			break;
		case ePhase.base_select_change:
			this.doBaseSelectChange();
			break;
		case ePhase.base_select:
			break;
		case ePhase.stay_change:
			this.doStayChange();
			break;
		case ePhase.stay:
			break;
		case ePhase.material_select_change:
			break;
		case ePhase.material_select:
			break;
		case ePhase.rare_doll_check:
			this.RareDollCheck();
			break;
		case ePhase.class_chenge_check:
			this.ClassChangeCheck();
			break;
		case ePhase.class_chenge_warning:
			this.ClassChangeWarning();
			break;
		case ePhase.warning:
			break;
		case ePhase.load:
			this.doLoading();
			break;
		case ePhase.wait:
			break;
		case ePhase.complete:
			this.fadeToEnd("ui_classChange_result");
			break;
		case ePhase.error:
			this.Phase = ePhase.stay;
			break;
		}
		return base.onUpdate();
	}

	private void doBaseSelectChange()
	{
		// フェードが被さらないうちは待つ
		if (!this.fader.isCoverd) {
			return;
		}
		this.BaseSelectSceneCreate();
	}

	/// <summary>狭義のfirstOpen</summary>
	private void BaseSelectSceneCreate()
	{
		// 古い物を削除
		if (this.enhance_base_select_dialog != null) {
			Destroy(this.enhance_base_select_dialog.gameObject);
			this.enhance_base_select_dialog = null;
		}

		// ステータスハイド
		DollStatusHide();
		//強化合成箱表示開始
		
		this.enhance_base_select_dialog = classChangeBaseSelectDialog.DialogCreate(ccBaseSelectDialogPrefab);
		// The new dialog is parented to the scene root at z -10. Its plate shows units held over
		// box size, for example "45/100", and grayed units come from
		// SingleSelect_GrayedUnitCheckEvent.
		this.enhance_base_select_dialog.transform.parent = this.transform.root;
		this.enhance_base_select_dialog.transform.localPosition = new Vector3(0f, 0f, -10f);
		this.enhance_base_select_dialog.onSelectCardEvent = baseSelectDialog_CardEvent;
		this.enhance_base_select_dialog.onCancelEvent = cardSelectDialog_Cancel;
		this.enhance_base_select_dialog.onOkButtonTapedEvent = onOkButtonTapedEvent;
		this.enhance_base_select_dialog.DollboxPlate.text = string.Format("{0}/{1}", UsrData.Unit.Data.Count, UsrData.Status.MainboxSize);
		this.enhance_base_select_dialog.show(0, SingleSelect_GrayedUnitCheckEvent);

		this.MateUnitClear();
		
		this.cc_select_dialog.Hide();
		this.Phase = ePhase.base_select;

		this.commonButtons.show (global::commonButtons.eState.classchange);
		this.fader.fadeIn();
	}

	/// <summary>
	/// OK in the base select dialog. For an ineligible unit it returns false and changes nothing;
	/// otherwise it stores the unit and loads towards stay_change.
	/// </summary>
	public bool onOkButtonTapedEvent(pot.UsrUnitData unit_data){
		if (!canClassChangeUnit (unit_data))
			return false;

		this.SetBaseUnit(unit_data);
		this.LoadStart(ePhase.stay_change);
		return true;
	}

	/// <summary>
	/// A unit qualifies only when its rarity has class-change-allowed data and its MstID has
	/// class-change-after data; a null unit fails.
	/// </summary>
	public bool canClassChangeUnit(pot.UsrUnitData unit_data)
	{
		if (unit_data == null)
			return false;
		pot.MstClassChangeCanData mstccc_data = pot.MstData.LibraryClassChangeCanData.Get (unit_data.Rarity);
		if (mstccc_data == null || !mstccc_data.CanClassChange)
			return false;
		pot.MstClassChangeAfterData mstcca_data = pot.MstData.LibraryClassChangeAfterData.Get (unit_data.MstID);
		if (mstcca_data == null)
			return false;
		return true;
	}

	/// <summary>
	/// Tapping a card selects it and hides the select dialogs but leaves the phase unchanged.
	/// </summary>
	private void baseSelectDialog_CardEvent(long idCard, unitBoxCard objCard) {
		this.SetBaseUnit(objCard.UnitData);
		this.SelectDialogHide();
	}

	/// <summary>装備カードセレクト、否許可</summary>
	private void cardSelectDialog_Cancel()
	{		
		if(ui_root.instance.topMenu){//オーバーレイ画面が出ていたら閉じる
			ui_root.instance.hideMenu ();
			this.shortcutBar.selected = ShortcutBar.eItem.none;
		}else{//無かったらホームへ
			this.SelectDialogHide();
			fadeToBack();
		}
	}
	
	/// <summary>合成素材カードから除外するデータの取得用</summary>
	/// <remarks>合成できないカードを弾くための関数</remarks>
	private List<UsrUnitData> SingleSelect_GrayedUnitCheckEvent()
	{
		// Collects every unit that fails canClassChangeUnit, so that the select dialog grays it
		// out.
		List<UsrUnitData> ret = new List<UsrUnitData>();
		
		foreach (UsrUnitData data in UsrData.Unit.Data) {
			if(data == null)continue;
			if(this.canClassChangeUnit (data))continue;
			ret.Add(data);
		}
		return (ret);
	}
	
	/// <summary>doStayChange()</summary>
	/// <remarks>
	/// 		在籍箱画面へ移る準備が開始した時の処理します。
	/// 	</remarks>
	private void doStayChange()
	{
		// Waits until the fade covers the screen, then shows the status and the material dialog,
		// fades in and writes stay, which checks the base unit.
		if (!this.fader.isCoverd){
			return;
		}
		this.DollStatusShow();
		this.cc_select_dialog.Show();
		
		//===============================
		this.fader.fadeIn();
		this.Phase = ePhase.stay;
	}
	/// <summary>ドールステータス表示</summary>
	private void DollStatusShow()
	{
		// Ends with the status visible, the header, shortcut and telop bars hidden, and the header
		// layer raised.
		this.dollstatusCc.init(this.baseUnit);
		this.dollstatusCc.gameObject.SetActive( true );
		this.shortcutBar.show();
		this.telopBar.show();
		//--------------------頭の減色解除
		this.headerBar.hide();
		this.headerBar.LayerUp();		
		this.shortcutBar.hide();
		this.telopBar.hide();
	}
	/// <summary>ドールステータス非表示</summary>
	private void DollStatusHide()
	{
		// Shows the bars again, and switches commonButtons to classchange only when they are in
		// another state.
		this.dollstatusCc.gameObject.SetActive(false);
		if(this.commonButtons.state != global::commonButtons.eState.classchange){
			this.commonButtons.show (global::commonButtons.eState.classchange);
		}
		//--------------------頭の減色解除
		this.headerBar.show();
		this.shortcutBar.show();
		this.telopBar.show();
	}

	/// <summary>素材選択時（セレクト用）</summary>
	private void onTapedCardButton(Control sender, int id, int status)
	{
		this.Phase = ePhase.material_select_change;
	}
	/// <summary>決定時処理</summary>
	private void onTapedEnhanceButton(Control sender, int id, int status)
	{
		// The confirmation is offered only once a base unit is set.
		if(this.baseUnit == null){
			return;
		}
		this.Phase = ePhase.class_chenge_check;
	}
	
	/// <summary>進化合成試行開始</summary>
	protected void Compose()
	{
		// wait is set before the request so that onUpdate idles. The callback then moves to
		// complete, which fades to the result scene, or to error, which returns to stay.
		this.Phase = ePhase.wait;
		pot.UsrData.unitClassChange(this.baseUnit.UnitID, (status, result, usr_data) => {	
			if(status == API.SUCCESS){
				this.Phase = ePhase.complete;
			}else{
				this.Phase = ePhase.error;
			}
		});
	}
	
	public void RareDollCheck(){
		// Does nothing until the dialog reports isEnd; then yes starts Compose, no goes back to
		// stay, and the ended dialog is destroyed.
		if(this.common_dialog == null){
		}else if (this.common_dialog.isEnd){
			switch(this.common_dialog.result){
			case CommonDialog.eResult.yes:
				this.Compose();
				break;
			case CommonDialog.eResult.no:
				this.Phase = ePhase.stay;
				break;
			}
			this.common_dialog.destroy();
			this.common_dialog = null;
		}
	}
	
	public void ClassChangeWarning(){
		// Any result of the warning dialog returns to base select, so a base unit has to be picked
		// again.
		if(this.common_dialog == null){
		}else if (this.common_dialog.isEnd){
			this.Phase = ePhase.base_select_change;
			this.common_dialog.destroy();
			this.common_dialog = null;
		}
	}
	
	public void ClassChangeCheck(){
		// Same polling as RareDollCheck, here for the dialog shown on entering class_chenge_check.
		if(this.common_dialog == null){
		}else if (this.common_dialog.isEnd){
			switch(this.common_dialog.result){
			case CommonDialog.eResult.yes:
				this.Compose();
				break;
			case CommonDialog.eResult.no:
				this.Phase = ePhase.stay;
				break;
			}
			this.common_dialog.destroy();
			this.common_dialog = null;
		}
	}
	
	public void doLoading(){
		// Moves on to the phase given to LoadStart once RuntimeData has finished.
		if(!RuntimeData.isLoading){
			this.Phase = loading_next;
		}
	}
	
	private void SetBaseUnit(pot.UsrUnitData unit_data) {
		// Mirrored into temp_BaseUnit so that a new instance can restore it; a null unit skips the
		// material dialog update.
		this.baseUnit = unit_data;
		temp_BaseUnit = this.baseUnit;
		if (unit_data == null) {
			return;
		}

		this.cc_select_dialog.InfoUpdate (unit_data.Rarity, unit_data.MstUnitData.Zokusei);
	}
	private void SetMateUnit(List<pot.UsrUnitData> unit_list)
	{
		// Each field gets its own copy, so changes to one list do not show up in the other or in
		// unit_list.
		this.mateUnit = new List<UsrUnitData>(unit_list);
		temp_MateUnit = new List<UsrUnitData>(this.mateUnit);
	}
	private void MateUnitClear() {
		// Clears the list, then passes it to SetMateUnit, which leaves both fields as new empty
		// lists.
		this.mateUnit.Clear();
		this.SetMateUnit(this.mateUnit);
	}
	
	/// <summary>ダイアログ非表示</summary>
	public void SelectDialogHide()
	{
		// Dialogs are hidden and their references dropped, not destroyed; BaseSelectSceneCreate
		// destroys only a dialog it still references.
		if (this.enhance_base_select_dialog != null) {
			this.enhance_base_select_dialog.hide();
			this.enhance_base_select_dialog = null;
		}
		if (this.enhance_material_select_dialog!= null) {
			this.enhance_material_select_dialog.hide();
			this.enhance_material_select_dialog = null;
		}
	}
	/// <summary>アプリを閉じた状態でプッシュ通知からのリンク防止</summary>
	public void SelectDialogConversionChk()
	{
		if (this.enhance_base_select_dialog != null) {
			this.enhance_base_select_dialog.ConversionChk();
		}
		if (this.enhance_material_select_dialog!= null) {
			this.enhance_material_select_dialog.ConversionChk();
		}
	}
	
	#region イベントタップ＆プッシュ
	/// <summary>バックボタンが押された</summary>
	public override void onBackTaped()
	{
		// Back from the status view returns to base select, and back from material select reloads
		// into stay_change; other phases use the scene's default.
		switch (this._phase) {
		case ePhase.stay:
			this.Phase = ePhase.base_select_change;		
			break;
		case ePhase.material_select:
			this.LoadStart(ePhase.stay_change);
			break;
		default:
			base.onBackTaped();
			break;
		}
	}

	//-------------------フォーカスを与えた時（アプリを閉じてからプッシュ通知を押す）
	public override bool onFocus(bool value)
	{
		// Gaining focus asks any open select dialog to run ConversionChk.
		if (value) {
			this.SelectDialogConversionChk ();
		}
		return base.onFocus(value);
	}
	#endregion

}
