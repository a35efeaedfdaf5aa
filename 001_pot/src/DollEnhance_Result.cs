/*
 * Plays the doll enhancement result screen as a state machine driven once per frame. onLoad reads
 * the server result from pot.UsrData.EnhanceResult, builds the list of consumed mate units and
 * queues card, doll and unit sprites. Once loading finishes, onInit sets up the status layout and
 * the support character and hides the shared UI bars. Each onUpdate runs the handler for
 * enhance_phase, which moves through the reinforcement effect, the EXP gauge rise with its
 * level-up animations, and the result dialog, then leaves the screen. A tap or the b key enters a
 * skip phase that fades out, jumps the effect ahead through skip_main_function and fades back in.
 * When checkTutorial_enhance is false, units built from fixed master IDs replace the server data
 * and a tutorial step sequence runs alongside.
 */
using UnityEngine;
using System.Collections.Generic;

public class DollEnhance_Result : ui_template {
	
	/// <summary>
	/// Filled from the after-enhancement unit in onInit.
	/// </summary>
	[ SerializeField ]
	private dollstatus_layout layout;
	
	/// <summary>
	/// Passed to ReinforcementEffect.show in enhanceShow; the resulting effect's AnimeState gates
	/// the show, fadeIn, fade and fadeOut phases.
	/// </summary>
	[ SerializeField ]
	private GameObject	ReinforcementPrefab;
	/// <summary>
	/// Passed to ResultAnime.show each time the gauge asks for a level-up effect.
	/// </summary>
	[ SerializeField ]
	private GameObject	levelupUnitPrefab;
	
	[ SerializeField ]
	private SpriteRenderer	base_chara;
	
	[ SerializeField ]
	private GameObject	resultShow;
	[ SerializeField ]
	private SupportChara	support_chara;
	[ SerializeField ]
	private PrincessAnime	princess_anime;
	
	/// <summary>
	/// Holds the fraction of the current level's EXP; enhanceInit starts it at the before unit's
	/// rate, and enhanceFade subtracts it when computing the total rise.
	/// </summary>
	[ SerializeField ]
	private BarGage			exp_bar;
	[ SerializeField ]
	private headerNum		exp_num_text;
	[ SerializeField ]
	private SpriteRenderer	balloon_text;
	/// <summary>
	/// Indexed by (int)success_type, so the list order must follow pot.SuccessType.
	/// </summary>
	[ SerializeField ]
	private List<Sprite>	balloon_texts;
	
	[ SerializeField ]
	private GameObject		dollResultDialogPrefab;
	
	[ SerializeField ]
	private TextMesh		exp_text;
	[ SerializeField ]
	private TextMesh		nextLevel_text;
	[ SerializeField ]
	private TextMesh		exp_num_text2;
	
	// 関数オブジェクト型
	private delegate void SkipMainFunction();
	
	/* フェーズ */
    public enum EnhancePhase {
        init,                        			// 初期化
        /// <summary>
        /// Normal order is init, show, wait, fadeIn, fade, fadeOut, levelUp, dialog, end; the two
        /// skip phases run enhanceSkipFunction and finish by jumping to next_pahse.
        /// </summary>
        show,
		wait,
		fadeIn,
        fade,
		fadeOut,
		levelUp,
        dialog,
		magicSquare_skip,
        effect_skip,
        end,                        	    	// 終了
    }
	
	/* スキップ用ステップ */
	public enum eSkipStep {
		/// <summary>
		/// One step advances per call of enhanceSkipFunction, so a skip takes at least seven frames
		/// plus the fader waits.
		/// </summary>
		_none_,
		fadeOut,
		fadeOut_wait,
		main,
		fadeIn,
		fadeIn_wait,
		end,
	}
	
	/// <summary>
	/// Starts at init (the enum's zero value), so the first onUpdate runs enhanceInit.
	/// </summary>
	private EnhancePhase		enhance_phase;
	/// <summary>
	/// Phase entered at eSkipStep.end; each skip command sets it before starting.
	/// </summary>
	private EnhancePhase		next_pahse = EnhancePhase.end;
	private eSkipStep			skip_step;
	/// <summary>
	/// Read by ReinforcementEffect.show; onLoad skips null entries when queueing cards.
	/// </summary>
	private List<pot.UsrUnitData>	mateUnitData;
	private pot.UsrEnhanceResult	serverResultData;
	private pot.SuccessType			success_type;
	private int 					supportMstId;
	private ReinforcementEffect		reinforcement_effect;
	/// <summary>
	/// Built from the before unit in UnitEnhance; the effect, gauge start values and dialog all
	/// read it.
	/// </summary>
	private pot.UsrUnitData			baseUnit_Fix;
	/// <summary>
	/// Working unit that onLevelUpEvent raises one level per gauge level-up.
	/// </summary>
	private pot.UsrUnitData			levelUpEffectUnit;
	private GaugeRise				gauge_rise;
    /// <summary>
    /// Keeps the success sound to a single play, although enhanceFadeOut runs every frame of its
    /// phase.
    /// </summary>
    private bool se_played;
	
	private SkipMainFunction		skip_main_function;
	
	private int				levelup_num;
	private float			surplus_exp;
	private ResultAnime		levelup_unit_anime;
	private DollResultDialog	doll_result_dialog;
	
	/*チュートリアル*/
    private bool isTutorial_3 = false;
	public static newtutorial_3_6		tutorial_scene_3_6 = null;
    private Tutorial3Phase  tutorialStep3;
    /// <summary>
    /// Seconds counted in tutorial step3; reset to zero by Tutorial3_ChangeStep3.
    /// </summary>
    private float           tutorial_wait;
    public enum Tutorial3Phase : int
    {
        _none = 0,
        step1,
        step2,
        step3,
        step4,
        step5,
        step6,
        step7
    };
	
	protected override bool onLoad() {
		
		// Must run first, because the load requests below read serverResultData and mateUnitData.
		setStlengthenData();
		
		foreach(var i in mateUnitData) {
			if(i == null) { continue; }
			RuntimeData.requestLoadCard(i.MstUnitData);
		}
		RuntimeData.requestLoadCard(serverResultData.BeforeUnitData.MstUnitData);
		RuntimeData.requestLoadDoll(serverResultData.BeforeUnitData.MstUnitData);
		// The doll's status in onInit shows its unit sprite (dollstatus_smallChara).
		RuntimeData.requestLoadUnit(serverResultData.BeforeUnitData.MstUnitData);
		
		/* 属性別の支援キャラMstIDを取得 */
		switch(pot.UsrData.Status.Zokusei) {
		case pot.CharaAttributeKind.Fire:		supportMstId = pot.MstData.ResNameToMstID("a_hn_0007");	break;
		case pot.CharaAttributeKind.Water:		supportMstId = pot.MstData.ResNameToMstID("b_hn_0003");	break;
		case pot.CharaAttributeKind.Wood:		supportMstId = pot.MstData.ResNameToMstID("c_hn_0004");	break;
		case pot.CharaAttributeKind.Light:		supportMstId = pot.MstData.ResNameToMstID("d_hn_0001");	break;
		case pot.CharaAttributeKind.Darkness:	supportMstId = pot.MstData.ResNameToMstID("e_hn_0005");	break;
		default: supportMstId = pot.MstData.ResNameToMstID("a_hn_0007");	break;
		}
		// onInit reads this unit sprite for the support character, so it must be queued here.
		RuntimeData.requestLoadUnit(pot.MstData.LibraryUnit.Get(supportMstId));

        // onLoading polls RuntimeData.isLoading until this coroutine is done.
        StartCoroutine(RuntimeData.loadResource());

		return true;
	}
	
	protected override bool onLoading()	{
		return RuntimeData.isLoading == false;
	}
	
	protected override bool onInit() {
        
        SceneBase.BGM("80_強化");

        base.onInit();
		
		layout.init(serverResultData.AfterUnitData);
		
		// Frame 3 is shown at once; ResSprite and AnimId let doUpdateSprite animate it later.
		support_chara.SupportCharaSprite.sprite = RuntimeData.GetUnitSprite(supportMstId).Sprites[3];
		support_chara.SupportCharaSprite.ResSprite = RuntimeData.GetUnitSprite(supportMstId);
		support_chara.SupportCharaSprite.AnimId = ResUnitSprite.EAnim.STAND_L_ANIM;
        
        ui_root.instance.commonButtons.gameObject.SetActive(false);
        ui_root.instance.headerBar.gameObject.SetActive(false);
        ui_root.instance.shortcutBar.gameObject.SetActive(false);
		ui_root.instance.telopBar.gameObject.SetActive(false);
		
		princess_anime.Init();
		
		base_chara.sprite = RuntimeData.GetDollSprite(serverResultData.BeforeUnitData.MstID).Sprite;
		exp_text.text = pot.MstData.LibraryTextData["gmt-1"];
		nextLevel_text.text = pot.MstData.LibraryTextData["gmt-2"];

		// Tutorial path: input and the back button are disabled, and step1 opens the
		// newtutorial_3_6 menu.
		if(!ui_root.instance.checkTutorial_enhance) {
			root.disableAll();
			root.commonButtons.GetComponent<commonButtons>().backButton.gameObject.SetActive(false);
			TutorialStep3 = Tutorial3Phase.step1;
		}
		
		return true;
	}
	
	protected void setStlengthenData() {
		
		UnitEnhance();
	}
	
	protected void UnitEnhance() {
		
		serverResultData = pot.UsrData.EnhanceResult;
		baseUnit_Fix = new pot.UsrUnitData(serverResultData.BeforeUnitData);
		
		// Outside the tutorial the after unit is written into the user data, and each consumed
		// mate unit is captured and then removed.
		if(ui_root.instance.checkTutorial_enhance) {
		pot.UsrData.updateUnit(serverResultData.AfterUnitData);
		}
		
		mateUnitData = new List<pot.UsrUnitData>();
		
		if(!ui_root.instance.checkTutorial_enhance) {
			// Tutorial path: four level-1 mate units built from master unit 31000200 are used
			// instead of MateUnitID.
			for(int i = 0; i < 4; i++) {
				CharaParameter charaParam = new CharaParameter();
				pot.MstUnitData mstUnit = pot.MstData.GetUnit(31000200);  // ドール
				charaParam = new CharaParameter(mstUnit, 1);
				pot.UsrUnitData mateData = new pot.UsrUnitData(charaParam, 1, 0);
				mateUnitData.Add(mateData);
			}
		} else {
			foreach(long id in pot.UsrData.EnhanceResult.MateUnitID) {
				// GetUnit runs before removeUnit, so the unit is kept in mateUnitData before it
				// leaves the user's list.
				mateUnitData.Add(pot.UsrData.GetUnit(id));
				pot.UsrData.removeUnit(pot.UsrData.GetUnit(id));
			}
		}
	}
	
	protected override bool onUpdate() {
        
		if(isTutorial_3) {
			TutorialUpdate_3();
		}
		
        // Both checks can fire in one frame; after EffectSkipCommand sets effect_skip,
        // MagicSquareSkipCommand returns at once for that phase.
        if (Input.GetKeyDown("b")) {
            EffectSkipCommand();
        }
        if (touch.isTaped(0)) {
            MagicSquareSkipCommand();
        }
        
        switch(enhance_phase) {
        case EnhancePhase.init:	    		enhanceInit();	        break;
        case EnhancePhase.show:				enhanceShow();			break;
        case EnhancePhase.wait:				enhanceWait();			break;
        case EnhancePhase.fadeIn:			enhanceFadeIn();		break;
        case EnhancePhase.fade:				enhanceFade();			break;
        case EnhancePhase.fadeOut:			enhanceFadeOut();		break;
        case EnhancePhase.levelUp:          enhanceLevelUp();       break;
        case EnhancePhase.dialog:			enhanceDialog();		break;
        case EnhancePhase.magicSquare_skip:	enhanceMagicSquareSkip();break;
        case EnhancePhase.effect_skip:		enhanceEffectSkip();	break;
        case EnhancePhase.end:              enhanceEnd();	        break;
        }
		
		// The support character only animates from fadeOut onward, stepped by 0.03 each frame.
		switch(enhance_phase) {
		case EnhancePhase.fadeOut:
		case EnhancePhase.levelUp:
		case EnhancePhase.dialog:
		case EnhancePhase.end:
			support_chara.SupportCharaSprite.doUpdateSprite(0.03f);
			break;
		}
		
        // Re-hidden every frame while the tutorial runs.
        if(!ui_root.instance.checkTutorial_enhance) {
            this.commonButtons.backButton.gameObject.SetActive(false);
        }
		
		return base.onUpdate();
	}
	
	public void enhanceInit() {
		
		enhance_phase = EnhancePhase.show;
		
		exp_bar.value = StatusCalculate.SurplusExpRate(baseUnit_Fix);
	}
	
	/// <summary>
	/// The first call creates the effect under this transform; later calls wait until it reaches
	/// eStatus.wait.
	/// </summary>
	public void enhanceShow() {
		
		if(reinforcement_effect == null) {
			reinforcement_effect = ReinforcementEffect.show(ReinforcementPrefab, baseUnit_Fix, mateUnitData);
			reinforcement_effect.transform.parent = transform;
        } else {
			if(reinforcement_effect.AnimeState == ReinforcementEffect.eStatus.wait) {
				enhance_phase = EnhancePhase.wait;
            }
        }
	}
	
	/// <summary>
	/// Holds for one frame before moving on.
	/// </summary>
	public void enhanceWait() {
		
		enhance_phase = EnhancePhase.fadeIn;
	}
	
	public void enhanceFadeIn() {
		
		// A missing effect ends the screen.
		if(reinforcement_effect == null) {
			enhance_phase = EnhancePhase.end;
		} else {
			if(reinforcement_effect.AnimeState == ReinforcementEffect.eStatus.stay) {
				enhance_phase = EnhancePhase.fade;
			}
        }
	}
	
	/// <summary>
	/// Reached only once the effect is in stay, so the normal path passes through this method once;
	/// skip_main_function also calls it after nulling the effect.
	/// </summary>
	public void enhanceFade() {
		
		resultShow.SetActive(true);
		
		princess_anime.gameObject.SetActive(true);
		
		levelUpEffectUnit = new pot.UsrUnitData(baseUnit_Fix);
		
		/* 経験値の計算 */
		levelup_num = serverResultData.AfterUnitData.Level - baseUnit_Fix.Level;	// レベルアップの回数
		surplus_exp = levelup_num;
		surplus_exp += StatusCalculate.SurplusExpRate(serverResultData.AfterUnitData);
		surplus_exp -= exp_bar.value;
        
		// The EXP number starts from the before unit's value.
		exp_num_text.setValue(StatusCalculate.SurplusExp(baseUnit_Fix));
		
		// The gauge receives the total rise, the before unit's EXP span for its level, and the
		// final EXP value.
		gauge_rise = new GaugeRise(surplus_exp, StatusCalculate.SurplusMaxExp(baseUnit_Fix), StatusCalculate.SurplusExp(serverResultData.AfterUnitData), 
			exp_bar, exp_num_text);
		// The level-up effect callback is polled until it returns false, the level-up event
		// supplies the next span, and the end event moves to dialog.
		gauge_rise.onLevelUpEffectEvent = GaugeRise_onLevelUpEffect;
		gauge_rise.onEndEvent = GaugeRise_onEndEvent;
		gauge_rise.onLevelUpEvent = onLevelUpEvent;
		
		gauge_rise.LevelUpWait = false;
		
		success_type = serverResultData.Success;
		balloon_text.sprite = balloon_texts[(int)success_type];
		
        Logger.Log(reinforcement_effect == null);
        
        // On the skip path the effect is null here, so the phase is set to end; the caller then
        // overwrites it.
        if (reinforcement_effect == null) {
			enhance_phase = EnhancePhase.end;
		} else {
			if(reinforcement_effect.AnimeState == ReinforcementEffect.eStatus.stay) {
				// Starting close_out hands control to fadeOut, which waits for isEnd.
				reinforcement_effect.AnimeState = ReinforcementEffect.eStatus.close_out;
				
				enhance_phase = EnhancePhase.fadeOut;
            }
        }
	}
	
	public void enhanceFadeOut() {
		
		if(se_played == false) {
			se_played = true;
			
			// Other success types play no sound.
			switch(success_type) {
			case pot.SuccessType.normal:		SceneBase.SE("82");	break; 	// SE 成功 「普通」
			case pot.SuccessType.great:			SceneBase.SE("83");	break; 	// SE 成功 「ちょいいい」
			case pot.SuccessType.super:			SceneBase.SE("84");	break; 	// SE 成功 「超良い」
			}
		}
		
		// On the skip path there is no effect to wait for, so the gauge starts at once.
		if(reinforcement_effect == null) {
			enhance_phase = EnhancePhase.levelUp;
		} else {
			if(reinforcement_effect.isEnd) {
				// WinAnime plays here on the normal path; enhanceSkipFunction calls it on every
				// skip frame.
				princess_anime.WinAnime();
				
				enhance_phase = EnhancePhase.levelUp;
				
				reinforcement_effect.destroy();
				reinforcement_effect = null;
			}
		}
	}
	/// <summary>
	/// Advances one eSkipStep per call and loops until end restores next_pahse.
	/// </summary>
	private void enhanceSkipFunction() {
		princess_anime.WinAnime();
		switch(skip_step) {
		case eSkipStep._none_:			skip_step = eSkipStep.fadeOut;		break;
		case eSkipStep.fadeOut:			// FO
										fader.fadeOut();
										skip_step = eSkipStep.fadeOut_wait;	
										break;
		case eSkipStep.fadeOut_wait:	if(fader.isCoverd) {				// FO 完了待ち
											skip_step = eSkipStep.main;
										}	
										break;
		// The main function resets enhance_phase to the skip phase, so the remaining steps still
		// run after enhanceFade and enhanceFadeOut have changed it.
		case eSkipStep.main:			if(skip_main_function != null) {	// メイン
											skip_main_function();
										}
										skip_step = eSkipStep.fadeIn;
										break;
		case eSkipStep.fadeIn:			fader.fadeIn();						// FI
										skip_step = eSkipStep.fadeIn_wait;
										break;
		case eSkipStep.fadeIn_wait:		if(fader.isStay) {					// FI完了待ち
											skip_step = eSkipStep.end;
										}
										break;
		case eSkipStep.end:				enhance_phase = next_pahse;			break;	// 終了
		}
	}
	
	/* スキップ処理「マジカルスクエア」専用 */
	public void enhanceMagicSquareSkip() {
		enhanceSkipFunction();
	}
	
	/* スキップ処理「エフェクト」専用 */
	public void enhanceEffectSkip() {
		enhanceSkipFunction();
	}
	
	/// <summary>
	/// Acts only in show or wait: it makes sure the effect exists, forces it to soul_show and goes
	/// to fadeIn.
	/// </summary>
	public void TestSkipCommand() {
		
		switch(enhance_phase) {
		case EnhancePhase.show:		
		case EnhancePhase.wait:		break;
		default:					return;
		}
        
		enhanceShow();
		reinforcement_effect.AnimeState = ReinforcementEffect.eStatus.soul_show;
		
		enhance_phase = EnhancePhase.fadeIn;
	}
	
	/// <summary>
	/// Ignored once the gauge phase has begun; after the skip, the gauge animates normally from
	/// levelUp.
	/// </summary>
	public void MagicSquareSkipCommand() {
		
		switch(enhance_phase) {
		case EnhancePhase.levelUp:
		case EnhancePhase.dialog:
		case EnhancePhase.magicSquare_skip:
		case EnhancePhase.effect_skip:
		case EnhancePhase.end:		return;
		}
		
		// Nulling the effect first makes enhanceFade build the gauge and enhanceFadeOut play the
		// sound through their null branches.
		skip_main_function = () => {
			if(reinforcement_effect == null) {} else {
				reinforcement_effect.destroy();
			}
			reinforcement_effect = null;
            enhanceFade();
            enhanceFadeOut();
			enhance_phase = EnhancePhase.magicSquare_skip;
		};
		next_pahse = EnhancePhase.levelUp;
		enhance_phase = EnhancePhase.magicSquare_skip;
        skip_step = eSkipStep._none_;
    }
	
	/// <summary>
	/// Unlike the tap skip, this also works during levelUp and finishes the gauge at once, ending
	/// in dialog.
	/// </summary>
	public void EffectSkipCommand() {
		
		switch(enhance_phase) {
		case EnhancePhase.dialog:
		case EnhancePhase.magicSquare_skip:
		case EnhancePhase.effect_skip:
		case EnhancePhase.end:	return;
		}
		
		skip_main_function = () => {
			if(reinforcement_effect == null) {} else {
				reinforcement_effect.destroy();
			}
			reinforcement_effect = null;
            enhanceFade();
            enhanceFadeOut();
			// enhanceFade has just built gauge_rise, so it exists even when the skip starts before
			// the fade phase.
			gauge_rise.Skip();
			enhance_phase = EnhancePhase.effect_skip;
		};
		next_pahse = EnhancePhase.dialog;
		enhance_phase = EnhancePhase.effect_skip;
        skip_step = eSkipStep._none_;
	}
	
	public void enhanceLevelUp() {
		// Copies the animated EXP number into the second text every frame.
		gauge_rise.doUpdate();
		exp_num_text2.text = exp_num_text.value.ToString();
	}
	
    /// <summary>
    /// Returns true while the level-up animation plays; the first call creates it, and once it ends
    /// it is destroyed and false is returned.
    /// </summary>
    public bool GaugeRise_onLevelUpEffect() {
		
		if(levelup_unit_anime == null) {
			levelup_unit_anime = ResultAnime.show(levelupUnitPrefab, 3);
			levelup_unit_anime.transform.parent = transform;
		} else {
			if(levelup_unit_anime.isEnd) {
				levelup_unit_anime.destroy();
				levelup_unit_anime = null;
				return false;
			}
		}
		
		return true;
	}
	
	public void GaugeRise_onEndEvent() {
        enhance_phase = EnhancePhase.dialog;
    }
	
	/// <summary>
	/// Adds SurplusExp to the working unit, then returns 0 at MaxLevel or the new level's
	/// SurplusMaxExp otherwise.
	/// </summary>
	public int onLevelUpEvent() {
		
		/* レベルアップ用のUnit */
		levelUpEffectUnit.AddExp(StatusCalculate.SurplusExp(levelUpEffectUnit));
		if(levelUpEffectUnit.Level >= levelUpEffectUnit.MaxLevel) {
			return 0;
		}
		
		return StatusCalculate.SurplusMaxExp(levelUpEffectUnit);
	}
	
	public void enhanceDialog() {
		
		pot.UsrUnitData after_unit;
		
		// Tutorial path: a level-5 unit built from master unit 23000500 is shown as the result.
		if(!ui_root.instance.checkTutorial_enhance) {
			CharaParameter charaParam = new CharaParameter();
            pot.MstUnitData mstUnit = pot.MstData.GetUnit(23000500);  // ドール
			charaParam = new CharaParameter(mstUnit, 5);
			after_unit = new pot.UsrUnitData(charaParam, 5, 0);
		} else {
			after_unit = serverResultData.AfterUnitData;
		}
		
		if(doll_result_dialog == null) {
			
			// Created on the first frame, six units above this object's origin.
			doll_result_dialog = DollResultDialog.show(dollResultDialogPrefab, baseUnit_Fix, after_unit);
			doll_result_dialog.transform.parent = gameObject.transform;
			doll_result_dialog.transform.localPosition = new Vector3(0, 6, 0);
			
			if(!ui_root.instance.checkTutorial_enhance) {
				// Sets the flag that tutorial step2 waits for.
				root.isTutorialTap = true;
			}
        } else {
            if(doll_result_dialog.isEnd) {
				
				// ok stores the repeat-enhance state and the after unit in ui_dollmenu_enhance's
				// static fields; cansel clears the repeat state; other results do neither.
				switch(doll_result_dialog.result) {
				case DollResultDialog.eResult.ok:
					RuntimeData.OkStlengthenRepeat(pot.UsrData.EnhanceResult.AfterUnitData.UnitID);
					
					ui_dollmenu_enhance.temp_BaseUnit = pot.UsrData.EnhanceResult.AfterUnitData;
					ui_dollmenu_enhance.init_phase = ui_dollmenu_enhance.ePhase.stay_change;
					break;
				
				case DollResultDialog.eResult.cansel:
					RuntimeData.NotStlengthenRepeat();
					break;
				}
				
				doll_result_dialog.destroy();
                doll_result_dialog = null;
                enhance_phase = EnhancePhase.end;
			}
		}
	}
	
	public void enhanceEnd() {
		
		// During the tutorial this phase waits; Tutorial3_ChangeStep7 leaves the screen.
		if(!ui_root.instance.checkTutorial_enhance) {
			return;
		}
		
		fadeToEnd("ui_dollmenu_enhance", "ui_home");
	}
	
	/// <summary>
	/// Outside the tutorial, a tap leaves the screen and true is returned.
	/// </summary>
	private bool NextLog() {
		
		if(!ui_root.instance.checkTutorial_enhance) {
			return false;
		}
		
		Calrivio.peripheral.Touch touchPad = Calrivio.peripheral.Touch.Instance;
		
		if(touchPad.isTaped(0)) {
			fadeToEnd("ui_dollmenu_enhance", "ui_home");
			return true;
		}
		
		return false;
	}

    /// <summary>
    /// Each step runs its init on the tutorial scene and saves the step number to
    /// LocalSettings.TutorialSubStep.
    /// </summary>
    private Tutorial3Phase    TutorialStep3
    {
        set
        {
            tutorialStep3 = value;
            switch(tutorialStep3)
            {
            case Tutorial3Phase._none: break;
            // Registers this screen on newtutorial_3_6 before opening that menu.
            case Tutorial3Phase.step1: isTutorial_3 = true;  newtutorial_3_6.DollEnhance_Result = this; root.showMenu("newtutorial_3_6"); break;
            case Tutorial3Phase.step2: tutorial_scene_3_6.Step2Init(); break;
            case Tutorial3Phase.step3: tutorial_scene_3_6.Step3Init(); break;
            case Tutorial3Phase.step4: tutorial_scene_3_6.Step4Init(); break;
            case Tutorial3Phase.step5: tutorial_scene_3_6.Step5Init(); break;
            case Tutorial3Phase.step6: tutorial_scene_3_6.Step6Init(); break;
            case Tutorial3Phase.step7: tutorial_scene_3_6.Step7Init(); break;
            }
            pot.UsrData.LocalSettings.TutorialSubStep = (int)value;
        }
    }
    private void TutorialUpdate_3()
    {
        // The tutorial scene updates before the step's own function.
        if(tutorialStep3 != Tutorial3Phase._none)
        {
            if(tutorial_scene_3_6 != null){ tutorial_scene_3_6.doUpdate(); }
        }
        switch(tutorialStep3)
        {
        case Tutorial3Phase._none: break;
        case Tutorial3Phase.step1: Tutorial3_FunctionStep1(); break;
        case Tutorial3Phase.step2: Tutorial3_FunctionStep2(); break;
        case Tutorial3Phase.step3: Tutorial3_FunctionStep3(); break;
        case Tutorial3Phase.step4: Tutorial3_FunctionStep4(); break;
        case Tutorial3Phase.step5: Tutorial3_FunctionStep5(); break;
        case Tutorial3Phase.step6: Tutorial3_FunctionStep6(); break;
        case Tutorial3Phase.step7: Tutorial3_FunctionStep7(); break;
        }
    }
    void Tutorial3_FunctionStep1()
    {
		// Calls StepAdd every frame of step1 once the scene exists.
		if(tutorial_scene_3_6 != null) {
        tutorial_scene_3_6.StepAdd();
		}
    }
    void Tutorial3_FunctionStep2()
    {
        // Waits for the tap flag set in enhanceDialog.
        if (root.isTutorialTap)
        {
            root.isTutorialTap = false;

            tutorial_scene_3_6.StepAdd();
        }
    }
    void Tutorial3_FunctionStep3()
    {
        // Advances after 1.7 seconds counted from Tutorial3_ChangeStep3.
        if (tutorial_wait >= 1.7f)
        {
            tutorial_scene_3_6.StepAdd();
        }
        else
        {
            tutorial_wait += Time.deltaTime;
        }
    }
    void Tutorial3_FunctionStep4()
    {
    }
    void Tutorial3_FunctionStep5()
    {
    }
    void Tutorial3_FunctionStep6()
    {
    }
    void Tutorial3_FunctionStep7()
    {
    }

    /// <summary>
    /// The tutorial scene drives step changes through this method; step1 needs no change.
    /// </summary>
    public void Tutorial3_FunctionChangeStep(newtutorial_3_6.TutorialPhase step)
    {
        switch (step)
        {
        case newtutorial_3_6.TutorialPhase.step1: Tutorial3_ChangeStep1(); break;
        case newtutorial_3_6.TutorialPhase.step2: Tutorial3_ChangeStep2(); break;
        case newtutorial_3_6.TutorialPhase.step3: Tutorial3_ChangeStep3(); break;
        case newtutorial_3_6.TutorialPhase.step4: Tutorial3_ChangeStep4(); break;
        case newtutorial_3_6.TutorialPhase.step5: Tutorial3_ChangeStep5(); break;
        case newtutorial_3_6.TutorialPhase.step6: Tutorial3_ChangeStep6(); break;
        case newtutorial_3_6.TutorialPhase.step7: Tutorial3_ChangeStep7(); break;
        default: break;
        }
    }
    public void Tutorial3_ChangeStep1()
    {
    }

    public void Tutorial3_ChangeStep2()
    {
        TutorialStep3 = Tutorial3Phase.step2;
    }
    public void Tutorial3_ChangeStep3()
    {
        TutorialStep3 = Tutorial3Phase.step3;
        tutorial_wait = 0f;
    }
    public void Tutorial3_ChangeStep4()
    {
        TutorialStep3 = Tutorial3Phase.step4;
    }
    public void Tutorial3_ChangeStep5()
    {
        TutorialStep3 = Tutorial3Phase.step5;
    }
    public void Tutorial3_ChangeStep6()
    {
        TutorialStep3 = Tutorial3Phase.step6;
    }
    public void Tutorial3_ChangeStep7()
    {
        TutorialStep3 = Tutorial3Phase.step7;
        // isTutorial_3 is cleared before SelfDestroy, so TutorialUpdate_3 stops touching the
        // scene.
        isTutorial_3 = false;
        tutorial_scene_3_6.SelfDestroy();
        ui_root.instance.checkIsTutorial = false;
        ui_root.instance.checkTutorial_enhance = true;
        // Saves the flag as 1, so the tutorial path is skipped on later visits.
        PlayerPrefs.SetInt("checkTutorial_enhance", 1);
        PlayerPrefs.Save();
        ui_root.instance.checkTutorial_enhance_now = false;
        fadeToEnd("ui_home");
    }

}
