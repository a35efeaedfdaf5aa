/*
 * Runs the rebirth screen as a state machine: the player picks a base unit in one dialog, then
 * material units in another, and a rebirth tap sends the chosen IDs to UsrData.unitRebirth. On
 * success the screen fades to "ui_rebirth_result". Assigning Phase applies the side effects of a
 * state, such as fades, header layers and the coin warning dialog. onUpdate polls every frame and
 * moves each *_change state forward once the fader covers the screen. LoadStart, doLoading and
 * loading_next route each return to the stay view through a resource load. While
 * root.checkTutorial_rebirth is false, a scripted tutorial runs through newtutorial_3_5: the
 * TutorialStep3 setter and Tutorial3_FunctionChangeStep move it between steps, and the tap
 * handlers gate input on the saved sub-step number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pot;
using pot.Library;

/// <summary>
/// 素体化メイン
/// </summary>
public class ui_dollmenu_rebirth : ui_template
{

	/// <summary>
	/// Panel shown in the stay view. onInit routes its card tap to onTapedCardButton and its
	/// rebirth tap to onTapedRebirthButton. SetMateUnit pushes the material list into it, and its
	/// SpendCoin is compared with the player's coins.
	/// </summary>
	[SerializeField]
	private RebirthSelectDialog rebirth_select_dialog = null;			//素体化選択ダイアログ

	/// <summary>
	/// 素体選択ダイアログプレファブをアタッチ
	/// </summary>
	[SerializeField]
	private GameObject rebirthBaseSelectDialogPrefab = null;
	/// <summary>
	/// 素材選択ダイアログプレファブをアタッチ
	/// </summary>
	[SerializeField]
	private GameObject rebirthMaterialSelectDialogPrefab = null;

	/// <summary>
	/// Status layout shown only in the stay view. When present, HeaderBarLayerDown uses its layer
	/// instead of this object's layer.
	/// </summary>
	[SerializeField]
	private dollstatus_layout dollstatusRebirth = null;

	/// <summary>
	/// Optional; when assigned, onInit hooks it to raise baseUnit.Level and redraw
	/// dollstatusRebirth.
	/// </summary>
	[SerializeField]
	private TextButton level_up_button = null;

	[SerializeField]
	private GameObject sortDialogPrefab = null;

	/// <summary>
	/// 並び替えボタン
	/// </summary>
	[SerializeField]
	private SortButton sortButton = null;
	/// <summary>
	/// Non-null only while a sort dialog is open. The tap handler opens one only when this is null,
	/// and onUpdate nulls it after applying the result, so at most one is open.
	/// </summary>
	private SortDialog sortDialog = null;

	/// <summary>
	/// CoinWarning用のプレハブ
	/// </summary>
	[SerializeField]
	private GameObject noCoinDialogPrefab = null;

	/// <summary>
	/// 素体選択ダイアログ
	/// </summary>
	private rebirthBaseSelectDialog rebirth_base_select_dialog = null;
	/// <summary>
	/// 素材選択ダイアログ
	/// </summary>
	private rebirthMaterialSelectDialog rebirth_material_select_dialog = null;

	/// <summary>
	/// 現在の状態
	/// </summary>
	protected ePhase _phase;

	/// <summary>
	/// ロード完了後に遷移する状態
	/// </summary>
	private ePhase loading_next;

	/// <summary>
	/// 素体化ボタンの二重押し防止
	/// </summary>
	private bool tapedRebirthButtoAlready = false;

	/// <summary>
	/// コイン不足警告ダイアログ
	/// </summary>
	private CommonDialog rare_doll_dialog = null;

	/// <summary>
	/// Signature of the material dialog's OK callback; MaterialSelectSceneCreate wraps
	/// onMaterialOkButtonTapedEvent in it.
	/// </summary>
	public delegate void MaterialOkButtonTapedEvent(List<UsrUnitData> unit_data);

	/// <summary>
	/// 素体化チュートリアルの進捗
	/// </summary>
	public enum Tutorial3Phase
	{
		/// <summary>
		/// Default value of the tutorialStep3 field, so a fresh instance starts here. The setter
		/// and TutorialUpdate_3 both treat it exactly like step100.
		/// </summary>
		_none = 0,

		/// <summary>
		/// These integers are written to UsrData.LocalSettings.TutorialSubStep. The input handlers
		/// compare that value with the literals 106, 110, 117 and 120, so renumbering a step breaks
		/// its gate.
		/// </summary>
		step100 = 100,				//メンテ・インフォダイアログ
		step101 = 101,				//吹き出し「#dtut05」
		step102 = 102,				//SDドリー
		step103 = 103,				//選択素体表示
		step104 = 104,				//吹き出し「#dtut06」
		step105 = 105,				//吹き出し「#dtut07」
		step106 = 106,				//タップ操作
		step107 = 107,				//吹き出し「#dtut08」
		step108 = 108,				//SDドリー
		step109 = 109,				//吹き出しなし
		step110 = 110,				//選択してください
		step111 = 111,				//キャラ画像拡大
		step112 = 112,				//キャラ画像拡大
		step113 = 113,				//キャラ画像拡大
		step114 = 114,				//キャラ画像拡大して選択
		step115 = 115,				//吹き出し「#dtut13」＋ドリー＋ロード開始時に素体チュートリアル素体選択画面を閉じる
		step116 = 116,				//吹き出し「#dtut14」＋ドリー
		step117 = 117,				//エレメント確認
		step118 = 118,				//吹き出し「#dtut15」＋ドリー
		step119 = 119,				//吹き出し「#dtut16」＋ドリー
		step120 = 120,				//レベル確認
		step121 = 121,				//(FIRST)
		step122 = 122,				//吹き出し「#dtut09」＋ドリー
		step123 = 123,				//完了
	}

	/// <summary>
	/// 現在進行中のチュートリアル状態
	/// </summary>
	private Tutorial3Phase TutorialStep3
	{
		// Stores the step in the backing field first, then runs the matching Init on
		// tutorial_scene_3_5, then saves the number. For any step from 101 on, tutorial_scene_3_5
		// must already be non-null, because the call is made without a check.
		set
		{
			tutorialStep3 = value;
			switch (tutorialStep3)
			{
				case Tutorial3Phase.step100:	//メンテ・インフォメーションダイアログ表示
				case Tutorial3Phase._none:
					isTutorial_3 = true;
					// The static back-reference is assigned before showMenu opens the tutorial
					// menu. isTutorial_3 becoming true is what lets onUpdate start calling
					// TutorialUpdate_3.
					newtutorial_3_5.ui_dollmenu_rebirth = this;
					root.showMenu("newtutorial_3_5");
					break;

				case Tutorial3Phase.step101:	//受け入れ開始
					tutorial_scene_3_5.Step101Init();
					break;
				case Tutorial3Phase.step102:	//ドリー演出
					tutorial_scene_3_5.Step102Init();
					break;
				case Tutorial3Phase.step103:	//ウィンドウUIからアイコンが移動　ドリー演出
					tutorial_scene_3_5.Step103Init();
					break;
				case Tutorial3Phase.step104:	//受け入れ開始
					tutorial_scene_3_5.Step104Init();
					break;
				case Tutorial3Phase.step105:	//ドリー演出
						tutorial_scene_3_5.Step105Init();
						break;
				case Tutorial3Phase.step106:	//タップ操作
						tutorial_scene_3_5.Step106Init();
						break;
				case Tutorial3Phase.step107:	//受け入れ開始
						tutorial_scene_3_5.Step107Init();
						break;
				case Tutorial3Phase.step108:	//ドリー演出
						tutorial_scene_3_5.Step108Init();
						break;
				case Tutorial3Phase.step109:	//受け入れ開始
						tutorial_scene_3_5.Step109Init();
						break;
				case Tutorial3Phase.step110:	//タップ操作
						tutorial_scene_3_5.Step110Init();
						break;
				case Tutorial3Phase.step111:	//ドリー演出
						tutorial_scene_3_5.Step111Init();
						break;
				case Tutorial3Phase.step112:	//ドリー演出
						tutorial_scene_3_5.Step112Init();
						break;
				case Tutorial3Phase.step113:	//ドリー演出
						tutorial_scene_3_5.Step113Init();
						break;
				case Tutorial3Phase.step114:	//タップ操作
						tutorial_scene_3_5.Step114Init();
						break;
				case Tutorial3Phase.step115:	//受け入れ開始
						tutorial_scene_3_5.Step115Init();
						break;
				case Tutorial3Phase.step116:	//ドリー演出
						tutorial_scene_3_5.Step116Init();
						break;
				case Tutorial3Phase.step117:
						tutorial_scene_3_5.Step117Init();
						break;
				case Tutorial3Phase.step118:	//受け入れ開始
						tutorial_scene_3_5.Step118Init();
						break;
				case Tutorial3Phase.step119:	//受け入れ開始
						tutorial_scene_3_5.Step119Init();
						break;
				case Tutorial3Phase.step120:
						tutorial_scene_3_5.Step120Init();
						break;
				case Tutorial3Phase.step121:	//素体化
						tutorial_scene_3_5.Step121Init();
						break;
				case Tutorial3Phase.step122:	//ドリー演出
						tutorial_scene_3_5.Step122Init();
						break;
			}
			// Written after the Init call. onOkButtonTapedEvent, onTapedCardButton,
			// onMaterialOkButtonTapedEvent and onTapedRebirthButton read this saved number, not
			// tutorialStep3, to decide whether a tap counts.
			UsrData.LocalSettings.TutorialSubStep = (int) value;
		}
	}

	/// <summary>
	/// 初回起動時の素体化確認用
	/// </summary>
	public bool checkRebirthState = false;

	/// <summary>
	/// 素体化画面の状態を保持する変数
	/// </summary>
	public static ePhase init_phase = ePhase.init;

	/// <summary>
	/// 並び替えボタン変数切り替え前の状態保存用変数
	/// </summary>
	public static UsrUnitData temp_BaseUnit = null;
	/// <summary>
	/// Like temp_BaseUnit and init_phase, this is static, so it outlives the screen instance.
	/// SetMateUnit stores a copy here, and onInit takes it over and resets the field to null.
	/// </summary>
	public static List<UsrUnitData> temp_MateUnit = null;

	/// <summary>
	/// onInit walks this array only to number the deck slots. With two entries, slots 0 and 1
	/// receive tutorial_unit[4] and tutorial_unit[5].
	/// </summary>
	private int[] tutorialFirstPartyUnitID = new[] { 31000800, 11000200 };
	/// <summary>
	/// onInit builds one level-one unit per entry and numbers them 0 to 8. Repeated master IDs
	/// therefore still give nine distinct UnitIDs.
	/// </summary>
	private int[] tutorialUserUnitID = new[] { 23000500, 23000500, 23000500, 23000500, 23000500, 23000500, 23000500, 23000500, 23000500};

	/// <summary>
	/// Filled only while the rebirth tutorial is unfinished. Both select dialogs receive it as
	/// tutorial_list in place of the player's box.
	/// </summary>
	public List<UsrUnitData> tutorial_unit = null;
	public UsrDeckData tutorial_deck = null;

	/// <summary>
	/// 素体選択コントロール
	/// </summary>
	public UsrUnitData baseUnit = null;

	/// <summary>
	/// Entries may be null: onTapedRebirthButton and Compose both skip nulls. SetMateUnit replaces
	/// this reference with a fresh copy rather than editing it in place.
	/// </summary>
	public List<UsrUnitData> mateUnit = new List<UsrUnitData>();

	public UsrUnitData levelupUnit = null;

	protected int mateMax = 5;

	/// <summary>
	/// 並び替えボタンの表示・非表示チェック
	/// </summary>
	/// <param name="pha"></param>
	private void SortButtonCheck(ePhase pha)
	{
		// Called by the Phase setter on every assignment. The button is visible only in
		// base_select and material_select, the two states in which onUpdate can apply a sort
		// result to a dialog.
		if (sortButton == null){ return; }

		switch (pha)
		{
			case ePhase.base_select:
			case ePhase.material_select:
				sortButton.gameObject.SetActive(true);
				break;
			default:
				sortButton.gameObject.SetActive(false);
				break;
		}
	}

	/// <summary>
	/// The *_change states wait for a full fade before building the next view. load waits for
	/// RuntimeData, and wait covers the server request. complete leads to the result screen, and
	/// error falls back to stay.
	/// </summary>
	public enum ePhase
	{
		init,
		base_select_change,
		base_select,
		stay_change,
		stay,
		material_select_change,
		material_select,
		coin_warning,
		load,
		wait,
		complete,
		error,
	}

	public ePhase Phase
	{
		set
		{
			// Header layers are adjusted only when leaving a state other than init. Example: the
			// first update moves init to base_select_change, which skips this block but still
			// fades out below.
			if (_phase != ePhase.init)
			{
				switch (value)
				{
					case ePhase.base_select_change:
					case ePhase.stay_change:
					case ePhase.material_select_change:
						// Transition states lower the header bar and settled states raise it
						// again, so every *_change assignment is later matched by the settled
						// state it leads to.
						HeaderBarLayerDown();
						break;
					case ePhase.base_select:
					case ePhase.stay:
					case ePhase.material_select:
						headerBar.LayerUp();
						break;
				}
				switch (value)
				{
					case ePhase.stay:
						// The double-tap guard is re-armed on every entry to stay, including after
						// error and after the coin warning closes. This is the only place it is
						// cleared.
						tapedRebirthButtoAlready = false;
						break;
				}
			}

			_phase = value;
			SortButtonCheck(_phase);
			switch (_phase)
			{
				case ePhase.init:
					break;
				case ePhase.stay_change:
					fader.fadeOut();
					break;
				case ePhase.base_select_change:
				case ePhase.material_select_change:
					fader.fadeOut();
					break;
				case ePhase.coin_warning:
					// Destroys any warning still showing before creating the new one, so
					// rare_doll_dialog always refers to the single live dialog that CoinWarning
					// polls.
					if (rare_doll_dialog != null)
					{
						Destroy(rare_doll_dialog.gameObject);
						rare_doll_dialog = null;
					}
					rare_doll_dialog = CommonDialog.show(noCoinDialogPrefab);
					rare_doll_dialog.ValueText.text = MstData.LibraryTextData["dt1502"];
					// The z offset is set before reparenting. Unity's Transform.parent setter
					// keeps the world position, so the -61 is measured in the dialog's original
					// parent space.
					Vector3 temp = rare_doll_dialog.transform.localPosition;
					temp.z = -61.0f;
					rare_doll_dialog.transform.localPosition = temp;
					rare_doll_dialog.transform.parent = gameObject.transform;
					break;
				case ePhase.stay:
					break;
				case ePhase.load:
					break;
				case ePhase.wait:
					break;
				case ePhase.complete:
					break;
				case ePhase.error:
					break;
			}
		}
	}

	/// <summary>
	/// HeaderBarの子オブジェクトのレイヤーを自分のレイヤー2つ下げる処理
	/// </summary>
	public void HeaderBarLayerDown()
	{
		// Does nothing unless the static init_phase is stay_change. onInit's restore branch calls
		// LoadStart while init_phase still holds stay_change and only then resets it, so that path
		// lowers the header.
		switch (ui_dollmenu_rebirth.init_phase)
		{
			case ePhase.stay_change:
				if (this.dollstatusRebirth != null)
				{
					headerBar.LayerDown(this.dollstatusRebirth.gameObject.layer);
				}
				else
				{
					headerBar.LayerDown(this.gameObject.layer);
				}
				break;
			default:
				break;
		}
	}

    /// <summary>
    /// ロード画面に入る前の下準備
    /// </summary>
    /// <param name="phase"></param>
	public void LoadStart(ePhase phase)
	{
		// Records loading_next, queues the base unit's assets through loading() and enters load;
		// doLoading then switches to loading_next once RuntimeData stops loading. baseUnit must be
		// set, because loading() dereferences it.
		fader.fadeOut();
		loading_next = phase;
		if (phase == ePhase.stay_change)
		{
			// The common buttons are switched to none only if they are not already in that state.
			if (commonButtons.state != commonButtons.eState.none)
			{
				commonButtons.show(commonButtons.eState.none);
				commonButtons.showState();
			}
			SelectDialogHide();
			HeaderBarLayerDown();
			shortcutBar.hide();
			telopBar.hide();
		}
		loading();
		Phase = ePhase.load;
	}


	/// <summary>
	/// 素体化の画像読み込み
	/// </summary>
	/// <returns></returns>
	protected override bool onLoad()
	{
        // During the unfinished tutorial the screen starts faded out. Every unit in box 0 has its
        // card queued, and onLoading reports completion once RuntimeData.isLoading turns false.
        if (root.checkIsTutorial && !root.checkTutorial_rebirth)
        {
            fader.fadeOut();
        }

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

    /// <summary>
    /// 素体のユニット・ドール・名前画像の読み込み
    /// </summary>
    private void loading()
    {
        // Queues the base unit's unit, doll and name bundle; the bundle key is ResName with
        // "_name" appended. It starts the same RuntimeData.loadResource coroutine that onLoad
        // uses.
        RuntimeData.requestLoadUnit(this.baseUnit.MstUnitData, null);
        RuntimeData.requestLoadDoll(this.baseUnit.MstUnitData, null);
        RuntimeData.requestLoadBundle(this.baseUnit.MstUnitData.ResName + "_name", null);
        StartCoroutine(RuntimeData.loadResource());
    }

	/// <summary>
	/// Runs in this order: tutorial flags, telop and music, tutorial data, sort and dialog wiring,
	/// restore of the last selection, restore of the phase, header layer unification, then the
	/// tutorial start.
	/// </summary>
	protected override bool onInit()
	{
		if (ui_root.instance.checkTutorial_rebirth == false)
		{
			//素体化チュートリアル未完了状態
			ui_root.instance.checkTutorial_rebirth_now = true;
			// Every tutorial gate in this class tests checkIsTutorial together with
			// !checkTutorial_rebirth, so both flags are raised here for an unfinished rebirth
			// tutorial.
			ui_root.instance.checkIsTutorial = true;
		}
		root.telopBar.Text = MstData.LibraryTelopData.GetTelopData(MstLibraryTelopData.SecenKind.DollRebirth).Sentence;		//テロップ用

		SceneBase.BGM("08_Doll");

		//チュートリアル用
		if (root.checkIsTutorial && !root.checkTutorial_rebirth)
		{
			// Deck 0 is a local object holding only tutorial units; the player's real decks in
			// UsrData.Deck are not modified here.
			tutorial_deck = new UsrDeckData(0);
			tutorial_unit = new List<UsrUnitData>();
			int id = 0;
			foreach (var unitid in tutorialUserUnitID)
			{
				MstUnitData ms = MstData.GetUnit(unitid);
				CharaParameter charaparam = new CharaParameter();
				charaparam = new CharaParameter(ms, 1);
				UsrUnitData unitdt = new UsrUnitData(charaparam, 1, 0);
				unitdt.UnitID = id++;
				tutorial_unit.Add(unitdt);
			}
			id = 0;
			foreach (var unitid in tutorialFirstPartyUnitID)
			{
				// Needs at least four more entries in tutorial_unit than slots: nine units cover
				// indices 4 and 5.
				tutorial_deck.setUnit(id, tutorial_unit[4 + id]);
				id++;
			}
		}

		// The sort mode starts from the saved setting. A tap is ignored during the tutorial and
		// while a sort dialog is already open.
		sortButton.mode		 = (int)UsrData.LocalSettings.UsrCardSortMode;
		sortButton.onTapedEvent = delegate(Control sender, int a, int b) 
		{
			if (root.checkIsTutorial && !root.checkTutorial_rebirth)
			{
				return;
			}
			if (sortDialog == null)
			{
				sortDialog = SortDialog.show(sortDialogPrefab, (SortDialog.eResult)sortButton.mode);
				sortDialog.gameObject.transform.parent = this.gameObject.transform;
			}
		};
		rebirth_select_dialog.Init(RebirthSelectDialog.eCond.empty);
		rebirth_select_dialog.onCardTaped = onTapedCardButton;
		rebirth_select_dialog.onRebirthTaped = onTapedRebirthButton;

		// レベルアップボタン
		if (level_up_button != null)
		{
			// The level only rises while isLevelMax is false, but the status layout is redrawn on
			// every tap.
			level_up_button.onTapedEvent = delegate(Control sendr, int a, int b) 
			{
				if (dollstatusRebirth != null && baseUnit != null)
				{
					if (baseUnit != null && baseUnit.isLevelMax == false)
					{
						baseUnit.Level++;
					}
					dollstatusRebirth.init(baseUnit);
				}
			};
		}

		// 前回選択したドールをセット
		if (temp_BaseUnit != null)
		{
			// The stored unit is matched by UnitID against the current box, so baseUnit becomes
			// the box's own object. If nothing matches, baseUnit keeps its field value, which is
			// null on a fresh instance.
			foreach (UsrUnitData data in UsrData.Unit.Data)
			{
				if (data == null ) continue;
				if (temp_BaseUnit.UnitID == data.UnitID)
				{
					baseUnit = data;
				}
			}
			temp_BaseUnit = null;
		}
		// 前回選択した素材ドール情報を格納
		if( temp_MateUnit != null )
		{
			// Takes over the stored list object itself. SetMateUnit already stored a separate
			// copy, so it is not shared with the previous instance's mateUnit.
			mateUnit = temp_MateUnit;
			temp_MateUnit = null;
		}
		// 戻ってきた場合のための処理
		if(ui_dollmenu_rebirth.init_phase != ui_dollmenu_rebirth.ePhase.init)
		{
			// For stay_change, the restore reloads the base unit's assets and goes through load,
			// stay_change and stay, showing only the back button. Any other stored state is
			// written straight to _phase, skipping the setter's side effects.
			switch (ui_dollmenu_rebirth.init_phase)
			{
			    case ePhase.stay_change:
				
				    LoadStart(ePhase.stay_change);
				    this.commonButtons.showBackButtonOnly();
				    shortcutBar.hide();
				    telopBar.hide();
				
				    break;
			    default:
				    this._phase = ui_dollmenu_rebirth.init_phase;
				    break;
			}
			// Resetting the static here makes the next fresh visit start at init, and so at base
			// selection.
			ui_dollmenu_rebirth.init_phase = ePhase.init;
		}
		GameObjectCommon.ChildLayerUnifyAll(this.headerBar.gameObject, this.gameObject.layer);
		// An unfinished tutorial starts at step100, which opens the tutorial menu, unless
		// checkRebirthState is true; then it starts at step121.
		if (root.checkTutorial_rebirth == false)
		{
			if (this.checkRebirthState == false)
			{
				//初回起動時
				this.TutorialStep3 = Tutorial3Phase.step100;
			}
			else if (this.checkRebirthState == true)
			{
				this.TutorialStep3 = Tutorial3Phase.step121;
			}
		}
		return true;
	}

    /// <summary>
    /// ダイアログ、強制遷移のハンドリング
    /// </summary>
	protected override bool onUpdate()
	{
		if (isTutorial_3)
		{
			//吹き出し演出
			TutorialUpdate_3();
			// The shortcut bar is hidden again each frame while the tutorial runs.
			if (shortcutBar.gameObject.activeSelf)
			{
				shortcutBar.hide();
			}
		}

		if ( sortDialog != null )
		{
			// A finished sort is stored on the button, applied to whichever select dialog matches
			// the current state, and saved to LocalSettings. The dialog is then destroyed and the
			// field cleared so the button can open a new one.
			if (sortDialog.isEnd)
			{
				if ( sortButton!=null )
				{
					sortButton.mode = (int)sortDialog.result;
				}
				if( _phase == ePhase.base_select )
				{
					rebirth_base_select_dialog.UnitBox.sort(sortDialog.result);
				}
				else if (_phase == ePhase.material_select)
				{
					rebirth_material_select_dialog.UnitBox.sort(sortDialog.result);
				}

				UsrData.LocalSettings.UsrCardSortMode = sortDialog.result;
				sortDialog.destroy();
				sortDialog = null;
			}
		}

		switch (_phase)
		{
			// The first update after init always starts base selection: fade out, then
			// doBaseSelectChange builds the dialog once the screen is covered.
			case ePhase.init:
				Phase = ePhase.base_select_change;
				break;
			case ePhase.base_select_change:
				doBaseSelectChange();
				break;
			case ePhase.base_select:
				break;
			case ePhase.stay_change:
				doStayChange();
				break;
			case ePhase.stay:
				break;
			case ePhase.material_select_change:
				doMaterialSelectChange();
				break;
			case ePhase.material_select:
				break;
			case ePhase.coin_warning:
				CoinWarning();
				break;
			case ePhase.load:
				doLoading();
				break;
			case ePhase.wait:
				break;
			case ePhase.complete:
				// complete hands off to the result screen by name; error is turned into stay,
				// which re-arms the rebirth button.
				fadeToEnd("ui_rebirth_result");
				break;
			case ePhase.error:
				Phase = ePhase.stay;
				break;
		}

		// The back button is hidden again every frame during the unfinished tutorial, after the
		// phase handlers have run.
		if (ui_root.instance.checkIsTutorial && !root.checkTutorial_rebirth)
		{
            this.commonButtons.backButton.gameObject.SetActive(false);
		}

		return base.onUpdate();
	}

	private void doBaseSelectChange()
	{
		// Polled every frame; the dialog swap happens only once the fade-out fully covers the
		// screen.
		if (fader.isCoverd == false)
		{
			return;
		}
		BaseSelectSceneCreate();
	}

	/// <summary>
	/// 素体選択画面をダイアログで作る。
	/// </summary>
	private void BaseSelectSceneCreate()
	{
		// Any earlier base dialog object still referenced is destroyed before a new one is built
		// from the prefab. The new dialog is parented to the scene root at z -10.
		if (rebirth_base_select_dialog != null)
		{
			UnityEngine.Object.Destroy(rebirth_base_select_dialog.gameObject);
			rebirth_base_select_dialog = null;
		}
		DollStatusHide();

		rebirth_base_select_dialog = rebirthBaseSelectDialog.DialogCreate(rebirthBaseSelectDialogPrefab);

		rebirth_base_select_dialog.transform.parent = base.transform.root;

		rebirth_base_select_dialog.transform.localPosition = new Vector3(0, 0, -10);

		rebirth_base_select_dialog.onSelectCardEvent = new unitBox.CardEvent(baseSelectDialog_CardEvent);
		rebirth_base_select_dialog.onCancelEvent = new cardSelectDialog.CANCEL_EVENT(cardSelectDialog_Cancel);
		rebirth_base_select_dialog.onOkButtonTapedEvent = new rebirthBaseSelectDialog.OkButtonTapedEvent(onOkButtonTapedEvent);

		// ダイアログのボックス容量の設定
		rebirth_base_select_dialog.DollboxPlate.text =    String.Format("{0}/{1}", UsrData.Unit.Data.Count, UsrData.Status.MainboxSize);
		// ダイアログのリストをチュートリアル用リストに入れ替え
		if (root.checkIsTutorial && !root.checkTutorial_rebirth)
		{
			rebirth_base_select_dialog.tutorial_list = tutorial_unit;
		}

		// The gray callback marks units that cannot be chosen as a base; see
		// SingleSelect_GrayedUnitCheckEvent.
		rebirth_base_select_dialog.show(0, SingleSelect_GrayedUnitCheckEvent);

		// Entering base selection always discards the current materials and the stored copy, so a
		// new base never keeps the previous base's materials.
		MateUnitClear();

		rebirth_select_dialog.Hide();

		Phase = ePhase.base_select;
		fader.fadeIn();
	}

	/// <summary>
	/// The return value tells the dialog whether the choice was accepted. In the tutorial it is
	/// accepted only at sub-step 106, and isTutorialTap is set for Tutorial3_Functionstep106 to
	/// consume. On acceptance the base is stored and the stay view is loaded.
	/// </summary>
	public bool onOkButtonTapedEvent( UsrUnitData unit_data )
	{
		if (root.checkIsTutorial && !root.checkTutorial_rebirth)
		{
			if (UsrData.LocalSettings.TutorialSubStep == 106)
			{
				//106	タップ操作
				root.isTutorialTap = true;
			}
			else
			{
				return false;
			}
		}

		SetBaseUnit(unit_data);
		LoadStart(ePhase.stay_change);
		return true;
	}

	/// <summary>
	/// Sets the base and closes the dialogs without loading or changing phase.
	/// </summary>
	private void baseSelectDialog_CardEvent(long idCard, unitBoxCard objCard)
	{
		SetBaseUnit(objCard.UnitData);
		SelectDialogHide();
	}

	/// <summary>
	/// Blocked during the tutorial. With a top menu open, only that menu closes and the shortcut
	/// selection resets; otherwise the dialogs close and fadeToBack leaves this screen.
	/// </summary>
	private void cardSelectDialog_Cancel()
	{
		if (root.checkIsTutorial && !root.checkTutorial_rebirth)
		{
			return;
		}
		if (ui_root.instance.topMenu)
		{
			ui_root.instance.hideMenu();
			shortcutBar.selected = ShortcutBar.eItem.none;
		}
		else
		{
			SelectDialogHide();
			fadeToBack();
		}
	}

	/// <summary>
	/// 素体選択でグレイアウトするドールの一覧
	/// </summary>
	private List<UsrUnitData> SingleSelect_GrayedUnitCheckEvent()
	{
		// A unit is grayed if its rebirth count is zero or its DollType is dorry, overlimitdoll or
		// overlimitdoll_piece. A unit meeting both conditions is added twice, which matters only
		// for code that counts the list.
		List<UsrUnitData> return_data = new List<UsrUnitData>();

		//素体化回数が0のカード
		foreach (UsrUnitData data in UsrData.Unit.Data)
		{
			if (data == null) continue;
			if (StatusCalculate.RebirthNum(data) > 0) continue;

			return_data.Add(data);
		}
		//ドリーカード
		foreach (UsrUnitData data in UsrData.Unit.Data)
		{
			if (data == null) continue;
			if (data.MstUnitData.DollType != DollAttackType.dorry &&
				data.MstUnitData.DollType != DollAttackType.overlimitdoll &&
				data.MstUnitData.DollType != DollAttackType.overlimitdoll_piece) continue;

			return_data.Add(data);
		}



		return return_data;
	}

	/// <summary>
	/// ステイ状態に遷移
	/// </summary>
	private void doStayChange()
	{
		// Waits for a full cover, then shows the status layout and the panel, fades in and settles
		// in stay.
		if (fader.isCoverd == false)
		{
			return;
		}
		DollStatusShow();
		rebirth_select_dialog.Show();
		fader.fadeIn();
		Phase = ePhase.stay;
	}

	/// <summary>
	/// ステイーのレイアウトを表示する
	/// </summary>
	private void DollStatusShow()
	{
		// The status layout is redrawn for the current base. After these steps the common buttons,
		// header bar, shortcut bar and telop bar all end hidden and the header layer is raised.
		dollstatusRebirth.init(baseUnit);
		dollstatusRebirth.gameObject.SetActive(true);
		//ステイ状態だけ素体化ボタンやヘッダーからレイアウトがかぶるのを防ぐ
		shortcutBar.show();
		telopBar.show();
		this.commonButtons.hide();
		headerBar.hide();
		headerBar.LayerUp();
		shortcutBar.hide();
		telopBar.hide();
	}

	/// <summary>
	/// ステイーのレイアウトを非表示にする
	/// </summary>
	private void DollStatusHide()
	{
		// Reverses DollStatusShow: the layout is hidden, the common buttons switch to the rebirth
		// state and the bars reappear.
		dollstatusRebirth.gameObject.SetActive(false);
		this.commonButtons.show(commonButtons.eState.rebirth);
		headerBar.show();
		shortcutBar.show();
		telopBar.show();
	}

	/// <summary>
	/// カードボタン（素材・素体選択）を押したときの遷移
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="id"></param>
	/// <param name="status"></param>
	private void onTapedCardButton(Control sender, int id, int status)
	{
		// Opens material selection. During the tutorial only the card with id 1 at sub-step 110 is
		// accepted; it also sets the tap flag that step 110 consumes.
		if (root.checkIsTutorial && !root.checkTutorial_rebirth)
		{
			if (id == 1 && UsrData.LocalSettings.TutorialSubStep == 110)
			{
				root.isTutorialTap = true;
			}
			else
			{
				return;
			}
		}
		Phase = ePhase.material_select_change;
	}

	/// <summary>
	/// 素体化実行ボタンを押したときの遷移
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="id"></param>
	/// <param name="status"></param>
	private void onTapedRebirthButton(Control sender, int id, int status)
	{

		// In the tutorial only sub-step 120 passes. Outside it, a base and at least one list entry
		// are required, and a cost above the player's coins switches to coin_warning instead.
		// Example: SpendCoin 3000 with 2500 coins shows the warning.
		if (root.checkIsTutorial)
		{
			if (root.checkTutorial_rebirth == false)
			{
				if (UsrData.LocalSettings.TutorialSubStep == 120)
				{
					//120	吹き出しあり ドリー演出
					root.isTutorialTap = true;
				}
				else
				{
					return;
				}
			}
		}
		else
		{
			if (baseUnit == null || mateUnit.Count == 0) return;
			if (rebirth_select_dialog.SpendCoin > UsrData.Status.Coin)
			{
				Phase = ePhase.coin_warning;
				return;
			}
		}
		// The guard is set before Compose, so a second tap in the same stay visit is ignored until
		// the next entry to stay.
		if (tapedRebirthButtoAlready)
		{
			return;
		}
		tapedRebirthButtoAlready = true;

		//暫定処置ここから
		int mateUnitChk = 0;
		// Counts non-null materials; with none, the tap ends here without calling Compose.
		foreach (var unit in mateUnit)
		{
			if (unit == null) continue;
			mateUnitChk++;
		}
		if (mateUnitChk <= 0)
		{
			return;
		}
		//暫定処置ここまで

		Compose();

	}

	/// <summary>
	/// 実際の素体化処理
	/// </summary>
	protected void Compose()
	{
		// Enters wait, then collects material IDs while skipping nulls; [A(7), null, B(9)] gives
		// [7, 9]. The unfinished tutorial jumps straight to complete without a server call.
		// Otherwise the callback maps status 1 to complete and any other status to error, which
		// returns to stay.
		Phase = ePhase.wait;
		List<Int64> matIds = new List<long>();
		foreach (var unit in mateUnit)
		{
			if (unit != null)
			{
				matIds.Add(unit.UnitID);
			}
		}
		if (root.checkIsTutorial)
		{
			if (root.checkTutorial_rebirth == false)
			{
				Phase = ePhase.complete;
			}
		}
		else
		{
			UsrData.unitRebirth(baseUnit.UnitID, matIds.ToArray(), delegate(int status, object result, object usr_data) 
			{
				if (status == 1)
				{
					Phase = ePhase.complete;
				}
				else
				{
					Phase = ePhase.error;
				}
			}, null);
		}
	}

	private void doMaterialSelectChange()
	{
		// Same cover wait as doBaseSelectChange, for the material dialog.
		if (fader.isCoverd == false)
		{
			return;
		}
		MaterialSelectSceneCreate();
	}

	/// <summary>
	/// 素材選択画面をダイアログで作る。
	/// </summary>
	private void MaterialSelectSceneCreate()
	{
		// Built like the base dialog, except that it receives the current base and the current
		// materials as its starting selection and does not clear the materials.
		DollStatusHide();
		if (rebirth_material_select_dialog != null)
		{
			UnityEngine.Object.Destroy(rebirth_material_select_dialog.gameObject);
			rebirth_material_select_dialog = null;
		}

		rebirth_material_select_dialog = rebirthMaterialSelectDialog.DialogCreate(rebirthMaterialSelectDialogPrefab);

		rebirth_material_select_dialog.transform.parent = base.transform.root;

		rebirth_material_select_dialog.transform.localPosition = new Vector3(0, 0, -10);

		rebirth_material_select_dialog.onSelectCardEvent = new unitBox.CardEvent(MaterialSelectDialog_CardEvent);
		rebirth_material_select_dialog.onCancelEvent = new cardSelectDialog.CANCEL_EVENT(MaterialCardSelectDialog_Cancel);
		rebirth_material_select_dialog.onOkButtonTapedEvent = new MaterialOkButtonTapedEvent(onMaterialOkButtonTapedEvent);
		rebirth_material_select_dialog.baseUnit = this.baseUnit;

		// ダイアログのボックス容量の設定
		rebirth_material_select_dialog.DollboxPlate.text = String.Format("{0}/{1}", UsrData.Unit.Data.Count, UsrData.Status.MainboxSize);

		// ダイアログのリストをチュートリアル用リストに入れ替え
		if (root.checkIsTutorial && !root.checkTutorial_rebirth)
		{
			rebirth_material_select_dialog.tutorial_list = tutorial_unit;
		}

		rebirth_material_select_dialog.show(0, MaterialSelect_GrayedUnitCheckEvent, this.mateUnit);

		rebirth_select_dialog.Hide();

		Phase = ePhase.material_select;
		fader.fadeIn();
	}

	/// <summary>
	/// In the tutorial only sub-step 117 is accepted, and it sets the tap flag for step 117. The
	/// chosen list is copied into mateUnit, and the stay view is reloaded.
	/// </summary>
	public void onMaterialOkButtonTapedEvent(List<UsrUnitData> unit_data)
	{
		if (root.checkIsTutorial && !root.checkTutorial_rebirth)
		{
			if (UsrData.LocalSettings.TutorialSubStep == 117)
			{
				//117
				root.isTutorialTap = true;
			}
			else
			{
				return;
			}
		}

		SetMateUnit(unit_data);
		LoadStart(ePhase.stay_change);
	}

	// 素材を選択した状態で元のダイアログを閉じずにドールを選択し直したときに通る
	public void onMaterialSetEvent(List<UsrUnitData> unit_data)
	{
		// Updates the material list and the panel while the material dialog stays open; no load or
		// phase change follows.
		SetMateUnit(unit_data);
	}

	private void MaterialSelectDialog_CardEvent(long idCard, unitBoxCard objCard)
	{
		// A card event from the material dialog replaces the base, not a material, and closes the
		// dialogs.
		SetBaseUnit(objCard.UnitData);
		SelectDialogHide();
	}

	/// <summary>
	/// Unlike the base cancel, this has no tutorial block. Without a top menu open it returns to
	/// the stay view through a load.
	/// </summary>
	private void MaterialCardSelectDialog_Cancel()
	{
		if (ui_root.instance.topMenu)
		{
			ui_root.instance.hideMenu();
			shortcutBar.selected = ShortcutBar.eItem.none;
		}
		else
		{
			SelectDialogHide();
			LoadStart(ePhase.stay_change);
		}
	}

	/// <summary>
	/// 素材選択でグレイアウトするドールの一覧
	/// </summary>
	private List<UsrUnitData> MaterialSelect_GrayedUnitCheckEvent()
	{
		// Requires a non-null baseUnit. Everything is grayed except units sharing the base's MstID
		// or the matching puppet item; favorites and deck members are grayed too. Example: base
		// MstID 500 with no matching item (-1) leaves only other MstID 500 units that are neither
		// favorites nor deck members.
		List<UsrUnitData> return_data = new List<UsrUnitData>();

		//素体自体
		return_data.Add(baseUnit);

		//同じドールと同属性のパペットを除く
		int itemId = GetLimitBreakItem(baseUnit);
		foreach (UsrUnitData data in UsrData.Unit.Data)
		{
			if (baseUnit.MstID == data.MstID || itemId == data.MstID) continue;

			return_data.Add(data);
		}

		//お気に入り対象
		foreach (UsrUnitData data in UsrData.Unit.Data)
		{
			if (data.Favorite == false) continue;
			return_data.Add(data);
		}



		//デッキ編成中のキャラ
		foreach (UsrDeckData deck in UsrData.Deck.Data)
		{
			foreach (UsrUnitData unit in deck.Units)
			{
				return_data.Add(unit);
			}
		}


		return return_data;
	}

    /// <summary>
    /// 渡されたユニットと同じ属性のジンのMstIDを返す
    /// </summary>
    /// <param name="unit">渡されたユニット</param>
    /// <returns></returns>
    private int GetLimitBreakItem(UsrUnitData unit)
    {
        // Takes the first master item with the unit's rarity and element and returns its
        // PuppetMstID, or -1 when no item matches.
        List<MstGameItemData> items = MstData.LibraryGameItemData.Data;
        MstGameItemData item = items.Find(a => (a.Rarity == unit.Rarity) && (a.Zokusei == unit.MstUnitData.Zokusei));
        return item != null ? item.PuppetMstID : -1;
    }

	/// <summary>
	/// 素体化のコインが足りないときに出す警告ダイアログ。
	/// </summary>
	public void CoinWarning()
	{
		// Polled each frame in coin_warning. When the dialog reports it has ended, the state
		// returns to stay, which re-arms the button, and the dialog is destroyed.
		if (rare_doll_dialog == null)
		{
			return;
		}
		else if (rare_doll_dialog.isEnd == true)
		{
			Phase = ePhase.stay;
			rare_doll_dialog.destroy();
			rare_doll_dialog = null;
		}
	}

	/// <summary>
	/// ローディング
	/// </summary>
	public void doLoading()
	{
		// Called every frame in load; loading_next is the target LoadStart recorded.
		if (RuntimeData.isLoading == false)
		{
			Phase = loading_next;
		}
	}

    #region UnitBox BaseUnitSet


    /// <summary>
    /// 素体選択コントロールに受け渡し
    /// </summary>
    /// <param name="unit_data"></param>
	private void SetBaseUnit(UsrUnitData unit_data)
	{
		// The static copy lets the next screen instance restore this choice by UnitID in onInit.
		baseUnit = unit_data;								//素体コントロールを受け取る
		temp_BaseUnit = baseUnit;							//読み込みが終わった際に素体選択コントロールを戻す
	}

    /// <summary>
    /// 素材選択コントロールに受け渡し
    /// </summary>
    /// <param name="unit_list"></param>
	private void SetMateUnit(List<UsrUnitData> unit_list)
	{
		// Copies the incoming list, so later edits by the dialog do not change mateUnit. The panel
		// is refreshed with the base, and a second, separate copy is kept for the next instance.
		mateUnit = new List<UsrUnitData>(unit_list);		//素材選択一覧コントロールを受け取る
		rebirth_select_dialog.SetUnitList(mateUnit, baseUnit);//素材選択一覧を素体化側に表示する
		temp_MateUnit = new List<UsrUnitData>(mateUnit);	//読み込みが終わった際に素体選択コントロールを戻す
	}

    /// <summary>
    /// 素材選択をクリアする
    /// </summary>
	private void MateUnitClear()
	{
		// Passing the cleared list leaves mateUnit, the panel and temp_MateUnit all empty, with
		// temp_MateUnit holding an empty list rather than null.
		mateUnit.Clear();
		SetMateUnit(mateUnit);
	}

    #endregion

	/// <summary>
	/// ダイアログを閉じる
	/// </summary>
	public void SelectDialogHide()
	{
		// Calls hide on each open dialog and drops the reference. The Create methods destroy an
		// old dialog object only while their field still holds it.
		if (rebirth_base_select_dialog != null)
		{
			rebirth_base_select_dialog.hide();
			rebirth_base_select_dialog = null;
		}
		if (rebirth_material_select_dialog != null)
		{
			rebirth_material_select_dialog.hide();
			rebirth_material_select_dialog = null;
		}
	}

	/// <summary>
	/// ジンのなくなったドールがいた時の配置替え
	/// </summary>
	public void SelectDialogConversionChk()
	{
		// Called when the screen regains focus. Each open dialog re-runs ConversionChk, and the
		// material dialog also receives a freshly computed gray list.
		if (rebirth_base_select_dialog != null)
		{
			rebirth_base_select_dialog.ConversionChk();
		}
		if (rebirth_material_select_dialog != null)
		{
			rebirth_material_select_dialog.ConversionChk();
			rebirth_material_select_dialog.GrayedListUpdate(MaterialSelect_GrayedUnitCheckEvent());
		}
	}


	/// <summary>
	/// 画面ごとの戻るボタンのハンドリング
	/// </summary>
	public override void onBackTaped()
	{
		// Ignored during the tutorial. From stay the player goes back to base selection, and from
		// material selection back to the stay view through a load. Other states defer to the base
		// class.
		if (root.checkIsTutorial && !root.checkTutorial_rebirth)
		{
			return;
		}
		switch (_phase)
		{
			case ePhase.stay:
				Phase = ePhase.base_select_change;
				break;
			case ePhase.material_select:
				LoadStart(ePhase.stay_change);
				break;
			default:
				base.onBackTaped();
				break;
		}
	}

	/// <summary>
	/// Refreshes the open dialogs only when focus is gained, before the base handling.
	/// </summary>
	public override bool onFocus(bool value)
	{
		if ( value )
		{
			SelectDialogConversionChk();
		}
		return base.onFocus(value);
	}

	#region チュートリアル3素体化

	/// <summary>
	/// メニュー展開中はUpdate処理をしないようにする
	/// </summary>
	private bool isTutorial_3 = false;
	/// <summary>
	/// チュートリアルのステップ管理用変数
	/// </summary>
	private Tutorial3Phase tutorialStep3;

	/// <summary>
	/// 順に実行する関数を呼ぶ
	/// </summary>
	private void TutorialUpdate_3()
	{
		//メンテ回避
		if (tutorialStep3 != 0)
		{
			// The scene is not updated while the step is still _none. isTutorial_3, which gates
			// this whole method, is set by the step100/_none branch of TutorialStep3 and cleared
			// at step 120.
			if (tutorial_scene_3_5 != null)
			{
				tutorial_scene_3_5.doUpdate();
			}
		}

		// This method only asks to move on, through StepAdd, and never writes tutorialStep3
		// itself. The step changes only through the TutorialStep3 setter, which the public
		// Tutorial3_ChangeStep methods call.
		switch (tutorialStep3)
		{
			// Both step100 and _none call StepAdd every frame while the scene exists.
			case Tutorial3Phase.step100:	Tutorial3_FunctionStep100();	break;
			case Tutorial3Phase._none:		Tutorial3_FunctionStep100();	break;															//		100			メンテ・インフォダイアログ表示

			case Tutorial3Phase.step101:	Tutorial3_FunctionStep101();	break;														//		101			吹き出し「#dtut05」
			case Tutorial3Phase.step102:	Tutorial3_FunctionStep102();	break;														//		102			SDドリー
			case Tutorial3Phase.step103:	Tutorial3_FunctionStep103();	break;														//		103			選択素体表示
			case Tutorial3Phase.step104:	Tutorial3_Functionstep104();	break;														//		104			吹き出し「#dtut06」
			case Tutorial3Phase.step105:	Tutorial3_Functionstep105();	break;														//		105			吹き出し「#dtut07」
			case Tutorial3Phase.step106:	Tutorial3_Functionstep106();	break;														//		106			タップ操作
			case Tutorial3Phase.step107:	Tutorial3_Functionstep107();	break;														//		107			吹き出し「#dtut08」
			case Tutorial3Phase.step108:	Tutorial3_FunctionStep108();	break;														//		108			SDドリー

			case Tutorial3Phase.step109:	Tutorial3_FunctionStep109();	break;														//		109			吹き出しなし
			case Tutorial3Phase.step110:	Tutorial3_FunctionStep110();	break;														//		110			選択してください
			case Tutorial3Phase.step111:	Tutorial3_FunctionStep111();	break;														//		111			キャラ画像拡大

			case Tutorial3Phase.step112:	Tutorial3_FunctionStep112();	break;														//		112			キャラ画像拡大
			case Tutorial3Phase.step113:	Tutorial3_FunctionStep113();	break;														//		113			キャラ画像拡大
			case Tutorial3Phase.step114:	Tutorial3_FunctionStep114();	break;														//		114			キャラ画像拡大して選択
			case Tutorial3Phase.step115:	Tutorial3_FunctionStep115();	break;														//		115			吹き出し「#dtut13」＋ドリー＋ロード開始時に素体チュートリアル素体選択画面を閉じる
			case Tutorial3Phase.step116:	Tutorial3_FunctionStep116();	break;														//		116			吹き出し「#dtut14」＋ドリー
			case Tutorial3Phase.step117:	Tutorial3_FunctionStep117();	break;														//		117			エレメント確認
			case Tutorial3Phase.step118:	Tutorial3_FunctionStep118();	break;														//		118			吹き出し「#dtut15」＋ドリー
			case Tutorial3Phase.step119:	Tutorial3_FunctionStep119();	break;														//		119			吹き出し「#dtut16」＋ドリー
			case Tutorial3Phase.step120:	Tutorial3_FunctionStep120();	break;														//		120			レベル確認
			case Tutorial3Phase.step121:	Tutorial3_FunctionStep121();	break;														//		121
			case Tutorial3Phase.step122:	Tutorial3_FunctionStep122();	break;		//		122			吹き出し「#dtut09」＋ドリー

		}
	}


	/// <summary>
	/// //////////////////////////チュートリアル用変数/////////////////////////
	/// </summary>
	public static newtutorial_3_5 tutorial_scene_3_5 = null;

	/// <summary>
	/// 画面ごとのタイマー
	/// </summary>
	private float tutorial_wait = 0.0f;

	/// <summary>
	/// 状態ごとの分離
	/// </summary>
	#region 素体化状態別関数

	private void Tutorial3_FunctionStep100()
	{
		// Calls StepAdd only while the scene reference is set.
		if (tutorial_scene_3_5 != null)
		{
			tutorial_scene_3_5.StepAdd();
		}
	}

	/// <summary>
	/// 執事登場演出
	/// </summary>
	private void Tutorial3_FunctionStep101()
	{
		// Timed steps add Time.deltaTime until a threshold is reached; the timer field is reset by
		// ChangeStep 101, 105, 107, 109, 111, 115 and 119. Example: at 60 frames per second, 0.5 s
		// is reached after about 30 frames.
		if (tutorial_wait >= 0.5f)
		{
			tutorial_scene_3_5.StepAdd();
		}
		else
		{
			tutorial_wait += Time.deltaTime;
		}
	}

	/// <summary>
	/// ドリー喋り終わるまで何もしない
	/// </summary>
	private void Tutorial3_FunctionStep102()
	{

	}

	/// <summary>
	/// ドリー演出＋読み込み
	/// </summary>
	private void Tutorial3_FunctionStep103()
	{

	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_Functionstep104()
	{
	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_Functionstep105()
	{
	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_Functionstep106()
	{
		// Tap steps advance only on a flag set by an input handler. The flag is cleared here
		// before StepAdd, so a single tap advances one step.
		if (root.isTutorialTap)
		{
			root.isTutorialTap = false;
			tutorial_scene_3_5.StepAdd();
		}
	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_Functionstep107()
	{
		// One second, counted from the reset made by Tutorial3_Changestep107.
		if (tutorial_wait >= 1f)
		{
			tutorial_scene_3_5.StepAdd();
		}
		else
		{
			tutorial_wait += Time.deltaTime;
		}
	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_FunctionStep108()
	{

	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_FunctionStep109()
	{
	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_FunctionStep110()
	{
		// Consumes the flag that onTapedCardButton sets for card id 1 at sub-step 110.
		if (root.isTutorialTap)
		{
			root.isTutorialTap = false;
			tutorial_scene_3_5.StepAdd();
		}
	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_FunctionStep111()
	{
		// One second, counted from the reset in Tutorial3_ChangeStep111.
		if (tutorial_wait >= 1f)
		{
			tutorial_scene_3_5.StepAdd();
		}
		else
		{
			tutorial_wait += Time.deltaTime;
		}
	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_FunctionStep112()
	{
		// Steps 112 and 113 advance on their first update, with no wait.
		tutorial_scene_3_5.StepAdd();
	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_FunctionStep113()
	{
		tutorial_scene_3_5.StepAdd();
	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_FunctionStep114()
	{
		// Same consume-then-advance pattern as the other tap steps.
		if (root.isTutorialTap)
		{
			root.isTutorialTap = false;
			tutorial_scene_3_5.StepAdd();
		}

	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_FunctionStep115()
	{
		// Half a second from the reset in Tutorial3_ChangeStep115.
		if (tutorial_wait >= 0.5f)
		{
			tutorial_scene_3_5.StepAdd();
		}
		else
		{
			tutorial_wait += Time.deltaTime;
		}

	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_FunctionStep116()
	{

	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_FunctionStep117()
	{
		// Consumes the flag set by onMaterialOkButtonTapedEvent at sub-step 117.
		if (root.isTutorialTap)
		{
			root.isTutorialTap = false;
			tutorial_scene_3_5.StepAdd();
		}
	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_FunctionStep118()
	{
		// Tutorial3_ChangeStep118 does not reset the timer, so this 1.5 s threshold counts on from
		// the value left by step 115. Example: if step 115 ended at 0.52 s, about 0.98 s more is
		// needed here.
		if (tutorial_wait >= 1.5f)
		{
			tutorial_scene_3_5.StepAdd();
		}
		else
		{
			tutorial_wait += Time.deltaTime;
		}
	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_FunctionStep119()
	{

	}

	/// <summary>
	/// ドリー演出
	/// </summary>
	private void Tutorial3_FunctionStep120()
	{
		// The rebirth tap at sub-step 120 sets the flag and reaches Compose, which moves to
		// complete. On the next update this clears isTutorial_3, stopping TutorialUpdate_3, and
		// removes the tutorial scene.
		if (root.isTutorialTap)
		{
			root.isTutorialTap = false;
			isTutorial_3 = false;
			tutorial_scene_3_5.SelfDestroy();
		}
	}

	private void Tutorial3_FunctionStep121()
	{
		// Only logs when the root reports the rebirth tutorial state; it never advances the step.
		if (ui_root.instance.CheckRebirthTutorialState)
		{
			Debug.LogError("check");
		}
	}

	private void Tutorial3_FunctionStep122()
	{
	}

	#endregion

	/// <summary>
	/// 状態フィードバック関数
	/// </summary>
	public void Tutorial3_FunctionChangeStep(newtutorial_3_5.TutorialPhase step)
	{
		// Maps each tutorial scene step to the same-numbered local step. step100 does nothing,
		// because assigning step100 would run the setter branch that shows the tutorial menu
		// again.
		switch (step)
		{
			case newtutorial_3_5.TutorialPhase.step100:		Tutorial3_ChangeStep100();	break;																//		100			吹き出し「#dtut04」＋ドリー
			case newtutorial_3_5.TutorialPhase.step101:		Tutorial3_ChangeStep101();	break;																//		101			吹き出し「#dtut05」
			case newtutorial_3_5.TutorialPhase.step102:		Tutorial3_ChangeStep102();	break;																//		102			SDドリー
			case newtutorial_3_5.TutorialPhase.step103:		Tutorial3_ChangeStep103();	break;																//		103			選択素体表示
			case newtutorial_3_5.TutorialPhase.step104:		Tutorial3_Changestep104();	break;																//		104			吹き出し「#dtut06」
			case newtutorial_3_5.TutorialPhase.step105:		Tutorial3_Changestep105();	break;																//		105			吹き出し「#dtut07」
			case newtutorial_3_5.TutorialPhase.step106:		Tutorial3_Changestep106();	break;																//		106			タップ操作
			case newtutorial_3_5.TutorialPhase.step107:		Tutorial3_Changestep107();	break;																//		107			吹き出し「#dtut08」
			case newtutorial_3_5.TutorialPhase.step108:		Tutorial3_ChangeStep108();	break;																//		108			SDドリー


			case newtutorial_3_5.TutorialPhase.step109:		Tutorial3_ChangeStep109();	break;																//		109			吹き出しなし
			case newtutorial_3_5.TutorialPhase.step110:		Tutorial3_ChangeStep110();	break;																//		110			選択してください
			case newtutorial_3_5.TutorialPhase.step111:		Tutorial3_ChangeStep111();	break;																//		111			キャラ画像拡大

			case newtutorial_3_5.TutorialPhase.step112:		Tutorial3_ChangeStep112();	break;																//		112			キャラ画像拡大
			case newtutorial_3_5.TutorialPhase.step113:		Tutorial3_ChangeStep113();	break;																//		113			キャラ画像拡大
			case newtutorial_3_5.TutorialPhase.step114:		Tutorial3_ChangeStep114();	break;																//		114			キャラ画像拡大して選択
			case newtutorial_3_5.TutorialPhase.step115:		Tutorial3_ChangeStep115();	break;																//		115			吹き出し「#dtut13」＋ドリー＋ロード開始時に素体チュートリアル素体選択画面を閉じる
			case newtutorial_3_5.TutorialPhase.step116:		Tutorial3_ChangeStep116();	break;																//		116			吹き出し「#dtut14」＋ドリー
			case newtutorial_3_5.TutorialPhase.step117:		Tutorial3_ChangeStep117();	break;																//		117			エレメント確認
			case newtutorial_3_5.TutorialPhase.step118:		Tutorial3_ChangeStep118();	break;																//		118			吹き出し「#dtut15」＋ドリー
			case newtutorial_3_5.TutorialPhase.step119:		Tutorial3_ChangeStep119();	break;																//		119			吹き出し「#dtut16」＋ドリー
			case newtutorial_3_5.TutorialPhase.step120:		Tutorial3_ChangeStep120();	break;																//		120			レベル確認
			case newtutorial_3_5.TutorialPhase.step121:		Tutorial3_ChangeStep121();	break;																//		121
			case newtutorial_3_5.TutorialPhase.step122:		Tutorial3_ChangeStep122();	break;																//		122			吹き出し「#dtut09」＋ドリー

		}
	}

	public void Tutorial3_ChangeStep100()
	{
		//メンテ・インフォダイアログ　表示
	}

	/// <summary>
	/// Each of these methods assigns the step through the setter, which runs the scene's Init and
	/// saves the number. Methods for timed steps then zero tutorial_wait.
	/// </summary>
	public void Tutorial3_ChangeStep101()
	{
		TutorialStep3 = Tutorial3Phase.step101;
		tutorial_wait = 0.0f;
	}

	public void Tutorial3_ChangeStep102()
	{
		TutorialStep3 = Tutorial3Phase.step102;

	}

	public void Tutorial3_ChangeStep103()
	{
		TutorialStep3 = Tutorial3Phase.step103;

	}

	public void Tutorial3_Changestep104()
	{
		TutorialStep3 = Tutorial3Phase.step104;
	}

	/// <summary>
	/// Resets the timer although step 105 has no timed handler; step 107 resets it again itself.
	/// </summary>
	public void Tutorial3_Changestep105()
	{
		TutorialStep3 = Tutorial3Phase.step105;
		tutorial_wait = 0.0f;
	}

	public void Tutorial3_Changestep106()
	{
		TutorialStep3 = Tutorial3Phase.step106;
	}

	public void Tutorial3_Changestep107()
	{
		TutorialStep3 = Tutorial3Phase.step107;
		tutorial_wait = 0.0f;
	}

	public void Tutorial3_ChangeStep108()
	{
		TutorialStep3 = Tutorial3Phase.step108;
	}

	public void Tutorial3_ChangeStep109()
	{
		// Step 109 also resets the timer without a timed handler.
		TutorialStep3 = Tutorial3Phase.step109;
		tutorial_wait = 0.0f;
	}

	public void Tutorial3_ChangeStep110()
	{
		TutorialStep3 = Tutorial3Phase.step110;
	}

	public void Tutorial3_ChangeStep111()
	{
		TutorialStep3 = Tutorial3Phase.step111;
		tutorial_wait = 0.0f;
	}

	public void Tutorial3_ChangeStep112()
	{
		TutorialStep3 = Tutorial3Phase.step112;
	}

	public void Tutorial3_ChangeStep113()
	{
		TutorialStep3 = Tutorial3Phase.step113;
	}

	public void Tutorial3_ChangeStep114()
	{
		TutorialStep3 = Tutorial3Phase.step114;
	}

	public void Tutorial3_ChangeStep115()
	{
		// Starts the half-second timer that step 115 uses and that step 118 keeps counting.
		TutorialStep3 = Tutorial3Phase.step115;
		tutorial_wait = 0.0f;
	}

	public void Tutorial3_ChangeStep116()
	{
		TutorialStep3 = Tutorial3Phase.step116;
	}

	public void Tutorial3_ChangeStep117()
	{
		TutorialStep3 = Tutorial3Phase.step117;
	}

	public void Tutorial3_ChangeStep118()
	{
		// No timer reset here; see Tutorial3_FunctionStep118.
		TutorialStep3 = Tutorial3Phase.step118;
	}

	public void Tutorial3_ChangeStep119()
	{
		// Resets the timer for step 119, whose handler does nothing.
		TutorialStep3 = Tutorial3Phase.step119;
		tutorial_wait = 0.0f;
	}

	public void Tutorial3_ChangeStep120()
	{
		// Sets the saved sub-step to 120, the only value at which onTapedRebirthButton accepts a
		// tutorial tap.
		TutorialStep3 = Tutorial3Phase.step120;
	}

	public void Tutorial3_ChangeStep121()
	{
		// onInit also enters this step directly when checkRebirthState is true.
		TutorialStep3 = Tutorial3Phase.step121;
	}

	public void Tutorial3_ChangeStep122()
	{
		TutorialStep3 = Tutorial3Phase.step122;
	}
	#endregion
}
