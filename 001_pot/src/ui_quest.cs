/*
 * Runs the quest-selection scene. onLoad queues the quest and map-select bundles and the leader
 * unit, then loads them all in one coroutine. onLoading waits for that load, and onRequesting
 * waits for the player-status request sent by onRequest. onInit clamps the saved quest position,
 * builds the quest prefab and starts a tutorial when LocalSettings asks for one. A tap on a map
 * comes back through adv_onTapedEvent, which creates the quest game and moves to friend selection.
 * Two tutorial state machines, driven from onUpdate, share tutorial_wait and write their current
 * step into LocalSettings.TutorialSubStep.
 */
using UnityEngine;

using pot.CommonParameter;

/// <summary>
/// Scene component; the GameObject fields marked SerializeField are set in the inspector, and the
/// tutorial steps are driven from the static tutorial scene references below.
/// </summary>
public class ui_quest : SceneBase
{
    //↓executeUI用
    /// <summary>プレハブ指定(クエスト画面の仕様を１プレハブにする)</summary>
    [SerializeField]	
    private GameObject uiQuestPrefabObject = null;

    /// <summary>
    /// Prefab given to DollSurplusCheck in onInit, which fills doll_surplus_dialog through its out
    /// parameter.
    /// </summary>
    [SerializeField]
    private GameObject dollSurplusDialogPrefab = null;

    /// <summary>
    /// Hidden together with the quest prefab when tutorial 1 starts and again at its step4.
    /// </summary>
    [SerializeField]
    private GameObject questBackGroundPicture = null;
    //↑

    [SerializeField]
    private GameObject skipObject = null;
    /// <summary>
    /// Non-null only while the skip confirmation is open. Tutorial1_gotoGacha creates it, and
    /// TutorialUpdate_1 reads its result, destroys it and sets it back to null.
    /// </summary>
    private CommonDialog skip_dialog = null;
    /// <summary>
    /// True while the skip dialog is open. TutorialUpdate_1 stops calling
    /// tutorial_scene_1_1.doUpdate until the dialog is answered.
    /// </summary>
    private bool skipFlag = false;

    //↓executeUI用
    private UiQuestPrefab ui_quest_prefab = null;

    /// <summary>
    /// Filled by DollSurplusCheck in onInit and handed to DollSurplusDialogUpdate on every
    /// onUpdate.
    /// </summary>
    private DollSurplusDialog doll_surplus_dialog = null;
    //↑

    #region  // old tutorial
    [SerializeField]
    private GameObject tutorial_questPicture = null;

    /// <summary>
    /// Shown and positioned only on the TutorialStep 3 path of onInit, together with
    /// tutorial_questPicture.
    /// </summary>
    [SerializeField]
    private GameObject tutorial_finger = null;

    private CommonDialog finger_dialog = null;

    /// <summary>
    /// Stays -1 until onLoad stores the leader's master id. That id loads the unit and is passed on
    /// to UiQuestPrefab.show.
    /// </summary>
    private int supportMstId = -1;
    #endregion

    #region tutorial
    /// <summary>
    /// The values must keep the same numbers as newtutorial_1_1.TutorialPhase, because
    /// tutorial_step_nextStep casts one enum to the other. _none is 0 and each stepN is N, so the
    /// TutorialSubStep value 32 checked in adv_onTapedEvent is step32.
    /// </summary>
    public enum Tutorial1Phase
    {
        _none = 0,
        step1,
        step2,
        step3,
        step4,
        step5,
        step6,
        step7,
        step8,
        step9,
        step10,
        step11,
        step12,
        step13,
        step14,
        step15,
        step16,
        step17,
        step18,
        step19,
        step20,
        step21,
        step22,
        step23,
        step24,
        step25,
        step26,
        step27,
        step28,
        step29,
        step30,
        step31,
        step32,
        step33,
    }

    /// <summary>
    /// Same numbering rule as Tutorial1Phase: stepN is N, so adv_onTapedEvent's check for
    /// TutorialSubStep 5 means step5.
    /// </summary>
    public enum Tutorial4Phase
    {
        _none = 0,
        step1,
        step2,
        step3,
        step4,
        step5,
        step6
    }

    //---- Tutorial -----
    private bool isTutorial_1;
    /// <summary>
    /// Written only through the TutorialStep1 setter, so that each change also runs the step's Init
    /// and is saved.
    /// </summary>
    private Tutorial1Phase tutorialStep1;
    /// <summary>
    /// Seconds gathered from Time.deltaTime by the timed step functions and by stepChangeTimeSet.
    /// Both tutorials share it. Most ChangeStep methods set it back to 0, but the stay-mode entries
    /// keep the value already counted.
    /// </summary>
    private float tutorial_wait = 0.0f;

    /// <summary>
    /// Static and not assigned in this class. The step1 path shows the newtutorial_1_1 menu first,
    /// and steps 2 to 25 call this field with no null check, so it has to be set before step2.
    /// </summary>
    public static newtutorial_1_1 tutorial_scene_1_1;

    /// <summary>
    /// Set by the Tutorial4 step1 setter; while true (and isTutorial_1 is false), onUpdate runs
    /// TutorialUpdate_4 every frame.
    /// </summary>
    private bool isTutorial_4;
    private Tutorial4Phase tutorialStep4;
    /// <summary>
    /// Static and set from outside. Apart from the step1 function and TutorialUpdate_4's guard, the
    /// tutorial 4 steps call it with no null check.
    /// </summary>
    public static newtutorial_4_3 tutorial_scene_4_3;
    //------------------
    #endregion

    private Tutorial1Phase TutorialStep1
    {
        // Setting a step first runs that step's Init on tutorial_scene_1_1 and then saves the
        // number. Steps 26 to 33 have no case, so setting them only stores and saves the value.
        // For example, step4 calls Step4Init, hides the quest prefab and background, and writes 4
        // to TutorialSubStep.
        set
        {
            tutorialStep1 = value;

            switch (tutorialStep1)
            {
                case Tutorial1Phase.step1:
                    // Turns on per-frame TutorialUpdate_1 and registers this scene as
                    // newtutorial_1_1's callback target before its menu is shown.
                    isTutorial_1 = true;
                    newtutorial_1_1.ui_quest = this;
                    root.showMenu("newtutorial_1_1");
                    // Clears both the PlayerPrefs keys and the matching ui_root flags, so the
                    // earlier tutorial checks start over from the first tutorial.
                    this.checkRootDataDelete();
                    this.checkRootDataFlagRemove();
                    root.disableAll();
                    break;

                case Tutorial1Phase.step2:
                    //キャラリストチュートリアル
                    tutorial_scene_1_1.Step2Init(pot.UsrData.LocalSettings.TutorialFirst);
                    break;

                case Tutorial1Phase.step3:
                    //クエスト選択チュートリアル
                    tutorial_scene_1_1.Step3Init();
                    break;

                case Tutorial1Phase.step4:
                    //クエストチュートリアル
                    tutorial_scene_1_1.Step4Init();
                    ui_quest_prefab.gameObject.SetActive(false);
                    this.questBackGroundPicture.SetActive(false);
                    break;

                case Tutorial1Phase.step5:
                    //フレンド選択チュートリアル
                    tutorial_scene_1_1.Step5Init();
                    break;

                case Tutorial1Phase.step6:
                    //バトル説明チュートリアル
                    tutorial_scene_1_1.Step6Init();
                    break;

                case Tutorial1Phase.step7:
                    //敵に当たった時のチュートリアル
                    tutorial_scene_1_1.Step7Init();
                    break;

                case Tutorial1Phase.step8:
                    //敵を倒した時のチュートリアル
                    tutorial_scene_1_1.Step8Init();
                    break;

                case Tutorial1Phase.step9:
                    tutorial_scene_1_1.Step9Init();
                    break;

                case Tutorial1Phase.step10:
                    tutorial_scene_1_1.Step10Init();
                    break;

                case Tutorial1Phase.step11:
                    tutorial_scene_1_1.Step11Init();
                    break;

                case Tutorial1Phase.step12:
                    tutorial_scene_1_1.Step12Init();
                    break;

                case Tutorial1Phase.step13:
                    tutorial_scene_1_1.Step13Init();
                    break;

                case Tutorial1Phase.step14:
                    tutorial_scene_1_1.Step14Init();
                    break;

                case Tutorial1Phase.step15:
                    tutorial_scene_1_1.Step15Init();
                    break;

                case Tutorial1Phase.step16:
                    tutorial_scene_1_1.Step16Init();
                    break;

                case Tutorial1Phase.step17:
                    tutorial_scene_1_1.Step17Init();
                    break;

                case Tutorial1Phase.step18:
                    tutorial_scene_1_1.Step18Init();
                    break;

                case Tutorial1Phase.step19:
                    tutorial_scene_1_1.Step19Init();
                    break;

                case Tutorial1Phase.step20:
                    tutorial_scene_1_1.Step20Init();
                    break;

                case Tutorial1Phase.step21:
                    tutorial_scene_1_1.Step21Init();
                    break;

                case Tutorial1Phase.step22:
                    tutorial_scene_1_1.Step22Init();
                    break;

                case Tutorial1Phase.step23:
                    tutorial_scene_1_1.Step23Init();
                    break;

                case Tutorial1Phase.step24:
                    tutorial_scene_1_1.Step24Init();
                    break;

                case Tutorial1Phase.step25:
                    tutorial_scene_1_1.Step25Init();
                    break;
            }

            // Saved as an int after the Init has run. Because stepN equals N, the number saved is
            // the step number itself.
            pot.UsrData.LocalSettings.TutorialSubStep = (int)value;
        }
    }
    /// <summary>
    /// Works like TutorialStep1: it runs the Init for the new step on tutorial_scene_4_3, and step1
    /// also sets isTutorial_4 and shows the newtutorial_4_3 menu. The number is then saved to
    /// TutorialSubStep.
    /// </summary>
    private Tutorial4Phase TutorialStep4
    {
        set
        {
            tutorialStep4 = value;

            switch (tutorialStep4)
            {
                case Tutorial4Phase.step1:
                    isTutorial_4 = true;
                    newtutorial_4_3.ui_quest = this;
                    root.showMenu("newtutorial_4_3");
                    root.disableAll();
                    break;

                case Tutorial4Phase.step2:
                    //マップ選択チュートリアル
                    tutorial_scene_4_3.Step2Init();
                    break;

                case Tutorial4Phase.step3:
                    //クエストチュートリアル
                    tutorial_scene_4_3.Step3Init();
                    break;

                case Tutorial4Phase.step4:
                    //フレンド選択チュートリアル
                    tutorial_scene_4_3.Step4Init();
                    break;

                case Tutorial4Phase.step5:
                    //バトル説明チュートリアル
                    tutorial_scene_4_3.Step5Init();
                    break;
                case Tutorial4Phase.step6:
                    //バトル説明チュートリアル
                    tutorial_scene_4_3.Step6Init();
                    break;

            }

            pot.UsrData.LocalSettings.TutorialSubStep = (int)value;
        }
    }

	
	/// <summary>
	/// Static, so it keeps its value between scene instances. setOpenSheet writes it, onInit clamps
	/// it and copies it into quest_sheet_id, and onBackTaped refuses to leave while it equals 30.
	/// </summary>
	static private int open_sheet = -1;
	/// <summary>
	/// The sheet whose stages and maps onInit clamps and shows; getOpenSheet returns this value,
	/// not open_sheet.
	/// </summary>
	static private int quest_sheet_id = 1;
	
	
	//クエスト画面が開く時
	static public void setOpenSheet(int sheet_id){
		// Only stores the value; the lower bound of 1 is applied later in onInit.
		open_sheet = sheet_id;}
	
	
	//クエスト画面が持ち続けるシート番号
	static public int getOpenSheet(){ return quest_sheet_id;}
	

	//なんのチェックもしてません
	static public void setSelect(int r_map_id){
		
		int select_sheet_id = pot.MstData.ReferenceMapIdConvertSheetNumber(r_map_id);	//リファレンスIDをシート、ステージ、マップに分解
		int select_map = pot.MstData.ReferenceMapIdConvertMapNumber(r_map_id);
		int select_stage = pot.MstData.ReferenceMapIdConvertStageNumber(r_map_id);

		// Saves the decomposed position as the last played quest, in the order sheet, stage, map,
		// so later visits can restore the cursor. adv_onTapedEvent calls this after creating the
		// quest game.
		pot.UsrData.LocalSettings.LibraryQuestPlayData.SaveLastQuest(select_sheet_id, select_stage, select_map);
	}


    //---- Tutorial -----
    #region tutorial
    public void checkRootDataDelete()
    {
        // Removes the stored tutorial-check keys. checkRootDataFlagRemove resets the in-memory
        // copies on ui_root, and tutorial 1 step1 calls both methods.
        PlayerPrefs.DeleteKey("checkTutorial_quest");
        PlayerPrefs.DeleteKey("checkTutorial_party");
        PlayerPrefs.DeleteKey("checkTutorial_rebirth");
        PlayerPrefs.DeleteKey("checkTutorial_enhance");
        PlayerPrefs.DeleteKey("checkTutorial_quest_2_clear");
    }

    public void checkRootDataFlagRemove()
    {
        // Clears every checkTutorial flag on the ui_root singleton; checkIsTutorial is left as it
        // is.
        ui_root.instance.checkTutorial_enhance = false;
        ui_root.instance.checkTutorial_quest = false;
        ui_root.instance.checkTutorial_quest_2 = false;
        ui_root.instance.checkTutorial_quest_2_clear = false;
        ui_root.instance.checkTutorial_rebirth = false;
        ui_root.instance.checkTutorial_party = false;
    }
    #endregion
    //------------------


    public override void dispose(){
		
	    // Writes LocalSettings to storage, which keeps the TutorialSubStep and last-quest values
	    // changed while this scene was open.
	    pot.UsrData.saveLocalSettings();
	
	}
	
	/// <summary>
	/// Only queues requests and starts one coroutine for all of them, then returns true at once.
	/// Completion is checked by onLoading polling RuntimeData.isLoading.
	/// </summary>
	protected override bool onLoad(){
		
		RuntimeData.requestLoadBundle("quest", null);
		RuntimeData.requestLoadBundle("mapSelect", null);
		
		//サポートユニットがクエスト開始前にロードされないように、ロードタイミングを遅らせた
		supportMstId = CommonFunction.LeaderCharaLoad();	//リーダーキャラ読み込み
		// Loads the leader's unit data now, so that it is in memory when the quest prefab receives
		// supportMstId.
		RuntimeData.requestLoadUnit(pot.MstData.LibraryUnit.Get(supportMstId), null);
		
		StartCoroutine(RuntimeData.loadResource());
		
		return true;
	}
	
	protected override bool onLoading(){

        // Returns true only once the coroutine started in onLoad has cleared
        // RuntimeData.isLoading.
        return !RuntimeData.isLoading;
	}
	
	
	protected override bool onRequest(){
		
        // Sent with null callbacks, so the result is not seen here; onRequesting waits until
        // ApiService is no longer busy.
        pot.UsrData.loadPlayerStatus(null, null);				//ここでプレイヤーステータスを上書き

		return base.onRequest();
	}
	
	/// <summary>
	/// Returns false while a request such as the status reload from onRequest is still running.
	/// </summary>
	protected override bool onRequesting(){return !ApiService.isBusy;}
	
	/// <summary>
	/// Steps run in this order: fix the sheet, set the battle return target, create a default quest
	/// game, show the bars and BGM, clamp the saved stage and map, build the quest prefab, then
	/// start any tutorial. The prefab has to exist before the tutorial branch, which hides it.
	/// </summary>
	protected override bool onInit(){
		
		// open_sheet is set to 1 just before the clamp, so the check below leaves it at 1 and
		// quest_sheet_id becomes 1 on every init.
		setOpenSheet(1);
		if(open_sheet < 1){	//主の節
	        open_sheet = 1;
	    }
	    quest_sheet_id = open_sheet;
		
		// Stores this scene's GameObject name on root as the scene to go back to after battle.
		root.sceneBattleReturn=base.gameObject.name;	//戻る
		
        // Sets up a default quest game straight away; adv_onTapedEvent replaces it with the chosen
        // map's stage and map ids.
        pot.UsrData.createQuestGame(pot.MstData.DefaultReferenceMapID,
                                     1,
                                     101);
		
        headerBar.onInit();
		headerBar.show();
		
		commonButtons.show( global::commonButtons.eState.quest_stage );
		
		telopBar.hide();
		shortcutBar.show();
		
	    //サウンドだよーん
	    root.BGM("62_Stage_Select");		//クエスト画面BGM
	    	
	    //--- 2012/10/10 v1.48: 解放更新すると巻き戻っちゃう問題
	    if (pot.UsrData.Status.QuestAdvance.GetAdvanceStageNumber(quest_sheet_id) <= pot.UsrData.LocalSettings.LibraryQuestPlayData.GetLastStageNumber(quest_sheet_id) ) {
	        // Reached when the unlocked stage is at or below the saved last stage, so the saved
	        // stage is pulled back to the unlocked one. For example, unlocked 5 and saved 7
	        // becomes 5. The map is clamped the same way, but only inside this branch.
	        pot.UsrData.LocalSettings.LibraryQuestPlayData.SaveLastStage(quest_sheet_id, pot.UsrData.Status.QuestAdvance.GetAdvanceStageNumber(quest_sheet_id));

	        if (pot.UsrData.Status.QuestAdvance.GetAdvanceMapNumber(quest_sheet_id) <= pot.UsrData.LocalSettings.LibraryQuestPlayData.GetLastMapNumber(quest_sheet_id) ) {
	            pot.UsrData.LocalSettings.LibraryQuestPlayData.SaveLastMap(quest_sheet_id, pot.UsrData.Status.QuestAdvance.GetAdvanceMapNumber(quest_sheet_id));
	        }
	    }

        #region クエスト画面を初めてクリックした時
        //p1_03の数字のとこ。n_p1_03とかは０が入ってるとまずい

        //----- クエスト一番最初はこれしか解放されてないよ
        int CONST_opnStageId = 20;
        // Caps the saved stage at 20. For example, a saved 25 becomes 20, and the last map becomes
        // that stage's MapCount, so the cursor lands on stage 20's final map. If no stage data is
        // found, the saved map is left unchanged.
        if (CONST_opnStageId < pot.UsrData.LocalSettings.LibraryQuestPlayData.GetLastStageNumber(quest_sheet_id))
        {
            pot.UsrData.LocalSettings.LibraryQuestPlayData.SaveLastStage(quest_sheet_id, CONST_opnStageId);

            pot.StageGroupData stageData = pot.MstData.LibraryStageManagementData.getStageData(quest_sheet_id, pot.UsrData.LocalSettings.LibraryQuestPlayData.GetLastStageNumber(quest_sheet_id));
            if (stageData != null)
            {
                pot.UsrData.LocalSettings.LibraryQuestPlayData.SaveLastMap(quest_sheet_id, stageData.MapCount);
            }
        }

        #region //--- BM2 M2-204 クエスト解放必要キャラ、BM2 M2-210 ガチャ暗転。仕様変更だよ --//
        pot.UsrData.Status.QuestAdvance.CheckAdvanceStage(quest_sheet_id, 1, CONST_opnStageId);
        #endregion
        #endregion

	    //ui_questのインスタンスを作る。そのまま表示したい時はisInstantShowをtrueに、次画面の時はfalseに              //--- この中で引数のシートを分岐して生成してる
        UiQuestPrefab.CreateArgument arg = new UiQuestPrefab.CreateArgument(quest_sheet_id);

        //-----
        if (root.getUiQuestFlag())
        {
            //--- v1.66 キーが空で落ちる現象 ---//
            arg.sheet_id = 1;
            // While root's UiQuest flag is set, the prefab argument is forced to sheet 1, stage 1,
            // map 1 and a fixed reference map id, whatever was saved. onUpdate keeps fading back
            // to this scene while that flag stays set.
            arg.noLockStage = 1;
            arg.open_stage_number = 1;
            arg.open_map_number = 1;
            arg.adv_r_map_id = 1000101;
            //------------------
        }
        //-----

	    ui_quest_prefab = UiQuestPrefab.show(uiQuestPrefabObject, arg,
                                            supportMstId, 
                                            adv_onTapedEvent,
                                            false,
                                            null);

        // Parents the created prefab under this scene object, so it goes away together with the
        // scene.
        ui_quest_prefab.transform.parent = this.transform;

        // The dialog reference comes back through the out parameter, and onUpdate drives it on
        // every frame.
        DollSurplusCheck(dollSurplusDialogPrefab, out doll_surplus_dialog);



        //-----
        if (ui_quest_prefab.gameObject.activeSelf == false)
        {
            ui_quest_prefab.gameObject.SetActive(true);
        }

        if (this.questBackGroundPicture.activeSelf == false)
        {
            ui_quest_prefab.gameObject.SetActive(true);
        }
        //-----

        //---- Tutorial -----
        if (pot.UsrData.LocalSettings.isTutorial)
        {
            // During any tutorial only the title of the common buttons is shown, and onUpdate also
            // hides the back button every frame.
            commonButtons.showTitleOnly(global::commonButtons.eState.quest_stage);

            //ストーリーチュートリアル
            if (pot.UsrData.LocalSettings.TutorialStep == 1)
            {
                //初チュートリアル処理
                //最初のページ
                ui_quest_prefab.gameObject.SetActive(false);
                // Tutorial 1 starts with the quest list and background hidden. The step1 setter
                // then sets isTutorial_1, shows the tutorial menu and resets the earlier checks.
                this.questBackGroundPicture.SetActive(false);
                TutorialStep1 = ui_quest.Tutorial1Phase.step1;
            }
            //イベントチュートリアル
            else if (pot.UsrData.LocalSettings.TutorialStep == 4)
            {
                // Event tutorial: step1 sets isTutorial_4 and opens the newtutorial_4_3 menu; the
                // quest prefab stays visible.
                TutorialStep4 = ui_quest.Tutorial4Phase.step1;
            }

            // Cleared for every tutorial step, so the forced stage-1 argument and the onUpdate
            // fade do not repeat during the tutorial.
            root.setUiQuestFlag(false);

            // Checked separately from the 1 and 4 branches. With TutorialStep 3, neither state
            // machine starts; instead the old picture and finger are shown at fixed local
            // positions over a hidden quest list.
            if (pot.UsrData.LocalSettings.TutorialStep == 3)
            {
                // 育成強化チュートリアルの処理
                pot.UsrData.LocalSettings.TutorialStep = 3;
                pot.UsrData.LocalSettings.TutorialStep2 = 1;
                pot.UsrData.LocalSettings.TutorialSubStep = 7;
                ui_quest_prefab.gameObject.SetActive(false);
                this.tutorial_questPicture.SetActive(true);
                this.tutorial_questPicture.transform.localPosition = new Vector3(0, 0, -30);
                this.tutorial_finger.SetActive(true);
                this.tutorial_finger.transform.localPosition = new Vector3(-30, -16, -41);

                // Sets ui_root.checkIsTutorial to false and checkTutorial_quest to true, the flags
                // adv_onTapedEvent reads when it picks its tutorial or normal branch.
                ui_root.instance.checkIsTutorial = false;
                ui_root.instance.checkTutorial_quest = true;
            }
        }
        //------------------

        
        return true;
    }
    
    /// <summary>
    /// At most one tutorial machine runs per frame, and tutorial 1 takes priority if both flags are
    /// set. The prefab and surplus dialog updates always run at the end.
    /// </summary>
    protected override bool onUpdate(){
		//---- Tutorial -----
		if (isTutorial_1)
        {
			TutorialUpdate_1();
		}
		else if (isTutorial_4)
        {
			TutorialUpdate_4();
		}

        if (pot.UsrData.LocalSettings.isTutorial)
        {
            // Hidden again on every frame while a tutorial is active, so the player cannot leave
            // this scene.
            this.commonButtons.backButton.gameObject.SetActive(false);
        }
        //------------------

        if (root.getUiQuestFlag())
        {
            // While root's UiQuest flag stays set, a fade to this same scene is requested on every
            // frame.
            fadeToEnd2("ui_quest");
        }
		

	    //--- update ---//
	    ui_quest_prefab.onUpdate();
        DollSurplusDialogUpdate(doll_surplus_dialog);
	    //--------------//
		
		return true;
	}
    
    /// <summary>
    /// Ignored during any tutorial and while open_sheet is 30; otherwise it fades to the home
    /// scene. Since onInit sets open_sheet to 1, the value 30 only applies if setOpenSheet(30) is
    /// called after init.
    /// </summary>
    public override void  onBackTaped(){
        if (pot.UsrData.LocalSettings.isTutorial)
        {
            return;
        }
		if(open_sheet == 30) return;
		fadeToEnd("ui_home");
	}

    /// <summary>
    /// Callback given to UiQuestPrefab.show and called with the tapped reference map id. During
    /// tutorial 1, taps are accepted only at sub-step 32; during tutorial 4, only at sub-step 5. A
    /// tutorial with neither flag set lets the tap through.
    /// </summary>
    private void adv_onTapedEvent(int r_map_id)
    {
        //---- Tutorial -----
        if (pot.UsrData.LocalSettings.isTutorial)
        {
            if (isTutorial_1)
            {
                if (pot.UsrData.LocalSettings.TutorialSubStep != 32)
                {
                    return;
                }
            }
            else if (isTutorial_4 && pot.UsrData.LocalSettings.TutorialSubStep != 5)
            {
                return;
            }
        }
        //------------------

        int select_sheet_id = pot.MstData.ReferenceMapIdConvertSheetNumber(r_map_id);
        int select_map = pot.MstData.ReferenceMapIdConvertMapNumber(r_map_id);
        int select_stage = pot.MstData.ReferenceMapIdConvertStageNumber(r_map_id);

        // The sheet and stage locate the stage group; if there is none, the tap is ignored and no
        // scene change happens.
        pot.StageGroupData stageData = pot.MstData.LibraryStageManagementData.getStageData(select_sheet_id, select_stage);
        if (stageData == null)
        {
            return;
        }

        // Tutorial path: no quest game is created for the tapped map. Tutorial 4 is stopped, the
        // server step is set to 4,1 and TutorialStep2 to 4, then the scene moves to friend
        // selection with the default game from onInit.
        if (ui_root.instance.checkIsTutorial && !ui_root.instance.checkTutorial_quest_2)
        {
            isTutorial_4 = false;
            pot.UsrData.tutolialStep(4, 1);
            pot.UsrData.LocalSettings.TutorialStep2 = 4;
            fadeToEnd("ui_quest_friend_select");
        }
        else
        {
            // Map numbers start at 1, so map 3 reads Data[2]. A map number past the stage's Data
            // length would index out of range here.
            pot.UsrData.createQuestGame(r_map_id, stageData.Data[select_map - 1].StageId, stageData.Data[select_map - 1].MapId);
            // Saved only after the quest game is created, so the last-quest record matches the
            // game that starts next.
            setSelect(r_map_id);
            fadeToEnd("ui_quest_friend_select");
        }
    }
    //---------------------

    #region tutorial
    private void TutorialUpdate_1()
    {
        // The tutorial scene's own update is paused while the skip dialog is open, but the step
        // functions below still count their waits.
        if (tutorialStep1 != Tutorial1Phase._none && tutorial_scene_1_1 != null && !this.skipFlag)
        {
            tutorial_scene_1_1.doUpdate();
        }

        // Each case runs that step's per-frame function; step17 calls stepChangeTimeSet(1.0f)
        // directly instead of its empty function.
        switch (tutorialStep1)
        {
            case Tutorial1Phase._none:
                break;

            case Tutorial1Phase.step1:
                Tutorial1_FunctionStep1();
                break;

            case Tutorial1Phase.step2:
                Tutorial1_FunctionStep2();
                break;

            case Tutorial1Phase.step3:
                Tutorial1_FunctionStep3();
                break;

            case Tutorial1Phase.step4:
                Tutorial1_FunctionStep4();
                break;

            case Tutorial1Phase.step5:
                Tutorial1_FunctionStep5();
                break;

            case Tutorial1Phase.step6:
                Tutorial1_FunctionStep6();
                break;

            case Tutorial1Phase.step7:
                Tutorial1_FunctionStep7();
                break;

            case Tutorial1Phase.step8:
                Tutorial1_FunctionStep8();
                break;

            case Tutorial1Phase.step9:
                Tutorial1_FunctionStep9();
                break;

            case Tutorial1Phase.step10:
                Tutorial1_FunctionStep10();
                break;

            case Tutorial1Phase.step11:
                Tutorial1_FunctionStep11();
                break;

            case Tutorial1Phase.step12:
                Tutorial1_FunctionStep12();
                break;

            case Tutorial1Phase.step13:
                Tutorial1_FunctionStep13();
                break;

            case Tutorial1Phase.step14:
                Tutorial1_FunctionStep14();
                break;

            case Tutorial1Phase.step15:
                Tutorial1_FunctionStep15();
                break;

            case Tutorial1Phase.step16:
                Tutorial1_FunctionStep16();
                break;

            case Tutorial1Phase.step17:
                stepChangeTimeSet(1.0f);
                break;

            case Tutorial1Phase.step18:
                Tutorial1_FunctionStep18();
                break;

            case Tutorial1Phase.step19:
                Tutorial1_FunctionStep19();
                break;

            case Tutorial1Phase.step20:
                Tutorial1_FunctionStep20();
                break;

            case Tutorial1Phase.step21:
                Tutorial1_FunctionStep21();
                break;

            case Tutorial1Phase.step22:
                Tutorial1_FunctionStep22();
                break;

            case Tutorial1Phase.step23:
                Tutorial1_FunctionStep23();
                break;

            case Tutorial1Phase.step24:
                Tutorial1_FunctionStep24();
                break;

            case Tutorial1Phase.step25:
                Tutorial1_FunctionStep25();
                break;
        }

        // Polls the skip dialog once it reports isEnd. Whether the answer is yes or no, the dialog
        // is destroyed, skipFlag is cleared and touch is turned back on for tutorial_scene_1_1.
        if (this.skip_dialog != null)
        {
            if (this.skip_dialog.isEnd == true)
            {
                switch (this.skip_dialog.result)
                {
                    //---- いいえ ----//
                    case CommonDialog.eResult.no:
                        // No keeps the tutorial at its current step.
                        break;

                    //---- はい ----//
                    case CommonDialog.eResult.yes:
                        // Yes stores the SkipTutorial flag, stops tutorial 1, sets the server step
                        // to 6,1 and TutorialStep2 to 1, reloads player status and fades home
                        // before removing the tutorial scene.
                        PlayerPrefs.SetInt("SkipTutorial", 1);
                        this.isTutorial_1 = false;
                        pot.UsrData.tutolialStep2(6, 1);
                        pot.UsrData.LocalSettings.TutorialStep2 = 1;
                        pot.UsrData.loadPlayerStatus(null, null);				//ここでプレイヤーステータスを上書き
                        
                        fadeToEnd("ui_home");
                        tutorial_scene_1_1.SelfDestroy();

                        break;
                }
                //---------------//
                this.skip_dialog.destroy();
                this.skip_dialog = null;
                this.skipFlag = false;
                tutorial_scene_1_1.touchOn();
            }
        }
    }
    
    /// <summary>
    /// Opens at most one confirmation at a time. Touch on the tutorial is turned off and skipFlag
    /// is set until TutorialUpdate_1 handles the answer.
    /// </summary>
    public void Tutorial1_gotoGacha()
    {
        if (this.skip_dialog == null)
        {
            //表示
            this.skip_dialog = CommonDialog.show(this.skipObject);
            
            //タイトル
            this.skip_dialog.title_label.text = "確認";
            //内容
            this.skip_dialog.text_label.text = "チュートリアルをスキップして\nガチャまで行きますか？";
            //親オブジェクト
            this.skip_dialog.transform.parent = this.gameObject.transform;

            tutorial_scene_1_1.touchOff();
            this.skipFlag = true;
        }
    }

    #region tutorial_function
    /// <summary>
    /// Advances on the first frame of step1, with no wait.
    /// </summary>
    private void Tutorial1_FunctionStep1()
    {
        if (tutorial_scene_1_1 != null) tutorial_scene_1_1.StepAdd();
    }

    /// <summary>
    /// Timed step: tutorial_wait grows by deltaTime until it reaches 1.0, and from then StepAdd is
    /// called on every frame until a step change sets the wait back to 0. At 60 frames per second
    /// that is about 60 frames.
    /// </summary>
    private void Tutorial1_FunctionStep2()
    {
        if (this.tutorial_wait >= 1.0f)
        {
            tutorial_scene_1_1.StepAdd();
        }
        else
        {
            this.tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial1_FunctionStep3()
    {
        if (this.tutorial_wait >= 1.0f)
        {
            tutorial_scene_1_1.StepAdd();
        }
        else
        {
            this.tutorial_wait += Time.deltaTime;
        }
    }

    /// <summary>
    /// Same pattern as the others, with a 3 second wait.
    /// </summary>
    private void Tutorial1_FunctionStep4()
    {
        if (this.tutorial_wait >= 3.0f)
        {
            tutorial_scene_1_1.StepAdd();
        }
        else
        {
            this.tutorial_wait += Time.deltaTime;
        }
    }

    /// <summary>
    /// Same pattern as the others, with a 2 second wait.
    /// </summary>
    private void Tutorial1_FunctionStep5()
    {
        if (this.tutorial_wait >= 2.0f)
        {
            tutorial_scene_1_1.StepAdd();
        }
        else
        {
            this.tutorial_wait += Time.deltaTime;
        }
    }

    /// <summary>
    /// No timed advance; step6 stays until the tutorial scene calls a step change.
    /// </summary>
    private void Tutorial1_FunctionStep6()
    {

    }

    private void Tutorial1_FunctionStep7()
    {
        if (this.tutorial_wait >= 1.0f)
        {
            tutorial_scene_1_1.StepAdd();
        }
        else
        {
            this.tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial1_FunctionStep8()
    {
        if (this.tutorial_wait >= 1.0f)
        {
            tutorial_scene_1_1.StepAdd();
        }
        else
        {
            this.tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial1_FunctionStep9()
    {
        if (this.tutorial_wait >= 1.0f)
        {
            tutorial_scene_1_1.StepAdd();
        }
        else
        {
            this.tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial1_FunctionStep10()
    {

    }

    private void Tutorial1_FunctionStep11()
    {
        if (this.tutorial_wait >= 1.0f)
        {
            tutorial_scene_1_1.StepAdd();
        }
        else
        {
            this.tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial1_FunctionStep12()
    {
        if (this.tutorial_wait >= 1.0f)
        {
            tutorial_scene_1_1.StepAdd();
        }
        else
        {
            this.tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial1_FunctionStep13()
    {
        if (this.tutorial_wait >= 1.0f)
        {
            tutorial_scene_1_1.StepAdd();
        }
        else
        {
            this.tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial1_FunctionStep14()
    {

    }

    private void Tutorial1_FunctionStep15()
    {
        if (this.tutorial_wait >= 1.0f)
        {
            tutorial_scene_1_1.StepAdd();
        }
        else
        {
            this.tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial1_FunctionStep16()
    {

    }

    private void Tutorial1_FunctionStep17()
    {

    }

    private void Tutorial1_FunctionStep18()
    {
        stepChangeTimeSet(1.0f);
    }

    private void Tutorial1_FunctionStep19()
    {
        stepChangeTimeSet(1.0f);
    }

    private void Tutorial1_FunctionStep20()
    {
        stepChangeTimeSet(1.0f);
    }

    private void Tutorial1_FunctionStep21()
    {
        stepChangeTimeSet(1.0f);
    }

    private void Tutorial1_FunctionStep22()
    {
        stepChangeTimeSet(1.0f);
    }

    private void Tutorial1_FunctionStep23()
    {
        stepChangeTimeSet(1.0f);
    }

    private void Tutorial1_FunctionStep24()
    {
        stepChangeTimeSet(1.0f);
    }

    private void Tutorial1_FunctionStep25()
    {
    }

    private void Tutorial1_FunctionStep26()
    {
    }

    /// <summary>
    /// Same pattern as the others, with a 0.7 second wait.
    /// </summary>
    private void Tutorial1_FunctionStep27()
    {
        if (this.tutorial_wait >= 0.7f)
        {
            tutorial_scene_1_1.StepAdd();
        }
        else
        {
            this.tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial1_FunctionStep28()
    {
    }

    private void Tutorial1_FunctionStep29()
    {
    }

    private void Tutorial1_FunctionStep30()
    {
    }

    private void Tutorial1_FunctionStep31()
    {
    }

    private void Tutorial1_FunctionStep32()
    {
    }

    private void Tutorial1_FunctionStep33()
    {
    }
    #endregion

    #region tutorial_function_detaile
    /// <summary>
    /// Maps a newtutorial_1_1 phase to the Tutorial1Phase with the same number. nextStep resets the
    /// wait and stayMode keeps it, step1 does nothing, and step25 resets the wait through
    /// Tutorial1_ChangeStep25. For example, step7 becomes Tutorial1Phase.step7 with a wait of 0,
    /// which runs Step7Init. Phases after 25 reach the default case and are ignored.
    /// </summary>
    public void Tutorial1_FunctionChangeStep(newtutorial_1_1.TutorialPhase step)
    {
        switch (step)
        {
            case newtutorial_1_1.TutorialPhase.step1:
                Tutorial1_ChangeStep1();
                break;

            case newtutorial_1_1.TutorialPhase.step2:
            case newtutorial_1_1.TutorialPhase.step3:
            case newtutorial_1_1.TutorialPhase.step4:
            case newtutorial_1_1.TutorialPhase.step5:
                tutorial_step_nextStep(step);
                break;

            case newtutorial_1_1.TutorialPhase.step6:
                tutorial_step_stayMode(step);
                break;

            case newtutorial_1_1.TutorialPhase.step7:
            case newtutorial_1_1.TutorialPhase.step8:
            case newtutorial_1_1.TutorialPhase.step9:
                tutorial_step_nextStep(step);
                break;

            case newtutorial_1_1.TutorialPhase.step10:
                tutorial_step_stayMode(step);
                break;

            case newtutorial_1_1.TutorialPhase.step11:
            case newtutorial_1_1.TutorialPhase.step12:
            case newtutorial_1_1.TutorialPhase.step13:
            case newtutorial_1_1.TutorialPhase.step14:
            case newtutorial_1_1.TutorialPhase.step15:
                tutorial_step_nextStep(step);
                break;

            case newtutorial_1_1.TutorialPhase.step16:
            case newtutorial_1_1.TutorialPhase.step17:
            case newtutorial_1_1.TutorialPhase.step18:
            case newtutorial_1_1.TutorialPhase.step19:
                tutorial_step_nextStep(step);
                break;

            case newtutorial_1_1.TutorialPhase.step20:
            case newtutorial_1_1.TutorialPhase.step21:
                tutorial_step_stayMode(step);
                break;

            case newtutorial_1_1.TutorialPhase.step22:
            case newtutorial_1_1.TutorialPhase.step23:
            case newtutorial_1_1.TutorialPhase.step24:
                tutorial_step_nextStep(step);
                break;

            case newtutorial_1_1.TutorialPhase.step25:
                Tutorial1_ChangeStep25();
                break;

            default:
                break;
        }
    }

    public void tutorial_step_nextStep(newtutorial_1_1.TutorialPhase step)
    {
        // A direct cast of the enum value, which is correct only while both enums use the same
        // number for each step.
        TutorialStep1 = (Tutorial1Phase)step;
        this.tutorial_wait = 0.0f;
    }

    /// <summary>
    /// Keeps the wait already counted. A timed step entered this way, such as step20, counts on
    /// from the value left by the previous step.
    /// </summary>
    public void tutorial_step_stayMode(newtutorial_1_1.TutorialPhase step)
    {
        TutorialStep1 = (Tutorial1Phase)step;
    }

    /// <summary>
    /// Step1 is only entered from onInit, so this entry point does nothing.
    /// </summary>
    public void Tutorial1_ChangeStep1()
    {

    }

    /// <summary>
    /// The public ChangeStep methods set the step directly. Those for steps 6, 13, 16, 21, 24 and
    /// 26 and up keep tutorial_wait; the rest set it to 0.
    /// </summary>
    public void Tutorial1_ChangeStep2()
    {
        TutorialStep1 = Tutorial1Phase.step2;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep3()
    {
        TutorialStep1 = Tutorial1Phase.step3;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep4()
    {
        TutorialStep1 = Tutorial1Phase.step4;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep5()
    {
        TutorialStep1 = Tutorial1Phase.step5;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep6()
    {
        TutorialStep1 = Tutorial1Phase.step6;
    }

    public void Tutorial1_ChangeStep7()
    {
        TutorialStep1 = Tutorial1Phase.step7;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep8()
    {
        TutorialStep1 = Tutorial1Phase.step8;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep9()
    {
        TutorialStep1 = Tutorial1Phase.step9;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep10()
    {
        TutorialStep1 = Tutorial1Phase.step10;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep11()
    {
        TutorialStep1 = Tutorial1Phase.step11;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep12()
    {
        TutorialStep1 = Tutorial1Phase.step12;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep13()
    {
        TutorialStep1 = Tutorial1Phase.step13;
    }

    public void Tutorial1_ChangeStep14()
    {
        TutorialStep1 = Tutorial1Phase.step14;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep15()
    {
        TutorialStep1 = Tutorial1Phase.step15;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep16()
    {
        TutorialStep1 = Tutorial1Phase.step16;
    }

    public void Tutorial1_ChangeStep17()
    {
        TutorialStep1 = Tutorial1Phase.step17;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep18()
    {
        TutorialStep1 = Tutorial1Phase.step18;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep19()
    {
        TutorialStep1 = Tutorial1Phase.step19;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep20()
    {
        TutorialStep1 = Tutorial1Phase.step20;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep21()
    {
        TutorialStep1 = Tutorial1Phase.step21;
    }

    public void Tutorial1_ChangeStep22()
    {
        TutorialStep1 = Tutorial1Phase.step22;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep23()
    {
        TutorialStep1 = Tutorial1Phase.step23;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep24()
    {
        TutorialStep1 = Tutorial1Phase.step24;
    }

    public void Tutorial1_ChangeStep25()
    {
        TutorialStep1 = Tutorial1Phase.step25;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep26()
    {
        TutorialStep1 = Tutorial1Phase.step26;
    }

    public void Tutorial1_ChangeStep27()
    {
        TutorialStep1 = Tutorial1Phase.step27;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial1_ChangeStep28()
    {
        TutorialStep1 = Tutorial1Phase.step28;
    }

    public void Tutorial1_ChangeStep29()
    {
        TutorialStep1 = Tutorial1Phase.step29;
    }

    public void Tutorial1_ChangeStep30()
    {
        TutorialStep1 = Tutorial1Phase.step30;
    }

    public void Tutorial1_ChangeStep31()
    {
        TutorialStep1 = Tutorial1Phase.step31;
    }

    public void Tutorial1_ChangeStep32()
    {
        TutorialStep1 = Tutorial1Phase.step32;
    }

    public void Tutorial1_ChangeStep33()
    {
        TutorialStep1 = Tutorial1Phase.step33;
    }
    #endregion
    #endregion

    #region tutorial
    /// <summary>
    /// Like TutorialUpdate_1, but with no skip-dialog handling, so tutorial_scene_4_3.doUpdate is
    /// never paused here.
    /// </summary>
    private void TutorialUpdate_4()
    {
        if (tutorialStep4 != Tutorial4Phase._none && tutorial_scene_4_3 != null)
        {
            tutorial_scene_4_3.doUpdate();
        }

        switch (tutorialStep4)
        {
            case Tutorial4Phase._none:
                break;

            case Tutorial4Phase.step1:
                Tutorial4_FunctionStep1();
                break;

            case Tutorial4Phase.step2:
                Tutorial4_FunctionStep2();
                break;

            case Tutorial4Phase.step3:
                Tutorial4_FunctionStep3();
                break;

            case Tutorial4Phase.step4:
                Tutorial4_FunctionStep4();
                break;

            case Tutorial4Phase.step5:
                Tutorial4_FunctionStep5();
                break;

            case Tutorial4Phase.step6:
                Tutorial4_FunctionStep6();
                break;
        }
    }

    # region tutorial_function
    /// <summary>
    /// Advances on the first frame of step1, with no wait.
    /// </summary>
    void Tutorial4_FunctionStep1()
    {
        if (tutorial_scene_4_3 != null) tutorial_scene_4_3.StepAdd();
    }

    /// <summary>
    /// Waits 0.7 seconds with the shared tutorial_wait, then calls StepAdd on every frame until the
    /// step changes.
    /// </summary>
    void Tutorial4_FunctionStep2()
    {
        if (this.tutorial_wait >= 0.7f)
        {
            tutorial_scene_4_3.StepAdd();
        }
        else
        {
            this.tutorial_wait += Time.deltaTime;
        }
    }

    /// <summary>
    /// Steps 3 to 6 have no timed advance and wait for Tutorial4_FunctionChangeStep.
    /// </summary>
    void Tutorial4_FunctionStep3()
    {

    }

    void Tutorial4_FunctionStep4()
    {

    }

    void Tutorial4_FunctionStep5()
    {

    }

    void Tutorial4_FunctionStep6()
    {

    }
    #endregion

    #region tutorial_function_detaile
    /// <summary>
    /// Maps each newtutorial_4_3 phase to the Tutorial4 ChangeStep method with the same number;
    /// step1 does nothing, and unknown phases are ignored.
    /// </summary>
    public void Tutorial4_FunctionChangeStep(newtutorial_4_3.TutorialPhase step)
    {
        switch (step)
        {
            case newtutorial_4_3.TutorialPhase.step1:
                Tutorial4_ChangeStep1();
                break;

            case newtutorial_4_3.TutorialPhase.step2:
                Tutorial4_ChangeStep2();
                break;

            case newtutorial_4_3.TutorialPhase.step3:
                Tutorial4_ChangeStep3();
                break;

            case newtutorial_4_3.TutorialPhase.step4:
                Tutorial4_ChangeStep4();
                break;

            case newtutorial_4_3.TutorialPhase.step5:
                Tutorial4_ChangeStep5();
                break;

            case newtutorial_4_3.TutorialPhase.step6:
                Tutorial4_ChangeStep6();
                break;

            default:
                break;
        }
    }



    public void Tutorial4_ChangeStep1()
    {

    }

    /// <summary>
    /// The only Tutorial4 change that resets tutorial_wait, which gives step2's 0.7 second timer a
    /// fresh start.
    /// </summary>
    public void Tutorial4_ChangeStep2()
    {
        TutorialStep4 = Tutorial4Phase.step2;
        this.tutorial_wait = 0.0f;
    }

    public void Tutorial4_ChangeStep3()
    {
        TutorialStep4 = Tutorial4Phase.step3;
    }

    public void Tutorial4_ChangeStep4()
    {
        TutorialStep4 = Tutorial4Phase.step4;
    }

    public void Tutorial4_ChangeStep5()
    {
        TutorialStep4 = Tutorial4Phase.step5;
    }

    public void Tutorial4_ChangeStep6()
    {
        TutorialStep4 = Tutorial4Phase.step6;
    }
    #endregion
    #endregion

    #region 共通メソッド

    /// <summary>
    /// Always advances tutorial_scene_1_1, so only tutorial 1 steps use it. With setTIme 1.0, a
    /// wait of 0.98 plus a 0.033 frame gives 1.013, and StepAdd is called on the next frame.
    /// </summary>
    public void stepChangeTimeSet(float setTIme)
    {
        if (this.tutorial_wait >= setTIme)
        {
            tutorial_scene_1_1.StepAdd();
        }
        else
        {
            this.tutorial_wait += Time.deltaTime;
        }
    }

    public void stepChangeStay()
    {

    }
    #endregion
}
