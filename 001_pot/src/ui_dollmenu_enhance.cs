/*
 * Runs the enhance screen as a phase machine stepped in onUpdate. Each change of dialog first
 * fades the screen out, and the next dialog is built only once the fader covers the screen; it
 * then fades back in. The base dialog's OK stores baseUnit and moves on to the material dialog.
 * The material OK sums the materials' food experience, checks the coin cost against the coins
 * held, and either opens the coin warning or sends the enhance; the enhance callback sets complete
 * or error. Complete hides the dialogs and fades to ui_enhance_result, while an error or a closed
 * coin warning returns to material_select with the material dialog still shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pot;

/// <summary>
/// 強化メイン
/// Pick the base doll, then the materials (the material dialog holds the enhance panel and its OK
/// button), then enhance/result; the result plays in DollEnhance_Result. "Again" there comes back
/// here with the enhanced doll as base (init_phase stay_change). During the enhance tutorial it
/// drives newtutorial_3_5 on sample data and sends nothing to the server.
/// </summary>
public class ui_dollmenu_enhance : ui_template
{
	/// <summary>
	/// 素体選択ダイアログプレファブをアタッチ
	/// </summary>
	[SerializeField]
	private GameObject enhanceBaseSelectDialogPrefab = null;
	/// <summary>
	/// 素材選択ダイアログプレファブをアタッチ
	/// </summary>
	[SerializeField]
	private GameObject enhanceMaterialSelectDialogPrefab = null;

	/// <summary>
	/// CoinWarning用のプレハブ
	/// </summary>
	[SerializeField]
	private GameObject noCoinDialogPrefab = null;

	/// <summary>
	/// Each dialog field is non-null only while that dialog is shown: SelectDialogHide nulls the
	/// two select dialogs, and the coin dialog is nulled when it closes.
	/// </summary>
	private enhanceBaseSelectDialog enhance_base_select_dialog = null;
	private enhanceMaterialSelectDialog enhance_material_select_dialog = null;
	private CommonDialog coin_dialog = null;

	/// <summary>
	/// Signature of the material dialog's OK callback, which is bound to
	/// onMaterialOkButtonTapedEvent.
	/// </summary>
	public delegate void MaterialOkButtonTapedEvent(List<UsrUnitData> unit_data);

	public enum ePhase
	{
		init,
		base_select_change,
		base_select,
		stay_change,
		material_select_change,
		material_select,
		coin_warning,
		wait,
		complete,
		error,
	}

	/// <summary>
	/// Starts as init, the enum's first member, so a plain visit begins with the base select;
	/// onInit may move it to material_select_change instead.
	/// </summary>
	protected ePhase _phase;

	/// <summary>
	/// 強化画面に戻ってきたときの状態（DollEnhance_Result が設定する）
	/// </summary>
	public static ePhase init_phase = ePhase.init;

	/// <summary>
	/// 戻ってきたときの素体
	/// </summary>
	public static UsrUnitData temp_BaseUnit = null;

	/// <summary>
	/// mateUnit keeps the picked materials and is handed back to the material dialog when it is
	/// built; BaseSelectSceneCreate clears it, because a new base makes earlier picks void.
	/// </summary>
	public UsrUnitData baseUnit = null;
	public List<UsrUnitData> mateUnit = new List<UsrUnitData>();

	/// <summary>
	/// チュートリアルの見本（素体選択ダイアログが作る）
	/// </summary>
	private List<UsrUnitData> tutorial_unit = null;

	private bool isTutorialEnhance
	{
		// True while the tutorial runs and its enhance part is not yet done; in that case the
		// cancel and back handlers return at once.
		get { return root.checkIsTutorial && !root.checkTutorial_enhance; }
	}

	protected override bool onLoad()
	{
		List<UsrUnitData> ulst = UsrData.GetUnitBox(0);
		foreach (var unit in ulst)
		{
			RuntimeData.requestLoadCard(unit.MstUnitData, null);
		}
		StartCoroutine(RuntimeData.loadResource());
		return true;
	}

	protected override bool onLoading()
	{
		return RuntimeData.isLoading == false;
	}

	protected override bool onInit()
	{
		base.onInit();
		root.telopBar.Text = MstData.LibraryTelopData.GetTelopData(MstLibraryTelopData.SecenKind.DollEnhance).Sentence;
		SceneBase.BGM("08_Doll");
		this.commonButtons.show(commonButtons.eState.doll_strengthen);

		// 前回の素体を戻す（「もう一度」で戻ってきたとき）
		if (init_phase == ePhase.stay_change && temp_BaseUnit != null)
		{
			// The base is looked up again in the box by its UnitID rather than reusing the stored
			// object; if it is no longer there, _phase becomes init and the screen starts from the
			// base select.
			baseUnit = UsrData.GetUnit(temp_BaseUnit.UnitID);
			_phase = baseUnit != null ? ePhase.material_select_change : ePhase.init;
			// The fade-out starts here because material_select_change waits for fader.isCoverd
			// before it builds the dialog.
			if (baseUnit != null) fader.fadeOut();
		}
		// Both statics are cleared on every init, so only the visit right after "again" starts
		// from the stored base.
		temp_BaseUnit = null;
		init_phase = ePhase.init;

		if (isTutorialEnhance)
		{
			root.checkTutorial_enhance_now = true;
			newtutorial_3_5.ui_dollmenu_enhance = this;
			root.showMenu("newtutorial_3_5");
		}
		return true;
	}

	protected override bool onUpdate()
	{
		if (tutorial_scene_3_5 != null)
		{
			tutorial_scene_3_5.doUpdate();
			// Steps 1 and 2 hold no handler of their own: they go on at once, as home does for 3_1.
			if (tutorial_scene_3_5.Phase == newtutorial_3_5.TutorialPhase.step1 || tutorial_scene_3_5.Phase == newtutorial_3_5.TutorialPhase.step2) tutorial_scene_3_5.StepAdd();
			// The unit box reports the materials the steps 13-16 point at through isTutorialTap.
			else if (tutorial_scene_3_5.Phase >= newtutorial_3_5.TutorialPhase.step13 && tutorial_scene_3_5.Phase <= newtutorial_3_5.TutorialPhase.step16 && root.isTutorialTap)
			{
				root.isTutorialTap = false;
				tutorial_scene_3_5.StepAdd();
			}
		}

		switch (_phase)
		{
			case ePhase.init:
				fader.fadeOut();
				_phase = ePhase.base_select_change;
				break;
			case ePhase.base_select_change:
				// Waits until the fade-out started by the previous step covers the screen, so the
				// dialogs are swapped out of sight.
				if (fader.isCoverd) BaseSelectSceneCreate();
				break;
			case ePhase.material_select_change:
				if (fader.isCoverd) MaterialSelectSceneCreate();
				break;
			case ePhase.coin_warning:
				if (coin_dialog != null && coin_dialog.isEnd)
				{
					coin_dialog.destroy();
					coin_dialog = null;
					// The material dialog was never hidden, so after the warning it takes input
					// again with the same picks.
					_phase = ePhase.material_select;
				}
				break;
			case ePhase.complete:
				SelectDialogHide();
				fadeToEnd("ui_enhance_result");
				break;
			case ePhase.error:
				// A failed enhance leaves the material dialog and mateUnit as they were, so OK can
				// be tapped again.
				_phase = ePhase.material_select;
				break;
		}
		return base.onUpdate();
	}

	/// <summary>
	/// 素体選択画面をダイアログで作る。
	/// </summary>
	private void BaseSelectSceneCreate()
	{
		// Any dialog still open is hidden first, so only one select dialog exists at a time.
		SelectDialogHide();
		enhance_base_select_dialog = enhanceBaseSelectDialog.DialogCreate(enhanceBaseSelectDialogPrefab);
		enhance_base_select_dialog.transform.parent = base.transform.root;
		enhance_base_select_dialog.transform.localPosition = new Vector3(0, 0, -10);
		enhance_base_select_dialog.onCancelEvent = new cardSelectDialog.CANCEL_EVENT(baseSelectDialog_Cancel);
		enhance_base_select_dialog.onOkButtonTapedEvent = new enhanceBaseSelectDialog.OkButtonTapedEvent(onOkButtonTapedEvent);
		// Box fill shown as count over size; for example, 45 dolls in a box of 100 reads "45/100".
		enhance_base_select_dialog.DollboxPlate.text = String.Format("{0}/{1}", UsrData.Unit.Data.Count, UsrData.Status.MainboxSize);
		// ダイアログのリストをチュートリアル用リスト（ダイアログが作る見本）に入れ替え（ui_dollmenu_rebirth と同じ）
		if (isTutorialEnhance)
		{
			// The sample list is taken from the base dialog and kept, so MaterialSelectSceneCreate
			// can give the same list to the material dialog.
			tutorial_unit = enhance_base_select_dialog.tutorial_unit;
			enhance_base_select_dialog.tutorial_list = tutorial_unit;
		}
		enhance_base_select_dialog.show(0, BaseSelect_GrayedUnitCheckEvent);
		mateUnit.Clear();
		_phase = ePhase.base_select;
		fader.fadeIn();
	}

	/// <summary>
	/// 素体決定：素材選択へ
	/// </summary>
	public bool onOkButtonTapedEvent(UsrUnitData unit_data)
	{
		baseUnit = unit_data;
		// チュートリアル：素体が選ばれたら次の段階へ（step6 が指す部隊１のドール）
		if (tutorial_scene_3_5 != null && tutorial_scene_3_5.Phase == newtutorial_3_5.TutorialPhase.step6)
		{
			root.isTutorialTap = false;
			tutorial_scene_3_5.StepAdd();
		}
		fader.fadeOut();
		_phase = ePhase.material_select_change;
		return true;
	}

	private void baseSelectDialog_Cancel()
	{
		if (isTutorialEnhance)
		{
			return;
		}
		// Outside the tutorial, cancelling the base select hides it and leaves the screen.
		SelectDialogHide();
		fadeToBack();
	}

	/// <summary>
	/// 素材選択画面をダイアログで作る。
	/// </summary>
	private void MaterialSelectSceneCreate()
	{
		SelectDialogHide();
		enhance_material_select_dialog = enhanceMaterialSelectDialog.DialogCreate(enhanceMaterialSelectDialogPrefab);
		enhance_material_select_dialog.transform.parent = base.transform.root;
		enhance_material_select_dialog.transform.localPosition = new Vector3(0, 0, -10);
		enhance_material_select_dialog.onCancelEvent = new cardSelectDialog.CANCEL_EVENT(materialSelectDialog_Cancel);
		enhance_material_select_dialog.onOkButtonTapedEvent = new MaterialOkButtonTapedEvent(onMaterialOkButtonTapedEvent);
		// The material dialog gets the base chosen earlier, and show receives the grey-out
		// callback and the current mateUnit.
		enhance_material_select_dialog.baseUnit = baseUnit;
		enhance_material_select_dialog.DollboxPlate.text = String.Format("{0}/{1}", UsrData.Unit.Data.Count, UsrData.Status.MainboxSize);
		if (isTutorialEnhance)
		{
			enhance_material_select_dialog.tutorial_list = tutorial_unit;
		}
		enhance_material_select_dialog.show(0, MaterialSelect_GrayedUnitCheckEvent, mateUnit);
		_phase = ePhase.material_select;
		fader.fadeIn();
	}

	private void materialSelectDialog_Cancel()
	{
		if (isTutorialEnhance)
		{
			return;
		}
		// Steps back one dialog: after the fade-out, base_select_change rebuilds the base dialog,
		// which also clears mateUnit.
		fader.fadeOut();
		_phase = ePhase.base_select_change;
	}

	/// <summary>
	/// 素材決定：コインが足りれば強化する
	/// </summary>
	public void onMaterialOkButtonTapedEvent(List<UsrUnitData> unit_data)
	{
		// Taps outside material_select are ignored, so OK during the coin warning or while waiting
		// for the server sends nothing.
		if (_phase != ePhase.material_select) return;
		// Copied into a new list so later changes to the dialog's list do not alter the kept
		// materials.
		mateUnit = new List<UsrUnitData>(unit_data);

		List<long> matIds = new List<long>();
		int getExp = 0;
		foreach (var unit in mateUnit)
		{
			if (unit == null) continue;
			matIds.Add(unit.UnitID);
			// Experience is summed over the non-null materials; for example, materials worth 300
			// and 200 give getExp 500, and that total sets the coin cost below.
			getExp += StatusCalculate.EnhaceFoodExp(baseUnit, unit);
		}
		if (isTutorialEnhance)
		{
			// The tutorial enhance skips the empty, coin and server checks and goes straight to
			// complete.
			UsrData.unitEnhanceTutorial(matIds.ToArray(), baseUnit);
			_phase = ePhase.complete;
			return;
		}
		// With no base or no material, the tap does nothing and the phase stays material_select.
		if (baseUnit == null || matIds.Count == 0) return;
		// If the cost for this base and getExp is more than the coins held, the warning dialog
		// opens instead of the request.
		if (StatusCalculate.EnhanceCoin(baseUnit, getExp) > UsrData.Status.Coin)
		{
			coin_dialog = CommonDialog.show(noCoinDialogPrefab);
			coin_dialog.transform.parent = gameObject.transform;
			_phase = ePhase.coin_warning;
			return;
		}
		// wait leaves the switch in onUpdate idle until the callback; status 1 counts as success,
		// and any other status goes to error.
		_phase = ePhase.wait;
		UsrData.unitEnhance(baseUnit.UnitID, matIds.ToArray(), delegate(int status, object result, object usr_data)
		{
			_phase = (status == 1) ? ePhase.complete : ePhase.error;
		}, null);
	}

	/// <summary>
	/// 素体選択でグレイアウトするドール：ドリー系
	/// </summary>
	private List<UsrUnitData> BaseSelect_GrayedUnitCheckEvent()
	{
		List<UsrUnitData> return_data = new List<UsrUnitData>();
		foreach (UsrUnitData data in UsrData.Unit.Data)
		{
			if (data == null) continue;
			// Only the types dorry, overlimitdoll and overlimitdoll_piece pass this test and are
			// collected; they are the dolls greyed out in the base list.
			if (data.MstUnitData.DollType != DollAttackType.dorry &&
				data.MstUnitData.DollType != DollAttackType.overlimitdoll &&
				data.MstUnitData.DollType != DollAttackType.overlimitdoll_piece) continue;
			return_data.Add(data);
		}
		return return_data;
	}

	/// <summary>
	/// 素材選択でグレイアウトするドール：素体、お気に入り、デッキ編成中
	/// </summary>
	private List<UsrUnitData> MaterialSelect_GrayedUnitCheckEvent()
	{
		List<UsrUnitData> return_data = new List<UsrUnitData>();
		// The list can hold the same doll more than once, for example a favourite that is also in
		// a deck.
		return_data.Add(baseUnit);
		foreach (UsrUnitData data in UsrData.Unit.Data)
		{
			if (data != null && data.Favorite) return_data.Add(data);
		}
		foreach (UsrDeckData deck in UsrData.Deck.Data)
		{
			foreach (UsrUnitData unit in deck.Units)
			{
				return_data.Add(unit);
			}
		}
		return return_data;
	}

	public void SelectDialogHide()
	{
		if (enhance_base_select_dialog != null)
		{
			enhance_base_select_dialog.hide();
			enhance_base_select_dialog = null;
		}
		if (enhance_material_select_dialog != null)
		{
			enhance_material_select_dialog.hide();
			enhance_material_select_dialog = null;
		}
	}

	public override void onBackTaped()
	{
		if (isTutorialEnhance)
		{
			return;
		}
		// In the material select, back returns to the base select instead of leaving the screen.
		if (_phase == ePhase.material_select)
		{
			materialSelectDialog_Cancel();
			return;
		}
		base.onBackTaped();
	}

	public override bool onFocus(bool value)
	{
		if (value)
		{
			// When the screen gets focus back, each open select dialog runs ConversionChk.
			if (enhance_base_select_dialog != null) enhance_base_select_dialog.ConversionChk();
			if (enhance_material_select_dialog != null) enhance_material_select_dialog.ConversionChk();
		}
		return base.onFocus(value);
	}

	#region チュートリアル3強化

	/// <summary>
	/// Read each frame by onUpdate and by the base OK handler; null while no enhance overlay is
	/// running, and cleared at step23.
	/// </summary>
	public static newtutorial_3_5 tutorial_scene_3_5 = null;

	/// <summary>
	/// Runs the Init for the given step; step1 only records the step. Every call stores the step's
	/// number in TutorialSubStep.
	/// </summary>
	public void Tutorial3_FunctionChangeStep(newtutorial_3_5.TutorialPhase step)
	{
		newtutorial_3_5 t = tutorial_scene_3_5;
		switch (step)
		{
			case newtutorial_3_5.TutorialPhase.step2:	t.Step2Init();	break;
			case newtutorial_3_5.TutorialPhase.step3:	t.Step3Init();	break;
			case newtutorial_3_5.TutorialPhase.step4:	t.Step4Init();	break;
			case newtutorial_3_5.TutorialPhase.step5:	t.Step5Init();	break;
			case newtutorial_3_5.TutorialPhase.step6:	t.Step6Init();	break;
			case newtutorial_3_5.TutorialPhase.step7:	t.Step7Init();	break;
			case newtutorial_3_5.TutorialPhase.step8:	t.Step8Init();	break;
			case newtutorial_3_5.TutorialPhase.step9:	t.Step9Init();	break;
			case newtutorial_3_5.TutorialPhase.step10:	t.Step10Init();	break;
			case newtutorial_3_5.TutorialPhase.step11:	t.Step11Init();	break;
			case newtutorial_3_5.TutorialPhase.step12:	t.Step12Init();	break;
			case newtutorial_3_5.TutorialPhase.step13:	t.Step13Init();	break;
			case newtutorial_3_5.TutorialPhase.step14:	t.Step14Init();	break;
			case newtutorial_3_5.TutorialPhase.step15:	t.Step15Init();	break;
			case newtutorial_3_5.TutorialPhase.step16:	t.Step16Init();	break;
			case newtutorial_3_5.TutorialPhase.step17:	t.Step17Init();	break;
			case newtutorial_3_5.TutorialPhase.step18:	t.Step18Init();	break;
			case newtutorial_3_5.TutorialPhase.step19:	t.Step19Init();	break;
			case newtutorial_3_5.TutorialPhase.step20:	t.Step20Init();	break;
			case newtutorial_3_5.TutorialPhase.step21:	t.Step21Init();	break;
			case newtutorial_3_5.TutorialPhase.step22:	t.Step22Init();	break;
			case newtutorial_3_5.TutorialPhase.step23:
				// 以降は強化結果画面のチュートリアル（newtutorial_3_6）
				t.Step23Init();
				// The overlay is removed and the static is cleared, so onUpdate stops driving it.
				t.SelfDestroy();
				tutorial_scene_3_5 = null;
				break;
		}
		UsrData.LocalSettings.TutorialSubStep = (int)step;
	}

	#endregion
}
