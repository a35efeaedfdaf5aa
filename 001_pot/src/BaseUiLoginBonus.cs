/*
 * Drives the login bonus screen as two nested state machines polled from onUpdate. Phase picks
 * which bonus screen runs: consecutive login, next-item preview, total login, event tables, VIP or
 * point summary. DialogStep walks each screen through init, show, get, stay, delete and end.
 * Assigning either property runs its entry work at once, while PhaseChange and DialogStepChage go
 * through delay_wait using one shared timer. Taps and dialog state advance the steps, and
 * StepChange_End asks PhaseChangeCheck for the next phase that has data in pot.UsrData.LoginBonus,
 * with sprites taken from bundles requested in onLoad.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseUiLoginBonus : ui_template {
	const float PahseChangeDelay = 0.4f;
	/// <summary>
	/// Pause in seconds before show moves to get and before get moves to stay, giving the stamp
	/// animation time to play.
	/// </summary>
	const float StepChangeDelay = 0.4f;
	[SerializeField] private GameObject login_prefab;
	[SerializeField] private GameObject pop_prefab;
	[SerializeField] private GameObject next_item_prefab;
	[SerializeField] private GameObject princess_message;
	[SerializeField] private TextMesh message_text;
	[SerializeField] private TextButton skip_button;
	[SerializeField] private Control tap_screen;
	public bool stateLoginBonus = true;

	/* 画面毎に順番に処理 */
	public enum eDialogStep {
		_none_ = 0,
		delay_wait = 1,
		init = 2,
		show = 3,
		get = 4,
		stay = 5,
		delete = 6,
		end = 7
	};

	/* 与えられたセット数だけ処理続ける */
	public enum ePhase {
		none = 0,
		init = 1,
		delay_wait = 2,				//処理開始までのウェイト
		load = 3,					//ロード
		continuity_login = 4,		//今回配布分継続ログインボーナス処理
		next_item = 5,				//次回以降のポイント付与
		total_login = 6,			//累計ログインボーナス
		event_login = 7,			//イベントボーナス
		vip_login = 8,				//VIPボーナス
		point_get = 9,				//ポイント加算演出
		end = 10
	};	//	ePhase

	/// <summary>
	/// Holds the data of the screen being shown. next_item reads the NowTable and Day left here by
	/// continuity_login, so that phase must run before it.
	/// </summary>
	private pot.UsrLoginBonusData bonusData;
	private LoginBonusDialog login_bonus_dialog;
	private NextLoginItemDialog next_item_dialog;
	/// <summary>
	/// Set by HideTap. While true, onUpdate keeps tap_screen hidden until the matching dialog
	/// reports isAnimeEnd.
	/// </summary>
	private bool login_dialog_check;
	private bool next_item_dialog_check;
	/// <summary>
	/// Index into SpecialBonus of the event table being shown. It is incremented on tap and
	/// compared with both SpecialTableNum and the list count.
	/// </summary>
	private int event_count;
	/// <summary>
	/// Shared by both state machines: PhaseChange and DialogStepChage each overwrite delay and
	/// reset timer, so starting one wait restarts the other.
	/// </summary>
	private float delay = 0.5f;
	private float timer;
	/// <summary>
	/// Phase to enter once the resource load started by PhaseLoadChange finishes.
	/// </summary>
	ePhase loading_next = ePhase.init;

	eDialogStep _dialog_step;
	eDialogStep _next_dialog_step;
	ePhase _phase;
	ePhase _next_phase;

	/**
	 * Delayウェイト
	 */
	bool DelayTime() {
		// Checks before adding, so even a zero delay costs one frame: the first call sees 0 > 0 as
		// false and adds deltaTime, and the next call returns true. With a delay of 0.4 at 60 fps
		// it returns true after roughly 25 frames.
		if(( timer  ) > ( delay )) {
			timer = 0;
			return true;
		}
		
		timer += Time.deltaTime;
		return false;
	}

	/** 
	 * DialogStepをチェンジする
	 * value = チェンジするDialogStep
	 * f = ディレイを入れたい場合はここで指定
	 */
	public void DialogStepChage(eDialogStep value, float f) {
		// Enters delay_wait now. onUpdate moves to value once DelayTime passes f seconds, so the
		// target step's entry work runs at least one frame later.
		timer = 0;
		delay = f;
		_next_dialog_step = value;
		DialogStep = eDialogStep.delay_wait;
	}

	public eDialogStep DialogStep {
		get { return _dialog_step; }
		set {
			_dialog_step = value;

			// Entry actions fire on every assignment, and assigning the same step again reruns
			// them. delay_wait and _none_ run nothing.
			switch(_dialog_step) {
			case eDialogStep._none_: {
					break;
				}
			case eDialogStep.init: {
					StepChange_Init();
					break;
				}
			case eDialogStep.show: {
					StepChange_Show();
					break;
				}
			case eDialogStep.get: {
					StepChange_Get();
					break;
				}
			case eDialogStep.stay: {
					StepChange_Stay();
					break;
				}
			case eDialogStep.delete: {
					StepChange_Delete();
					break;
				}
			case eDialogStep.end: {
					StepChange_End();
					break;
				}
			}
		}
	}
	//	DialogStep

	/* 画面初期化 */
	void StepChange_Init() {
		switch(Phase) {
			case ePhase.none: {
				break;
			}
		}
	}

	/* 画面表示 */
	void StepChange_Show() {
		switch(Phase) {
		case ePhase.continuity_login: {
				// With no consecutive bonus the screen ends through PhaseChangeCheck. That also
				// skips next_item, which only StepChange_End reaches.
				if(pot.UsrData.LoginBonus.ContinuetyBonus == null) {
					PhaseChangeCheck();
					return;
				}
				else {
					bonusData = pot.UsrData.LoginBonus.ContinuetyBonus;
				}
				login_bonus_dialog = LoginBonusDialog.show(login_prefab, bonusData.NowTable, bonusData.Day, string.Empty);
				login_bonus_dialog.transform.parent = transform;
				login_bonus_dialog.SetStampDay(bonusData.Day);
				// Each screen passes its own first argument: consecutive 0, total 1, event 2, VIP
				// 3.
				login_bonus_dialog.ChangeBonusInfo(0, null);
				message_text.text = string.Format(pot.MstData.LibraryTextData["dt7203"], ItemNameText(bonusData.Bonus));
				// Taps stay disabled until this dialog's animation ends; the check sits near the
				// end of onUpdate.
				HideTap(true);
				break;
			}
		case ePhase.next_item: {
				// Uses the NowTable and Day still held in bonusData from the consecutive screen.
				pot.UsrLoginBonusItem item = NextItemData(bonusData.NowTable, bonusData.Day);
				next_item_dialog = NextLoginItemDialog.show(next_item_prefab, item);
				next_item_dialog.transform.parent = transform;
				message_text.text = string.Format(pot.MstData.LibraryTextData["dt7204"], ItemNameText(item) + ItemNumText(item));
				// false flags next_item_dialog, not the login dialog, for the animation check.
				HideTap(false);
				break;
			}
		case ePhase.total_login: {
				if(pot.UsrData.LoginBonus.TotalBonus == null) {
					PhaseLoadChange(ePhase.event_login);
					return;
				}
				else {
					bonusData = pot.UsrData.LoginBonus.TotalBonus;
				}
				this.commonButtons.showTitleOnly(commonButtons.eState.loginbonus_tuusan);
				login_bonus_dialog = LoginBonusDialog.show(login_prefab, bonusData.NowTable, bonusData.Day, string.Empty);
				login_bonus_dialog.transform.parent = transform;
				login_bonus_dialog.SetStampDay(bonusData.Day);
				login_bonus_dialog.ChangeBonusInfo(1, null);
				// Gets the first table day on or after today. If it equals today, today earns the
				// reward and dt7206 names the item. Otherwise dt7205 shows today and the days
				// left: reward days 5, 10 and 20 with Day 7 give 10, so 3 days left.
				int total_day = NextTotalNum(bonusData.NowTable, bonusData.Day);
				if(total_day == bonusData.Day) {
					message_text.text = string.Format(pot.MstData.LibraryTextData["dt7206"], bonusData.Day, ItemNameText(bonusData.Bonus));
				}
				else
				{
					message_text.text = string.Format(pot.MstData.LibraryTextData["dt7205"], bonusData.Day, total_day - bonusData.Day);
				}
				HideTap(true);
				break;
			}
		case ePhase.event_login: {
				if(pot.UsrData.LoginBonus.SpecialBonus == null) {
					event_count++;
					if(event_count >= pot.UsrData.LoginBonus.SpecialTableNum || event_count >= pot.UsrData.LoginBonus.SpecialBonus.Count) {
						PhaseLoadChange(ePhase.vip_login);
					}
					return;
				}
				else {
					// event_count picks the special table for this pass. PhaseChangeCheck
					// re-enters this phase while more tables remain.
					bonusData = pot.UsrData.LoginBonus.SpecialBonus[event_count];
				}
				this.commonButtons.showTitleOnly(commonButtons.eState.loginbonus_tuusan);
				login_bonus_dialog = LoginBonusDialog.show(login_prefab, bonusData.NowTable, bonusData.Day, string.Empty);
				login_bonus_dialog.transform.parent = transform;
				login_bonus_dialog.SetStampDay(bonusData.Day);
				Sprite sp_1 = null;
				string mapName = bonusData.TitlePlateImg;
				// The sprite stays null when the bundle named by TitlePlateImg is not loaded;
				// onLoad requested these bundles.
				AssetBundle bundle = RuntimeData.GetBundle(mapName);
				if(bundle != null) {
					sp_1 = RuntimeData.GetBundle(mapName).Load(mapName, typeof(Sprite)) as Sprite;
				}
				login_bonus_dialog.ChangeBonusInfo(2, sp_1);

				sp_1 = null;
				mapName = bonusData.StampBgImg;
				bundle = RuntimeData.GetBundle(mapName);
				if(bundle != null) {
					sp_1 = RuntimeData.GetBundle(mapName).Load(mapName, typeof(Sprite)) as Sprite;
				}
				login_bonus_dialog.ChangeBonusFlame(sp_1);

				string limit = pot.MstData.LibraryTextData["dt7207"];
				// Two message layouts. With a {4} placeholder, month and day are cut separately
				// from BeginDay and EndDay, two characters from index 5 and everything from index
				// 8, which expects year-month-day text with one-character separators. Otherwise
				// everything from index 5 onward is passed whole.
				if(limit.Contains("{4}")) {
					message_text.text = string.Format(pot.MstData.LibraryTextData["dt7207"],
						bonusData.BeginDay.Substring(5, 2), bonusData.BeginDay.Substring(8),
						bonusData.EndDay.Substring(5, 2), bonusData.EndDay.Substring(8),
						bonusData.Name);
				}
				else {
					message_text.text = string.Format(pot.MstData.LibraryTextData["dt7207"], bonusData.BeginDay.Substring(5), bonusData.EndDay.Substring(5), bonusData.Name);
				}
				HideTap(true);
				break;
			}
		case ePhase.vip_login: {
				if(pot.UsrData.LoginBonus.VipBonus == null) {
					PhaseLoadChange(ePhase.point_get);
					return;
				}
				else {
					bonusData = pot.UsrData.LoginBonus.VipBonus;
				}
				this.commonButtons.showTitleOnly(commonButtons.eState.loginbonus_tuusan);
				login_bonus_dialog = LoginBonusDialog.show(login_prefab, bonusData.NowTable, bonusData.Day, string.Empty);
				login_bonus_dialog.transform.parent = transform;
				login_bonus_dialog.SetStampDay(bonusData.Day);
				Sprite sp_1 = null;
				string mapName = bonusData.TitlePlateImg;
				AssetBundle bundle = RuntimeData.GetBundle(mapName);
				if(bundle != null) {
					sp_1 = RuntimeData.GetBundle(mapName).Load(mapName, typeof(Sprite)) as Sprite;
				}
				login_bonus_dialog.ChangeBonusInfo(3, sp_1);

				sp_1 = null;
				mapName = bonusData.StampBgImg;
				bundle = RuntimeData.GetBundle(mapName);
				if(bundle != null) {
					sp_1 = RuntimeData.GetBundle(mapName).Load(mapName, typeof(Sprite)) as Sprite;
				}
				login_bonus_dialog.ChangeBonusFlame(sp_1);
				// The VIP message takes the player's VIP level rather than a day count.
				message_text.text = string.Format(pot.MstData.LibraryTextData["dt7209"], pot.UsrData.Status.vipLevel);
				HideTap(true);
				break;
			}
		case ePhase.point_get: {
				// The point summary opens no dialog and calls no HideTap, so tap_screen keeps its
				// current state.
				message_text.text = string.Format(pot.MstData.LibraryTextData["dt7208"], pot.UsrData.LoginBonus.FriendNum, pot.UsrData.LoginBonus.OtherNum, pot.UsrData.LoginBonus.TotalPoint);
				break;
			}
		}
	}

	void StepChange_Get() {
		switch(Phase) {
		case ePhase.continuity_login:
		case ePhase.total_login:
		case ePhase.event_login:
		case ePhase.vip_login: {
				// Plays today's stamp on whichever login dialog the current phase opened.
				login_bonus_dialog.NextStampAnime(bonusData.Day);
				break;
			}
		}
	}

	void StepChange_Stay() {
		switch(Phase) {
			
		}
	}

	void StepChange_Delete() {
		// Closes both dialogs. The consecutive dialog stays open under the next-item preview until
		// this step, because ScreenTaped jumps from continuity_login straight to end.
		if(login_bonus_dialog != null) {
			login_bonus_dialog.Close();
		}
		if(next_item_dialog != null) {
			next_item_dialog.Close();
		}
		switch(Phase) {

		}
	}

	void StepChange_End() {
		// Consecutive login always moves to the next-item preview through a load. point_get
		// finishes, and the other screens ask PhaseChangeCheck.
		switch(Phase) {
		case ePhase.continuity_login:
			PhaseLoadChange(ePhase.next_item);
			break;
		case ePhase.next_item:
			PhaseChangeCheck();
			break;
		case ePhase.total_login:
			PhaseChangeCheck();
			break;
		case ePhase.event_login:
			PhaseChangeCheck();
			break;
		case ePhase.vip_login:
			PhaseChangeCheck();
			break;
		case ePhase.point_get:
			PhaseChange(ePhase.end, 0);
			break;
		}
	}

	void PhaseChangeCheck() {
		// Tries later phases in order, using the current phase value as a floor, and takes the
		// first that has data. Example: after next_item (5) with no total bonus, two special
		// tables and event_count 1, the event check (at most 7) re-enters event_login. With
		// event_count 2 it falls through to VIP, then to point_get if friend plus other points
		// exceed 0, else to end.
		int now_phase = (int)Phase;
		if(now_phase < (int)ePhase.total_login && pot.UsrData.LoginBonus.TotalBonus != null) {
			PhaseLoadChange(ePhase.total_login);
			return;
		}
		// The <= lets event_login pick itself again for the next table. It does so with
		// PhaseChange and no load step, since onLoad already requested the event bundles.
		if(now_phase <= (int)ePhase.event_login && pot.UsrData.LoginBonus.SpecialBonus != null) {
			if(event_count < pot.UsrData.LoginBonus.SpecialTableNum && event_count < pot.UsrData.LoginBonus.SpecialBonus.Count) {
				PhaseChange(ePhase.event_login, 0);
				return;
			}
		}
		if(now_phase < (int)ePhase.vip_login && pot.UsrData.LoginBonus.VipBonus != null) {
			PhaseLoadChange(ePhase.vip_login);
			return;
		}
		if(now_phase < (int)ePhase.point_get && pot.UsrData.LoginBonus.FriendNum + pot.UsrData.LoginBonus.OtherNum > 0) {
			PhaseChange(ePhase.point_get, 0);
			return;
		}
		PhaseChange(ePhase.end, 0);
	}

	/**
	 * Phaseをチェンジする
	 * value =_nextPhasee
	 * f = ディレイを入れたい場合はここで指定
	 */
	public void PhaseChange(ePhase value, float f) {
		// Same pattern as DialogStepChage on the outer machine, and it also resets the shared
		// timer.
		timer = 0;
		delay = f;
		_next_phase = value;
		Phase = ePhase.delay_wait;
	}

	ePhase Phase {
		get { return _phase; }
		set {
			_phase = value;

			// Entering any screen phase restarts the inner machine at init. init, load, end and
			// delay_wait leave DialogStep untouched.
			switch(_phase) {
			case ePhase.delay_wait: {
					break;
				}
			case ePhase.continuity_login:
			case ePhase.next_item:
			case ePhase.total_login:
			case ePhase.event_login:
			case ePhase.vip_login:
			case ePhase.point_get: {
					DialogStep = eDialogStep.init;
					break;
				}
			}
		}
	}

	protected override bool onInit() {
		base.onInit();
		this.commonButtons.showTitleOnly(commonButtons.eState.loginbonus_renzoku);
		// Raised while the bonus runs; the end branch of onUpdate clears it before leaving.
		ui_root.instance.checkNowLoginBonus = true;
		telopBar.hide();
		shortcutBar.hide();
		root.headerBarOff();
		this.commonButtons.backButtonHide();
		touch = Calrivio.peripheral.Touch.Instance;
		// With no login bonus data the phase goes straight to end, and the first update leaves for
		// ui_home.
		Phase = ePhase.init;

		if(pot.UsrData.LoginBonus == null) {
			Phase = ePhase.end;
		}
		skip_button.onTapedEvent = skip_onTaped;
		return true;
	}
	
	protected override bool onLoad() {
		// Requests up front every bundle the event and VIP screens read, so StepChange_Show can
		// fetch their sprites without waiting.
		RuntimeData.requestLoadBundle("card");
		if(pot.UsrData.LoginBonus != null && pot.UsrData.LoginBonus.SpecialBonus != null && pot.UsrData.LoginBonus.SpecialBonus.Count > 0) {
			foreach(pot.UsrLoginBonusData tmp in pot.UsrData.LoginBonus.SpecialBonus) {
				RuntimeData.requestLoadBundle(tmp.TitlePlateImg);
				RuntimeData.requestLoadBundle(tmp.StampBgImg);
			}
		}
		if(pot.UsrData.LoginBonus != null && pot.UsrData.LoginBonus.VipBonus != null) {
			RuntimeData.requestLoadBundle(pot.UsrData.LoginBonus.VipBonus.TitlePlateImg);
			RuntimeData.requestLoadBundle(pot.UsrData.LoginBonus.VipBonus.StampBgImg);
		}
		StartCoroutine(RuntimeData.loadResource());
		return true;
	}
	
	protected override bool onLoading() {
		// Reports ready only after the loadResource coroutine clears isLoading.
		return !RuntimeData.isLoading;
	}

	protected override bool onUpdate() {
		// The outer machine runs first. A phase entered here resets DialogStep to init, and the
		// inner switch below acts on it in the same frame.
		switch(Phase) {
		case ePhase.init: {
				princess_message.SetActive(true);
				skip_button.gameObject.SetActive(true);
				PhaseChange(ePhase.continuity_login, 0);
				break;
			}
		case ePhase.delay_wait: {
				if(DelayTime()) {
					Phase = _next_phase;
				}
				break;
			}
		case ePhase.load: {
				doLoading();
				break;
			}
		case ePhase.continuity_login: {
				PhaseContinuityLogin();
				break;
			}
		case ePhase.total_login: {
				PhaseTotalLogin();
				break;
			}
		// Hides the screen's pieces, clears the bonus flag and fades to ui_home.
		case ePhase.end: {
				princess_message.SetActive(false);
				skip_button.gameObject.SetActive(false);
				if(login_bonus_dialog != null) {
					login_bonus_dialog.gameObject.SetActive(false);
				}
				if(next_item_dialog != null) {
					next_item_dialog.gameObject.SetActive(false);
				}
				ui_root.instance.checkNowLoginBonus = false;
				fadeToEnd("ui_home");
				break;
			}
		}

		switch(DialogStep) {
		case eDialogStep.delay_wait: {
				if(DelayTime()) {
					DialogStep = _next_dialog_step;
				}
				break;
			}
		// Waits for the closing login dialog to finish, then destroys it. With no login dialog, as
		// in point_get, it moves to end at once.
		case eDialogStep.delete: {
				if(login_bonus_dialog == null) {
					//ダイアログが消されている
					DialogStepChage(eDialogStep.end, 0);
					break;
				}

				if(login_bonus_dialog.isEnd) {
					login_bonus_dialog.destroy();
					login_bonus_dialog = null;
					DialogStepChage(eDialogStep.end, 0);
				}
				break;
			}
		case eDialogStep.init: {
				DialogStepChage(eDialogStep.show, 0);
				break;
			}
		// Stamping waits until the dialog reports isStay, then starts after StepChangeDelay.
		case eDialogStep.show: {
				if(login_bonus_dialog == null) {
					//ダイアログが消されている
					break;
				}
				//更新処理
				if(login_bonus_dialog.isStay) {
					DialogStepChage(eDialogStep.get, StepChangeDelay);
				}
				break;
			}
		case eDialogStep.get: {
				DialogStepChage(eDialogStep.stay, StepChangeDelay);
				break;
			}
		// From here either ButtonTaped or a screen tap can advance the step.
		case eDialogStep.stay: {
				ButtonTaped();
				break;
			}
		case eDialogStep.end: {
				break;
			}
		}

		// Re-enables tapping once the dialog flagged by HideTap finishes animating; both flags
		// clear together.
		if((login_dialog_check && login_bonus_dialog.isAnimeEnd) || (next_item_dialog_check && next_item_dialog.isAnimeEnd)) {
			login_dialog_check = false;
			next_item_dialog_check = false;
			tap_screen.gameObject.SetActive(true);
		}
		// Assigned each frame rather than added, so ScreenTaped stays the only handler.
		tap_screen.onTapedEvent = (c, a, b) => {
			ScreenTaped();
		};
		return base.onUpdate();
	}

	void ButtonTaped() {
		if(login_bonus_dialog == null) {
			//ダイアログが消されている
		}
		else if(login_bonus_dialog.isEnd) {
			// Every result of a finished dialog leads to delete.
			switch(login_bonus_dialog.result) {
			case CommonDialog.eResult.ok:
				DialogStepChage(eDialogStep.delete, 0);
				break;
			default:
				DialogStepChage(eDialogStep.delete, 0);
				break;
			}
		}
		else {
		}
	}

	/* 画面タッチ */
	void ScreenTaped() {
		// Set when this phase's checks find no later bonus screen; the point total then chooses
		// between end and delete.
		bool login_end_check = false;
		switch(Phase) {
		case ePhase.continuity_login: {
				// Skips delete, so the consecutive dialog stays visible under the next-item
				// preview.
				DialogStepChage(eDialogStep.end, 0);
				break;
			}
		case ePhase.next_item: {
				if(pot.UsrData.LoginBonus.TotalBonus != null ||
					pot.UsrData.LoginBonus.SpecialBonus != null) {
					DialogStepChage(eDialogStep.delete, 0);
				}
				else {
					login_end_check = true;
				}
				break;
			}
		case ePhase.total_login: {
				if(pot.UsrData.LoginBonus.SpecialBonus != null) {
					DialogStepChage(eDialogStep.delete, 0);
				}
				else {
					login_end_check = true;
				}
				break;
			}
		case ePhase.event_login: {
				// Moves to the next special table before the check; PhaseChangeCheck reads the
				// same counter.
				event_count++;
				if(event_count < pot.UsrData.LoginBonus.SpecialTableNum &&
					event_count < pot.UsrData.LoginBonus.SpecialBonus.Count) {
					DialogStepChage(eDialogStep.delete, 0);
				}
				else {
					login_end_check = true;
				}
				break;
			}
		case ePhase.vip_login: {
				if(pot.UsrData.LoginBonus.VipBonus != null) {
					DialogStepChage(eDialogStep.delete, 0);
				}
				else {
					login_end_check = true;
				}
				break;
			}
		case ePhase.point_get: {
				DialogStepChage(eDialogStep.delete, 0);
				break;
			}
		}

		if(login_end_check) {
			// With points to show, end leads through StepChange_End and PhaseChangeCheck to
			// point_get without closing the dialog. Otherwise delete closes it first.
			if(pot.UsrData.LoginBonus.FriendNum + pot.UsrData.LoginBonus.OtherNum > 0) {
				DialogStepChage(eDialogStep.end, 0);
			}
			else {
				DialogStepChage(eDialogStep.delete, 0);
			}
		}
	}

	/* スキップボタン */
	void skip_onTaped(Control sender, int id, int status) {
		// Skip jumps to end from any phase, and the end branch in onUpdate hides any open dialogs.
		PhaseChange(ePhase.end, 0);
	}

	public void PhaseLoadChange(ePhase phase) {
		// Stores the target, starts a resource load and parks in load. doLoading switches phases
		// once isLoading clears.
		loading_next = phase;
		loading();
		Phase = ePhase.load;
	}

	void loading() {
		List<pot.MstUnitData> bannerData = new List<pot.MstUnitData>();
		bannerData.Add(pot.UsrData.Unit.Data[0].MstUnitData);
		switch(loading_next) {
		case ePhase.continuity_login: {
				break;
			}
		case ePhase.total_login: {
				break;
			}
		}
		StartCoroutine(RuntimeData.loadResource());
	}

	public void doLoading() {
		// Polled from onUpdate while the phase is load.
		if(!RuntimeData.isLoading) {
			Phase = loading_next;
		}
	}

	string ItemNameText(pot.UsrLoginBonusItem item) {
		string text = string.Empty;
		// A null item yields an empty name, and kinds with no case also return empty.
		if(item == null) {
			return text;
		}
		switch(item.itemKind) {
		case pot.ItemKind.stone: {
				text = "聖魂石";
				break;
			}
		case pot.ItemKind.coin: {
				text = "コイン";
				break;
			}
		case pot.ItemKind.gacha_point: {
				text = "ガチャポイント";
				break;
			}
		case pot.ItemKind.gacha_ticket: {
				text = "ガチャチケット";
				break;
			}
		case pot.ItemKind.unit: {
				// Units and class-change materials take their names from master data. The
				// game-item kinds look up by kind and give empty when none is found.
				text = pot.MstData.LibraryUnit.Get(item.unitData.MstID).Name;
				break;
			}
		case pot.ItemKind.cc_material: {
				text = pot.MstData.LibraryClassChangeListData.Get(item.CcMaterialType).Name;
				break;
			}
		case pot.ItemKind.map:
		case pot.ItemKind.rare_map: {
				text = "マップ";
				break;
			}
		case pot.ItemKind.stamina_max:
		case pot.ItemKind.continue_item:
		case pot.ItemKind.box_extend:
		case pot.ItemKind.exp_up:
		case pot.ItemKind.event_pt_up:
		case pot.ItemKind.coin_up:
		case pot.ItemKind.gacha_ticket_piece: {
				pot.MstGameItemData tmp = pot.MstData.LibraryGameItemData.KindGet(item.itemKind);
				if(tmp != null) {
					text = tmp.Name;
				}
				else {
					text = string.Empty;
				}
				break;
			}
		}
		return text;
	}

	string ItemNumText(pot.UsrLoginBonusItem item) {
		// Amount plus a counter suffix chosen by kind. Units return empty so only the name shows,
		// and kinds with no case keep the bare number.
		string text = item.itemAmount.ToString();
		switch(item.itemKind) {
		case pot.ItemKind.cc_material:
		case pot.ItemKind.stamina_max:
		case pot.ItemKind.continue_item:
		case pot.ItemKind.box_extend:
		case pot.ItemKind.exp_up:
		case pot.ItemKind.event_pt_up:
		case pot.ItemKind.coin_up:
		case pot.ItemKind.stone: {
				text += "個";
				break;
			}
		case pot.ItemKind.gacha_ticket_piece:
		case pot.ItemKind.coin:
		case pot.ItemKind.gacha_ticket: {
				text += "枚";
				break;
			}
		case pot.ItemKind.gacha_point: {
				text += "Ｐ";
				break;
			}
		case pot.ItemKind.unit: {
				text = string.Empty;
				break;
			}
		}
		return text;
	}

	pot.UsrLoginBonusItem NextItemData(List<pot.UsrLoginBonusItem> items, int now_day) {
		// Next day in a ten-day cycle: Day 3 gives 4, Day 9 gives 10, and Day 10 wraps to 1.
		// Returns the first non-null item in list order whose Day reaches that value, else the
		// first list entry.
		int tmp_day = now_day % 10 + 1;
		foreach(pot.UsrLoginBonusItem tmp in items) {
			if(tmp == null) {
				continue;
			}
			if(tmp.Day >= tmp_day) {
				return tmp;
			}
		}
		return items[0];
	}

	int NextTotalNum(List<pot.UsrLoginBonusItem> items, int now_day) {
		// Returns -1 when no non-null item has a Day on or after now_day. Otherwise returns the
		// first such Day in list order.
		int result = -1;
		foreach(pot.UsrLoginBonusItem tmp in items) {
			if(tmp == null) {
				continue;
			}
			if(tmp.Day >= now_day) {
				result = tmp.Day;
				break;
			}
		}
		return result;
	}
	
	void HideTap(bool login) {
		// true flags the login dialog for the animation check in onUpdate, false the next-item
		// dialog.
		tap_screen.gameObject.SetActive(false);
		if(login) {
			login_dialog_check = true;
		}
		else {
			next_item_dialog_check = true;
		}
	}

	void PhaseContinuityLogin() {

	}

	void PhaseNewContinuityLogin() {

	}

	void PhaseTotalLogin() {
		
	}

	void PhaseNewTotalLogin() {
		
	}
	
}
