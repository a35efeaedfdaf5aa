/*
 * Runs the result screen shown after a cleared battle as a state machine. onLoad queues the asset
 * loads and adds the dropped items to the local store, and onInit credits coins, stone and
 * experience to the user data and builds the experience gauge. onUpdate then dispatches on
 * MainPhase: achievement, rank, acquire, an optional first-clear reward, ranking and special unit
 * when present, helper, then end. Each phase walks its own StepPhase sequence in the shared
 * step_phase field, and changing MainPhase restarts that field at init. StayCheck, the StepChange
 * delay, the background slide and the gauge end callback also move step_phase. The end phase picks
 * the next scene by game type, and some tutorial cases hand control to a newtutorial_2_2 menu
 * instead.
 */
using UnityEngine;
using System;
using pot;
using Calrivio;

public class ui_gameClear_result : SceneBase {
    public GameObject levelUpObject;		//--Levelアップ用オブジェクト
    public GameObject friendDialog;
    public GameObject friendApplyDialog;
    public GameObject achievementDialogPrefab;	//休息所エフェクト用プレハブ入れ
    public GameObject achievementStoneGetPrefab;
    public GameObject acquireResultDialogPrefab;	//ドロップ結果エフェクト用プレハブ入れ
    public GameObject rankingResultDialogPrefab;	//ドロップ結果エフェクト用プレハブ入れ
	public GameObject SpecialResultDialogPrefab;	//ドロップ結果エフェクト用プレハブ入れ
    public GameObject rankingUpDialogPrefab;
    [SerializeField]
    private GameObject resultBgRoot;
    [SerializeField]
    private GameObject[]	resultBg;
    [SerializeField]
    private GameObject gameclearObject;
    [SerializeField]
    private GameObject	stageName;
    [SerializeField]
    private GameObject	mapName;
    [SerializeField]
    private GameObject	friendResultPrefab;
    [SerializeField]
    private GameObject acquire_text;
    [SerializeField]
    private GameObject first_clear_acquire_text;
    /// <summary>
    /// wait_timer counts up toward wait_delay (0.5 s) before the stone dialog opens once the
    /// first-clear items finish opening; a tap sets it straight to wait_delay.
    /// </summary>
    private float wait_timer = 0;
    private float wait_delay = 0.5f;

    [SerializeField]
    private GameObject	speechDialogPrefab;
    [SerializeField]
    private CharaSprite dami_chara_sprite;
    /// <summary>
    /// Only one speech bubble is kept: the tutorial dialog kinds destroy the previous one before
    /// showing the next.
    /// </summary>
    private SpeechDialog	speech_dialog = null;


    private bool	isTutorial = false;
    private int		tutorial_map_nubmer = 0;

	private int supportMstId;

    /// <summary>
    /// Static so the TutorialStep2 setter can reach the tutorial scene; setting any step from step2
    /// on requires it to be assigned already.
    /// </summary>
    public static newtutorial_2_2 tutorial_scene_2 = null;


	private eMainPhase		main_phase = eMainPhase.init;
	/// <summary>
	/// Assigning the current phase again is ignored, so step_phase is not reset; a new phase
	/// restarts at StepPhase.init. The switch only shows the first-clear caption for
	/// first_clear_reward, hides it for acquire, and hides back_info when the helper phase begins.
	/// </summary>
	public eMainPhase MainPhase {
		get { return(main_phase); }
		set {
			if( main_phase == value ) return;
			main_phase = value;
			step_phase = StepPhase.init;

			switch( main_phase ) {
			case eMainPhase.achievement:
				break;
            case eMainPhase.first_clear_reward:
                first_clear_acquire_text.SetActive(true);
                break;
            case eMainPhase.acquire:
                first_clear_acquire_text.SetActive(false);
                break;
			case eMainPhase.helper:
                back_info.gameObject.SetActive( false );
				break;
			}
		}
	}

	/// <summary>
	/// Shared by every phase method, the delay handling in onUpdate, StayCheck, the slide update
	/// and the gauge end callback; any of them can overwrite it within the same frame.
	/// </summary>
	private StepPhase		step_phase = StepPhase.init;
	private float			step_timer = 0;
	/// <summary>
	/// Seconds that StepChange holds in StepPhase.delay before next_change_step takes effect.
	/// </summary>
	private float			step_delay = 0.4f;
	private StepPhase		next_change_step = StepPhase.init;
	/// <summary>
	/// Sub-state used only by StepTreasure's chest sequence, kept apart from step_phase.
	/// </summary>
	private AcquireStepPhase	acquire_step_phase;

	[SerializeField]
	private  GetPresent treasureFrame = null;
	[SerializeField]
	private ui_result_Info Info = null;
	[SerializeField]
	private acquirePane		acquirePane = null;
	[SerializeField]
	private acquirePane		acquirePaneFirst = null;
	[SerializeField]
	private Control			backyard = null;
	[SerializeField]
	private Control[]		scrollGuard = null;
	[SerializeField]
	private ui_result_Info	back_info = null;
	/// <summary>
	/// Set by taps on backyard or on any scrollGuard control. With long item lists only this flag,
	/// and not a general tap, closes the item pane; it is cleared whenever a list is entered or
	/// left, so an earlier tap does not count.
	/// </summary>
	private bool			backyard_taped = false;

	private GaugeRise		gauge_rise = null;
	private pot.UsrPlayerStatusData	result_player_status = null;
	private pot.UsrGameResult	usr_game_result = null;

	/// <summary>
	/// next_step and end_check_event form the pending dialog wait that StayCheck polls; next_step
	/// equal to _none means nothing is pending.
	/// </summary>
	private StepPhase		next_step = StepPhase.init;
	private DialogCreateEndCheck	end_check_event = null;
	private bool			autoSkip = false;
	private TextMesh count_up_num = null;
	/// <summary>
	/// Count-up state: the text shows init_num plus up_num scaled by count_timer, which runs from 0
	/// until it passes count_delay (1 s).
	/// </summary>
	private int init_num = 0;
	private int up_num = 0;
	private StepPhase		end_step = StepPhase.init;
	private float			count_delay = 1.0f;
	private float			count_timer = 0;
	private bool			acquireSkip = false;
	private int				openChest = 0;
	private bool			chest_end = false;

	private AchievementDialog	achievement_dialog	= null;
	private CommonDialog		stone_get_dialog	= null;
	private CommonDialog		common_dialog		= null;
	private ResultAnime			result_anime		= null;
	private ui_result_Info		result_info			= null;

	/// <summary>
	/// Starts true and is cleared in onInit when the result has no first-clear reward list or is
	/// not a first clear.
	/// </summary>
	private bool		first_clear = true;
    private HelperFriendList friend_player_ids = new HelperFriendList();
	private HelperFriend	friend_player_id = null;
	private UsrFriendStatus	friend = null;
	private FriendResultDialog friendResultDialog = null;
	private bool		multiBattle = false;


	/// <summary>
	/// Slide-in state: slide_obj moves from x = slide_len to 0 over slide_time seconds, and then
	/// step_phase becomes slide_end_phase; _none means no slide is running.
	/// </summary>
	private GameObject	slide_obj = null;
	private float		slide_result_bg_x = 0;
	private float		slide_len = 80.0f;
	private float		slide_time = 0.5f;
	private StepPhase	slide_end_phase = StepPhase._none;

	/// <summary>
	/// Number of ranks gained in this battle. GaugeRise_onLevelUpEvent decrements it once per
	/// level-up, so Status.Rank - upRank is the rank currently shown.
	/// </summary>
	private int			upRank;

	/// <summary>
	/// reward_coin is the coin bonus before the achievement multiplier; reward_coin_pulas is the
	/// amount actually credited after it.
	/// </summary>
	private int			reward_coin = 0;
	private int			reward_coin_pulas = 0;
	private GameObject	gameclearObj = null;
	private GameClearEffect	gameClearEffect = null;
	private int			get_player_exp = 0;
	private float		gaugeSpeed = 1;
	private bool		coin_achievement_bonus = false;
	private bool		stone_achievement_bonus = false;

	private bool		isTutorial_2		= false;
	private Tutorial2Phase tutorialStep2	= Tutorial2Phase._none;
	/// <summary>
	/// Each assignment runs the entry action for the new step and saves the step as an int in
	/// LocalSettings.TutorialSubStep. step1 registers this scene on newtutorial_2_2 and opens that
	/// menu; steps 2 to 6 call the matching StepNInit on tutorial_scene_2.
	/// </summary>
	private Tutorial2Phase TutorialStep2 {
		set {
			tutorialStep2 = value;
			switch( tutorialStep2 ) {
			case Tutorial2Phase.step1:
				newtutorial_2_2.ui_gameClear_result = this;
                root.showMenu( "newtutorial_2_2" );
				break;
			case Tutorial2Phase.step2:
				tutorial_scene_2.Step2Init();
				break;
			case Tutorial2Phase.step3:
				tutorial_scene_2.Step3Init();
				break;
			case Tutorial2Phase.step4:
				tutorial_scene_2.Step4Init();
				break;
			case Tutorial2Phase.step5:
				tutorial_scene_2.Step5Init();
				break;
			case Tutorial2Phase.step6:
				tutorial_scene_2.Step6Init();
				break;
			}
			pot.UsrData.LocalSettings.TutorialSubStep = (int)value;
		}
	}

	/// <summary>
	/// Values index resultBg directly; none (-1) makes ResultBgSet hide every background.
	/// </summary>
	public enum eBg
	{
		none = -1,
		first = 0,
		Second,
	}
	/// <summary>
	/// Order driven by the phase methods: init, achievement, rank, acquire, then first_clear_reward
	/// if needed, ranking when the result has one, special_unit only after ranking, then helper and
	/// end.
	/// </summary>
	public enum eMainPhase
	{
		_none = 0,
		init,

		clear,
		achievement,
		rank,
		first_clear_reward,
		acquire,
		ranking,
		special_unit,
		helper,
		end,
	};
	/// <summary>
	/// One step set shared by all phases, each using a subset. StayCheck and the slide update use
	/// _none to mean that no transition is pending.
	/// </summary>
	public enum StepPhase
	{
		_none = 0,
		init,
		delay,
		move_bg,
		move_bg_after,
		wait,
		dialog_create,
		wait_achievement_stone_get,
		achievement_stone_get,
		treasure_main,
		firstClear_main,
		rank_coin,
		rank_coin_bonus,
		rank_exp,
		rank_count_up,
		rank_gaugeUp,
		rank_log,
		tStep1,
		tStep2,
		tStep3,
		helper_main,
		helper_max,
		helper_wait,
		ranking_up_damage,
		ranking_up_damage_show,
		ranking_up_cost,
		ranking_up_cost_show,
		ranking_up_init,
		next,
		end,	
	};
	/// <summary>
	/// Enters StepPhase.delay instead of the target step; onUpdate applies next_change_step after
	/// step_delay seconds, so a finished count stays on screen for 0.4 s before the next step
	/// starts.
	/// </summary>
	private void StepChange( StepPhase step ) {
		step_timer = 0;
		step_phase = StepPhase.delay;
		next_change_step = step;
	}


	public enum DialogKind
	{
		Achievement,
		StoneGet,
		Acquire,
		Ranking,
		SpecialUnit,
		Helper,
		Tutorial_1,
		Tutorial_2,
	};
	/// <summary>
	/// Returns true once the dialog just opened has settled; StayCheck polls it each frame.
	/// </summary>
	private delegate bool DialogCreateEndCheck();

	/// <summary>
	/// Drives StepTreasure. The hide and show states pass straight through, costing one frame each.
	/// </summary>
	public enum AcquireStepPhase
	{
		init = 0,
		acquire_chestOpen,
		acquire_chestOpenWait,
		acquire_chestHide,
		acquire_chestHideWait,
		acquire_unitShow,
		acquire_unitShowWait,
		acquire_main,
		next,
		end
	}

	/// <summary>
	/// Values are cast to int and persisted as the tutorial sub-step.
	/// </summary>
	public enum Tutorial2Phase
	{
		_none = 0,
		step1,
		step2,
		step3,
		step4,
		step5,
		step6,
	}


	/// <summary>
	/// Releases the card sprites and unreferenced assets loaded for this screen before the base
	/// teardown.
	/// </summary>
	public override void dispose() {
		RuntimeData.unloadCardSpriteAll();
		Resources.UnloadUnusedAssets();
		base.dispose();
	}

	override protected bool onStart() { 
		return true;
	}
	/// <summary>
	/// Both request hooks report ready only when no API call is in flight.
	/// </summary>
	override protected bool onRequest() { return ApiService.isBusy == false; }
	override protected bool onRequesting() { return ApiService.isBusy == false; }
	/// <summary>
	/// Queues what onInit needs: the helper friend's unit card, the quest bundle holding the stage
	/// and map name sprites, and the leader character, then starts the loader; onLoading reports
	/// ready when RuntimeData finishes. Drop items are added to the local item store here, before
	/// the result is shown.
	/// </summary>
	override protected bool onLoad() {
		// A FriendID of 0 means no helper was chosen.
		if( UsrData.GameSettings.FriendID != 0 ) {
			friend = UsrData.FriendCanditate[ UsrData.GameSettings.FriendID ];
		}
		

		if( UsrData.GameResult != null ) {
			foreach( UsrItemContainer item in UsrData.GameResult.DropItems.Data ) {
				UsrData.localItemAdd( item );
			}
		}

		if( friend != null ) {
			RuntimeData.requestLoadCard( MstData.GetUnit( friend.Unit.MstID ), null );
		}

		RuntimeData.requestLoadBundle( "quest", null );
		supportMstId = CommonFunction.LeaderCharaLoad();
		StartCoroutine( RuntimeData.loadResource() );
		return true;
	}
	override protected bool onLoading() { return RuntimeData.isLoading == false; }
	/// <summary>
	/// Applies the result to user data, prepares the gauge, the treasure frame and the name
	/// sprites, then lets the base finish. With no GameResult nothing is set up and true is
	/// returned at once.
	/// </summary>
	override protected bool onInit() {
		if( UsrData.GameResult == null ) return true;

		if( UsrData.GameRequest.GameType == UsrGameRequest.eGameType.eTutorial ) {
			isTutorial = true;
			tutorial_map_nubmer = MstData.ReferenceMapIdConvertMapNumber( UsrData.GameSettings.ReferenceMapID );
		}

		usr_game_result = UsrData.GameResult;
		MstStageManagementData mmd = MstData.LibraryStageManagementData.Get( usr_game_result.RefMapID );

		SceneBase.BGM( "63_クエスト結果" );

		root.enableAll();
		headerBar.hide();
		commonButtons.showTitleOnly( global::commonButtons.eState.result_clear );
		telopBar.hide();
		shortcutBar.hide();

		root.backgroundSprite.gameObject.SetActive( true );
		if( commonButtons.backButton != null ) {
			commonButtons.backButton.gameObject.SetActive( false );
		}

		Time.timeScale = 1;

		//ドロップコインの数値を持っておく
		if( usr_game_result != null ) {
			// Only a coin-kind bonus counts; any other kind leaves both coin values at 0.
			if( usr_game_result.RewardBonu.itemKind == ItemKind.coin ) {
				reward_coin = usr_game_result.RewardBonu.itemAmount;
				reward_coin_pulas = reward_coin;
			}
		}
		//-- リザルト適応前の数値を持っておく
		if( usr_game_result.AchievemrntBonus > 1 ) {  //アチーブメントボーナス
			// AchievemrntBonus above 1 raises the coins by half, truncated: 201 coins become 301.
			// reward_coin_pulas is added to Status.Coin below whether or not this bonus applies.
			reward_coin_pulas = (int)(reward_coin * 1.5f);
			coin_achievement_bonus = true;
		}
		// A value above 2 also grants one stone, so a value of 3 gives both bonuses.
		if( usr_game_result.AchievemrntBonus > 2 ) {  //アチーブメントボーナス
			UsrData.Status.Stone++;
			stone_achievement_bonus = true;
		}
		// Coins are credited here, before the count-up displays them, so the header refresh below
		// already shows the new total.
		UsrData.Status.Coin += reward_coin_pulas;

		root.headerBar.refresh();

		Info.CoinTextHide();
		Info.ExpTextHide();

		get_player_exp = usr_game_result.PlayerExp;

		Info.CoinText.text = "0";
		Info.ExpText.text = "0";
		Info.NextExpText.text = "0";

		// The bar starts at the old progress rate, read before the experience is added.
		Info.ExpBar.value = StatusCalculate.PlayerExpRate( UsrData.OldStatus );

		upRank = UsrData.OldStatus.Rank;
		// Adding the experience to OldStatus can raise its Rank; the rank difference becomes
		// upRank, or 0 when the rank did not change.
		UsrData.OldStatus.TotalExp += usr_game_result.PlayerExp;
		if( upRank < UsrData.OldStatus.Rank ) {
			upRank = UsrData.OldStatus.Rank - upRank;
		} else {
			upRank = 0;
		}
		Debug.Log( "player経験値：" + usr_game_result.PlayerExp );
		// Total bar travel in whole bars: gained ranks plus the new rate minus the starting rate.
		// Starting at 0.6, gaining one rank and ending at 0.2 gives 1 + 0.2 - 0.6 = 0.6: 0.4 to
		// fill the first bar and 0.2 into the next.
		float gauge_max = upRank;
		gauge_max += StatusCalculate.PlayerExpRate( UsrData.OldStatus );
		gauge_max -= Info.ExpBar.value;

		// The bar-size argument is OldStatus.Rank - upRank, the rank before this battle, because
		// OldStatus already holds the new experience.
		gauge_rise = new GaugeRise(
			gauge_max,
			StatusCalculate.PlayerNextMaxExp( UsrData.OldStatus.Rank - upRank ),
			StatusCalculate.PlayerToNextExp( UsrData.OldStatus ),
			Info.ExpBar,
			null,
			Info.NextExpText,
			null,
			Info.ExpText,
			get_player_exp );
		// The gauge reports back through these callbacks: the level-up event updates the header
		// rank and returns the next bar size, and the end event moves step_phase to next.
		gauge_rise.onEndEvent = new GaugeRise.EndEvent( GaugeRise_onEndEvent );
		gauge_rise.onLevelUpEffectEvent = new GaugeRise.LevelUpEffect( GaugeRise_onLevelUpEffect );
		gauge_rise.onLevelUpEvent = new GaugeRise.LevelUpEvent( GaugeRise_onLevelUpEvent );
		gauge_rise.LevelUpWait = true;

		treasureFrame.baseInit( usr_game_result );
		treasureFrame.onEndEvent = new GetPresent.EndEvent( ChestEndEvent );

		string			findName;
		findName = mmd.ResStageName;
		// The stage and map name sprites come from the quest bundle queued in onLoad, so loading
		// must have completed.
		Info.StageName.sprite = RuntimeData.GetBundle( "quest" ).Load( findName, typeof( Sprite ) ) as Sprite;

		findName = mmd.ResMapName;
		Info.MapName.sprite = RuntimeData.GetBundle( "quest" ).Load( findName, typeof( Sprite ) ) as Sprite;

		// All result backgrounds start hidden; the later phases choose one.
		ResultBgSet( eBg.none );

		back_info.MapName.sprite = Info.MapName.sprite;
		back_info.StageName.sprite = Info.StageName.sprite;

		if( UsrData.GameSettings.FriendID != 0 ) {
			friend = UsrData.FriendCanditate[ UsrData.GameSettings.FriendID ];
		}

		// Taps on the backdrop and on every scroll guard set the same flag, which the item-list
		// phases read.
		backyard.onTapedEvent = delegate( Control sender, int id, int status ) {
			backyard_taped = true;
		};
		for( int i = 0; i < scrollGuard.Length; i++ ) {
			scrollGuard[ i ].onTapedEvent = delegate( Control sender, int id, int status ) {
				backyard_taped = true;
			};
		}

		Info.gameObject.SetActive( false );

		touch = Calrivio.peripheral.Touch.Instance;

		// first_clear stays true only for a first clear that carries a reward list.
		if( usr_game_result.RewardDrop == null || usr_game_result.FirstClear == false ) {
			first_clear = false;
		}

		// In multiplayer every non-null player info is queued, and PhaseHelper visits one per
		// helper round.
		if( UsrData.GameSettings.GameType == UsrGameRequest.eGameType.eMulti ) {
			friend_player_ids = new HelperFriendList();
			foreach( UsrMultiPlayerInfo info in UsrData.GameMultiPlayerInfo ) {
				if( info == null ) continue;
				friend_player_ids.Append( info );
			}
			multiBattle = true;
		}


		//フレンドの設定
		if( RuntimeData._multi_kind != RuntimeData.MultiKind.host && multiBattle == true )
		{
		}else{
			//イベントステージの開放チェック
			int next_map	= MstData.LibraryStageManagementData.getNextReferenceMap( UsrData.GameSettings.ReferenceMapID );
			// This block runs for single-player games and for multiplayer hosts. When the next map
			// is not open yet it is preselected in the quest menu; the advance to it is saved
			// either way.
			if( UsrData.isMapOpen( next_map ) == false )
			{
				ui_quest.setSelect( next_map );
			}
			
			//次に進むステージの解放
			UsrData.Status.QuestAdvance.SaveAdvanceQuest_rMapId( next_map );
			
			int ref_mapId		= (UsrData.GameSettings != null) ? UsrData.GameSettings.ReferenceMapID : MstData.DefaultReferenceMapID;
			int ref_stage_num	= MstData.ReferenceMapIdConvertStageNumber( ref_mapId );
			int next_stage_num	= MstData.ReferenceMapIdConvertStageNumber( next_map );
		}


		return base.onInit();
    }


	/// <summary>
	/// Each frame runs the tutorial-2 update, the current phase, the shared delay timer, StayCheck
	/// and the slide, in that order, so StayCheck or the slide can override a step set by the phase
	/// in the same frame.
	/// </summary>
	override protected bool onUpdate() {
		if( isTutorial_2 ) { TutorialUpdate_2(); }

		switch( MainPhase ) {
		case eMainPhase.init:
			// init only hops to achievement; the first frame does no other phase work.
			MainPhase = eMainPhase.achievement;
			break;
		case eMainPhase.clear:
			PhaseClear();
			break;
		case eMainPhase.achievement:
			PhaseAchievement();
			break;
		case eMainPhase.rank:
			PhaseRankUp();
			break;
		case eMainPhase.first_clear_reward:
			PhaseFarstClearReward();
			break;
		case eMainPhase.acquire:
			PhaseAcquire();
			break;
		case eMainPhase.ranking:
			PhaseRanking();
			break;
		case eMainPhase.special_unit:
			PhaseSpecialUnit();
			break;
		case eMainPhase.helper:
			PhaseHelper();
			break;
		case eMainPhase.end:

			//戻るところ
			switch( UsrData.GameSettings.GameType )
			{
			case UsrGameRequest.eGameType.eQuest:	//クエスト
				// When the quest result is for the multi-open map, the player deck is reloaded
				// before leaving.
				if( UsrData.GameResult != null && UsrData.GameResult.RefMapID == UsrData.MultiOpenMapID )
				{
					UsrData.loadPlayerDeck( null, null );
				}
				fadeToEnd( root.sceneBattleReturn, "ui_home" );

				break;
			case UsrGameRequest.eGameType.eMulti:	//マルチ
				fadeToEnd( root.sceneBattleReturn, "ui_home" );
				break;
			case UsrGameRequest.eGameType.eEvent:
				fadeToEnd( root.sceneBattleReturn, "ui_home" );
				break;
			case UsrGameRequest.eGameType.eTutorial:
				// At tutorial step 2 with TutorialFirst 0, the tutorial is advanced to step 3 and
				// the screen returns home. Otherwise the second tutorial starts once, guarded by
				// isTutorial_2, and the screen stays open.
				if( UsrData.LocalSettings.TutorialStep == 2 ) {
					if( UsrData.LocalSettings.TutorialFirst == 0 ) {
						UsrData.tutolialStep( 3, 1 );
						UsrData.LocalSettings.TutorialStep2	= 1;
						fadeToEnd( "ui_home" );
					}else if( isTutorial_2 == false ) {
						isTutorial_2 = true;
						TutorialStep2 = Tutorial2Phase.step1;
					}
				}else if( UsrData.LocalSettings.TutorialStep == 5 )
				{
					// At tutorial step 5, TutorialFirst 1 advances the tutorial to step 6 and
					// returns home; any other value advances the step-5 tutorial scene instead.
					if( UsrData.LocalSettings.TutorialFirst == 1 ) {
						UsrData.tutolialStep( 6, 1 );
						UsrData.LocalSettings.TutorialStep2	= 1;
						fadeToEnd( "ui_home" );
					}else{
						MainUpdate.tutorial_scene_5.StepAdd();
					}
				}
				
				break;
			default:
				fadeToEnd( "ui_home","ui_home" );
				break;
			}

			break;
		}

		// Handles StepChange's delay for every phase: after step_delay seconds the step stored in
		// next_change_step takes effect.
		switch( step_phase ) {
		case StepPhase.delay:
			if( step_timer >= step_delay ) {
				step_timer = 0;
				step_phase = next_change_step;
			}else{
				step_timer += Time.deltaTime;
			}
			break;
		}

		StayCheck();
		ResultBgSlideUpdate();
		return true;
    }

	/// <summary>
	/// Opens the dialog for kind, parents it under this scene and puts step_phase in dialog_create.
	/// Every kind except Helper registers an end check and next_step, so StayCheck moves on once
	/// the dialog settles; Helper slides its dialog in and lets the slide update apply next.
	/// </summary>
	private void DialogCreate( DialogKind kind, StepPhase next ) {
		step_phase = StepPhase.dialog_create;

		switch( kind ) {
		case DialogKind.Achievement:
			// The dialog is given reward_coin, the amount before the achievement multiplier.
			achievement_dialog = AchievementDialog.show( achievementDialogPrefab, UsrData.GameResult.AchievementBool, reward_coin );
			achievement_dialog.transform.parent = base.transform;

			end_check_event = delegate() {
				if( (achievement_dialog != null) && (achievement_dialog.NextFlag) ) return true;
				return false;
			};
			next_step = next;

			break;
		case DialogKind.StoneGet:
			stone_get_dialog = CommonDialog.show( achievementStoneGetPrefab );
			stone_get_dialog.transform.parent = base.transform;
			end_check_event = delegate() {
				if( (stone_get_dialog != null) && (stone_get_dialog.AnimeState == CommonDialog.eStatus.stay) ) return true;
				return false;
			};
			next_step = next;
			break;
		case DialogKind.Acquire:
			common_dialog = CommonDialog.show( acquireResultDialogPrefab );

			// The acquire dialog reuses the stage and map sprites already loaded for Info.
			result_info = common_dialog.gameObject.GetComponent<ui_result_Info>();
			result_info.MapName.sprite = Info.MapName.sprite;
			result_info.StageName.sprite = Info.StageName.sprite;

			common_dialog.transform.parent = base.transform;
			end_check_event = delegate() {
				if( (common_dialog != null) && (common_dialog.AnimeState == CommonDialog.eStatus.stay) ) return true;
				return false;
			};
			next_step = next;
			break;
		case DialogKind.Ranking:
			// Counts event-point drops per container: index 0 is bronze, 1 silver and 2 gold;
			// other containers and item kinds are not counted. Two bronze drops and one gold drop
			// give {2, 0, 1}.
			int[]	cost = new int[3];
			for( int i = 0; i < cost.Length; i++ )
			{
				cost[i]		= 0;
			}
			
			foreach( UsrItemContainer container in usr_game_result.DropItems.Data ) {
				if( container == null ) continue;
				if( container.itemKind != ItemKind.event_point ) continue;
				switch( container.containerKind ) {
				case ContainerKind.bronze:
					cost[0]++;
					break;
				case ContainerKind.silver:
					cost[1]++;
					break;
				case ContainerKind.gold:
					cost[2]++;
					break;
				}
				
			}
			common_dialog = GameResultRankingDialog.show( rankingResultDialogPrefab ,
				cost[0],
				cost[1],
				cost[2],
				usr_game_result.BronzeBoxPt,
				usr_game_result.SilverBoxPt,
				usr_game_result.GoldBoxPt,
				usr_game_result.TotalBonusPt);
			common_dialog.transform.parent = base.transform;

			end_check_event = delegate() {
				if ((common_dialog != null) && (common_dialog.AnimeState == CommonDialog.eStatus.stay)) return true;
				return false;
			};
			next_step = next;
			break;

		case DialogKind.SpecialUnit :
			common_dialog = GameResultSpecialDialog.show( SpecialResultDialogPrefab ,
														  usr_game_result.TotalBonusPt);
			common_dialog.transform.parent = base.transform;

			end_check_event = delegate() {
				if ((common_dialog != null) && (common_dialog.AnimeState == CommonDialog.eStatus.stay)) return true;
				return false;
			};
			next_step = next;
			break;
		case DialogKind.Helper:
			// Nothing is created when friend is null; PhaseHelper calls this kind only with a
			// friend set. A non-friend gets the apply dialog with the dt4401 text, and an existing
			// friend gets the plain dialog.
			if( friend != null ) {
				if( friend.FriendStatus != FriendStatus.friend ) {
					common_dialog = FriendRequestDialog.show( friendApplyDialog, friend, multiBattle );
					common_dialog.text_label.text = MstData.LibraryTextData[ "dt4401" ];
				}else{
					common_dialog = FriendRequestDialog.show( friendDialog, friend, multiBattle );
				}
				common_dialog.transform.parent = base.transform;

				// The dialog takes this scene's layer and sits at (0, -2, -10) in local space, and
				// all of its child transforms move to the ui2D_Body2 layer.
				common_dialog.gameObject.layer = gameObject.layer;
				Vector3		pos;
				pos			= new Vector3();
				pos.x		= 0;
				pos.y		= -2;
				pos.z		= -10;
				common_dialog.transform.localPosition = pos;

				LayerChange( common_dialog.gameObject.transform, "ui2D_Body2" );

				// The slide starts at x 80 and, once it reaches 0, sets step_phase to next.
				ResultBgSlideSet( common_dialog.gameObject, next );
			}
			break;
		case DialogKind.Tutorial_1:
			if( speech_dialog != null ) {
				speech_dialog.destroy();
				speech_dialog = null;
			}
			speech_dialog = SpeechDialog.showPrincess( speechDialogPrefab, MstData.LibraryTextData[ "ST-1-22" ], false, false );
			next_step = next;
			end_check_event = delegate() {
				if( (speech_dialog != null) && (speech_dialog.AnimeState == CommonDialog.eStatus.stay) ) return true;
				return false;
			};
			break;
		case DialogKind.Tutorial_2:
			if( speech_dialog != null ) {
				speech_dialog.destroy();
				speech_dialog = null;
			}
			speech_dialog = SpeechDialog.showPrincess( speechDialogPrefab, MstData.LibraryTextData[ "ST-1-23" ], false, false );
			next_step = next;
			end_check_event = delegate() {
				if( (speech_dialog != null) && (speech_dialog.AnimeState == CommonDialog.eStatus.stay) ) return true;
				return false;
			};
			break;
		}
	}

	/// <summary>
	/// Applies the pending next_step once end_check_event returns true, then clears it so it fires
	/// only once. With no end check registered, nothing happens even when next_step is set.
	/// </summary>
	private void StayCheck() {
		if( next_step == StepPhase._none ) return;
		if( end_check_event != null ) {
			if( end_check_event() ) {
				step_phase = next_step;
				next_step = StepPhase._none;
			}
		}
	}

	//-- 以下討伐完了Phase
	private void PhaseClear() {
		// Instantiates the clear effect once, waits until it reports isEnd, then moves on to
		// achievement.
		switch( step_phase ) {
		case StepPhase.init:
			if( gameclearObj == null ) {
				gameclearObj = UnityEngine.Object.Instantiate( gameclearObject ) as GameObject;
				gameclearObj.transform.parent = gameObject.transform;
				gameClearEffect = gameclearObj.GetComponent<GameClearEffect>();
			}
			step_phase = StepPhase.dialog_create;
			break;
		case StepPhase.dialog_create:
			if( gameClearEffect.isEnd ) {
				step_phase = StepPhase.end;
				return;
			}
			break;
		case StepPhase.end:
			MainPhase = eMainPhase.achievement;
			break;
		}
	}


	//-- 以下休息所Phase
	private void PhaseAchievement() {
		// Shows the header, slides the result background in, then opens the achievement dialog. A
		// tap skips its animation, and the dialog's NextFlag ends the phase through StayCheck.
		switch( step_phase ) {
		case StepPhase.init:
			headerBar.onInit();
			headerBar.show();
			commonButtons.showTitleOnly( global::commonButtons.eState.result_get );
			root.commonButtons.backButton.gameObject.SetActive( false );
			// step_phase waits in move_bg, which no case handles, until the slide reaches x 0 and
			// sets move_bg_after.
			ResultBgSlideSet( resultBgRoot, StepPhase.move_bg_after );
			ResultBgSet( eBg.first );
			step_phase = StepPhase.move_bg;
			break;
		case StepPhase.move_bg_after:
			DialogCreate( DialogKind.Achievement, StepPhase.end );
			break;
		case StepPhase.dialog_create:
            if( touch.isTaped( 0 ) || autoSkip ) {
				achievement_dialog.skip();
			}
			break;
		case StepPhase.end:
			// Moves on to rank as soon as no result animation remains; an existing animation is
			// destroyed after it ends, and the next frame advances.
			if( result_anime == null ) {
				MainPhase = eMainPhase.rank;
				return;
			}
			if( (result_anime != null) && result_anime.isEnd ) {
				result_anime.destroy();
				result_anime = null;
			}

			break;
		}
	}

	/// <summary>
	/// Only records the count. The caller sets rank_count_up, whose case calls CountUpUpdate each
	/// frame; count_timer is reset by CountUpSkip, not here.
	/// </summary>
	private void CountUpShow( TextMesh num, int init_num, int end_num, StepPhase end_step ) {
		count_up_num = num;
		this.init_num = init_num;
		up_num = end_num - init_num;
		this.end_step = end_step;
	}
	/// <summary>
	/// Shows init_num + up_num * count_timer, truncated and grouped with commas: counting 0 to 500
	/// with count_timer at 0.4 shows 200. Once count_timer exceeds count_delay, the final value is
	/// shown and the end step is scheduled.
	/// </summary>
	private void CountUpUpdate() {
		if( count_timer > count_delay ) {
			CountUpSkip();
			return;
		}else{
			count_timer += Time.deltaTime;
		}
		count_up_num.text = ((int)(up_num * count_timer) + init_num).ToString( "#,0" );
	}
	/// <summary>
	/// Shows the final value, resets the timer for the next count, and schedules end_step through
	/// the 0.4 s delay.
	/// </summary>
	private void CountUpSkip() {
		count_timer = 0;
		count_up_num.text = (up_num + init_num).ToString( "#,0" );
		StepChange( end_step );
	}

	//-- 以下結果表示Phase
	private bool form_rank_coin = true;
	/// <summary>
	/// Waits for Info to settle, counts up the coins, then the bonus part when the achievement coin
	/// bonus applies, shows the experience and runs the gauge until its end callback sets next,
	/// then passes on to acquire.
	/// </summary>
	private void PhaseRankUp() {
		switch( step_phase ) {
		case StepPhase.init:
			Info.gameObject.SetActive( true );
			step_phase = StepPhase.wait;
			break;
		case StepPhase.wait:
			// The end check and next_step are reassigned every frame while waiting; StayCheck
			// applies rank_coin when Info's animation reaches stay.
			end_check_event = delegate() {
				if( (Info != null) && (Info.AnimeState == CommonDialog.eStatus.stay) ) return true;
				return false;
			};
			next_step = StepPhase.rank_coin;
			break;
		case StepPhase.rank_coin:
			step_phase = StepPhase.rank_count_up;
			form_rank_coin = true;
			Info.CoinTextShow();
			if( coin_achievement_bonus ) {
				// With the coin bonus the count stops at reward_coin and continues to
				// reward_coin_pulas in rank_coin_bonus: it counts 0 to 200, then 200 to 300.
				CountUpShow( Info.CoinText, 0, reward_coin, StepPhase.rank_coin_bonus );
			}else{
				CountUpShow( Info.CoinText, 0, reward_coin, StepPhase.rank_exp );
			}
			break;
		case StepPhase.rank_coin_bonus:
			step_phase = StepPhase.rank_count_up;
			form_rank_coin = false;
			Info.ResultBounsDailogShow();
			CountUpShow( Info.CoinText, reward_coin, reward_coin_pulas, StepPhase.rank_exp );
			break;
		case StepPhase.rank_exp:
			// Goes straight to rank_gaugeUp; the exp text is then driven by gauge_rise, which was
			// given Info.ExpText in onInit.
			step_phase = StepPhase.rank_gaugeUp;
			Info.ExpTextShow();
			CountUpShow( Info.ExpText, 0, get_player_exp, StepPhase.rank_gaugeUp );
			break;
		case StepPhase.rank_count_up:
			if( touch.isTaped( 0 ) || autoSkip ) {
				// A tap during the base coin count with a bonus pending registers the bonus count
				// and skips it as well, so one tap lands on reward_coin_pulas and schedules
				// rank_exp.
				if( coin_achievement_bonus == true && form_rank_coin == true ) {
					Info.ResultBounsDailogShow();
					CountUpShow( Info.CoinText, reward_coin, reward_coin_pulas, StepPhase.rank_exp );
				}
				CountUpSkip();
				return;
			}
			CountUpUpdate();
			break;
		case StepPhase.rank_gaugeUp:
			if( touch.isTaped( 0 ) || autoSkip ) {
				// A tap asks the gauge to skip and runs one gauge update in the same frame.
				gauge_rise.Skip();
				gauge_rise.doUpdate();
				return;
			}
			// The header gauge mirrors Info's bar while it rises.
			if( headerBar.GaugeExp != null ) {
				headerBar.GaugeExp.value = Info.ExpBar.value;
			}
			gauge_rise.doUpdate();
			break;
		case StepPhase.next:
			step_phase = StepPhase.end;
			break;
		case StepPhase.end:
			if( result_anime == null ) {
				MainPhase = eMainPhase.acquire;
			}
			if( result_anime != null ) {
				result_anime.destroy();
				result_anime = null;
			}

			break;
		// Nothing runs here during the StepChange delay; onUpdate counts it down.
		case StepPhase.delay:
			break;
		// Any other step keeps the header bar in sync and the gauge updating.
		default:
			if( headerBar.GaugeExp != null ) {
				headerBar.GaugeExp.value = Info.ExpBar.value;
			}
			gauge_rise.doUpdate();
			break;
		}
	}

	/// <summary>
	/// Slides in the second background, shows the first-clear reward list, then shows the
	/// achievement stone dialog if that bonus applies, and leaves for ranking or helper once the
	/// dialogs are gone.
	/// </summary>
	private void PhaseFarstClearReward() {
		switch( step_phase ) {
		case StepPhase.init:
			ResultBgSlideSet( resultBgRoot, StepPhase.move_bg_after );
			ResultBgSet( eBg.Second );
			step_phase = StepPhase.move_bg;
			break;
		case StepPhase.move_bg_after:
			acquirePaneFirst.setItems( UsrData.GameResult.RewardDrop, false );
			DialogCreate( DialogKind.Acquire, StepPhase.wait );
			break;
		case StepPhase.wait:
			acquirePaneFirst.gameObject.SetActive( true );
			backyard_taped = false;
			step_phase = StepPhase.treasure_main;
			break;
		case StepPhase.treasure_main:
			// A tap finishes the opening at once and sets acquireSkip, which makes the stone
			// dialog open without the 0.5 s wait.
			if( touch.isTaped( 0 ) ) {
				acquirePaneFirst.OpenSkip();
				acquireSkip = true;
			}
			acquirePaneFirst.doUpdateOpen();
			if( acquirePaneFirst.isOpenEnd || acquireSkip ) {
				if( stone_achievement_bonus == false ) {
					step_phase = StepPhase.next;
				} else {
					if( acquireSkip ) {
						DialogCreate( DialogKind.StoneGet, StepPhase.next );
						step_phase = StepPhase.achievement_stone_get;
					} else {
						step_phase = StepPhase.wait_achievement_stone_get;
					}
				}
				backyard_taped = false;
			}
			break;
		case StepPhase.wait_achievement_stone_get:
			if( touch.isTaped( 0 ) ) {
				wait_timer = wait_delay;
				backyard_taped = false;
			}
			// Opens the stone dialog after wait_delay seconds, or on the frame of a tap, which
			// fills the timer.
			if( wait_timer >= wait_delay ) {
				DialogCreate( DialogKind.StoneGet, StepPhase.next );
				step_phase = StepPhase.achievement_stone_get;
				wait_timer = 0;
			} else {
				wait_timer += Time.deltaTime;
			}
			break;
		// The stone dialog's end check moves the phase to next through StayCheck.
		case StepPhase.achievement_stone_get:
			break;
		case StepPhase.next:
			bool next = false;
			// With fewer than 10 rewards, or none, any tap continues; with 10 or more, only a tap
			// on the backdrop or a scroll guard does.
			if( UsrData.GameResult.RewardDrop == null ||
				UsrData.GameResult.RewardDrop.Count < 10 ) {
				next = touch.isTaped( 0 );
			} else {
				next = backyard_taped;
			}
			if( next ) {
				backyard_taped = false;
				if( common_dialog != null ) {
					common_dialog.Close();
				}
				if( stone_get_dialog != null ) {
					stone_get_dialog.Close();
				}
				acquirePaneFirst.gameObject.SetActive( false );
				step_phase = StepPhase.end;
			}
			break;
		case StepPhase.end:
			// common_dialog is checked before it is destroyed below, so the phase changes one
			// frame after the dialog ends.
			if( common_dialog == null ) {
				if( (usr_game_result.hasRanking) ) {
					MainPhase = eMainPhase.ranking;
				}else{
					MainPhase = eMainPhase.helper;
				}
			}
			if( common_dialog != null && common_dialog.isEnd ) {
				common_dialog.destroy();
				common_dialog = null;
			}
			if( stone_get_dialog != null && stone_get_dialog.isEnd ) {
				stone_get_dialog.destroy();
				stone_get_dialog = null;
			}
			break;
		}
	}

	/// <summary>
	/// Shows the dropped items in acquirePane inside the acquire dialog; a tap during the opening
	/// skips to the fully opened state.
	/// </summary>
	private void PhaseAcquire() {
		switch( step_phase ) {
		case StepPhase.init:
			acquirePane.setItems( UsrData.GameResult.DropItems.Data, true );
			DialogCreate( DialogKind.Acquire, StepPhase.wait );
			break;
		case StepPhase.wait:
			acquirePane.gameObject.SetActive( true );
			backyard_taped = false;
			step_phase = StepPhase.treasure_main;
			break;
		case StepPhase.treasure_main:
            if (touch.isTaped(0))
            {
				acquirePane.OpenSkip();
				step_phase = StepPhase.next;
				backyard_taped = false;
				return;
			}
			acquirePane.doUpdateOpen();
			if( acquirePane.isOpenEnd ) {
				step_phase = StepPhase.next;
				backyard_taped = false;
			}
			break;
		case StepPhase.next:
			bool next = false;
			// Same rule as the first-clear list, with a threshold of 12 items.
			if( UsrData.GameResult.DropItems.Data.Count < 12 ) {
				next = touch.isTaped( 0 );
			}else{
				next = backyard_taped;
			}
			
			if( next ) {
				backyard_taped = false;
				// Leaving closes the achievement dialog still open from the first phase and hides
				// Info.
				if( achievement_dialog != null ) {
					achievement_dialog.Close();
				}
				Info.gameObject.SetActive( false );
				if( common_dialog != null ) {
					common_dialog.Close();
				}
				acquirePane.gameObject.SetActive( false );
				step_phase = StepPhase.end;
			}
			break;
		case StepPhase.end:
			if( common_dialog == null ) {
				// Next comes first_clear_reward for a first clear or the stone bonus, otherwise
				// ranking when the result has one, otherwise helper.
				if( first_clear || stone_achievement_bonus ) {
					MainPhase = eMainPhase.first_clear_reward;
				}else
                if( (usr_game_result.hasRanking) )
				{
					MainPhase = eMainPhase.ranking;
				}else{
					MainPhase = eMainPhase.helper;
				}
			}

			if( (achievement_dialog != null) && achievement_dialog.isEnd ) {
				achievement_dialog.destroy();
				achievement_dialog = null;
			}
			if( common_dialog != null && common_dialog.isEnd ) {
				common_dialog.destroy();
				common_dialog = null;
			}
			break;
		}
	}

	//-- ランキング報酬表示
	private void PhaseRanking() {
		// Slides the background in to ranking_up_init, shows the event point dialog and waits for
		// a tap to close it. Afterwards special_unit follows only when SpecialUnit has entries.
		switch( step_phase ) {
		case StepPhase.init:
			ResultBgSlideSet( resultBgRoot, StepPhase.ranking_up_init );
			ResultBgSet( eBg.Second );
			stageName.SetActive( true );
			mapName.SetActive( true );
			step_phase = StepPhase.move_bg;
			break;
		case StepPhase.ranking_up_init:
			DialogCreate( DialogKind.Ranking, StepPhase.wait );
			break;
		case StepPhase.wait:
			step_phase = StepPhase.next;
			break;
		case StepPhase.next:
			if( touch.isTaped( 0 ) ) {
				if( common_dialog != null ) {
					common_dialog.Close();
				}
				step_phase = StepPhase.end;
			}
			break;
		case StepPhase.end:
			// ｴﾝﾄﾞ待ち
			if( common_dialog == null ) {
				if( (usr_game_result.SpecialUnit != null) && (usr_game_result.SpecialUnit.Count > 0) ) {
					MainPhase = eMainPhase.special_unit;
				} else {
					MainPhase = eMainPhase.helper;
				}
			}
			if( common_dialog != null && common_dialog.isEnd ) {
				common_dialog.destroy();
				common_dialog = null;
			}
			break;
		}
	}



	//-- スペシャルユニット表示
	private void PhaseSpecialUnit() {
		// Same sequence as the ranking phase with the special unit dialog, followed by helper.
		switch( step_phase ) {
		case StepPhase.init:
			ResultBgSlideSet( resultBgRoot, StepPhase.ranking_up_init );
			ResultBgSet( eBg.Second );
			stageName.SetActive( true );
			mapName.SetActive( true );
			step_phase = StepPhase.move_bg;
			break;
		case StepPhase.ranking_up_init:
			DialogCreate( DialogKind.SpecialUnit, StepPhase.wait );
			break;
		case StepPhase.wait:
			step_phase = StepPhase.next;
			break;
		case StepPhase.next:
			if( touch.isTaped( 0 ) ) {
				if( common_dialog != null ) {
					common_dialog.Close();
				}
				step_phase = StepPhase.end;
			}
			break;
		case StepPhase.end:
			// ｴﾝﾄﾞ待ち
			if( common_dialog == null ) {
				MainPhase = eMainPhase.helper;
			}
			if( common_dialog != null && common_dialog.isEnd == true ) {
				common_dialog.destroy();
				common_dialog = null;
			}
			break;
		}
	}


	//-- 以下ヘルパー登録結果表示Phase
	private void PhaseHelper() {
		// Offers helpers as friends, once per player in multiplayer or once for the chosen helper,
		// then ends the result screen. A round skips helpers who are already friends, waits for
		// the dialog answer and, on ok, sends a friend request or shows the friend limit dialog.
		switch( step_phase ) {
		case StepPhase.init:
			if( (multiBattle == true) && (friend_player_ids != null) ) {
				// NextData hands out the next player; a null result clears friend, which skips the
				// round.
				HelperFriend one = friend_player_ids.NextData();
				if( one == null ) {
					friend = null;
				} else {
					friend = one.friend_status;
				}
			}

			if( friend != null && friend.FriendStatus == FriendStatus.friend ) {
				friend = null;
			}
			if( friend == null ) {
				step_phase = StepPhase.next;
			} else {
				DialogCreate( DialogKind.Helper, StepPhase.wait );
			}
			break;
		case StepPhase.tStep1:
			// Waits for a backyard tap, closes the speech bubble and ends the tutorial. Step 2
			// records step 3; step 5 records step 6 or 7 depending on TutorialFirst; both return
			// home.
			if( backyard_taped ) {
				step_phase = StepPhase.tStep2;
				if( speech_dialog != null ) {
					speech_dialog.Close();
				}
				int rMapNum			= MstData.ReferenceMapIdConvertMapNumber( UsrData.GameSettings.ReferenceMapID );
				if( UsrData.LocalSettings.TutorialStep == 2 ) {
					UsrData.tutolialStep( 3, 1 );
					UsrData.LocalSettings.TutorialStep2	= 1;
					fadeToEnd( "ui_home" );
				}else if( UsrData.LocalSettings.TutorialStep == 5 ){
					if( UsrData.LocalSettings.TutorialFirst == 1 )
					{
						UsrData.tutolialStep( 6, 1 );
					}else{
						UsrData.tutolialStep( 7, 1 );
					}
					UsrData.LocalSettings.TutorialStep2	= 1;
					fadeToEnd( "ui_home" );
				}
			}
			break;
		case StepPhase.tStep2:
			break;
		case StepPhase.wait:
			step_phase = StepPhase.helper_main;
			break;
		case StepPhase.helper_main:
			if( common_dialog == null ) {
				break;
			}
			if( common_dialog.isEnd == false ) break;

			CommonDialog.eResult			result;
			result			= common_dialog.result;
			// Any answer other than ok skips the request for this helper.
			if( result != CommonDialog.eResult.ok ) {
				step_phase = StepPhase.next;
				if( common_dialog != null ) {
					common_dialog.destroy();
					common_dialog = null;
				}
				break;
			}
			// When FriendPlayerMaxCheck reports the friend limit, its result dialog has its z
			// shifted by backyard's z minus 2, and it stays up until FriendResultDialogUpdate
			// reports it done.
			if( FriendPlayerMaxCheck( friendResultPrefab, out friendResultDialog ) )
			{
				if( friendResultDialog != null )
				{
					Vector3		pos;
					pos			= friendResultDialog.transform.localPosition;
					float		z	= -2;
					if( backyard != null )
					{
						z	+= backyard.transform.localPosition.z;
					}
					pos.z += z;
					friendResultDialog.transform.localPosition			= pos;
				}
				step_phase		= StepPhase.helper_max;
				break;
			}
			// helper_wait idles until the request callback sets next or helper_max.
			step_phase = StepPhase.helper_wait;
			if( friend.FriendStatus != FriendStatus.friend ) {
				UsrData.friendRequest( friend.PlayerID, 1,
					delegate( int status, object api_result, object usr_data ) {
						// Status 1 continues to the next helper; any other status shows the dialog
						// from FriendFriendMaxDialog, positioned the same way.
						if( status == 1 ) {
							step_phase = StepPhase.next;
							if( common_dialog != null ) {
								common_dialog.destroy();
								common_dialog = null;
							}
						}else{
							FriendFriendMaxDialog( friendResultPrefab, out friendResultDialog );
							if( friendResultDialog != null )
							{
								Vector3		pos;
								pos			= friendResultDialog.transform.localPosition;
								float		z	= -2;
								if( backyard != null )
								{
									z	+= backyard.transform.localPosition.z;
								}
								pos.z += z;
								friendResultDialog.transform.localPosition			= pos;
							}
							step_phase		= StepPhase.helper_max;
							if( common_dialog != null ) {
								common_dialog.destroy();
								common_dialog = null;
							}
						}
					}, null );
			} else {
				// An existing friend needs no request.
				if( common_dialog != null ) {
					common_dialog.destroy();
					common_dialog = null;
				}
				step_phase = StepPhase.next;
			}
			break;
		case StepPhase.helper_max:
			if( FriendResultDialogUpdate( ref friendResultDialog ) )
			{
				step_phase		= StepPhase.next;
			}
			break;
		case StepPhase.helper_wait:
			break;
		case StepPhase.next:
			// Multiplayer loops back to init while the helper list has players left.
			if( multiBattle && friend_player_ids != null && !friend_player_ids.End ) {
				step_phase = StepPhase.init;
			}else{
				step_phase = StepPhase.end;
			}

			break;
		case StepPhase.end:
			MainPhase = eMainPhase.end;
			break;
		}
	}
	
	/// <summary>
	/// Opens each chest in treasureFrame in turn: it plays a sound by item kind, starts the open
	/// animation, waits for isOpenAnime, passes through the hide and show states, then moves to the
	/// next chest. With AcquireNum 3, chests 0, 1 and 2 open and then step_phase becomes next; with
	/// 0 it goes to next at once.
	/// </summary>
	private void StepTreasure() {
		Debug.Log( step_phase );
		switch( acquire_step_phase ) {
		case AcquireStepPhase.init:
			openChest = 0;
			acquire_step_phase = AcquireStepPhase.acquire_chestOpen;
			if( treasureFrame.AcquireNum > 0 ) {
				acquire_step_phase = AcquireStepPhase.acquire_chestOpen;
			}else{
				acquire_step_phase = AcquireStepPhase.next;
			}
			break;
		case AcquireStepPhase.acquire_chestOpen:
			switch( treasureFrame.isContentItemKind( openChest ) ) {
			case ItemKind.unit:
				SE( "61" );
				break;
			case ItemKind.coin:
				SE( "59" );
				break;
			case ItemKind.stone:
				SE( "60" );
				break;
			case ItemKind.gacha_ticket:
			case ItemKind.power_item:
				root.SE( "58" );
				break;
			}
			treasureFrame.OpenAnime( openChest );
			acquire_step_phase = AcquireStepPhase.acquire_chestOpenWait;
			break;
		case AcquireStepPhase.acquire_chestOpenWait:
			if( treasureFrame.isOpenAnime( openChest ) ) {
				acquire_step_phase = AcquireStepPhase.acquire_chestHide;
			}
			break;
		case AcquireStepPhase.acquire_chestHide:
			acquire_step_phase = AcquireStepPhase.acquire_chestHideWait;
			break;
		case AcquireStepPhase.acquire_chestHideWait:
			acquire_step_phase = AcquireStepPhase.acquire_unitShow;
			break;
		case AcquireStepPhase.acquire_unitShow:
			acquire_step_phase = AcquireStepPhase.acquire_unitShowWait;
			break;
		case AcquireStepPhase.acquire_unitShowWait:
			acquire_step_phase = AcquireStepPhase.acquire_main;
			break;
		case AcquireStepPhase.acquire_main:
			openChest++;
			// After the increment, more chests remain while AcquireNum >= openChest + 1.
			if( treasureFrame.AcquireNum >= (openChest + 1) ) {
				acquire_step_phase = AcquireStepPhase.acquire_chestOpen;
			}else{
				acquire_step_phase = AcquireStepPhase.next;
			}
			break;
		case AcquireStepPhase.next:
			step_phase = StepPhase.next;
			break;
		}
	}
	/// <summary>
	/// Compares the stamina cap of the rank currently shown with the one before it. The shown rank
	/// is Status.Rank - upRank, so it follows the level-up decrements: with Status.Rank 12 and
	/// upRank 1, ranks 10 and 11 are compared. Returns an empty string when the cap did not change.
	/// </summary>
	public string LevelUpStaminaText()
	{
		
		
		MstRankupData		rank		= MstData.RankupTable.GetRankFromRank( UsrData.Status.Rank - upRank - 1 );
		MstRankupData		next_rank	= MstData.RankupTable.GetRankFromRank( UsrData.Status.Rank - upRank );
		string				text		= string.Empty ;
		int					diff		= next_rank.Stamina - rank.Stamina;
		if( diff == 0 ) {
			text = string.Empty;
		} else {
			text = string.Format( "スタミナ上限が{0}増えて{1}になりました。" ,diff ,next_rank.Stamina );
		}
		
		return(text);
	}
	
	public string LevelUpFriendText()
	{
		MstRankupData next_rank	= MstData.RankupTable.GetRankFromRank( UsrData.Status.Rank - upRank );
		string				text		= string.Empty ;
		int					diff		= 0;
		if( diff == 0 ) {
			text = string.Empty;
		} else {
			text = string.Format( "フレンド上限が{0}増えて{1}になりました。" ,diff ,next_rank.Stamina );
		}
		return(text);
	}
	
	public bool GaugeRise_onLevelUpEffect() {
		return(false);
	}
	/// <summary>
	/// If a result animation is still running, it is told to close and step_phase is left
	/// unchanged; otherwise the rank phase moves to next.
	/// </summary>
	public void GaugeRise_onEndEvent() {
        if( result_anime == null ) {
		}else{
			if( result_anime.isEnd == false ) {
				result_anime.AnimeState = ResultAnime.eStatus.close_out;
				return;
			}
		}
		step_phase = StepPhase.next;
	}
	/// <summary>
	/// Called per level-up: decrements upRank and shows Status.Rank - upRank in the header, never
	/// below 1. With Status.Rank 12 and two gained ranks, the first call shows 11 and the second
	/// 12. Returns the next bar size, or 0 once the rank reaches the last table index.
	/// </summary>
	public int GaugeRise_onLevelUpEvent() {
		upRank--;
		int rank = UsrData.Status.Rank - upRank;
		if( rank < 1 ) {
			rank = 1;
		}
		headerBar.Rank = rank;
		if( rank >= (MstData.RankupTable.Data.Count-1) ) return 0;
		return StatusCalculate.PlayerNextMaxExp( rank );
	}


    public void ChestEndEvent()
    {
        if (chest_end == false) return;
        chest_end = true;
    }

	/// <summary>
	/// Loads the stage title sprite from the quest bundle, or returns null when the bundle is not
	/// loaded. Formatting with no arguments requires ResStageName to contain no format items.
	/// </summary>
	public static Sprite findTitle( MstStageManagementData mmd ) {
		string			findName = string.Format( mmd.ResStageName, new object[0] );
		AssetBundle		bundle = RuntimeData.GetBundle( "quest" );
		if( bundle != null ) {
			return bundle.Load( findName, typeof( Sprite ) ) as Sprite;
		}
		return null;
	}

	/// <summary>
	/// Same lookup as findTitle, for the map name sprite.
	/// </summary>
	public static Sprite findMapName( MstStageManagementData msmd ) {
		string			findName = string.Format( msmd.ResMapName, new object[0] );
		AssetBundle		bundle = RuntimeData.GetBundle( "quest" );
		if( bundle != null ) {
			return bundle.Load( findName, typeof( Sprite ) ) as Sprite;
		}
		return null;
	}

	/// <summary>
	/// On regaining focus, both item panes end their doll status before the base handler runs.
	/// </summary>
	public override bool onFocus( bool value ) {
		if( value ) {
			treasureFrame.DollStatusEnd();
			acquirePane.DollStatusEnd();
		}
		return base.onFocus( value );
	}

	/// <summary>
	/// Hides every background, then shows the one at index bg; eBg.none leaves all of them hidden.
	/// </summary>
	private void ResultBgSet( eBg bg ) {
		foreach( GameObject obj in resultBg ) {
			obj.SetActive( false );
		}
		if( (int)bg >= 0 ) {
			resultBg[ (int)bg ].SetActive( true );
		}
	}

	
	/// <summary>
	/// Recurses over all descendants and sets each one to the ui2D_Body2 layer; the transform
	/// passed in keeps its own layer.
	/// </summary>
	private void LayerChange( Transform obj, string layerName ) {
		foreach( Transform child in obj ) {
			child.gameObject.layer = LayerMask.NameToLayer("ui2D_Body2");
			LayerChange( child, layerName );
		}
	}

	/// <summary>
	/// Places obj at x = slide_len (80) and arms the slide; a null obj leaves any running slide
	/// unchanged.
	/// </summary>
	private void ResultBgSlideSet( GameObject obj, StepPhase next ) {
		if( obj == null ) {
			return;
		}
		slide_obj = obj;
		slide_end_phase = next;

		slide_result_bg_x = slide_len;
		Vector3 pos = slide_obj.transform.localPosition;
		pos.x = slide_result_bg_x;
		slide_obj.transform.localPosition = pos;
	}

	/// <summary>
	/// Moves x toward 0 at slide_len / slide_time = 160 units per second, about 2.7 per frame at 60
	/// frames per second, so a slide takes about 30 frames. On passing 0 it clamps, applies
	/// slide_end_phase and disarms.
	/// </summary>
	private void ResultBgSlideUpdate() {
		if( slide_end_phase == StepPhase._none ) {
			return;
		}
		slide_result_bg_x -= slide_len * Time.deltaTime / slide_time;
		if( slide_result_bg_x < 0 ) {
			slide_result_bg_x = 0;
			step_phase = slide_end_phase;
			slide_end_phase = StepPhase._none;
		}
		Vector3 pos = slide_obj.transform.localPosition;
		pos.x = slide_result_bg_x;
		slide_obj.transform.localPosition = pos;
	}

    public void Check() {

    }

	/// <summary>
	/// Updates the tutorial scene for steps 2 to 6, then runs the per-step function; in step1 that
	/// advances the tutorial scene each frame while the scene is assigned.
	/// </summary>
	private void	TutorialUpdate_2() {
		switch( tutorialStep2 ) {
		case Tutorial2Phase._none:
		case Tutorial2Phase.step1:
			break;
		default:
			if( tutorial_scene_2 != null ) {
				tutorial_scene_2.doUpdate();
			}
			break;
		}

		switch( tutorialStep2 ) {
		case Tutorial2Phase._none:
			break;
		case Tutorial2Phase.step1:
			Tutorial2_FunctionStep1();
			break;
		case Tutorial2Phase.step2:
			Tutorial2_FunctionStep2();
			break;
		case Tutorial2Phase.step3:
			Tutorial2_FunctionStep3();
			break;
		case Tutorial2Phase.step4:
			Tutorial2_FunctionStep4();
			break;
		case Tutorial2Phase.step5:
			Tutorial2_FunctionStep5();
			break;
		case Tutorial2Phase.step6:
			Tutorial2_FunctionStep6();
			break;
		}
	}

	private void	Tutorial2_FunctionStep1() {
		if( tutorial_scene_2 != null ) {
			tutorial_scene_2.StepAdd();
		}
	}
	private void	Tutorial2_FunctionStep2() {
	}
	private void	Tutorial2_FunctionStep3() {
	}
	private void	Tutorial2_FunctionStep4() {
	}
	private void	Tutorial2_FunctionStep5() {
	}
	private void	Tutorial2_FunctionStep6() {
	}

	/// <summary>
	/// Maps the tutorial scene's phase onto the matching change method.
	/// </summary>
	public void	Tutorial2_FunctionChangeStep( newtutorial_2_2.TutorialPhase step ) {
		switch( step ) {
		case newtutorial_2_2.TutorialPhase.step1:
			Tutorial2_ChangeStep1();
			break;
		case newtutorial_2_2.TutorialPhase.step2:
			Tutorial2_ChangeStep2();
			break;
		case newtutorial_2_2.TutorialPhase.step3:
			Tutorial2_ChangeStep3();
			break;
		case newtutorial_2_2.TutorialPhase.step4:
			Tutorial2_ChangeStep4();
			break;
		case newtutorial_2_2.TutorialPhase.step5:
			Tutorial2_ChangeStep5();
			break;
		case newtutorial_2_2.TutorialPhase.step6:
			Tutorial2_ChangeStep6();
			break;
		default:
			break;
		}
	}
	public			void	Tutorial2_ChangeStep1() {	// ｸｴｽﾄ選択のとこ
	}
	/// <summary>
	/// Ends the second tutorial: setting step2 runs Step2Init and saves the sub-step, clearing
	/// isTutorial_2 stops onUpdate from updating the tutorial, then the tutorial scene is
	/// destroyed, tutorial step 3 is recorded and the screen returns home.
	/// </summary>
	public			void	Tutorial2_ChangeStep2() {	// ｽｹｼﾞｭｰﾙのとこ
		TutorialStep2		= Tutorial2Phase.step2;
		isTutorial_2		= false;
		tutorial_scene_2.SelfDestroy();
		UsrData.tutolialStep( 3, 1 );
		UsrData.LocalSettings.TutorialStep2	= 1;
		fadeToEnd( "ui_home" );
	}
	/// <summary>
	/// Steps 3 to 5 only record the step and run the matching init on the tutorial scene through
	/// the TutorialStep2 setter.
	/// </summary>
	public			void	Tutorial2_ChangeStep3() {	// ｸｴｽﾄ選択のとこ
		TutorialStep2		= Tutorial2Phase.step3;
	}
	public			void	Tutorial2_ChangeStep4() {	// 出撃準備のとこ
		TutorialStep2		= Tutorial2Phase.step4;
	}
	public			void	Tutorial2_ChangeStep5() {	// ﾊﾞﾄﾙ準備のとこ
		TutorialStep2		= Tutorial2Phase.step5;
	}
	/// <summary>
	/// Same ending as step 2, after running Step6Init.
	/// </summary>
	public			void	Tutorial2_ChangeStep6() {	// ﾊﾞﾄﾙ準備のとこ
		TutorialStep2		= Tutorial2Phase.step6;
		isTutorial_2		= false;
		tutorial_scene_2.SelfDestroy();
		UsrData.tutolialStep( 3, 1 );
		UsrData.LocalSettings.TutorialStep2	= 1;
		fadeToEnd( "ui_home" );
	}
}
