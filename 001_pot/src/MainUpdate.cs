/*
 * Runs one battle scene from asset loading to the result screen. The scene hooks resolve the map
 * (onRequesting), queue map, unit and effect bundles (onLoad), show rotating tips until loading
 * finishes (onLoading), and then hand over to onUpdate. Each frame, onUpdate dispatches on
 * GamePhase, whose setter also applies the side effects of entering a phase. Those phases cover
 * the intro animation, the main loop (GameMain plus the spawn sub-machine in EnemyCreateMain),
 * skill cut-ins, pause dialogs, the game-over/continue chain and the clear/result chain. Player
 * input reaches this class as events from the card screen, hold, map and battle-character
 * components, wired in GameInit. Two scripted tutorial flows sit on top: their step setters toggle
 * the is* gate flags that switch parts of GameMain on and off.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using Calrivio.peripheral;
using TowerBattle;
using static MapConst;
using pot;

/// <summary>
/// Scene controller for a battle. The static instance is assigned in onStart, so Instance returns
/// null until the scene has started. The phase fields, the hold state (holdCharaData, touchChara)
/// and the gate flags are shared by every handler below.
/// </summary>
public class MainUpdate : SceneBase {

    /// <summary>
    /// Two uses: the threshold at which orbPoint turns into a rainbow orb in
    /// controlEnemyChara_onDropChk, and the cost level DebugCost uses to decide between adding and
    /// subtracting.
    /// </summary>
    private const int MaxOrbPoint = 10;

    /// <summary>
    /// Assigned in onStart and read through Instance; nothing in this class clears it.
    /// </summary>
    private static MainUpdate instance;

    /// <summary>
    /// Card hand plus cost gauge. GameInit subscribes the hold, select, escape, skill, skill-check
    /// and blink handlers to it, and all cost changes go through its CostCalculation.
    /// </summary>
    [SerializeField]
    protected MainCardScreen mainCardScreen; //状態ボタン
    /// <summary>
    /// Source of the next-enemy, next-wave and drop-icon widgets exposed by the private properties
    /// below. It also owns the telop, balloon and jar managers used for acquisition animations.
    /// </summary>
    [SerializeField]
    private GameStatusPane    gameStatusPane; //ゲーム状態確認ボタン
    /// <summary>
    /// Holds whatever the player is dragging: a card, a tower on the map or an item. GameInit
    /// routes its onRelease event to controlHoldChara_onDrop.
    /// </summary>
    [SerializeField]
    protected MainHold       mainHold; //キャラクター持ち上げ
    /// <summary>
    /// Map grid component. initMapData wires its select, move, focus-release, out-of-map-release
    /// and hand-drop events; its contorlMap does bound checks and placement previews.
    /// </summary>
    [SerializeField]
    protected MainMap        mainMap; //マップ
    /// <summary>
    /// Owns all tower and enemy characters and projectiles. Its events (deletion, drops, cut-ins,
    /// orb creation, summons, special attacks) are wired in initBattle before its Init is called.
    /// </summary>
    [SerializeField]
    protected MainBattleChara    mainBattleChara; //バトルキャラ達
    [SerializeField]
    protected ControlDebugButton debugButton; //デバッグボタン
    /// <summary>
    /// The defended crystal. Its Hp feeds the HP display and GameOverChk, and its isPinch flag
    /// picks the pinch BGM in BgmCheck.
    /// </summary>
    [SerializeField]
    protected ControlSoulCrystal soulCrystal; //魂の結晶
    /// <summary>
    /// Receives the map camera and the onAddItem callback in GameInit and is ticked every frame in
    /// GameMain.
    /// </summary>
    [SerializeField]
    protected ControlDropObject controlDropObject;
    /// <summary>
    /// Opened only through battleDebugMenu_onPassChk once the entered string matches the player ID.
    /// </summary>
    [SerializeField]
    protected BattleDebugMenu battleDebugMenu;

    //非表示・表示オブジェクトたち
    [SerializeField]
    private GameObject mapTexObject; //マップ外の背景TEX
    [SerializeField]
    private GameObject skillCutinObject; //スキルカットインオブジェクト
    [SerializeField]
    private GameObject comebackObject; //コンティニュー確認オブジェクト
    /// <summary>
    /// Dialog prefab shown in ContinueSbuPhase.stone_none when the continue request comes back with
    /// a status other than 1.
    /// </summary>
    [SerializeField]
    private GameObject stoneNoneObject;
    /// <summary>
    /// Prefab for the give-up dialog in ContinueSbuPhase.really. GiveUpDialog.show also receives
    /// the drops collected so far.
    /// </summary>
    [SerializeField]
    private GameObject giveupObject; //撤退確認オブジェクト
    /// <summary>
    /// First dialog of the game-over chain. Closing it moves the chain on to the continue question.
    /// </summary>
    [SerializeField]
    private GameObject gameoverObject;
    [SerializeField]
    private GameObject tipsObject; //Tips表示オブジェクト
    /// <summary>
    /// Instantiated once on entering ContinueSbuPhase.gameclear. Its GameClearEffect.isEnd gates
    /// the move to the tips step.
    /// </summary>
    [SerializeField]
    private GameObject gameclearObject;
    /// <summary>
    /// Pause dialog. A "no" result resumes the Main phase and a "yes" result exits to the home
    /// screen.
    /// </summary>
    [SerializeField]
    private GameObject pauseObject;
    /// <summary>
    /// Dialog used by SkillInfoPause; its text is the skill_info_text captured when a card was
    /// long-held.
    /// </summary>
    [SerializeField]
    private GameObject skillInfoPauseObject;
    /// <summary>
    /// Boss warning animation, created lazily in EnemyCreatePhase.BossEffect and destroyed once it
    /// reports isEnd.
    /// </summary>
    [SerializeField]
    private GameObject bossanimeObject;
    /// <summary>
    /// Intro shown only on the first start of the scene, while gameStartFlag is still true.
    /// </summary>
    [SerializeField]
    private GameObject questStartObject;
    /// <summary>
    /// Intro shown instead of questStartObject for every restart after a continue, opened directly
    /// in the open_in state.
    /// </summary>
    [SerializeField]
    private GameObject questRetryObject;
    [SerializeField]
    private GameObject sortieMarkObject;
    /// <summary>
    /// Sound controller. It plays the fixed sound effects, and GameMain calls its BgmVolCheck every
    /// frame.
    /// </summary>
    [SerializeField]
    private ControlSound control_sound;

    //捕まえるゲームオブジェクト
    [SerializeField]
    private Camera MapCameraObject;
    /// <summary>
    /// Camera references. MapCameraObject is also converted with WorldToScreenPoint when drop and
    /// orb animations must start above a character on the map.
    /// </summary>
    [SerializeField]
    private Camera CardCameraObject;
    [SerializeField]
    private Camera BackGroundCameraObject;
    [SerializeField]
    private GameObject enemySortiePosObject;
    /// <summary>
    /// The three screen parents are handed to GameObjectCommon.Init in initCommon. map_background
    /// and other spawned objects are later attached through its helpers.
    /// </summary>
    [SerializeField]
    private GameObject gameScreenObject; //親1
    [SerializeField]
    private GameObject statusScreenObject; //親2
    [SerializeField]
    private GameObject allScreenObject; //親3
    [SerializeField]
    private GameObject   SoulTexObject; //ソウルクリスタルの上に連動するオブジェクト
    [SerializeField]
    private GameObject   SoulSpotObject; //ソウルクリスタルのスポット

    /// <summary>
    /// Only DebugShow touches this display, toggling it together with the other numeric readouts.
    /// </summary>
    [SerializeField]
    private ShowValueNumberPrefab nextTime;
    /// <summary>
    /// NumShows refreshes this every frame with player_Parameter.getSoul, the count that
    /// onSoulGetEvent increments.
    /// </summary>
    [SerializeField]
    private ShowValueNumberPrefab treasureNum; //宝箱の中にある取得アイテムの数を表示

    /// <summary>
    /// Fast-forward and pause buttons. initGameButton wires both handlers, which ignore taps while
    /// the local settings report a tutorial.
    /// </summary>
    [SerializeField]
    private GameButtons game_buttons;
    [SerializeField]
    private GameSpeedManager gameSpeedManager;
    [SerializeField]
    private GamePlayTime gamePlayTime;
    /// <summary>
    /// Animates soul pickups. Its end event is onSoulGetEvent, and both the clear check and the
    /// game-over flow wait until its DropItem list is empty.
    /// </summary>
    [SerializeField]
    private DropAnimeMain dropAnimeMain;
    /// <summary>
    /// Sortie markers above enemy spawn points. The GamePhase setter starts and stops their
    /// animators, and EnemyCreateMain adds markers during the countdown window.
    /// </summary>
    [SerializeField]
    private SortieMarkManager sortieMarkManager;

    /// <summary>
    /// Consumable items. Selecting one raises item_onSelect, and drops are admitted only while
    /// CanAddItem allows the kind.
    /// </summary>
    [SerializeField]
    private ItemManager itemManager;
    /// <summary>
    /// Skill orb stock per attribute. It decides CanSkill for every tower, and orbs are spent in
    /// onSkillActive.
    /// </summary>
    [SerializeField]
    private SkillOrbManager skillOrbManager;
    [SerializeField]
    private DropNumManager dropNumManager;
    /// <summary>
    /// Per-tower skill window. GameInit points its skill-check, skill-active and tower-delete
    /// callbacks back into this class.
    /// </summary>
    [SerializeField]
    private BattleWindowManager battleWindowManager;

    /// <summary>
    /// Sprite set to the leader/support unit's standing animation at step 1 of either tutorial,
    /// using frame 3 of that unit's sprite sheet.
    /// </summary>
    [SerializeField]
    private CharaSprite dami_chara_sprite;
    /// <summary>
    /// Unit master ID returned by CommonFunction.LeaderCharaLoad in onLoad. It is later passed to
    /// itemManager.Init and used for the tutorial sprite.
    /// </summary>
    private int supportMstId;

    /// <summary>
    /// Static debug switches. debug_button_show decides whether the debug panel is visible after
    /// initDebugButton, and debug_area makes CharaTouch start a placement preview when lifting a
    /// tower.
    /// </summary>
    public static bool debug_button_show = true;
    public static float debug_wave = 1.0f;
    public static bool debug_area = false;
    public static int debug_effect = 0;                              //エフェクトの生成天井Debug用。=0では生成しない、１以上の数で天井を開ける

    /// <summary>
    /// Grid view built from map_data in initMapData. It is static, so a later battle scene replaces
    /// it.
    /// </summary>
    private static MapDataStructure mapData; //マップ情報
    public bool checkGameEndState;
	/// <summary>
	/// Static result code polled by GameClear in ContinueSbuPhase.resultCheck. In moveResultScene,
	/// 1 moves to the result scene, 400 opens the error dialog, and any other value makes the poll
	/// continue next frame. This class writes only 0 to it, in Battle_BGM_Mnager.Init and
	/// showErrorDialog.
	/// </summary>
	public static int checkEndResult = 0;

    /// <summary>
    /// Shows soulCrystal.Hp; NumShows refreshes it every frame.
    /// </summary>
    [SerializeField]
    private ShowValueNumberPrefab PlayerHp;   // ゲーム用パラメータ PrefabHP

    //ゲームのフェイズ
    PhaseKind game_phase;
    /// <summary>
    /// Created fresh in initPlayerData. It holds crystal HP, starting cost and the soul and chest
    /// tallies shown by NumShows and DropItemShow.
    /// </summary>
    private PlayerParameter player_Parameter;//プレイヤーのパラ

    /// <summary>
    /// Reset to 0 in Reset.
    /// </summary>
    int enemyCreateNum;           //生成敵通し用
    /// <summary>
    /// Current state of the spawn sub-machine run by EnemyCreateMain. Reset and GameOverReset
    /// return it to Init.
    /// </summary>
    EnemyCreatePhase enemyCreatePhase;

    /// <summary>
    /// IDs of items recorded by onAddItem's default branch. GameClearAcquire sends them with the
    /// result, and they also feed dropNumManager and the give-up dialog via onTheWayGetDrop.
    /// </summary>
    List<int> getTreasureChest = new List<int>(); //獲得したお宝の中身
    /// <summary>
    /// Indexed by (int)AchievementFlag, so index 0 is mapClear, 1 is allCrushing and 2 is notDeath.
    /// GameInit sets all three to 1 and incapableAchievement only lowers them to 0, so a continue
    /// does not restore a lost flag.
    /// </summary>
    int[] achievementFlag = new int[3] { 0, 0, 0 }; //達成目標用0クリア 1部隊全員生存クリア 2全敵殲滅クリア
    /// <summary>
    /// The default of 5 is replaced by map_info.PlaceLimit in GameInit. It caps towers on the map
    /// through SortieMaxCheck, and NumShows displays the remaining count.
    /// </summary>
    int sortie_max = 5;


    /////////////////////////////
    //ゲーム中に使用するデータ群//
    /////////////////////////////
    List<CharaParameter>   towerCharaParameter;  //自軍キャラパラ リファレンス
    /// <summary>
    /// Built in initEncount from map_info.Encount, one entry per encounter, with level data.Min and
    /// move data taken from the doll-type and unit masters. The tower list declared just above is
    /// indexed by card number, keeps null for empty deck slots, has any friend or support unit
    /// appended last, and has index 0 marked as leader.
    /// </summary>
    List<CharaParameter>   enemyCharaParameter;  //敵軍キャラパラ リファレンス
    /// <summary>
    /// Fixed tutorial parties. The first array is loaded and deployed at tutorial step 2. At step
    /// 5, the third array is loaded while the second (its first five entries) builds the deck; the
    /// sixth loaded entry equals the support ID hard-coded in initDeck.
    /// </summary>
    int[] tutorialFirstPartyUnitID = new int[] { 23000500, 42001000 };
    int[] tutorialFirstPartyUnitID3 = new int[] { 23000500, 31000800, 11000200, 21000500, 21000500, 26000200 };
    int[] tutorialFirstPartyUnitID2 = new int[] { 23000500, 31000800, 11000200, 21000500, 21000500 };
    /// <summary>
    /// Stays 0 here. It is the player number stamped on unit-reassign, unit-remove and item-use log
    /// entries.
    /// </summary>
    int multi_player_number = 0;                  //どのプレイヤーナンバー（自機）なのかを判断する

    /// <summary>
    /// Incremented through enemyKillAdd. On entering GameClear it is compared with all wave enemies
    /// plus summonEnemy to decide the allCrushing achievement.
    /// </summary>
    int overthrowEnemy = 0;  //撃破数 要リファレンス
    int summonEnemy = 0;     //召喚主が出現させた数 要リファレンス
    /// <summary>
    /// Counts random-drop rolls that produced no attribute orb. Reaching MaxOrbPoint turns it into
    /// one rainbow orb and subtracts MaxOrbPoint.
    /// </summary>
    int orbPoint = 0;

    //マップ表示
    GameObject map_background; //MapObject実体
    /// <summary>
    /// Taken from MapCameraObject in initGameScreenSize, which GameInit runs before
    /// sortieMarkManager.Init and holdCharaScale use it. Most later uses still check it for null.
    /// </summary>
    public MapCamera mapCameraScript;

    /// <summary>
    /// Gate flags checked each frame by GameMain. isMapCharaFunc runs characters, isCreateEnemyFunc
    /// runs spawning, isStatusPaneShow advances the wave timer pane, isPlayTimeFunc runs play time,
    /// isCharaMoved allows lifting towers, isCostUp regenerates cost, isItemUse ticks items and
    /// isCardUpdate ticks the card hand. All start true, and only the tutorial step handlers turn
    /// them off.
    /// </summary>
    private bool isMapCharaFunc = true;
    private bool isCreateEnemyFunc = true;
    private bool isStatusPaneShow = true;
    private bool isPlayTimeFunc = true;
    private bool isCharaMoved = true;
    private bool isCostUp = true;
    private bool isItemUse = true;
    private bool isCardUpdate = true;

    /// <summary>
    /// True until the first intro animation ends. GameStart then clears it, so every intro after a
    /// continue uses the retry prefab.
    /// </summary>
    bool gameStartFlag = true;

    WaveManager enemyWaveManager;
    HoldCharaPrefab holdCharaData;
    ExperiencePoint experience;
    /// <summary>
    /// True while a boss wave is active. It makes BgmCheck choose the boss track (unless pinch),
    /// and controlEnemyChara_onDelete clears it once no boss survives.
    /// </summary>
    bool fildBoss;
    CommandoLogManager commando_log_manager;
    int total_level;
    BossAnime boss_anime;
    QuestStartAnime quest_start;

    private MainUpdate() {
    }

    /// <summary>
    /// Returns the scene most recently started, or null before any onStart.
    /// </summary>
    public static MainUpdate Instance {
        get { return instance; }
    }

    //プロパティ
    private NextEnemyShow nextEnemyShow { get { return gameStatusPane.NextEnemyShow; } }
    /// <summary>
    /// Shortcuts into gameStatusPane. The five drop-icon properties index DropItemIcons 0 to 4, so
    /// that array must hold at least five icons.
    /// </summary>
    private NextWaveEnemy nextWaveEnemyObject { get { return gameStatusPane.NextWaveEnemy; } }
    private DropItemCheck dropItem_id0 { get { return gameStatusPane.DropItemIcons[0]; } }
    private DropItemCheck dropItem_id1 { get { return gameStatusPane.DropItemIcons[1]; } }
    private DropItemCheck dropItem_id2 { get { return gameStatusPane.DropItemIcons[2]; } }
    private DropItemCheck dropItem_id3 { get { return gameStatusPane.DropItemIcons[3]; } }
    private DropItemCheck dropItem_id4 { get { return gameStatusPane.DropItemIcons[4]; } }

    /// <summary>
    /// Marks an achievement as lost; mainBattleChara calls it through onAchievementCheck. The early
    /// return makes repeated calls harmless, and the end result is 0 in both branches.
    /// </summary>
    public void incapableAchievement(AchievementFlag achi) {
        if (achievementFlag[(int)achi] == 0) {
            return;
        }
        achievementFlag[(int)achi] = 0;
    }

    /// <summary>
    /// Raised by mainBattleChara's onEnemyKillAdd for each kill; the total is compared against the
    /// wave total on GameClear.
    /// </summary>
    public void enemyKillAdd() {
        overthrowEnemy++;
    }
    /// <summary>
    /// State machine entry point. Setting the current value again does nothing, so each entry's
    /// side effects run once per real transition. The backing field changes before the switch, so
    /// code called from a case already sees the new phase.
    /// </summary>
    private PhaseKind GamePhase {
        get { return game_phase; }
        set {
            if (game_phase == value) {
                return;
            }

            // A pause request during a skill cut-in is dropped, not deferred. The pause button or
            // long press has to be used again after the cut-in ends.
            if (game_phase == PhaseKind.Cutin && value == PhaseKind.Pause) {
                //カットイン中なら遷移しない
                return;
            }
            game_phase = value;

            switch (game_phase) {
                //開始時初期化
                case PhaseKind.Initialization:
                    // Only resumes music here. The track itself was selected by
                    // Battle_BGM_Mnager.Init and BgmChange in GameInit.
                    Battle_BGM_Mnager.BgmPlay();
                    break;

                //開始時クエスト紹介
                case PhaseKind.StartShow:
                    // Resetting the intro sub-phase makes GameStart run from init again, which is
                    // how Reset replays the intro after a continue.
                    quest_start_sbu_phase = QuestStartSbuPhase.init;

                    break;

                // Entering Main undoes what Cutin, Pause and the tutorial pauses froze: sortie
                // marks, boss animator, crystal animation, drop visibility, buttons and music. It
                // also re-selects the track, in case the pinch or boss state changed meanwhile.
                case PhaseKind.Main:
                    BgmCheck();
                    sortieMarkManager.SortieMarkAnimatorPlay = true;
                    if (boss_anime != null) {
                        boss_anime.animator.speed = 1;
                    }
                    soulCrystal.animeSpeed = 1;
                    dropAnimeMain.DropItmeSetActive = true;

                    ButtonCollision(true);
                    Battle_BGM_Mnager.BgmPlay();
                    break;

                //スキル発動中
                case PhaseKind.Cutin:
                    // The cut-in freezes marks, the boss animator and drops but leaves buttons
                    // enabled. Setting CutinPhase to fade_in also resets background_timer, so
                    // GameCutin starts dimming the map from full brightness.
                    sortieMarkManager.SortieMarkAnimatorPlay = false;
                    if (boss_anime != null) {
                        boss_anime.animator.speed = 0;
                    }
                    mainBattleChara.CutinStartFuntion();
                    dropAnimeMain.DropItmeSetActive = false;
                    ButtonCollision(true);
                    Battle_BGM_Mnager.BgmPlay();
                    CutinPhase = eCutinPhase.fade_in;
                    break;

                //ポーズ
                case PhaseKind.Pause:
                    // Buttons are disabled and music paused. GamePause restores them by setting
                    // Main and calling PauseEndFuntion once the dialog closes with "no".
                    mainBattleChara.PauseStartFuntion();
                    battleWindowManager.GamePauseRefresh();
                    sortieMarkManager.SortieMarkAnimatorPlay = false;
                    soulCrystal.animeSpeed = 1;
                    ButtonCollision(false);
                    if (boss_anime != null) {
                        boss_anime.animator.speed = 0;
                    }
                    Battle_BGM_Mnager.BgmPause();
                    break;

                // Same freeze as Pause; only the dialog that GameSkillInfoPause opens differs.
                case PhaseKind.SkillInfoPause:
                    //以下PhaseKind.Pauseと同じ状態
                    mainBattleChara.PauseStartFuntion();
                    battleWindowManager.GamePauseRefresh();
                    sortieMarkManager.SortieMarkAnimatorPlay = false;
                    soulCrystal.animeSpeed = 1;
                    ButtonCollision(false);
                    if (boss_anime != null) {
                        boss_anime.animator.speed = 0;
                    }
                    Battle_BGM_Mnager.BgmPause();
                    break;

                // Only stops sortie marks. onUpdate has no work for TutorialPause, so the whole
                // battle stands still while the tutorial overlay drives the steps.
                case PhaseKind.TutorialPause:
                    sortieMarkManager.SortieMarkAnimatorPlay = false;
                    break;

                case PhaseKind.TutorialPauseMain:
                    sortieMarkManager.SortieMarkAnimatorPlay = true;
                    if (boss_anime != null) {
                        boss_anime.animator.speed = 1;
                    }
                    soulCrystal.animeSpeed = 1;
                    dropAnimeMain.DropItmeSetActive = true;

                    ButtonCollision(true);
                    Battle_BGM_Mnager.BgmPlay();
                    break;

                // ScreenRefresh drops holds and windows and disables buttons. Setting
                // continue_sbu_phase to gameover makes GameOver open the first dialog once all
                // drop animations have finished.
                case PhaseKind.GameOver:
                    sortieMarkManager.SortieMarkAnimatorPlay = false;
                    ScreenRefresh();
                    continue_sbu_phase = ContinueSbuPhase.gameover;
                    Battle_BGM_Mnager.BgmPause();
                    break;

                // Example: 20 wave enemies plus 3 summons makes 23 to beat, so clearing with 22
                // kills loses allCrushing. NumShows then refreshes the displays once before the
                // clear sequence starts.
                case PhaseKind.GameClear:
                    if (overthrowEnemy < EnemyWaveManager.AllWaveEnemys + summonEnemy) {
                        incapableAchievement(AchievementFlag.allCrushing);
                        Logger.battle.log("敵撃破１００％達成不可能");
                    }
                    sortieMarkManager.SortieMarkAnimatorPlay = false;
                    ScreenRefresh();
                    NumShows();     //ゲームクリア判定前の表示をここで一度更新
                    continue_sbu_phase = ContinueSbuPhase.gameclear;
                    Battle_BGM_Mnager.BgmPause();
                    break;

                default:
                    break;
            }
        }
    }
    void MainUpdate_BGM_Mnager() {

    }
    /// <summary>
    /// Priority is pinch, then boss, then normal. BgmChange ignores the kind already playing, so
    /// GameMain can call this every frame and tracks switch only when the chosen kind changes.
    /// </summary>
    void BgmCheck() {
        if (soulCrystal.isPinch) {
            Battle_BGM_Mnager.BgmChange(Battle_BGM_Mnager.BgmKind.pinch);
        } else if (fildBoss) {
            Battle_BGM_Mnager.BgmChange(Battle_BGM_Mnager.BgmKind.boss);
        } else {
            Battle_BGM_Mnager.BgmChange(Battle_BGM_Mnager.BgmKind.noraml);
        }
    }

	public PlayerParameter playerParameter
	{
		get{ return player_Parameter; }
	}

	public WaveManager EnemyWaveManager
	{
		get{ return enemyWaveManager; }
	}

    TowerCharaPrefab touchChara;
    /// <summary>
    /// The setter only stores the value. TouchCharaDrop clears the field through it, while the tap
    /// and select handlers write the field directly.
    /// </summary>
    public TowerCharaPrefab TouchChara {
        get { return touchChara; }
        set {
            touchChara = value;
            if (touchChara == null) {
                if (mapCameraScript != null) {
                }
            } else {
                if (mapCameraScript != null) {
                }
            }
        }
    }
    public ExperiencePoint Experience {
        get { return experience; }
    }

    /// <summary>
    /// Builds a new list on every call, copying currentDeck.Units in order with its null slots
    /// kept, so callers must skip nulls.
    /// </summary>
    public List<UsrUnitData> DeckUnits {
        get {
            List<UsrUnitData> obj = new List<UsrUnitData>();
            foreach (var item in UsrData.currentDeck.Units) {
                obj.Add(item);
            }
            return obj;
        }
    }

    public Calrivio.ResMap resMapData {
        get { return map_data; }
    }
    public MstMapData mapInfo {
        get { return map_info; }
    }

    /// <summary>
    /// Releases what onLoad requested. The map bundle name uses the same library check and fallback
    /// as onLoad and initStage, so all three must stay in step. Deck units lose their sprite and
    /// cut-in bundle, and encounter and summon units lose their sprite.
    /// </summary>
    public override void dispose() {
        if (MstData.LibraryAsset.contains(map_info.ResourceName + "-map")) {
            RuntimeData.unloadBundle(map_info.ResourceName + "-map");
        } else {
            RuntimeData.unloadBundle("qmap_001_01-map");
        }

        DebugMenu.test_unloadSet();

        foreach (UsrUnitData unit in DeckUnits) {
            if (unit == null) {
                continue;
            }
            RuntimeData.unloadUnitSprite(unit.MstID);
            RuntimeData.unloadBundle(unit.MstUnitData.ResName + "_cutin");
        }

        foreach (MstMapEncountData data in map_info.Encount) {
            MstUnitData encount_unit_data = MstData.GetUnit(data.MstID);
            RuntimeData.unloadUnitSprite(data.MstID);
        }
        foreach (MstMapEncountData data in map_info.SummonEncout) {
            MstUnitData encount_unit_data = MstData.GetUnit(data.MstID);
            RuntimeData.unloadUnitSprite(data.MstID);
        }

        base.dispose();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <returns></returns>
    override protected bool onStart() {
        // Creates the loading-time tips dialog before any loading starts. Random.Next's upper
        // bound is exclusive, so with 12 tips the index falls in 1..12 and never 0.
        checkGameEndState = true;
        instance = this;
        //通信ログマネージャー
        commando_log_manager = new CommandoLogManager();

        if (tips_dialog == null) {
            int rng = Env.Random.Next(1, MstData.LibraryTextData.GetTipsCount + 1);
            tips_dialog = TipsDialog.show(
                tipsObject,
                MstData.LibraryTextData.GetTipsTitleText(rng),
                MstData.LibraryTextData.GetTipsSentenceText(rng)
            );
            // Parented to the fader body in front of it (z -10). Its children's layers are unified
            // so the fade camera renders them while the rest of the scene is disabled.
            tips_dialog.transform.parent = root.bodyFader.transform;
            tips_dialog.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
            GameObjectCommon.ChildLayerUnifyAll(tips_dialog.gameObject, root.bodyFader.gameObject.layer);
        }
        Resources.UnloadUnusedAssets();

        // Setting Initialization here starts the BGM once; onInit's later assignment of the same
        // phase is ignored by the setter.
        GamePhase = PhaseKind.Initialization;
        return true;
    }

    override protected bool onRequest() {
        return base.onRequest();
    }

    /// <summary>
    /// Polls until the API service is idle, then resolves map_info from the selected map ID.
    /// onLoad, initStage and dispose all depend on map_info being set here.
    /// </summary>
    override protected bool onRequesting() {
        if (!ApiService.isBusy) {
            map_info = MstData.LibraryQuestStage.getMap(UsrData.GameSettings.MapID);
            return true;
        }

        return false;
    }

    private Calrivio.ResMap map_data;
    private MstMapData map_info;

    /// <summary>
    /// Only queues requests. The single coroutine started at the end loads them all, and onLoading
    /// waits for RuntimeData.isLoading to drop.
    /// </summary>
    override protected bool onLoad() {
        //マップ読み込みリクエスト
        if (MstData.LibraryAsset.contains(map_info.ResourceName + "-map")) {
            RuntimeData.requestLoadBundle(map_info.ResourceName + "-map");
        } else {
            RuntimeData.requestLoadBundle("qmap_001_01-map");
        }

        //ここからユニットキャラ読み込みリクエスト開始

        //メインキャラ
        DebugMenu.test_loadSet();

        // In the tutorial, only steps 2 and 5 request party resources, and always from the fixed
        // ID arrays instead of the player's deck. Each unit needs its unit, card, cut-in bundle
        // and doll resources.
        if (ui_root.instance.checkIsTutorial) {
            if (!root.checkTutorial_quest) {
                if (UsrData.LocalSettings.TutorialStep == 2) {
                    //リクエスト開始
                    foreach (int list in tutorialFirstPartyUnitID) {
                        MstUnitData data = MstData.GetUnit(list);
                        RuntimeData.requestLoadUnit(data);
                        RuntimeData.requestLoadCard(data);
                        RuntimeData.requestLoadBundle(data.ResName + "_cutin");
                        RuntimeData.requestLoadDoll(data);
                    }
                } else if (UsrData.LocalSettings.TutorialStep == 5) {
                    if (ui_root.instance.checkTutorial_quest) {
                        ui_root.instance.checkTutorial_quest = false;
                    }
                    //リクエスト開始
                    foreach (int list in tutorialFirstPartyUnitID3) {
                        MstUnitData data = MstData.GetUnit(list);
                        RuntimeData.requestLoadUnit(data);
                        RuntimeData.requestLoadCard(data);
                        RuntimeData.requestLoadBundle(data.ResName + "_cutin");
                        RuntimeData.requestLoadDoll(data);
                    }
                }
            }
        } else {
            // Normal play loads the four resources for every non-null deck slot. The friend unit
            // gets the same four, because initDeck appends it as a playable card.
            foreach (UsrUnitData unit in DeckUnits) {
                if (unit == null) {
                    continue;
                }
                RuntimeData.requestLoadUnit(unit.MstUnitData);
                RuntimeData.requestLoadCard(unit.MstUnitData);
                RuntimeData.requestLoadBundle(unit.MstUnitData.ResName + "_cutin");
                RuntimeData.requestLoadDoll(unit.MstUnitData);
            }

            if (UsrData.GameSettings.FriendUnit != null || (ui_root.instance.checkIsTutorial && ui_root.instance.checkTutorial_quest_2_now)) {
                UsrUnitData friend = UsrData.GameSettings.FriendUnit;
                RuntimeData.requestLoadUnit(friend.MstUnitData);
                RuntimeData.requestLoadCard(friend.MstUnitData);
                RuntimeData.requestLoadBundle(friend.MstUnitData.ResName + "_cutin");
                RuntimeData.requestLoadDoll(friend.MstUnitData);
            }
        }

        //敵キャラ
        foreach (UsrEncountUnitData data in UsrData.GameSettings.Encounts.Data) {
            MstUnitData encount_unit_data = data.UnitData.MstUnitData;
            RuntimeData.requestLoadUnit(encount_unit_data);
            string resource_name = encount_unit_data.ResName + "_name";
            RuntimeData.requestLoadBundle(resource_name);
        }
        foreach (UsrEncountUnitData data in UsrData.GameSettings.SummonEncounts.Data) {
            MstUnitData encount_unit_data = data.UnitData.MstUnitData;
            RuntimeData.requestLoadUnit(encount_unit_data);
            string resource_name = encount_unit_data.ResName + "_name";
            RuntimeData.requestLoadBundle(resource_name);
        }

        supportMstId = CommonFunction.LeaderCharaLoad();

        RuntimeData.requestLoadBundle("EFFECTS");

        // Starts loading everything queued above in one coroutine.
        StartCoroutine(RuntimeData.loadResource());
        return true;
    }

    /// <summary>
    /// While the scene body is disabled, taps are routed by hand: the screen point is converted
    /// through the fade camera and hit-tested with Physics2D. Only TextButton colliders respond,
    /// and hitControl keeps receiving onUpdate on later frames.
    /// </summary>
    override protected bool onLoading() {

        if (touch.isTaped(0)) {
            Vector2 tap_pos = touch.getPosition(0);
            tap_pos = (Vector2)root.bodyFader.fadeCamera.ScreenToWorldPoint(new Vector3(tap_pos.x, tap_pos.y, -100.0f));

            Collider2D obj = Physics2D.OverlapPoint(tap_pos);
            if (obj != null) {
                hitControl = obj.gameObject.GetComponent<TextButton>();
                if (obj != null && hitControl != null) {
                    hitControl.onTaped(null, tap_pos, Vector2.zero);
                }
            }
        }

        if (hitControl != null) {
            hitControl.onUpdate();
        }

        //tips表示
        if (tips_dialog == null) {
            //無ければ何もしない
        } else if (tips_dialog.result == CommonDialog.eResult.ok) {
            int rng = Env.Random.Next(1, MstData.LibraryTextData.GetTipsCount + 1);
            tips_dialog.ValueTitle.text = MstData.LibraryTextData.GetTipsTitleText(rng);
            tips_dialog.ValueText.text = MstData.LibraryTextData.GetTipsSentenceText(rng);
            tips_dialog.result = CommonDialog.eResult._none_;
        }

        // Returning true lets the scene base leave the loading state.
        return !RuntimeData.isLoading;
    }

    private TextButton hitControl;

    /// <summary>
    /// Destroys the tips dialog, disables the root UI and keeps tap effects off for the battle.
    /// onUpdate takes over after this.
    /// </summary>
    protected override bool onInit() {
        tapEffectEnable = false;

        if (tips_dialog != null) {
            tips_dialog.destroy();
            tips_dialog = null;
        }

        root.disableAll();
        GamePhase = PhaseKind.Initialization;
        return base.onInit();
    }

    protected override bool onUpdate() {
        // Tutorial polling runs before the phase dispatch, so a step change made here (for example
        // into Main) is acted on in the same frame.
        if (isTutorial_2) {
            TutorialUpdate_2();
        } else if (isTutorial_5) {
            TutorialUpdate_5();
        }

        switch (GamePhase) {
            case PhaseKind.SyncStatus:
                break;
            case PhaseKind.LoadStage:
                break;
            case PhaseKind.Initialization:
                // Runs only once: GameInit ends in Reset, which moves the phase to StartShow, so
                // the next frame plays the intro.
                initStage();
                GameInit();
                fader.fadeIn();
                break;
            case PhaseKind.ReadWait:
                Logger.battle.log("ロード中");
                break;
            case PhaseKind.StartShow:
                GameStart();
                break;
            case PhaseKind.Main:
                GameMain();
                break;
            case PhaseKind.Cutin:
                GameCutin();
                break;
            case PhaseKind.DollSkill:
                GameDollSkill();
                break;
            case PhaseKind.Menu:
                GameMenu();
                break;
            case PhaseKind.Pause:
                GamePause();
                break;
            case PhaseKind.SkillInfoPause:
                GameSkillInfoPause();
                break;
            case PhaseKind.TutorialPause:
                break;
            case PhaseKind.GameOver:
                GameOver();
                break;
            case PhaseKind.GameClear:
                GameClear();
                break;
            // Time scale goes back to 1 because the debug speed buttons may have changed it. The
            // quest list is told which map to select on return.
            case PhaseKind.Exit:
                Time.timeScale = 1.0f;
                ui_quest.setSelect(UsrData.GameSettings.ReferenceMapID);
                root.restart_unlock();
                fadeToEnd(root.sceneBattleReturn, "ui_home");
                break;
            default:
                // An unhandled phase is logged, and Debug.Break pauses the editor's play mode.
                Logger.battle.log("例外エラー");
                Debug.Break();
                break;
        }
        return true;
    }

    bool syncStatus() {
        return UsrData.IsReady && MstData.IsReady;
    }

    /// <summary>
    /// Recursively maps xml file names without extension to full paths. Files of a folder are added
    /// before its subfolders are searched, so when a name repeats the earlier entry is kept and the
    /// later path is only logged.
    /// </summary>
    void collect_map(Dictionary<string, string> dic, string dir) {
        if (!Directory.Exists(dir)) {
            return;
        }
        foreach (string file in Directory.GetFiles(dir, "*.xml")) {
            string key = Path.GetFileNameWithoutExtension(file);
            if (!dic.ContainsKey(key)) {
                dic.Add(key, file);
            } else {
                Logger.battle.warning(string.Format("duplicate : {0}:{1}\n->{2}", key, file, dic[key]));
            }
        }
        foreach (string sub_dir in Directory.GetDirectories(dir)) {
            collect_map(dic, sub_dir);
        }
    }

    /// <summary>
    /// Builds the map resource from the loaded bundle, with the same fallback name as onLoad, then
    /// calls unloadBundle with false. The ResMap has to be built before that release.
    /// </summary>
    void initStage() {
        string bundle_name = map_info.ResourceName + "-map";
        if (!MstData.LibraryAsset.contains(bundle_name)) {
            bundle_name = "qmap_001_01-map";
        }
        map_data = new Calrivio.ResMap(RuntimeData.GetBundle(bundle_name));
        RuntimeData.unloadBundle(bundle_name, false);
    }

    /// <summary>
    /// Order matters. initMapData comes before initCommon, which reads mapData's size. initDeck
    /// comes before initPlayerData, which builds experience from the tower list. initClass creates
    /// the wave manager that initParameterCheck and initBattle read. initGameScreenSize sets
    /// mapCameraScript before sortieMarkManager.Init and holdCharaScale use it. Reset comes near
    /// the end and sets StartShow.
    /// </summary>
    void GameInit() {
        Battle_BGM_Mnager.Init(mapInfo.BgmName);
        Battle_BGM_Mnager.BgmChange(Battle_BGM_Mnager.BgmKind.noraml);
        initMapData();
        initCommon();
        initDeck();
        initEncount();

        total_level = 0;
        int count = 0;
        // count advances for null slots too, so unit_number always equals the list index.
        // total_level sums the levels of non-null entries only; for example levels 10, 12, empty
        // and 8 give 30.
        foreach (CharaParameter param in towerCharaParameter) {
            if (param != null) {
                CardStructure card = new CardStructure();
                card.charaNumber = count;
                param.player_id = UsrData.Status.PlayerID;
                param.unit_number = count;
                card.spriteCard = RuntimeData.GetCardSprite(param.mstUnit.Id).Sprite;
                card.spriteBlank = RuntimeData.GetCardFrameSprite(param.mstUnit.Id).Sprite;
                total_level += param.level;
            }
            count++;
        }

        // The item, drop, window and orb managers receive their callbacks here. These are
        // single-delegate assignments, so a second GameInit would replace them rather than add to
        // them.
        itemManager.Init(supportMstId);
        itemManager.onSelect = new ItemManager.SelectEvent(item_onSelect);
        controlDropObject.Init(MapCameraObject, new AddItem(onAddItem));
        battleWindowManager.Init(map_data);
        battleWindowManager.skillCheckEvent = new BattleWindowManager.isSkillCheck(isSkillActiveCheck);
        battleWindowManager.onSkillActive = new BattleWindowManager.SkillActive(onSkillActive);
        battleWindowManager.onTowerDelete = new BattleWindowManager.TowerDelete(SelfDeleteTower);

        initPlayerData();
        initClass();
        initParameterCheck();

        // The card screen starts with the tower list and the map's start cost; a max cost of
        // 100000 comes from initPlayerData. The handlers are added with +=, so this block must run
        // once per scene.
        mainCardScreen.Init(towerCharaParameter, player_Parameter.cost, player_Parameter.maxCost, null, true, false, 0);
        mainCardScreen.onHold += new MainCardScreen.HoldEvent(controlCardScreen_onHold);
        mainCardScreen.onCardSelect += new MainCardScreen.CardSelectEvent(controlCardScreen_onSelect);
        mainCardScreen.onEscape += new MainCardScreen.EscapeEvent(controlCardScreen_onEscape);
        mainCardScreen.onSkill += new MainCardScreen.SkillEvent(controlCardScreen_onSkill);
        mainCardScreen.onSkillCheck += new MainCardScreen.SkillCheck(controlCardScreen_onSkillCheck);
        mainCardScreen.onBlink += new MainCardScreen.BlinkEvent(controlCardScreen_onBlink);

        mainHold.Init();
        mainHold.onRelease += new MainHold.ReleaseEvent(controlHoldChara_onDrop);

        initBattle();

        skillOrbManager.Init();
        skillOrbManager.onDpOrbCheck = new BattleWindowManager.DpOrbCheck(battleWindowManager.onDpOrbUpdate);
        gamePlayTime.Init();

        initGameSpeedManager();
        initGameButton();
        initDebugButton();
        ButtonCollision(false);
        initMapTex();
        initFastForawading();
        Reset();
        initGameScreenSize();

        sortieMarkManager.Init(map_data, mapCameraScript);
        nextWaveEnemyObject.Init(enemyWaveManager.getWaveMax());
        // The map's placement limit replaces the default sortie maximum before the status pane
        // shows it.
        sortie_max = map_info.PlaceLimit;
        gameStatusPane.SetSorite(sortie_max);

        // Every achievement starts achievable; only incapableAchievement clears one.
        achievementFlag[0] = 1;
        achievementFlag[1] = 1;
        achievementFlag[2] = 1;

        // Hold sprites are scaled for the map camera, so characters lifted off the map look the
        // same size as placed ones.
        mainHold.CharaScale = mapCameraScript.holdCharaScale(ui_root.instance.controlCamera);
        InitialEnemyPut();

        // A tutorial game picks its script from the referenced map: map number 2 runs the tutorial
        // 5 flow, and any other number runs tutorial 2. GameStart reads these flags when the intro
        // ends.
        if (UsrData.GameSettings.GameType == UsrGameRequest.eGameType.eTutorial) {
            int map_number = MstData.ReferenceMapIdConvertMapNumber(UsrData.GameSettings.ReferenceMapID);
            switch (map_number) {
                case 2:
                    isTutorial_5 = true;
                    break;
                case 1:
                default:
                    isTutorial_2 = true;
                    break;
            }
        }
    }

    /// <summary>
    /// Shared by first start and GameOverReset. It returns music to normal, clears boss state,
    /// re-enables the next-enemy display and restarts the spawn sub-machine. Setting StartShow
    /// replays the intro.
    /// </summary>
    void Reset() {
        Battle_BGM_Mnager.BgmChange(Battle_BGM_Mnager.BgmKind.noraml);
        enemyCreateNum = 0;
        fildBoss = false;
        nextEnemyShow.UnitShow = true;
        enemyCreatePhase = EnemyCreatePhase.Init;
        GamePhase = PhaseKind.StartShow;
    }

    /// <summary>
    /// Creates the grid view and subscribes the map's selection and release events. The events are
    /// added with +=, so this must run once per map instance.
    /// </summary>
    void initMapData() {
        mapData = new MapDataStructure();
        mapData.init(map_data);
        mainMap.Init(map_data, new MainBattleChara.BattleEffectCreator(mainBattleChara.BattleEffectCreate));
        mainMap.onMapSelect += new MainMap.MapSelectEvent(controlMap_onMapSelect);
        mainMap.onMapMove += new MainMap.MapSelectEvent(controlMap_onMapMove);
        mainMap.onMapFocusRelease += new MainMap.MapFocusReleaseEvent(controlMap_onFocusMapRelease);
        mainMap.onMapOutofRelease += new MainMap.MapOutofReleaseEvent(controlMap_onOutofMapRelease);
        mainMap.onMapHandDrop += new MainMap.MapHandDropEvent(controlMap_onHandDrop);
    }

    /// <summary>
    /// Passes the map's width and height in tiles to the shared helpers, together with a fixed
    /// display offset.
    /// </summary>
    void initCommon() {
        Vector2 offset = new Vector2(0.0f, 9.0f);
        GameObjectCommon.Init(gameScreenObject, statusScreenObject, allScreenObject, null, MapCameraObject);
        CommonFunction.Init(mapData.width, mapData.height, offset);
    }

    /// <summary>
    /// Fills the tower list that the cards, experience and auto skills all index by position.
    /// Tutorial step 2 builds 2 level-1 units plus 6 empty slots (8 entries); step 5 builds a
    /// level-5 lead plus 4 level-1 units and 4 empty slots (9 entries). Normal play mirrors the
    /// deck, nulls included. Entry 0 must be a unit, since it is marked leader at the end.
    /// </summary>
    void initDeck() {
        towerCharaParameter = new List<CharaParameter>();
        int unit_id = 0;
        CharaParameter param = new CharaParameter();

        if (ui_root.instance.checkIsTutorial) {
            if (UsrData.LocalSettings.TutorialStep == 2) {
                foreach (int id in tutorialFirstPartyUnitID) {
                    MstUnitData data = MstData.GetUnit(id);
                    param = new CharaParameter(data, 1);
                    param.usrUnit = new UsrUnitData(param, 1, 0);
                    param.usrUnit.UnitID = unit_id++;
                    param.towerExclusivePara = new TowerExclusiveParameter();
                    towerCharaParameter.Add(param);
                }
                for (int i = 0; i < 6; i++) {
                    towerCharaParameter.Add(null);
                }
            } else if (UsrData.LocalSettings.TutorialStep == 5) {
                foreach (int id in tutorialFirstPartyUnitID2) {
                    MstUnitData data = MstData.GetUnit(id);
                    if (unit_id == 0) {
                        param = new CharaParameter(data, 5);
                        param.usrUnit = new UsrUnitData(param, 5, 0);
                    } else {
                        param = new CharaParameter(data, 1);
                        param.usrUnit = new UsrUnitData(param, 1, 0);
                    }
                    param.usrUnit.UnitID = unit_id++;
                    param.towerExclusivePara = new TowerExclusiveParameter();
                    towerCharaParameter.Add(param);
                }
                for (int i = 0; i < 4; i++) {
                    towerCharaParameter.Add(null);
                }
            }
        } else {
            foreach (UsrUnitData unit in DeckUnits) {
                if (unit != null) {
                    param = new CharaParameter(unit);
                    param.towerExclusivePara = new TowerExclusiveParameter();
                    towerCharaParameter.Add(param);
                } else {
                    towerCharaParameter.Add(null);
                }
            }
        }

        //サポートユニット
        if (root.checkIsTutorial) {
            if (root.checkTutorial_quest_2_now) {
                MstUnitData support = MstData.GetUnit(26000200);
                param = new CharaParameter(support, 20);
                param.usrUnit = new UsrUnitData(param, 20, 0);
                param.usrUnit.UnitID = 5;
                param.towerExclusivePara = new TowerExclusiveParameter();
                towerCharaParameter.Add(param);
            }
        } else if (UsrData.GameSettings.FriendUnit != null) {
            UsrUnitData friend = UsrData.GameSettings.FriendUnit;
            param = new CharaParameter(friend);
            param.towerExclusivePara = new TowerExclusiveParameter();
            towerCharaParameter.Add(param);
        }

        towerCharaParameter[0].leader = true;
    }

    /// <summary>
    /// One parameter object per encounter entry, created at the entry's minimum level, with move
    /// type and speed copied from the masters.
    /// </summary>
    void initEncount() {
        enemyCharaParameter = new List<CharaParameter>();
        foreach (MstMapEncountData data in map_info.Encount) {
            CharaParameter param = new CharaParameter(MstData.GetUnit(data.MstID), data.Min);
            param.moveType = MstData.LibraryDollTypeData.Get(param.dollAttackType).MoveType;
            param.moveSpeed = MstData.GetUnit(data.MstID).MoveSpeedValue;
            enemyCharaParameter.Add(param);
        }
    }

    /// <summary>
    /// Crystal HP and starting cost come from the map; the player level comes from the account
    /// rank. Soul and money tallies start at 0, and experience tracking is built over the
    /// just-built tower list.
    /// </summary>
    void initPlayerData() {
        player_Parameter = new PlayerParameter();
        player_Parameter.hp = map_info.SoulCrystalHp;
        player_Parameter.maxHp = player_Parameter.hp;
        player_Parameter.level = UsrData.Status.Rank;
        player_Parameter.maxCost = 100000;
        player_Parameter.cost = map_info.StartCost;
        player_Parameter.getMoney = 0;
        player_Parameter.getSoul = 0;

        experience = new ExperiencePoint();
        experience.Init(towerCharaParameter);
    }

    /// <summary>
    /// The wave manager receives the map and enemy start positions. Its next-enemy callback feeds
    /// the status pane's preview, and the status pane shares the log manager.
    /// </summary>
    void initClass() {
        enemyWaveManager = new WaveManager(map_info);
        enemyWaveManager.Init(map_data, mapData.enemyStartPos.ToArray());
        enemyWaveManager.onSetNextShowEnemy = new NextEnemyShow.SetNextShowEnemy(nextEnemyShow.setNextEnemyData);
        gameStatusPane.Init(enemyWaveManager, new AddItem(onAddItem), commando_log_manager);
        dropAnimeMain.Init(new DropPrefab.EndEvent(onSoulGetEvent));
    }

    /// <summary>
    /// Converts the crystal's grid location to world position and initializes it with the map's HP
    /// and defence. All character events are subscribed before mainBattleChara.Init, so events
    /// raised during Init are not lost.
    /// </summary>
    void initBattle() {
        Vector2 crystal_pos = map_data.Attribute.convertLocation(map_data.CrystalLocation.x, map_data.CrystalLocation.y);
        soulCrystal.Init(crystal_pos, player_Parameter.hp, player_Parameter.maxHp, map_info.SoulCrystalDefence);

        mainBattleChara.onTowerCharaDelete += new MainBattleChara.Event(controlTowerChara_onDelete);
        mainBattleChara.onEnemyCharaDelete += new MainBattleChara.Event(controlEnemyChara_onDelete);
        mainBattleChara.onDropEvent += new MainBattleChara.DropEvent(controlEnemyChara_onDropChk);
        mainBattleChara.onTowerSelect += new MainBattleChara.TowerEvent(controlTowerChara_onSelect);
        mainBattleChara.onTowerTaped += new MainBattleChara.TowerEvent(controlTowerChara_onTaped);
        mainBattleChara.onSkill_CharaCutin += new MainBattleChara.CutinEvent(onSkill_CharaCutin);
        mainBattleChara.onAchievementCheck += new AchievementCheck(incapableAchievement);
        mainBattleChara.onEnemyKillAdd += new EnemyKillAddEvent(enemyKillAdd);
        mainBattleChara.onOrbCreate += new OrbCreate(onOrbCreate);
        mainBattleChara.onGetCost += new onGetValueEvent(onCostValue);
        mainBattleChara.onGetOrb += new onGetValueEvent(onOrbValue);
        mainBattleChara.onSkillCostGet += new SkillCostGet(onSkillCostGet);
        mainBattleChara.onCreateEnemy += new CreateEenemy(Debug_CreateEnemyTest);
        mainBattleChara.onPsychicsAttack += new PsychicsAttack(Psychics_UnitPosChange);
        mainBattleChara.onTeleportMove += new ProjectileCancelEvent(ProjectileCancel);
        mainBattleChara.onHariteAttack += new HariteAttack(HariteAttack_UnitEvacuation);
        mainBattleChara.Init(mapData, enemyWaveManager, soulCrystal, resMapData, control_sound, commando_log_manager, true, false);
    }

    void initGameSpeedManager() {
        gameSpeedManager.Init();
    }

    /// <summary>
    /// The test function creates a hand card; the fast-forward and pause buttons are routed to the
    /// handlers near the end of this class.
    /// </summary>
    void initGameButton() {
        game_buttons.Init(new GameButtons.TestFunction(UnitCreateHandCard));
        game_buttons.fastForwarding.onTapedEvent = new Control.Event(fastForwarding_onGameButton);
        game_buttons.pause.onTapedEvent = new Control.Event(pause_onGameButton);
    }

    void initDebugButton() {
        debugButton.Init();
        debugButton.DebugInit();
        debugButton.gameObject.SetActive(debug_button_show);
        battleDebugMenu.Init(battleDebugMenu_onPassChk);
    }

    /// <summary>
    /// The keypad's number opens the battle's debug menu when it is the player's own id.
    /// </summary>
    bool battleDebugMenu_onPassChk(string str) {
        // Any other string returns false and leaves the menu closed.
        if (str != Env.PlayerID.ToString()) {
            return false;
        }
        battleDebugMenu.open(null, 0, 0);
        return true;
    }

    /// <summary>
    /// The map background prefab is placed at the first layer's location divided by 64, shifted
    /// half a tile left and up, and parented to the game screen. Its sprites are the ones GameCutin
    /// tints.
    /// </summary>
    void initMapTex() {
        Vector3 location = map_data.Layers[0].Location / 64f;
        map_background = Instantiate(map_data.MapObject, new Vector3(location.x - 0.5f, location.y + 0.5f, 0.0f), Quaternion.identity) as GameObject;
        map_background.SetActive(true);
        GameObjectCommon.GameScreenParent(map_background);
        map_background.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Arms the long-press detector. fastForawadingTouth stays false until
    /// fastForwarding_onDebugButton starts measuring, and chkTime is the threshold
    /// ForwardRealtimeChk compares against.
    /// </summary>
    void initFastForawading() {
        fastForawadingMesureTime = new MeasureTimeStructure();
        fastForawadingMesureTime.chkTime = 1200.0f;
        fastForawadingTouth = false;
    }

    /// <summary>
    /// Fetches the map camera script and sizes the view to the map attributes. Later steps in
    /// GameInit depend on mapCameraScript being set here.
    /// </summary>
    void initGameScreenSize() {
        mapCameraScript = MapCameraObject.GetComponent<MapCamera>();
        mapCameraScript.InitCameraSize(map_data.Attribute, MapCameraObject, false);
    }

    /// <summary>
    /// Applies auto skills of entry 0 (the leader) and of the last entry. That last entry is the
    /// friend or support unit when one was appended, otherwise the last deck slot if it holds a
    /// unit.
    /// </summary>
    void initParameterCheck() {
        AutoSkillParameter(towerCharaParameter[0]);
        if (towerCharaParameter[towerCharaParameter.Count - 1] != null) {
            AutoSkillParameter(towerCharaParameter[towerCharaParameter.Count - 1]);
        }
    }

    /// <summary>
    /// Auto skills change parameters once at start. Disability types apply to every non-null enemy
    /// parameter in the wave manager. Support types apply to every tower, or only to towers sharing
    /// the caster's attribute when the target is Self_One. Attack, defense and recovery types
    /// change nothing here.
    /// </summary>
    void AutoSkillParameter(CharaParameter chara) {
        MstSkillData skill = chara.mstUnit.AutoSkillData;
        if (skill == null) {
            return;
        }
        switch (skill.Type) {
            case SkillType.Attack:
            case SkillType.Defense:
            case SkillType.Recovery:
                break;
            case SkillType.Disability:
                foreach (CharaParameter enemy in enemyWaveManager.EnemyCharaParameters) {
                    if (enemy == null) {
                        continue;
                    }
                    CharaParameter enemy_target = enemy;
                    BattleStatusEffectManager.AutoSkillEffectCalculate(skill, ref enemy_target);
                }
                break;
            case SkillType.Support:
                foreach (CharaParameter tower in towerCharaParameter) {
                    if (tower == null) {
                        continue;
                    }
                    if (skill.AttributeTarget == SkillAttributeTarget.Self_One && chara.attribute != tower.attribute) {
                        continue;
                    }
                    CharaParameter tower_target = tower;
                    BattleStatusEffectManager.AutoSkillEffectCalculate(skill, ref tower_target);
                }
                break;
        }
    }

    /// <summary>
    /// Places enemies that the wave data marks as present from the start, skipping null entries and
    /// any with Hp 0 or below. GameOverReset calls it again to repopulate them.
    /// </summary>
    void InitialEnemyPut() {
        if (enemyWaveManager.InitEnemyData == null) {
            return;
        }
        foreach (WaveStructure wave in enemyWaveManager.InitEnemyData) {
            if (wave == null) {
                continue;
            }
            if (wave.charaParam == null || wave.charaParam.Hp <= 0) {
                continue;
            }
            mainBattleChara.controlEnemyChara.Add(map_data, wave.sortiePos, wave.charaParam);
        }
    }

    /// <summary>
    /// The order is: displays, end checks, then subsystem updates. The game-over check comes before
    /// the clear check so a frame where both hold ends in GameOver. A phase change here does not
    /// stop the rest of this frame's updates.
    /// </summary>
    void GameMain() {
        NumShows();
        GameOverChk();
        GameClearChk();
        dropAnimeMain.doUpdate();
        if (isCreateEnemyFunc) {
            EnemyCreateMain();
        }
        if (isStatusPaneShow) {
            gameStatusPane.doUpdate();
        }
        if (isPlayTimeFunc) {
            gamePlayTime.doUpdate();
        }
        MainTouchChk();
        gameStatusPane.AcquireTelopManager.doUpdate();
        BgmCheck();
        control_sound.BgmVolCheck();

        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
        controlDropObject.doUpdate();
        soulCrystal.doUpdate();
        battleWindowManager.doUpdate();
        if (isMapCharaFunc) {
            mainBattleChara.doUpdate();
        }
        mainHold.controlHoldChara.doUpdate();
        if (isCostUp) {
            mainCardScreen.contorlCost.doUpdate();
        }
        // In the tutorials the cost display is redrawn every frame, even while isCostUp stops
        // regeneration.
        if (isTutorial_2 || isTutorial_5) {
            mainCardScreen.contorlCost.doUpdate_show();
        }
        skillOrbManager.doUpdate();
        skillOrbManager.doCleanup();
        dropNumManager.doUpdate(UsrData.GameSettings.onTheWayGetDrop(getTreasureChest));
        mainCardScreen.doUpdate();
        // Example: with sortie_max 5 and 5 towers on the map the card screen is told the limit is
        // reached; at 4 it is not.
        mainCardScreen.SortieMaxCheck(sortie_max <= mainBattleChara.TowerExistenceCount());
        if (isCardUpdate) {
            mainCardScreen.contorlCard.Single_doUpdate();
        }
        if (isItemUse) {
            itemManager.doUpdate();
        }
        mainMap.contorlMap.doUpdate();

        // Releasing the touch while something is held triggers the hold release. holdCharaData is
        // filled by controlHoldChara_onDrop and cleared in the next block after the card screen
        // releases its card, so it is non-null only during the drop.
        if (touch.isReleased(0) && mainHold.controlHoldChara.HoldCharaCount >= 1) {
            mainHold.controlHoldChara.ReleaseFunc();
        }
        if (holdCharaData != null) {
            mainCardScreen.contorlCard.ReleaseFunc();
            holdCharaData = null;
        }
        // While something is held, the placement frame and the put-position preview follow it each
        // frame.
        if (mainHold.controlHoldChara != null && mainHold.controlHoldChara.HoldCharaCount > 0) {
            mainMap.contorlMap.FramePutUpdate(mainHold.controlHoldChara.NowHoldChara);
        }
        if (mainHold.controlHoldChara != null && mainHold.controlHoldChara.HoldCharaCount > 0) {
            mainMap.contorlMap.CharaPutPosUpdate(mainHold.controlHoldChara.NowHoldChara);
        }
        if (mapCameraScript != null) {
            mapCameraScript.ScrollUpdate();
        }
        // Tower lifting is checked last, after the hold release above, so a release and a new lift
        // are not handled from the same held state.
        if (isCharaMoved) {
            CharaTouch();
        }
    }

    /// <summary>
    /// Refreshes all numeric readouts. The sortie display shows remaining places, for example 5
    /// allowed minus 3 placed shows 2.
    /// </summary>
    void NumShows() {
        treasureNum.ValueChange(player_Parameter.getSoul);
        DropItemShow();
        PlayerHp.ValueChange(soulCrystal.Hp);
        nextWaveEnemyObject.TimePointUpdate(enemyWaveManager.getElapsedTime());
        gameStatusPane.SetSorite(sortie_max - mainBattleChara.TowerExistenceCount());
    }

    void UnitCreateHandCard() {
        mainCardScreen.contorlCard.UnitPowerUp();
    }

    /// <summary>
    /// The five chest icons show wood, bronze, silver and gold counts; the fifth icon is fed a
    /// constant 0.
    /// </summary>
    void DropItemShow() {
        dropItem_id0.ValCheck(player_Parameter.getTreasure.woodChest);
        dropItem_id1.ValCheck(player_Parameter.getTreasure.bronzeChest);
        dropItem_id2.ValCheck(player_Parameter.getTreasure.silverChest);
        dropItem_id3.ValCheck(player_Parameter.getTreasure.goldChest);
        dropItem_id4.ValCheck(0);
    }

    /// <summary>
    /// An HP of 0 or below switches to GameOver at once; the second assignment is the same value
    /// and is ignored by the setter.
    /// </summary>
    void GameOverChk() {
        if (soulCrystal.Hp > 0) {
            return;
        }
        GamePhase = PhaseKind.GameOver;
        if (soulCrystal.animePhase != ControlSoulCrystal.AnimePhase.exit) {
            return;
        }
        GamePhase = PhaseKind.GameOver;
    }

    /// <summary>
    /// Clear needs all four: not already game over, no waves left, no drop animations pending and
    /// mainBattleChara's own clear condition.
    /// </summary>
    void GameClearChk() {
        if (GamePhase == PhaseKind.GameOver) {
            return;
        }
        if (enemyWaveManager.isWaveSurplus()) {
            return;
        }
        if (!dropAnimeMain.GameClearCheck()) {
            return;
        }
        if (!mainBattleChara.GameClearCheck()) {
            return;
        }
        GamePhase = PhaseKind.GameClear;
    }

    /// <summary>
    /// Spawn sub-machine, run once per frame from GameMain and called directly by some tutorial
    /// steps. Init picks the first serial and goes to StandBy, or to BossEffect when that enemy is
    /// a boss. StandBy waits for MultiBattleMain, Effect waits for the preview animation, and
    /// Create spawns one enemy and picks the next. A boss next in line routes through BossStandBy
    /// and BossEffect, and End stops spawning.
    /// </summary>
    public void EnemyCreateMain() {
        //出撃マーク
        if (enemyWaveManager.multi_NowWave != null && enemyWaveManager.multi_NowWave.SortieMarkShow) {
            // Sortie markers are added only while the wave countdown is between 0.3 and 3.0 and no
            // boss is pending. This is checked every frame, so the marker manager receives
            // repeated Add calls during that window.
            if (enemyWaveManager.multi_CreateWaveTimer > 0.3 && enemyCreatePhase != EnemyCreatePhase.BossStandBy) {
                if (enemyWaveManager.multi_CreateWaveTimer < 3.0f && enemyWaveManager.multi_CreateWaveTimer > 0.3 && enemyWaveManager.multi_NowWave != null) {
                    sortieMarkManager.Add(enemyWaveManager.multi_NowSortiePoint.x, enemyWaveManager.multi_NowSortiePoint.y);
                }
            }
        }
        sortieMarkManager.doUpdate();

        switch (enemyCreatePhase) {
            case EnemyCreatePhase.Init:
                EnemyWaveManager.InitNextShowEnemy();
                // -1 asks for the first serial in sortie order.
                int first_serial = EnemyWaveManager.getNextSortieEnemySerialId(-1);
                EnemyWaveManager.SerialIdSet(first_serial);
                WaveManager.EnemyCreateParameter first_param = enemyWaveManager.getEnemyCreateParamter(first_serial);
                WaveStructure first_wave = EnemyWaveManager.getWaveStructure(first_serial);
                if (first_wave != null) {
                    nextWaveEnemyObject.CountReset(first_wave.waveIntervalTime);
                    nextWaveEnemyObject.PointShow = true;
                }
                nextEnemyShow.condStay();
                enemyCreatePhase = EnemyCreatePhase.StandBy;
                // A boss as the very first enemy skips StandBy and plays the boss warning
                // immediately with the boss track.
                if (first_param != null && first_param.Boss) {
                    nextEnemyShow.UnitShow = false;
                    fildBoss = true;
                    BgmCheck();
                    enemyCreatePhase = EnemyCreatePhase.BossEffect;
                }
                break;

            case EnemyCreatePhase.StandBy:
                // MultiBattleMain returning true means the next enemy is due. The countdown is
                // hidden and the preview slides out before the Create step.
                if (enemyWaveManager.MultiBattleMain()) {
                    nextWaveEnemyObject.PointShow = false;
                    nextEnemyShow.condMove();
                    enemyCreatePhase = EnemyCreatePhase.Effect;
                }
                break;

            case EnemyCreatePhase.BossStandBy:
                // Waits while the enemy controller reports a boss still being created; then it
                // switches to the boss track and plays the warning.
                if (mainBattleChara.controlEnemyChara.isBossCreateCheck) {
                    break;
                }
                fildBoss = true;
                BgmCheck();
                enemyCreatePhase = EnemyCreatePhase.BossEffect;
                break;

            case EnemyCreatePhase.BossEffect:
                // The first frame creates the warning animation on the all-screen layer; later
                // frames wait for it to end, destroy it and return to StandBy.
                if (boss_anime == null) {
                    boss_anime = BossAnime.show(bossanimeObject);
                    boss_anime.transform.parent = allScreenObject.transform;
                    boss_anime.gameObject.layer = allScreenObject.layer;
                    GameObjectCommon.ChildLayerUnifyAll(boss_anime.gameObject, allScreenObject.layer);
                    boss_anime.transform.localPosition = Vector3.zero;
                } else if (boss_anime.isEnd) {
                    enemyCreatePhase = EnemyCreatePhase.StandBy;
                    boss_anime.destroy();
                    boss_anime = null;
                    nextEnemyShow.UnitShow = true;
                    if (isTutorial_5) {
                        tutorial_scene_5.StepAdd();
                    }
                }
                break;

            case EnemyCreatePhase.Effect:
                if (nextEnemyShow.isEnd) {
                    enemyCreatePhase = EnemyCreatePhase.Create;
                }
                break;

            // Spawns the current serial. A null parameter means nothing is left, so spawning ends.
            // Gate enemies are created through Debug_CreateEnemyTest with a route pointing
            // downward from the gate; others appear at the sortie point.
            case EnemyCreatePhase.Create:
                WaveManager.EnemyCreateParameter create_param = EnemyWaveManager.getEnemyCreateParamter(EnemyWaveManager.CreateSerial);
                if (create_param == null) {
                    enemyCreatePhase = EnemyCreatePhase.End;
                    break;
                }
                if (create_param.Boss) {
                    fildBoss = true;
                }
                if (create_param.Gate) {
                    Vector2 gate_pos = map_data.Attribute.convertLocation(enemyWaveManager.multi_NowSortiePoint.x, enemyWaveManager.multi_NowSortiePoint.y);
                    Debug_CreateEnemyTest(gate_pos, create_param.chara_parameter, SummonCreateEnemyKind.gate, gate_pos);
                } else {
                    mainBattleChara.controlEnemyChara.Add(map_data, enemyWaveManager.multi_NowSortiePoint, create_param.chara_parameter);
                }

                // These values are read before SerialIdSet moves CreateSerial forward, so
                // last_enemy and wave_last describe the enemy just spawned, while later reads of
                // CreateSerial refer to the next one.
                int next_serial = EnemyWaveManager.getNextSortieEnemySerialId(EnemyWaveManager.CreateSerial);
                bool last_enemy = EnemyWaveManager.LastEnemyCheck(EnemyWaveManager.CreateSerial);
                bool wave_last = EnemyWaveManager.WaveLastCheck(EnemyWaveManager.CreateSerial);
                EnemyWaveManager.SerialIdSet(next_serial);
                if (enemyWaveManager.SerialWavePresent(EnemyWaveManager.CreateSerial) > 0) {
                    nextWaveEnemyObject.NowWaveChange(enemyWaveManager.SerialWavePresent(EnemyWaveManager.CreateSerial));
                }
                enemyWaveManager.SetNextShowEnemy(EnemyWaveManager.CreateSerial);
                enemyCreatePhase = EnemyCreatePhase.StandBy;

                // When the spawned enemy closed its wave, the next serial's parameters decide the
                // follow-up. A boss next sends the machine to BossStandBy, and the wave countdown
                // is reset to that wave's interval. In tutorial 5 at steps 11 or 15, spawning is
                // switched off and the flow jumps to step 7.
                if (wave_last) {
                    int wave_serial = EnemyWaveManager.CreateSerial;
                    WaveManager.EnemyCreateParameter next_param = EnemyWaveManager.getEnemyCreateParamter(wave_serial);
                    if (next_param != null) {
                        if (next_param.Boss) {
                            nextEnemyShow.UnitShow = false;
                            enemyCreatePhase = EnemyCreatePhase.BossStandBy;
                            if (isTutorial_5) {
                                switch (tutorial_scene_5.Phase) {
                                    case newtutorial_5_1.TutorialPhase.step11:
                                        isCreateEnemyFunc = false;
                                        TutorialStep5 = Tutorial5Phase.step7;
                                        break;
                                    case newtutorial_5_1.TutorialPhase.step15:
                                        isCreateEnemyFunc = false;
                                        TutorialStep5 = Tutorial5Phase.step7;
                                        break;
                                }
                            }
                        }
                        WaveStructure next_wave = EnemyWaveManager.getWaveStructure(wave_serial);
                        if (next_wave != null) {
                            nextWaveEnemyObject.CountReset(next_wave.waveIntervalTime);
                            nextWaveEnemyObject.PointShow = true;
                        }
                    }
                }
                // The last enemy overrides whatever was chosen above: the preview hides, the wave
                // display shows the final wave and the machine stops in End.
                if (last_enemy) {
                    nextEnemyShow.condHide();
                    enemyCreatePhase = EnemyCreatePhase.End;
                    nextWaveEnemyObject.NowWaveChange(enemyWaveManager.getWaveMax());
                }
                break;

            case EnemyCreatePhase.End:
                break;

            default:
                Logger.battle.log("敵の生成処理でエラー");
                Debug.Break();
                break;
        }
    }

    /// <summary>
    /// Intro sub-machine for StartShow. init restarts the camera sweep and crystal mark and shows
    /// the start or retry animation. show waits for it to end and then enters Main, or a tutorial
    /// pause at step 1.
    /// </summary>
    void GameStart() {
        switch (quest_start_sbu_phase) {
            case QuestStartSbuPhase._none:
                quest_start_sbu_phase = QuestStartSbuPhase.init;
                break;
            case QuestStartSbuPhase.init:
                mapCameraScript.SurroundingsStart();
                soulCrystal.MarkAnimePlay();
                // A leftover intro object is destroyed before a new one is shown, so repeated
                // entries into init leave only one.
                if (quest_start != null) {
                    Destroy(quest_start.gameObject);
                    quest_start = null;
                }
                if (gameStartFlag) {
                    quest_start = QuestStartAnime.show(questStartObject);
                } else {
                    quest_start = QuestStartAnime.show(questRetryObject, QuestStartAnime.eStatus.open_in);
                }
                quest_start.transform.parent = transform;
                quest_start_sbu_phase = QuestStartSbuPhase.show;
                break;
            case QuestStartSbuPhase.show:
                if (gameStartFlag) {
                    mapCameraScript.SurroundingsUpdate();
                }
                // GameOverReset clears quest_start without destroying it, so show recreates the
                // animation when it finds null.
                if (quest_start == null) {
                    if (gameStartFlag) {
                        quest_start = QuestStartAnime.show(questStartObject);
                    } else {
                        quest_start = QuestStartAnime.show(questRetryObject, QuestStartAnime.eStatus.open_in);
                    }
                } else if (quest_start.isEnd) {
                    // From here on, every restart uses the retry animation. The tutorials start
                    // paused so their scripts can take over.
                    gameStartFlag = false;
                    quest_start_sbu_phase = QuestStartSbuPhase.end;
                    soulCrystal.MarkAnimeClose();
                    if (isTutorial_2) {
                        GamePhase = PhaseKind.TutorialPause;
                        TutorialStep2 = Tutorial2Phase.step1;
                    } else if (isTutorial_5) {
                        GamePhase = PhaseKind.TutorialPause;
                        TutorialStep5 = Tutorial5Phase.step1;
                    } else {
                        GamePhase = PhaseKind.Main;
                    }
                }
                break;
            case QuestStartSbuPhase.end:
                break;
        }
    }

    enum QuestStartSbuPhase {
        _none, init, show, end
    }
    /// <summary>
    /// Set to init by the GamePhase setter on entering StartShow; end means GameStart does nothing
    /// until the next StartShow.
    /// </summary>
    QuestStartSbuPhase quest_start_sbu_phase;

    bool isTutorial_2 = false;
    /// <summary>
    /// Static reference to the tutorial 2 overlay. Step handlers call StepAdd on it, and it reports
    /// step changes back through Tutorial2_FunctionChangeStep.
    /// </summary>
    public static newtutorial_2_1 tutorial_scene_2;

    /// <summary>
    /// Grid center a guided placement must hit. The placement handlers compare mapRect.rect.center
    /// with it and reject other tiles, for example only (10, 4) at tutorial 2 step 15.
    /// </summary>
    Vector2 tutorialCharaPut;
    /// <summary>
    /// The enum values are persisted as ints in TutorialSubStep, so step1 is saved as 1 and step38
    /// as 38. Inserting members would shift saved values.
    /// </summary>
    public enum Tutorial2Phase {
        _none, step1, step2, step3, step4,
        step5 /*分割*/,
        step6, step7, step8, step9, step10, step11,
        step12 /*分割*/,
        step13, step14, step15, step16,
        step17 /*分割*/,
        step18, step19, step20, step21, step22,
        step23 /*分割*/,
        step24, step25, step26, step27, step28, step29, step30, step31,
        step32 /*分割*/,
        step33, step34, step35, step36, step37,
        step38 /*分割*/,
    }
    Tutorial2Phase tutorialStep2;
    /// <summary>
    /// Step 1 sets up the scene for the overlay: buttons off, cost fixed at 100, cards unhittable,
    /// this scene registered with the overlay, overlay menu opened. Every later step only calls the
    /// matching StepNInit. The new step is then persisted.
    /// </summary>
    Tutorial2Phase TutorialStep2 { set { tutorialStep2 = value;
        switch (tutorialStep2) {
            case Tutorial2Phase.step1:
                game_buttons.ButtonCollision(false);
                player_Parameter.cost = 100;
                mainCardScreen.contorlCost.SetCost(100);
                mainCardScreen.contorlCost.doUpdate_show();
                dami_chara_sprite.sprite = RuntimeData.GetUnitSprite(supportMstId).Sprites[3];
                dami_chara_sprite.ResSprite = RuntimeData.GetUnitSprite(supportMstId);
                dami_chara_sprite.AnimId = ResUnitSprite.EAnim.STAND_R_ANIM;
                mainCardScreen.contorlCard.SetCardHit(false);
                newtutorial_2_1.MainUpdate = this;
                root.showMenu("newtutorial_2_1");
                break;
            case Tutorial2Phase.step2: tutorial_scene_2.Step2Init(); break;
            case Tutorial2Phase.step3: tutorial_scene_2.Step3Init(); break;
            case Tutorial2Phase.step4: tutorial_scene_2.Step4Init(); break;
            case Tutorial2Phase.step5: tutorial_scene_2.Step5Init(); break;
            case Tutorial2Phase.step6: tutorial_scene_2.Step6Init(); break;
            case Tutorial2Phase.step7: tutorial_scene_2.Step7Init(); break;
            case Tutorial2Phase.step8: tutorial_scene_2.Step8Init(); break;
            case Tutorial2Phase.step9: tutorial_scene_2.Step9Init(); break;
            case Tutorial2Phase.step10: tutorial_scene_2.Step10Init(); break;
            case Tutorial2Phase.step11: tutorial_scene_2.Step11Init(); break;
            case Tutorial2Phase.step12: tutorial_scene_2.Step12Init(); break;
            case Tutorial2Phase.step13: tutorial_scene_2.Step13Init(); break;
            case Tutorial2Phase.step14: tutorial_scene_2.Step14Init(); break;
            case Tutorial2Phase.step15: tutorial_scene_2.Step15Init(); break;
            case Tutorial2Phase.step16: tutorial_scene_2.Step16Init(); break;
            case Tutorial2Phase.step17: tutorial_scene_2.Step17Init(); break;
            case Tutorial2Phase.step18: tutorial_scene_2.Step18Init(); break;
            case Tutorial2Phase.step19: tutorial_scene_2.Step19Init(); break;
            case Tutorial2Phase.step20: tutorial_scene_2.Step20Init(); break;
            case Tutorial2Phase.step21: tutorial_scene_2.Step21Init(); break;
            case Tutorial2Phase.step22: tutorial_scene_2.Step22Init(); break;
            case Tutorial2Phase.step23: tutorial_scene_2.Step23Init(); break;
            case Tutorial2Phase.step24: tutorial_scene_2.Step24Init(); break;
            case Tutorial2Phase.step25: tutorial_scene_2.Step25Init(); break;
            case Tutorial2Phase.step26: tutorial_scene_2.Step26Init(); break;
            case Tutorial2Phase.step27: tutorial_scene_2.Step27Init(); break;
            case Tutorial2Phase.step28: tutorial_scene_2.Step28Init(); break;
            case Tutorial2Phase.step29: tutorial_scene_2.Step29Init(); break;
            case Tutorial2Phase.step30: tutorial_scene_2.Step30Init(); break;
            case Tutorial2Phase.step31: tutorial_scene_2.Step31Init(); break;
            case Tutorial2Phase.step32: tutorial_scene_2.Step32Init(); break;
            case Tutorial2Phase.step33: tutorial_scene_2.Step33Init(); break;
            case Tutorial2Phase.step34: tutorial_scene_2.Step34Init(); break;
            case Tutorial2Phase.step35: tutorial_scene_2.Step35Init(); break;
            case Tutorial2Phase.step36: tutorial_scene_2.Step36Init(); break;
            case Tutorial2Phase.step37: tutorial_scene_2.Step37Init(); break;
            case Tutorial2Phase.step38: tutorial_scene_2.Step38Init(); break;
        }
        UsrData.LocalSettings.TutorialSubStep = (int)value;
    } }


    /// <summary>
    /// Two passes per frame. The overlay is updated for every step after step 1, because at step 1
    /// it is still being opened; then the step's polling handler runs.
    /// </summary>
    void TutorialUpdate_2() {//チュートリアルの流れ
        switch (tutorialStep2) {
            case Tutorial2Phase._none:
            case Tutorial2Phase.step1:
                break;
            default:
                if (tutorial_scene_2 != null) {
                    tutorial_scene_2.doUpdate();
                }
                break;
        }

        switch (tutorialStep2) {
            case Tutorial2Phase._none: break;
            case Tutorial2Phase.step1: Tutorial2_FunctionStep1(); break;
            case Tutorial2Phase.step2: Tutorial2_FunctionStep2(); break;
            case Tutorial2Phase.step3: Tutorial2_FunctionStep3(); break;
            case Tutorial2Phase.step4: Tutorial2_FunctionStep4(); break;
            case Tutorial2Phase.step5: Tutorial2_FunctionStep5(); break;
            case Tutorial2Phase.step6: Tutorial2_FunctionStep6(); break;
            case Tutorial2Phase.step7: Tutorial2_FunctionStep7(); break;
            case Tutorial2Phase.step8: Tutorial2_FunctionStep8(); break;
            case Tutorial2Phase.step9: Tutorial2_FunctionStep9(); break;
            case Tutorial2Phase.step10: Tutorial2_FunctionStep10(); break;
            case Tutorial2Phase.step11: Tutorial2_FunctionStep11(); break;
            case Tutorial2Phase.step12: Tutorial2_FunctionStep12(); break;
            case Tutorial2Phase.step13: Tutorial2_FunctionStep13(); break;
            case Tutorial2Phase.step14: Tutorial2_FunctionStep14(); break;
            case Tutorial2Phase.step15: Tutorial2_FunctionStep15(); break;
            case Tutorial2Phase.step16: Tutorial2_FunctionStep16(); break;
            case Tutorial2Phase.step17: Tutorial2_FunctionStep17(); break;
            case Tutorial2Phase.step18: Tutorial2_FunctionStep18(); break;
            case Tutorial2Phase.step19: Tutorial2_FunctionStep19(); break;
            case Tutorial2Phase.step20: Tutorial2_FunctionStep20(); break;
            case Tutorial2Phase.step21: Tutorial2_FunctionStep21(); break;
            case Tutorial2Phase.step22: Tutorial2_FunctionStep22(); break;
            case Tutorial2Phase.step23: Tutorial2_FunctionStep23(); break;
            case Tutorial2Phase.step24: Tutorial2_FunctionStep24(); break;
            case Tutorial2Phase.step25: Tutorial2_FunctionStep25(); break;
            case Tutorial2Phase.step26: Tutorial2_FunctionStep26(); break;
            case Tutorial2Phase.step27: Tutorial2_FunctionStep27(); break;
            case Tutorial2Phase.step28: Tutorial2_FunctionStep28(); break;
            case Tutorial2Phase.step29: Tutorial2_FunctionStep29(); break;
            case Tutorial2Phase.step30: Tutorial2_FunctionStep30(); break;
            case Tutorial2Phase.step31: Tutorial2_FunctionStep31(); break;
            case Tutorial2Phase.step32: Tutorial2_FunctionStep32(); break;
            case Tutorial2Phase.step33: Tutorial2_FunctionStep33(); break;
            case Tutorial2Phase.step34: Tutorial2_FunctionStep34(); break;
            case Tutorial2Phase.step35: Tutorial2_FunctionStep35(); break;
            case Tutorial2Phase.step36: Tutorial2_FunctionStep36(); break;
            case Tutorial2Phase.step37: Tutorial2_FunctionStep37(); break;
            case Tutorial2Phase.step38: Tutorial2_FunctionStep38(); break;
        }
    }
    /// <summary>
    /// Timer shared by both tutorial flows. Step changes that start a timed wait reset it to 0, and
    /// the polling handlers add Time.deltaTime, so fast-forward or time-scale changes shorten the
    /// real wait.
    /// </summary>
    float tutorial_wait = 0;
    /// <summary>
    /// Advances as soon as the overlay exists, which is when showMenu from the step 1 setter has
    /// finished creating it.
    /// </summary>
    private void Tutorial2_FunctionStep1() {
        if (tutorial_scene_2 != null) {
            tutorial_scene_2.StepAdd();
        }
    }
    /// <summary>
    /// Timed step: after 1.5 seconds of tutorial_wait the overlay is asked to advance; until then
    /// the timer grows by the frame time.
    /// </summary>
    private void Tutorial2_FunctionStep2() {
        if (tutorial_wait >= 1.5f) {
            tutorial_scene_2.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }
    private void Tutorial2_FunctionStep3() {
    }
    private void Tutorial2_FunctionStep4() {
    }
    private void Tutorial2_FunctionStep5() {
        if (tutorial_wait >= 1f) {
            tutorial_scene_2.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }
    private void Tutorial2_FunctionStep6() {
    }

    private void Tutorial2_FunctionStep7() {
    }

    private void Tutorial2_FunctionStep8() {
        if (tutorial_wait >= 5.0f) {
            tutorial_scene_2.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial2_FunctionStep9() {
    }

    private void Tutorial2_FunctionStep10() {
    }

    private void Tutorial2_FunctionStep11() {
    }

    private void Tutorial2_FunctionStep12() {
    }

    private void Tutorial2_FunctionStep13() {
    }

    private void Tutorial2_FunctionStep14() {
    }

    private void Tutorial2_FunctionStep15() {
    }

    private void Tutorial2_FunctionStep16() {
    }

    private void Tutorial2_FunctionStep17() {
    }

    /// <summary>
    /// Timed step of 5 seconds; Tutorial2_ChangeStep18 resets the timer before this wait starts.
    /// </summary>
    private void Tutorial2_FunctionStep18() {
        if (tutorial_wait >= 5f) {
            tutorial_scene_2.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial2_FunctionStep19() {
    }

    private void Tutorial2_FunctionStep20() {
    }

    private void Tutorial2_FunctionStep21() {
    }

    private void Tutorial2_FunctionStep22() {
    }

    private void Tutorial2_FunctionStep23() {
        if (tutorial_wait >= 15f) {
            tutorial_scene_2.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial2_FunctionStep24() {
    }

    private void Tutorial2_FunctionStep25() {
    }

    private void Tutorial2_FunctionStep26() {
    }

    private void Tutorial2_FunctionStep27() {
    }

    private void Tutorial2_FunctionStep28() {
    }

    private void Tutorial2_FunctionStep29() {
    }

    private void Tutorial2_FunctionStep30() {
    }

    private void Tutorial2_FunctionStep31() {
    }

    /// <summary>
    /// End of the script after 3 seconds: the flow stops, the overlay is removed, tutorial progress
    /// moves to stage 3 sub-step 1 and the scene fades to the home screen.
    /// </summary>
    private void Tutorial2_FunctionStep32() {
        if (tutorial_wait >= 3f) {
            isTutorial_2 = false;
            tutorial_scene_2.SelfDestroy();
            UsrData.tutolialStep(3, 1);
            UsrData.LocalSettings.TutorialStep2 = 1;
            fadeToEnd("ui_home");
        } else {
			tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial2_FunctionStep33() {
    }

    private void Tutorial2_FunctionStep34() {
    }

    private void Tutorial2_FunctionStep35() {
    }

    private void Tutorial2_FunctionStep36() {
    }

    private void Tutorial2_FunctionStep37() {
    }

    /// <summary>
    /// Same ending as step 32, reached by the other branch of the script.
    /// </summary>
    private void Tutorial2_FunctionStep38() {
        if (tutorial_wait >= 3f) {
            isTutorial_2 = false;
            tutorial_scene_2.SelfDestroy();
            UsrData.tutolialStep(3, 1);
            UsrData.LocalSettings.TutorialStep2 = 1;
            fadeToEnd("ui_home");
        } else {
			tutorial_wait += Time.deltaTime;
        }
    }

    /// <summary>
    /// Entry point for the overlay: it reports its own phase and this method runs the matching
    /// ChangeStep. Each ChangeStep sets TutorialStep2 (so the overlay's StepNInit runs) and then
    /// adjusts gate flags and phase.
    /// </summary>
    public void Tutorial2_FunctionChangeStep(newtutorial_2_1.TutorialPhase step) {
        switch (step) {
            case newtutorial_2_1.TutorialPhase.step1: Tutorial2_ChangeStep1(); break;
            case newtutorial_2_1.TutorialPhase.step2: Tutorial2_ChangeStep2(); break;
            case newtutorial_2_1.TutorialPhase.step3: Tutorial2_ChangeStep3(); break;
            case newtutorial_2_1.TutorialPhase.step4: Tutorial2_ChangeStep4(); break;
            case newtutorial_2_1.TutorialPhase.step5: Tutorial2_ChangeStep5(); break;
            case newtutorial_2_1.TutorialPhase.step6: Tutorial2_ChangeStep6(); break;
            case newtutorial_2_1.TutorialPhase.step7: Tutorial2_ChangeStep7(); break;
            case newtutorial_2_1.TutorialPhase.step8: Tutorial2_ChangeStep8(); break;
            case newtutorial_2_1.TutorialPhase.step9: Tutorial2_ChangeStep9(); break;
            case newtutorial_2_1.TutorialPhase.step10: Tutorial2_ChangeStep10(); break;
            case newtutorial_2_1.TutorialPhase.step11: Tutorial2_ChangeStep11(); break;
            case newtutorial_2_1.TutorialPhase.step12: Tutorial2_ChangeStep12(); break;
            case newtutorial_2_1.TutorialPhase.step13: Tutorial2_ChangeStep13(); break;
            case newtutorial_2_1.TutorialPhase.step14: Tutorial2_ChangeStep14(); break;
            case newtutorial_2_1.TutorialPhase.step15: Tutorial2_ChangeStep15(); break;
            case newtutorial_2_1.TutorialPhase.step16: Tutorial2_ChangeStep16(); break;
            case newtutorial_2_1.TutorialPhase.step17: Tutorial2_ChangeStep17(); break;
            case newtutorial_2_1.TutorialPhase.step18: Tutorial2_ChangeStep18(); break;
            case newtutorial_2_1.TutorialPhase.step19: Tutorial2_ChangeStep19(); break;
            case newtutorial_2_1.TutorialPhase.step20: Tutorial2_ChangeStep20(); break;
            case newtutorial_2_1.TutorialPhase.step21: Tutorial2_ChangeStep21(); break;
            case newtutorial_2_1.TutorialPhase.step22: Tutorial2_ChangeStep22(); break;
            case newtutorial_2_1.TutorialPhase.step23: Tutorial2_ChangeStep23(); break;
            case newtutorial_2_1.TutorialPhase.step24: Tutorial2_ChangeStep24(); break;
            case newtutorial_2_1.TutorialPhase.step25: Tutorial2_ChangeStep25(); break;
            case newtutorial_2_1.TutorialPhase.step26: Tutorial2_ChangeStep26(); break;
            case newtutorial_2_1.TutorialPhase.step27: Tutorial2_ChangeStep27(); break;
            case newtutorial_2_1.TutorialPhase.step28: Tutorial2_ChangeStep28(); break;
            case newtutorial_2_1.TutorialPhase.step29: Tutorial2_ChangeStep29(); break;
            case newtutorial_2_1.TutorialPhase.step30: Tutorial2_ChangeStep30(); break;
            case newtutorial_2_1.TutorialPhase.step31: Tutorial2_ChangeStep31(); break;
            case newtutorial_2_1.TutorialPhase.step32: Tutorial2_ChangeStep32(); break;
            case newtutorial_2_1.TutorialPhase.step33: Tutorial2_ChangeStep33(); break;
            case newtutorial_2_1.TutorialPhase.step34: Tutorial2_ChangeStep34(); break;
            case newtutorial_2_1.TutorialPhase.step35: Tutorial2_ChangeStep35(); break;
            case newtutorial_2_1.TutorialPhase.step36: Tutorial2_ChangeStep36(); break;
            case newtutorial_2_1.TutorialPhase.step37: Tutorial2_ChangeStep37(); break;
            case newtutorial_2_1.TutorialPhase.step38: Tutorial2_ChangeStep38(); break;
        }
    }

    public void Tutorial2_ChangeStep1() {
        //2は演出呼ぶだけ
    }

    /// <summary>
    /// Freezes the battle for explanation: no spawning, no status timer, no play time, no tower
    /// lifting, no cost regeneration. Cards are made unhittable and refreshed, and skill use by
    /// created characters is switched off.
    /// </summary>
    public void Tutorial2_ChangeStep2() {
        TutorialStep2 = Tutorial2Phase.step2;
        tutorial_wait = 0;
        isCreateEnemyFunc = false;          //敵生成せず
        isStatusPaneShow = false;            //タイマー進めず
        isPlayTimeFunc = false;            //プレイタイム減らさず
        isCharaMoved = false;               //味方動かさ
        isCostUp = false;                    //コスト上昇しない
        mainCardScreen.contorlCard.SetCardHit(false);
        mainCardScreen.doUpdate();
        mainBattleChara.SetCreateCanSkillUsed(false);
    }

    public void Tutorial2_ChangeStep3() {
        TutorialStep2 = Tutorial2Phase.step3;
    }

    public void Tutorial2_ChangeStep4() {
        TutorialStep2 = Tutorial2Phase.step4;
    }

    public void Tutorial2_ChangeStep5() {
        TutorialStep2 = Tutorial2Phase.step5;
        tutorial_wait = 0;
    }

    public void Tutorial2_ChangeStep6() {
        TutorialStep2 = Tutorial2Phase.step6;
    }

    public void Tutorial2_ChangeStep7() {
        TutorialStep2 = Tutorial2Phase.step7;
    }

    /// <summary>
    /// Unfreezes everything and enters Main so the player watches the battle run.
    /// </summary>
    public void Tutorial2_ChangeStep8() {
        TutorialStep2 = Tutorial2Phase.step8;
        isCreateEnemyFunc = true;          //敵生成解禁
        isStatusPaneShow = true;           //タイマー進める
        isPlayTimeFunc = true;             //プレイタイム減らす
        isCostUp = true;                   //コスト上昇解禁
        isMapCharaFunc = true;             //味方動かし
        GamePhase = PhaseKind.Main;
    }

    /// <summary>
    /// Freezes again and enters TutorialPause, which stops onUpdate's game loop entirely.
    /// </summary>
    public void Tutorial2_ChangeStep9() {
        TutorialStep2 = Tutorial2Phase.step9;
        isCreateEnemyFunc = false;          //敵生成封禁
        isStatusPaneShow = false;           //タイマー封禁
        isPlayTimeFunc = false;             //プレイタイム封禁
        isCostUp = false;                   //コスト上昇封禁
        isMapCharaFunc = false;             //味方動かし封禁
        GamePhase = PhaseKind.TutorialPause;
    }

    public void Tutorial2_ChangeStep10() {
        TutorialStep2 = Tutorial2Phase.step10;
    }

    /// <summary>
    /// Calls EnemyCreateMain once directly so the next spawn begins in this same step, then lets
    /// the battle run in Main with cards still unhittable.
    /// </summary>
    public void Tutorial2_ChangeStep11() {
        TutorialStep2 = Tutorial2Phase.step11;
        tutorial_wait = 0;
        game_buttons.ButtonCollision(false);
        isCreateEnemyFunc = true;          //敵生成解禁
        isStatusPaneShow = true;           //タイマー進める
        isPlayTimeFunc = true;             //プレイタイム減らす
        isCostUp = true;                   //コスト上昇解禁
        mainCardScreen.contorlCard.SetCardHit(false);
        EnemyCreateMain();
        GamePhase = PhaseKind.Main;
    }

    public void Tutorial2_ChangeStep12() {
        TutorialStep2 = Tutorial2Phase.step12;
        isCreateEnemyFunc = false;          //敵生成封禁
        isStatusPaneShow = false;           //タイマー封禁
        isPlayTimeFunc = false;             //プレイタイム封禁
        isCharaMoved = false;               //味方動かす封禁
        isCostUp = false;                   //コスト上昇封禁
        GamePhase = PhaseKind.TutorialPause;
    }

    public void Tutorial2_ChangeStep13() {
        TutorialStep2 = Tutorial2Phase.step13;
    }

    public void Tutorial2_ChangeStep14() {
        TutorialStep2 = Tutorial2Phase.step14;
    }

    /// <summary>
    /// Only card 0 can be picked and it must land on (10, 4). Spawning and character updates stay
    /// off until the placement advances the overlay.
    /// </summary>
    public void Tutorial2_ChangeStep15() {
        TutorialStep2 = Tutorial2Phase.step15;
        tutorial_wait = 0;
        mainCardScreen.contorlCard.SetSingleCardHit(true, 0);
        tutorialCharaPut = new Vector2(10, 4);
        isCreateEnemyFunc = false;
        isMapCharaFunc = false;
        GamePhase = PhaseKind.Main;
    }

    public void Tutorial2_ChangeStep16() {
        TutorialStep2 = Tutorial2Phase.step16;
    }

    public void Tutorial2_ChangeStep17() {
        TutorialStep2 = Tutorial2Phase.step17;
    }

    /// <summary>
    /// After the guided placement, cards lock again and spawning and characters resume. The timer
    /// restarts for step 18's 5-second wait.
    /// </summary>
    public void Tutorial2_ChangeStep18() {
        TutorialStep2 = Tutorial2Phase.step18;
        mainCardScreen.contorlCard.SetCardHit(false);
        isCreateEnemyFunc = true;
        isMapCharaFunc = true;
        tutorial_wait = 0;
    }

    public void Tutorial2_ChangeStep19() {
        TutorialStep2 = Tutorial2Phase.step19;
        isCreateEnemyFunc = false;
        isMapCharaFunc = false;
        isPlayTimeFunc = false;
        isCostUp = false;
    }

    /// <summary>
    /// Second guided placement: only card 1, only at (9, 5).
    /// </summary>
    public void Tutorial2_ChangeStep20() {
        TutorialStep2 = Tutorial2Phase.step20;
        mainCardScreen.contorlCard.SetSingleCardHit(true, 1);
        tutorialCharaPut = new Vector2(9, 5);
    }

    public void Tutorial2_ChangeStep21() {
        TutorialStep2 = Tutorial2Phase.step21;
    }

    public void Tutorial2_ChangeStep22() {
        TutorialStep2 = Tutorial2Phase.step22;
        mainCardScreen.contorlCard.SetCardHit(false);
        isCreateEnemyFunc = true;
        isMapCharaFunc = true;
        tutorial_wait = 0;
    }

    public void Tutorial2_ChangeStep23() {
        TutorialStep2 = Tutorial2Phase.step23;
        isCreateEnemyFunc = true;          //敵生成解禁
        isStatusPaneShow = true;           //タイマー進める
        isPlayTimeFunc = true;             //プレイタイム減らす
        isCostUp = true;                   //コスト上昇解禁
        isMapCharaFunc = true;             //味方動かし
    }

    public void Tutorial2_ChangeStep24() {
        //2は演出呼ぶだけ
    }

    public void Tutorial2_ChangeStep25() {
        TutorialStep2 = Tutorial2Phase.step25;
        isCreateEnemyFunc = false;
        isMapCharaFunc = false;
        isPlayTimeFunc = false;
        isCostUp = false;
    }

    public void Tutorial2_ChangeStep26() {
        TutorialStep2 = Tutorial2Phase.step26;
    }

    public void Tutorial2_ChangeStep27() {
        TutorialStep2 = Tutorial2Phase.step27;
        mainCardScreen.contorlCard.SetSingleCardHit(true, 1);
        tutorialCharaPut = new Vector2(9, 5);
    }

    public void Tutorial2_ChangeStep28() {
        TutorialStep2 = Tutorial2Phase.step28;
    }

    public void Tutorial2_ChangeStep29() {
        TutorialStep2 = Tutorial2Phase.step29;
    }

    public void Tutorial2_ChangeStep30() {
        TutorialStep2 = Tutorial2Phase.step30;
        isCreateEnemyFunc = true;          //敵生成解禁
        isStatusPaneShow = true;           //タイマー進める
        isPlayTimeFunc = true;             //プレイタイム減らす
        isCostUp = true;                   //コスト上昇解禁
        isMapCharaFunc = true;             //味方動かし
    }

    /// <summary>
    /// On the first run the result is sent right away and the tutorial 2 flow ends here; the
    /// overlay is then advanced as well.
    /// </summary>
    public void Tutorial2_ChangeStep31() {
        TutorialStep2 = Tutorial2Phase.step31;
        if (UsrData.LocalSettings.TutorialFirst == 1) {
            GameClearAcquire();
            isTutorial_2 = false;
            tutorial_scene_2.SelfDestroy();
        }
        tutorial_scene_2.StepAdd();
    }

    public void Tutorial2_ChangeStep32() {
        TutorialStep2 = Tutorial2Phase.step32;
        tutorial_wait = 0;
    }

    public void Tutorial2_ChangeStep33() {
        TutorialStep2 = Tutorial2Phase.step33;
    }

    public void Tutorial2_ChangeStep34() {
        TutorialStep2 = Tutorial2Phase.step34;
    }

    public void Tutorial2_ChangeStep35() {
        TutorialStep2 = Tutorial2Phase.step35;
    }

    public void Tutorial2_ChangeStep36() {
        TutorialStep2 = Tutorial2Phase.step36;
    }

    public void Tutorial2_ChangeStep37() {
        TutorialStep2 = Tutorial2Phase.step37;
        if (UsrData.LocalSettings.TutorialFirst == 1) {
            GameClearAcquire();
            isTutorial_2 = false;
            tutorial_scene_2.SelfDestroy();
        }
        tutorial_scene_2.StepAdd();
    }

    public void Tutorial2_ChangeStep38() {
        TutorialStep2 = Tutorial2Phase.step38;
        tutorial_wait = 0;
    }

    /// <summary>
    /// Opens the skill window for the character chosen by mainBattleChara for the tutorial, using
    /// the current orb list.
    /// </summary>
    private void TutorialBattleWindow() {
        TowerCharaPrefab tp = (TowerCharaPrefab)mainBattleChara.Tutorial1SkillChara();
        battleWindowManager.TutorialAddWindow(ref tp, skillOrbManager.SkillOrbList);
    }

    bool isTutorial_5 = false;
    public static newtutorial_5_1 tutorial_scene_5;

    /// <summary>
    /// hold_unit_id is the serial of the only tower CharaTouch lets the player lift during guided
    /// tutorial 5 phases. The puppet IDs are card unit IDs captured in card order by the ChangeStep
    /// handlers.
    /// </summary>
    long hold_unit_id;
    long puppetA_unit_id;
    long puppetB_unit_id;
    long puppetC_unit_id;
    long puppetD_unit_id;
    long puppetE_unit_id;

    /// <summary>
    /// Also persisted as ints in TutorialSubStep, like Tutorial2Phase.
    /// </summary>
    public enum Tutorial5Phase {
        _none, step1, step2, step3, step4,
        step5 /*分割*/,
        step6, step7, step8, step9, step10, step11,
        step12 /*分割*/,
        step13, step14, step15, step16,
        step17 /*分割*/,
        step18, step19, step20, step21, step22,
        step23 /*分割*/,
        step24, step25, step26, step27, step28, step29, step30, step31,
        step32 /*分割*/,
        step33, step34, step35, step36, step37,
        step38 /*分割*/,
        step39 , step40 , step41 , step42 , step43 , step44 , step45 , step46 , step47 , step48 , step49,
        step50 /*分割*/,
        step51, step52, step53, step54, step55, step56, step57, step58, step59,
        step60 /*分割*/,
        step61, step62, step63, step64, step65, step66, step67, step68, step69,
        step70 /*分割*/,
        step71, step72
    }
    Tutorial5Phase tutorialStep5;
    /// <summary>
    /// Same scheme as TutorialStep2: step 1 prepares the scene and opens the overlay menu, and
    /// later steps call the overlay's StepNInit. The saved sub-step is written after the switch.
    /// </summary>
    Tutorial5Phase TutorialStep5 {
        set {
            tutorialStep5 = value;
            switch (tutorialStep5) {
                case Tutorial5Phase.step1:
                    game_buttons.ButtonCollision(false);
                    player_Parameter.cost = 100;
                    mainCardScreen.contorlCost.SetCost(100);
                    mainCardScreen.contorlCost.doUpdate_show();
                    dami_chara_sprite.sprite = RuntimeData.GetUnitSprite(supportMstId).Sprites[3];
                    dami_chara_sprite.ResSprite = RuntimeData.GetUnitSprite(supportMstId);
                    dami_chara_sprite.AnimId = ResUnitSprite.EAnim.STAND_R_ANIM;
                    mainCardScreen.contorlCard.SetCardHit(false);
                    newtutorial_5_1.MainUpdate = this;
                    root.showMenu("newtutorial_5_1");
                    break;
                case Tutorial5Phase.step2: tutorial_scene_5.Step2Init(); break;
                case Tutorial5Phase.step3: tutorial_scene_5.Step3Init(); break;
                case Tutorial5Phase.step4: tutorial_scene_5.Step4Init(); break;
                case Tutorial5Phase.step5: tutorial_scene_5.Step5Init(); break;
                case Tutorial5Phase.step6: tutorial_scene_5.Step6Init(); break;
                case Tutorial5Phase.step7: tutorial_scene_5.Step7Init(); break;
                case Tutorial5Phase.step8: tutorial_scene_5.Step8Init(); break;
                case Tutorial5Phase.step9: tutorial_scene_5.Step9Init(); break;
                case Tutorial5Phase.step10: tutorial_scene_5.Step10Init(); break;
                case Tutorial5Phase.step11: tutorial_scene_5.Step11Init(); break;
                case Tutorial5Phase.step12: tutorial_scene_5.Step12Init(); break;
                case Tutorial5Phase.step13: tutorial_scene_5.Step13Init(); break;
                case Tutorial5Phase.step14: tutorial_scene_5.Step14Init(); break;
                case Tutorial5Phase.step15: tutorial_scene_5.Step15Init(); break;
                case Tutorial5Phase.step16: tutorial_scene_5.Step16Init(); break;
                case Tutorial5Phase.step17: tutorial_scene_5.Step17Init(); break;
                case Tutorial5Phase.step18: tutorial_scene_5.Step18Init(); break;
                case Tutorial5Phase.step19: tutorial_scene_5.Step19Init(); break;
                case Tutorial5Phase.step20: tutorial_scene_5.Step20Init(); break;
                case Tutorial5Phase.step21: tutorial_scene_5.Step21Init(); break;
                case Tutorial5Phase.step22: tutorial_scene_5.Step22Init(); break;
                case Tutorial5Phase.step23: tutorial_scene_5.Step23Init(); break;
                case Tutorial5Phase.step24: tutorial_scene_5.Step24Init(); break;
                case Tutorial5Phase.step25: tutorial_scene_5.Step25Init(); break;
                case Tutorial5Phase.step26: tutorial_scene_5.Step26Init(); break;
                case Tutorial5Phase.step27: tutorial_scene_5.Step27Init(); break;
                case Tutorial5Phase.step28: tutorial_scene_5.Step28Init(); break;
                case Tutorial5Phase.step29: tutorial_scene_5.Step29Init(); break;
                case Tutorial5Phase.step30: tutorial_scene_5.Step30Init(); break;
                case Tutorial5Phase.step31: tutorial_scene_5.Step31Init(); break;
                case Tutorial5Phase.step32: tutorial_scene_5.Step32Init(); break;
                case Tutorial5Phase.step33: tutorial_scene_5.Step33Init(); break;
                case Tutorial5Phase.step34: tutorial_scene_5.Step34Init(); break;
                case Tutorial5Phase.step35: tutorial_scene_5.Step35Init(); break;
                case Tutorial5Phase.step36: tutorial_scene_5.Step36Init(); break;
                case Tutorial5Phase.step37: tutorial_scene_5.Step37Init(); break;
                case Tutorial5Phase.step38: tutorial_scene_5.Step38Init(); break;
                case Tutorial5Phase.step39: tutorial_scene_5.Step39Init(); break;
                case Tutorial5Phase.step40: tutorial_scene_5.Step40Init(); break;
                case Tutorial5Phase.step41: tutorial_scene_5.Step41Init(); break;
                case Tutorial5Phase.step42: tutorial_scene_5.Step42Init(); break;
                case Tutorial5Phase.step43: tutorial_scene_5.Step43Init(); break;
                case Tutorial5Phase.step44: tutorial_scene_5.Step44Init(); break;
                case Tutorial5Phase.step45: tutorial_scene_5.Step45Init(); break;
                case Tutorial5Phase.step46: tutorial_scene_5.Step46Init(); break;
                case Tutorial5Phase.step47: tutorial_scene_5.Step47Init(); break;
                case Tutorial5Phase.step48: tutorial_scene_5.Step48Init(); break;
                case Tutorial5Phase.step49: tutorial_scene_5.Step49Init(); break;
                case Tutorial5Phase.step50: tutorial_scene_5.Step50Init(); break;
                case Tutorial5Phase.step51: tutorial_scene_5.Step51Init(); break;
                case Tutorial5Phase.step52: tutorial_scene_5.Step52Init(); break;
                case Tutorial5Phase.step53: tutorial_scene_5.Step53Init(); break;
                case Tutorial5Phase.step54: tutorial_scene_5.Step54Init(); break;
                case Tutorial5Phase.step55: tutorial_scene_5.Step55Init(); break;
                case Tutorial5Phase.step56: tutorial_scene_5.Step56Init(); break;
                case Tutorial5Phase.step57: tutorial_scene_5.Step57Init(); break;
                case Tutorial5Phase.step58: tutorial_scene_5.Step58Init(); break;
                case Tutorial5Phase.step59: tutorial_scene_5.Step59Init(); break;
                case Tutorial5Phase.step60: tutorial_scene_5.Step60Init(); break;
                case Tutorial5Phase.step61: tutorial_scene_5.Step61Init(); break;
                case Tutorial5Phase.step62: tutorial_scene_5.Step62Init(); break;
                case Tutorial5Phase.step63: tutorial_scene_5.Step63Init(); break;
                case Tutorial5Phase.step64: tutorial_scene_5.Step64Init(); break;
                case Tutorial5Phase.step65: tutorial_scene_5.Step65Init(); break;
                case Tutorial5Phase.step66: tutorial_scene_5.Step66Init(); break;
                case Tutorial5Phase.step67: tutorial_scene_5.Step67Init(); break;
                case Tutorial5Phase.step68: tutorial_scene_5.Step68Init(); break;
                case Tutorial5Phase.step69: tutorial_scene_5.Step69Init(); break;
                case Tutorial5Phase.step70: tutorial_scene_5.Step70Init(); break;
                case Tutorial5Phase.step71: tutorial_scene_5.Step71Init(); break;
                case Tutorial5Phase.step72: tutorial_scene_5.Step72Init(); break;
            }
            UsrData.LocalSettings.TutorialSubStep = (int)value;
        }
    }

    /// <summary>
    /// Same two-pass polling as TutorialUpdate_2 for the tutorial 5 script.
    /// </summary>
    void TutorialUpdate_5() {//チュートリアルの流れ
        switch (tutorialStep5) {
            case Tutorial5Phase._none:
            case Tutorial5Phase.step1:
                break;
            default:
                if (tutorial_scene_5 != null) {
                    tutorial_scene_5.doUpdate();
                }
                break;
        }
        switch (tutorialStep5) {
            case Tutorial5Phase._none: break;
            case Tutorial5Phase.step1: Tutorial5_FunctionStep1(); break;
            case Tutorial5Phase.step2: Tutorial5_FunctionStep2(); break;
            case Tutorial5Phase.step3: Tutorial5_FunctionStep3(); break;
            case Tutorial5Phase.step4: Tutorial5_FunctionStep4(); break;
            case Tutorial5Phase.step5: Tutorial5_FunctionStep5(); break;
            case Tutorial5Phase.step6: Tutorial5_FunctionStep6(); break;
            case Tutorial5Phase.step7: Tutorial5_FunctionStep7(); break;
            case Tutorial5Phase.step8: Tutorial5_FunctionStep8(); break;
            case Tutorial5Phase.step9: Tutorial5_FunctionStep9(); break;
            case Tutorial5Phase.step10: Tutorial5_FunctionStep10(); break;
            case Tutorial5Phase.step11: Tutorial5_FunctionStep11(); break;
            case Tutorial5Phase.step12: Tutorial5_FunctionStep12(); break;
            case Tutorial5Phase.step13: Tutorial5_FunctionStep13(); break;
            case Tutorial5Phase.step14: Tutorial5_FunctionStep14(); break;
            case Tutorial5Phase.step15: Tutorial5_FunctionStep15(); break;
            case Tutorial5Phase.step16: Tutorial5_FunctionStep16(); break;
            case Tutorial5Phase.step17: Tutorial5_FunctionStep17(); break;
            case Tutorial5Phase.step18: Tutorial5_FunctionStep18(); break;
            case Tutorial5Phase.step19: Tutorial5_FunctionStep19(); break;
            case Tutorial5Phase.step20: Tutorial5_FunctionStep20(); break;
            case Tutorial5Phase.step21: Tutorial5_FunctionStep21(); break;
            case Tutorial5Phase.step22: Tutorial5_FunctionStep22(); break;
            case Tutorial5Phase.step23: Tutorial5_FunctionStep23(); break;
            case Tutorial5Phase.step24: Tutorial5_FunctionStep24(); break;
            case Tutorial5Phase.step25: Tutorial5_FunctionStep25(); break;
            case Tutorial5Phase.step26: Tutorial5_FunctionStep26(); break;
            case Tutorial5Phase.step27: Tutorial5_FunctionStep27(); break;
            case Tutorial5Phase.step28: Tutorial5_FunctionStep28(); break;
            case Tutorial5Phase.step29: Tutorial5_FunctionStep29(); break;
            case Tutorial5Phase.step30: Tutorial5_FunctionStep30(); break;
            case Tutorial5Phase.step31: Tutorial5_FunctionStep31(); break;
            case Tutorial5Phase.step32: Tutorial5_FunctionStep32(); break;
            case Tutorial5Phase.step33: Tutorial5_FunctionStep33(); break;
            case Tutorial5Phase.step34: Tutorial5_FunctionStep34(); break;
            case Tutorial5Phase.step35: Tutorial5_FunctionStep35(); break;
            case Tutorial5Phase.step36: Tutorial5_FunctionStep36(); break;
            case Tutorial5Phase.step37: Tutorial5_FunctionStep37(); break;
            case Tutorial5Phase.step38: Tutorial5_FunctionStep38(); break;
            case Tutorial5Phase.step39: Tutorial5_FunctionStep39(); break;
            case Tutorial5Phase.step40: Tutorial5_FunctionStep40(); break;
            case Tutorial5Phase.step41: Tutorial5_FunctionStep41(); break;
            case Tutorial5Phase.step42: Tutorial5_FunctionStep42(); break;
            case Tutorial5Phase.step43: Tutorial5_FunctionStep43(); break;
            case Tutorial5Phase.step44: Tutorial5_FunctionStep44(); break;
            case Tutorial5Phase.step45: Tutorial5_FunctionStep45(); break;
            case Tutorial5Phase.step46: Tutorial5_FunctionStep46(); break;
            case Tutorial5Phase.step47: Tutorial5_FunctionStep47(); break;
            case Tutorial5Phase.step48: Tutorial5_FunctionStep48(); break;
            case Tutorial5Phase.step49: Tutorial5_FunctionStep49(); break;
            case Tutorial5Phase.step50: Tutorial5_FunctionStep50(); break;
            case Tutorial5Phase.step51: Tutorial5_FunctionStep51(); break;
            case Tutorial5Phase.step52: Tutorial5_FunctionStep52(); break;
            case Tutorial5Phase.step53: Tutorial5_FunctionStep53(); break;
            case Tutorial5Phase.step54: Tutorial5_FunctionStep54(); break;
            case Tutorial5Phase.step55: Tutorial5_FunctionStep55(); break;
            case Tutorial5Phase.step56: Tutorial5_FunctionStep56(); break;
            case Tutorial5Phase.step57: Tutorial5_FunctionStep57(); break;
            case Tutorial5Phase.step58: Tutorial5_FunctionStep58(); break;
            case Tutorial5Phase.step59: Tutorial5_FunctionStep59(); break;
            case Tutorial5Phase.step60: Tutorial5_FunctionStep60(); break;
            case Tutorial5Phase.step61: Tutorial5_FunctionStep61(); break;
            case Tutorial5Phase.step62: Tutorial5_FunctionStep62(); break;
            case Tutorial5Phase.step63: Tutorial5_FunctionStep63(); break;
            case Tutorial5Phase.step64: Tutorial5_FunctionStep64(); break;
            case Tutorial5Phase.step65: Tutorial5_FunctionStep65(); break;
            case Tutorial5Phase.step66: Tutorial5_FunctionStep66(); break;
            case Tutorial5Phase.step67: Tutorial5_FunctionStep67(); break;
            case Tutorial5Phase.step68: Tutorial5_FunctionStep68(); break;
            case Tutorial5Phase.step69: Tutorial5_FunctionStep69(); break;
            case Tutorial5Phase.step70: Tutorial5_FunctionStep70(); break;
            case Tutorial5Phase.step71: Tutorial5_FunctionStep71(); break;
            case Tutorial5Phase.step72: Tutorial5_FunctionStep72(); break;
        }
    }
    private void Tutorial5_FunctionStep1() {
        if (tutorial_scene_5 != null) {
            tutorial_scene_5.StepAdd();
        }
    }
    private void Tutorial5_FunctionStep2() {
        if (tutorial_wait >= 1.5f) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }
    private void Tutorial5_FunctionStep3() {
    }

    private void Tutorial5_FunctionStep4() {
    }

    private void Tutorial5_FunctionStep5() {
    }

    private void Tutorial5_FunctionStep6() {
        if (tutorial_wait >= 2.0f) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial5_FunctionStep7() {
    }

    /// <summary>
    /// Waits until the first tutorial character starts a position-change move, meaning the player
    /// has dropped it on a new tile.
    /// </summary>
    private void Tutorial5_FunctionStep8() {
        if (mainBattleChara.TutorialMoveChara(0) != null) {
            if (mainBattleChara.TutorialMoveChara(0).Cond == BaseCharaPrefab.ECond.pos_change_move) {
                tutorial_scene_5.StepAdd();
            }
        }
    }

    /// <summary>
    /// Waits until that character stands again, meaning the move has finished.
    /// </summary>
    private void Tutorial5_FunctionStep9() {
        if (mainBattleChara.TutorialMoveChara(0) != null) {
            if (mainBattleChara.TutorialMoveChara(0).Cond == BaseCharaPrefab.ECond.stand) {
                tutorial_scene_5.StepAdd();
            }
        }
    }

    private void Tutorial5_FunctionStep10() {
    }

    private void Tutorial5_FunctionStep11() {
        if (tutorial_wait >= 4f) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial5_FunctionStep12() {
        if (tutorial_wait >= 10f) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial5_FunctionStep13() {
        if (mainBattleChara.TutorialMoveChara(0) != null) {
            if (mainBattleChara.TutorialMoveChara(0).Cond == BaseCharaPrefab.ECond.pos_change_move) {
                tutorial_scene_5.StepAdd();
            }
        }
    }

    private void Tutorial5_FunctionStep14() {
        if (mainBattleChara.TutorialMoveChara(0) != null) {
            if (mainBattleChara.TutorialMoveChara(0).Cond == BaseCharaPrefab.ECond.stand) {
                tutorial_scene_5.StepAdd();
            }
        }
    }

    private void Tutorial5_FunctionStep15() {
        if (tutorial_wait >= 4) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial5_FunctionStep16() {
        if (tutorial_wait >= 12.0f) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial5_FunctionStep17() {
    }

    private void Tutorial5_FunctionStep18() {
    }

    private void Tutorial5_FunctionStep19() {
    }

    private void Tutorial5_FunctionStep20() {
        if (tutorial_wait >= 0.5f) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial5_FunctionStep21() {
        if (tutorial_wait >= 0.5f) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial5_FunctionStep22() {
    }

    private void Tutorial5_FunctionStep23() {
    }

    private void Tutorial5_FunctionStep24() {
    }

    private void Tutorial5_FunctionStep25() {
    }

    private void Tutorial5_FunctionStep26() {
    }

    /// <summary>
    /// Waits for the enemy controller's check on tutorial enemy 0's position.
    /// </summary>
    private void Tutorial5_FunctionStep27() {
        if (mainBattleChara.controlEnemyChara.tutorialEnemyCharaPos(0)) {
            tutorial_scene_5.StepAdd();
        }
    }

    private void Tutorial5_FunctionStep28() {
    }

    private void Tutorial5_FunctionStep29() {
    }

    private void Tutorial5_FunctionStep30() {
        if (tutorial_wait >= 0.5f) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial5_FunctionStep31() {
    }

    private void Tutorial5_FunctionStep32() {
    }

    private void Tutorial5_FunctionStep33() {
        if (tutorial_wait >= 5) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial5_FunctionStep34() {
        if (tutorial_wait >= 8.0f) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial5_FunctionStep35() {
    }

    private void Tutorial5_FunctionStep36() {
    }

    private void Tutorial5_FunctionStep37() {
    }

    /// <summary>
    /// Waits for the player's tap flag and consumes it, so one tap advances exactly one step.
    /// </summary>
    private void Tutorial5_FunctionStep38() {
        if (ui_root.instance.isTutorialTap) {
            ui_root.instance.isTutorialTap = false;
            tutorial_scene_5.StepAdd();
        }
    }

    private void Tutorial5_FunctionStep39() {
        if (tutorial_wait >= 3) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial5_FunctionStep40() {
    }

    private void Tutorial5_FunctionStep41() {
    }

    private void Tutorial5_FunctionStep42() {
    }

    private void Tutorial5_FunctionStep43() {
    }

    private void Tutorial5_FunctionStep44() {
    }

    private void Tutorial5_FunctionStep45() {
        if (tutorial_wait >= 5.0f) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }
    private void Tutorial5_FunctionStep46() {
    }
    private void Tutorial5_FunctionStep47() {
    }
    /// <summary>
    /// Advances once the quest 2 clear flag is set; until then it stays on this step.
    /// </summary>
    private void Tutorial5_FunctionStep48() {
        if (ui_root.instance.checkTutorial_quest_2_clear) {
            tutorial_scene_5.StepAdd();
        }
    }
    private void Tutorial5_FunctionStep49() {
        if (tutorial_wait >= 3.0f) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }
    private void Tutorial5_FunctionStep50() {
    }

    private void Tutorial5_FunctionStep51() {
        if (tutorial_wait >= 4.5f) {
            tutorial_scene_5.StepAdd();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }

    private void Tutorial5_FunctionStep52() {
    }

    private void Tutorial5_FunctionStep53() {
    }

    private void Tutorial5_FunctionStep54() {
    }

    private void Tutorial5_FunctionStep55() {
    }

    private void Tutorial5_FunctionStep56() {
    }

    private void Tutorial5_FunctionStep57() {
    }

    private void Tutorial5_FunctionStep58() {
    }

    /// <summary>
    /// End of the tutorial 5 script after 4 seconds: progress moves to stage 7 sub-step 1, the
    /// scene fades home and the overlay is removed.
    /// </summary>
    private void Tutorial5_FunctionStep59() {
        if (tutorial_wait >= 4) {
            UsrData.tutolialStep(7, 1);
            UsrData.LocalSettings.TutorialStep2 = 1;
            fadeToEnd("ui_home");
            isTutorial_5 = false;
            tutorial_scene_5.SelfDestroy();
        } else {
            tutorial_wait += Time.deltaTime;
        }
    }
    private void Tutorial5_FunctionStep60() {
    }

    private void Tutorial5_FunctionStep61() {
    }

    private void Tutorial5_FunctionStep62() {
    }

    private void Tutorial5_FunctionStep63() {
    }

    private void Tutorial5_FunctionStep64() {
    }

    private void Tutorial5_FunctionStep65() {
    }

    private void Tutorial5_FunctionStep66() {
    }

    private void Tutorial5_FunctionStep67() {
    }

    private void Tutorial5_FunctionStep68() {
    }

    private void Tutorial5_FunctionStep69() {
    }

    private void Tutorial5_FunctionStep70() {
    }

    private void Tutorial5_FunctionStep71() {
    }

    private void Tutorial5_FunctionStep72() {
    }

    /// <summary>
    /// Entry point for the tutorial 5 overlay, mapping its reported phase to ChangeStep handlers in
    /// the same way as Tutorial2_FunctionChangeStep.
    /// </summary>
    public void Tutorial5_FunctionChangeStep(newtutorial_5_1.TutorialPhase step) {
        switch (step) {
            case newtutorial_5_1.TutorialPhase.step1: Tutorial5_ChangeStep1(); break;
            case newtutorial_5_1.TutorialPhase.step2: Tutorial5_ChangeStep2(); break;
            case newtutorial_5_1.TutorialPhase.step3: Tutorial5_ChangeStep3(); break;
            case newtutorial_5_1.TutorialPhase.step4: Tutorial5_ChangeStep4(); break;
            case newtutorial_5_1.TutorialPhase.step5: Tutorial5_ChangeStep5(); break;
            case newtutorial_5_1.TutorialPhase.step6: Tutorial5_ChangeStep6(); break;
            case newtutorial_5_1.TutorialPhase.step7: Tutorial5_ChangeStep7(); break;
            case newtutorial_5_1.TutorialPhase.step8: Tutorial5_ChangeStep8(); break;
            case newtutorial_5_1.TutorialPhase.step9: Tutorial5_ChangeStep9(); break;
            case newtutorial_5_1.TutorialPhase.step10: Tutorial5_ChangeStep10(); break;
            case newtutorial_5_1.TutorialPhase.step11: Tutorial5_ChangeStep11(); break;
            case newtutorial_5_1.TutorialPhase.step12: Tutorial5_ChangeStep12(); break;
            case newtutorial_5_1.TutorialPhase.step13: Tutorial5_ChangeStep13(); break;
            case newtutorial_5_1.TutorialPhase.step14: Tutorial5_ChangeStep14(); break;
            case newtutorial_5_1.TutorialPhase.step15: Tutorial5_ChangeStep15(); break;
            case newtutorial_5_1.TutorialPhase.step16: Tutorial5_ChangeStep16(); break;
            case newtutorial_5_1.TutorialPhase.step17: Tutorial5_ChangeStep17(); break;
            case newtutorial_5_1.TutorialPhase.step18: Tutorial5_ChangeStep18(); break;
            case newtutorial_5_1.TutorialPhase.step19: Tutorial5_ChangeStep19(); break;
            case newtutorial_5_1.TutorialPhase.step20: Tutorial5_ChangeStep20(); break;
            case newtutorial_5_1.TutorialPhase.step21: Tutorial5_ChangeStep21(); break;
            case newtutorial_5_1.TutorialPhase.step22: Tutorial5_ChangeStep22(); break;
            case newtutorial_5_1.TutorialPhase.step23: Tutorial5_ChangeStep23(); break;
            case newtutorial_5_1.TutorialPhase.step24: Tutorial5_ChangeStep24(); break;
            case newtutorial_5_1.TutorialPhase.step25: Tutorial5_ChangeStep25(); break;
            case newtutorial_5_1.TutorialPhase.step26: Tutorial5_ChangeStep26(); break;
            case newtutorial_5_1.TutorialPhase.step27: Tutorial5_ChangeStep27(); break;
            case newtutorial_5_1.TutorialPhase.step28: Tutorial5_ChangeStep28(); break;
            case newtutorial_5_1.TutorialPhase.step29: Tutorial5_ChangeStep29(); break;
            case newtutorial_5_1.TutorialPhase.step30: Tutorial5_ChangeStep30(); break;
            case newtutorial_5_1.TutorialPhase.step31: Tutorial5_ChangeStep31(); break;
            case newtutorial_5_1.TutorialPhase.step32: Tutorial5_ChangeStep32(); break;
            case newtutorial_5_1.TutorialPhase.step33: Tutorial5_ChangeStep33(); break;
            case newtutorial_5_1.TutorialPhase.step34: Tutorial5_ChangeStep34(); break;
            case newtutorial_5_1.TutorialPhase.step35: Tutorial5_ChangeStep35(); break;
            case newtutorial_5_1.TutorialPhase.step36: Tutorial5_ChangeStep36(); break;
            case newtutorial_5_1.TutorialPhase.step37: Tutorial5_ChangeStep37(); break;
            case newtutorial_5_1.TutorialPhase.step38: Tutorial5_ChangeStep38(); break;
            case newtutorial_5_1.TutorialPhase.step39: Tutorial5_ChangeStep39(); break;
            case newtutorial_5_1.TutorialPhase.step40: Tutorial5_ChangeStep40(); break;
            case newtutorial_5_1.TutorialPhase.step41: Tutorial5_ChangeStep41(); break;
            case newtutorial_5_1.TutorialPhase.step42: Tutorial5_ChangeStep42(); break;
            case newtutorial_5_1.TutorialPhase.step43: Tutorial5_ChangeStep43(); break;
            case newtutorial_5_1.TutorialPhase.step44: Tutorial5_ChangeStep44(); break;
            case newtutorial_5_1.TutorialPhase.step45: Tutorial5_ChangeStep45(); break;
            case newtutorial_5_1.TutorialPhase.step46: Tutorial5_ChangeStep46(); break;
            case newtutorial_5_1.TutorialPhase.step47: Tutorial5_ChangeStep47(); break;
            case newtutorial_5_1.TutorialPhase.step48: Tutorial5_ChangeStep48(); break;
            case newtutorial_5_1.TutorialPhase.step49: Tutorial5_ChangeStep49(); break;
            case newtutorial_5_1.TutorialPhase.step50: Tutorial5_ChangeStep50(); break;
            case newtutorial_5_1.TutorialPhase.step51: Tutorial5_ChangeStep51(); break;
            case newtutorial_5_1.TutorialPhase.step52: Tutorial5_ChangeStep52(); break;
            case newtutorial_5_1.TutorialPhase.step53: Tutorial5_ChangeStep53(); break;
            case newtutorial_5_1.TutorialPhase.step54: Tutorial5_ChangeStep54(); break;
            case newtutorial_5_1.TutorialPhase.step55: Tutorial5_ChangeStep55(); break;
            case newtutorial_5_1.TutorialPhase.step56: Tutorial5_ChangeStep56(); break;
            case newtutorial_5_1.TutorialPhase.step57: Tutorial5_ChangeStep57(); break;
            case newtutorial_5_1.TutorialPhase.step58: Tutorial5_ChangeStep58(); break;
            case newtutorial_5_1.TutorialPhase.step59: Tutorial5_ChangeStep59(); break;
            case newtutorial_5_1.TutorialPhase.step60: Tutorial5_ChangeStep60(); break;
            case newtutorial_5_1.TutorialPhase.step61: Tutorial5_ChangeStep61(); break;
            case newtutorial_5_1.TutorialPhase.step62: Tutorial5_ChangeStep62(); break;
            case newtutorial_5_1.TutorialPhase.step63: Tutorial5_ChangeStep63(); break;
            case newtutorial_5_1.TutorialPhase.step64: Tutorial5_ChangeStep64(); break;
            case newtutorial_5_1.TutorialPhase.step65: Tutorial5_ChangeStep65(); break;
            case newtutorial_5_1.TutorialPhase.step66: Tutorial5_ChangeStep66(); break;
            case newtutorial_5_1.TutorialPhase.step67: Tutorial5_ChangeStep67(); break;
            case newtutorial_5_1.TutorialPhase.step68: Tutorial5_ChangeStep68(); break;
            case newtutorial_5_1.TutorialPhase.step69: Tutorial5_ChangeStep69(); break;
            case newtutorial_5_1.TutorialPhase.step70: Tutorial5_ChangeStep70(); break;
            case newtutorial_5_1.TutorialPhase.step71: Tutorial5_ChangeStep71(); break;
            case newtutorial_5_1.TutorialPhase.step72: Tutorial5_ChangeStep72(); break;
        }
    }

    public void Tutorial5_ChangeStep1() {
        //2は演出呼ぶだけ
    }
    /// <summary>
    /// Same freeze as tutorial 2 step 2, plus item use switched off.
    /// </summary>
    public void Tutorial5_ChangeStep2() {
        TutorialStep5 = Tutorial5Phase.step2;
        tutorial_wait = 0;
        isItemUse = false;                  //キャラカード使わせない
        isCreateEnemyFunc = false;          //敵生成せず
        isStatusPaneShow = false;            //タイマー進めず
        isPlayTimeFunc = false;            //プレイタイム減らさず
        isCharaMoved = false;               //味方動かさ
        isCostUp = false;                    //コスト上昇しない
        mainCardScreen.contorlCard.SetCardHit(false);
        mainCardScreen.doUpdate();
        mainBattleChara.SetCreateCanSkillUsed(false);
    }

    public void Tutorial5_ChangeStep3() {
        TutorialStep5 = Tutorial5Phase.step3;
    }

    public void Tutorial5_ChangeStep4() {
        TutorialStep5 = Tutorial5Phase.step4;
    }

    /// <summary>
    /// First guided placement of tutorial 5: only card 0, only on (11, 4). The battle runs in Main
    /// while character updates stay off.
    /// </summary>
    public void Tutorial5_ChangeStep5() {
        TutorialStep5 = Tutorial5Phase.step5;
        mainCardScreen.contorlCard.SetSingleCardHit(true, 0);
        tutorialCharaPut = new Vector2(11, 4);
        isMapCharaFunc = false;
        GamePhase = PhaseKind.Main;
    }

    public void Tutorial5_ChangeStep6() {
        TutorialStep5 = Tutorial5Phase.step6;
        tutorial_wait = 0;
    }

    public void Tutorial5_ChangeStep7() {
        TutorialStep5 = Tutorial5Phase.step7;
        tutorial_wait = 0;
        isCharaMoved = true;
        mainCardScreen.contorlCard.SetCardHit(false);
    }

    /// <summary>
    /// Captures the first non-null card's unit ID. count only grows for non-null cards, so case 0
    /// is the first real card even when slot 0 is empty. Only that unit may then be lifted and
    /// moved to (9, 6), while the timer, play time, cost and characters run.
    /// </summary>
    public void Tutorial5_ChangeStep8() {
        TutorialStep5 = Tutorial5Phase.step8;
        int count = 0;
        foreach (BattleCardPrefab bcp in mainCardScreen.CardList) {
            if (bcp == null) {          //Nullは満たさない
                continue;
            }
            switch (count) {
                case 0:        //アストラエアのユニットID取得
                    puppetA_unit_id = bcp.CardUnitId;
                    break;
                default: //受け取ったデータを生かすか悩むが
                    break;
            }
            count++;
        }
        hold_unit_id = puppetA_unit_id;
        mainCardScreen.contorlCard.SetSingleCardHit(true, 0);
        isStatusPaneShow = true;            //タイマー進める
        isPlayTimeFunc = true;            //プレイタイム減らす
        isCostUp = true;                    //コスト上昇解禁
        isCharaMoved = true;
        tutorialCharaPut = new Vector2(9, 6);
        isMapCharaFunc = true;
    }

    public void Tutorial5_ChangeStep9() {
        TutorialStep5 = Tutorial5Phase.step9;
        tutorial_wait = 0;
        mainCardScreen.contorlCard.SetCardHit(false);
        isStatusPaneShow = true;            //タイマー進める
        isPlayTimeFunc = true;            //プレイタイム減らす
        isCostUp = true;                    //コスト上昇解禁
        isMapCharaFunc = true;
    }

    /// <summary>
    /// Freezes the battle but calls EnemyCreateMain once; isCreateEnemyFunc only gates the call
    /// inside GameMain.
    /// </summary>
    public void Tutorial5_ChangeStep10() {
        TutorialStep5 = Tutorial5Phase.step10;
        isStatusPaneShow = false;            //タイマー進めず
        isPlayTimeFunc = false;            //プレイタイム減らさず
        isCostUp = false;                    //コスト上昇しない
        isCreateEnemyFunc = false;          //敵生成せず
        isMapCharaFunc = false;
        EnemyCreateMain();
    }

    /// <summary>
    /// Unfreezes everything, advances spawning once directly and enters Main.
    /// </summary>
    public void Tutorial5_ChangeStep11() {
        TutorialStep5 = Tutorial5Phase.step11;
        tutorial_wait = 0;
        isStatusPaneShow = true;            //タイマー進める
        isPlayTimeFunc = true;            //プレイタイム減らす
        isCostUp = true;                    //コスト上昇解禁
        isCreateEnemyFunc = true;
        isMapCharaFunc = true;
        EnemyCreateMain();
        GamePhase = PhaseKind.Main;
    }

    public void Tutorial5_ChangeStep12() {
        TutorialStep5 = Tutorial5Phase.step12;
        isCreateEnemyFunc = false;          //敵生成抑制
        tutorial_wait = 0;
    }

    /// <summary>
    /// Same capture as step 8, now requiring the move to (6, 5) with spawning held back.
    /// </summary>
    public void Tutorial5_ChangeStep13() {
        TutorialStep5 = Tutorial5Phase.step13;
        int count = 0;
        foreach (BattleCardPrefab bcp in mainCardScreen.CardList) {
            if (bcp == null) {          //Nullは満たさない
                continue;
            }
            switch (count) {
                case 0:        //アストラエアのユニットID取得
                    puppetA_unit_id = bcp.CardUnitId;
                    break;
                default: //受け取ったデータを生かすか悩むが
                    break;
            }
            count++;
        }
        hold_unit_id = puppetA_unit_id;
        mainCardScreen.contorlCard.SetSingleCardHit(true, 0);
        isStatusPaneShow = true;            //タイマー進める
        isPlayTimeFunc = true;            //プレイタイム減らす
        isCostUp = true;                    //コスト上昇解禁
        isCharaMoved = true;
        tutorialCharaPut = new Vector2(6, 5);
        isCreateEnemyFunc = false;
        isMapCharaFunc = true;
    }

    public void Tutorial5_ChangeStep14() {
        TutorialStep5 = Tutorial5Phase.step14;
        tutorial_wait = 0;
        isStatusPaneShow = true;            //タイマー進める
        isPlayTimeFunc = true;            //プレイタイム減らす
        isCostUp = true;                    //コスト上昇解禁
        isCreateEnemyFunc = true;          //敵生成解禁
        isMapCharaFunc = true;
        mainCardScreen.contorlCard.SetCardHit(false);
    }

    public void Tutorial5_ChangeStep15() {
        TutorialStep5 = Tutorial5Phase.step15;
        isStatusPaneShow = true;            //タイマー進める
        isPlayTimeFunc = true;            //プレイタイム減らす
        isCostUp = true;                    //コスト上昇解禁
        isCreateEnemyFunc = true;          //敵生成解禁
        isMapCharaFunc = true;
    }

    public void Tutorial5_ChangeStep16() {
        TutorialStep5 = Tutorial5Phase.step16;
        tutorial_wait = 0;
        isCreateEnemyFunc = false;          //敵生成せず
    }

    public void Tutorial5_ChangeStep17() {
        TutorialStep5 = Tutorial5Phase.step17;
        isStatusPaneShow = false;            //タイマー進めず
        isPlayTimeFunc = false;            //プレイタイム減らさず
        isCostUp = false;                    //コスト上昇しない
        isMapCharaFunc = false;
    }

    public void Tutorial5_ChangeStep18() {
        TutorialStep5 = Tutorial5Phase.step18;
    }

    /// <summary>
    /// Items become usable again and the battle resumes; the guided item drop must land on (6, 5)
    /// for HoldItemCreate to accept it at step 19.
    /// </summary>
    public void Tutorial5_ChangeStep19() {
        TutorialStep5 = Tutorial5Phase.step19;
        isItemUse = true;                   //キャラカード使える
        tutorialCharaPut = new Vector2(6, 5);
        isStatusPaneShow = true;            //タイマー進める
        isPlayTimeFunc = true;            //プレイタイム減らす
        isCostUp = true;                    //コスト上昇解禁
        isMapCharaFunc = true;
        GamePhase = PhaseKind.Main;
    }

    public void Tutorial5_ChangeStep20() {
        TutorialStep5 = Tutorial5Phase.step20;
    }

    public void Tutorial5_ChangeStep21() {
        TutorialStep5 = Tutorial5Phase.step21;
        tutorial_wait = 0;
    }

    public void Tutorial5_ChangeStep22() {
        TutorialStep5 = Tutorial5Phase.step22;
        isStatusPaneShow = false;            //タイマー進めず
        isPlayTimeFunc = false;            //プレイタイム減らさず
        isCostUp = false;                    //コスト上昇しない
        isCreateEnemyFunc = false;          //敵生成せず
        isMapCharaFunc = false;
        GamePhase = PhaseKind.TutorialPause;
    }

    public void Tutorial5_ChangeStep23() {
        TutorialStep5 = Tutorial5Phase.step23;
    }

    public void Tutorial5_ChangeStep24() {
        TutorialStep5 = Tutorial5Phase.step24;
    }

    public void Tutorial5_ChangeStep25() {
        TutorialStep5 = Tutorial5Phase.step25;
        isMapCharaFunc = false;
        isStatusPaneShow = true;            //タイマー進める
        isPlayTimeFunc = true;            //プレイタイム減らす
        isCostUp = true;                    //コスト上昇解禁
        isCharaMoved = true;
        GamePhase = PhaseKind.Main;
    }

    /// <summary>
    /// Guided placement of card 5 on (8, 4).
    /// </summary>
    public void Tutorial5_ChangeStep26() {
        TutorialStep5 = Tutorial5Phase.step26;
        mainCardScreen.contorlCard.SetSingleCardHit(true, 5);
        tutorialCharaPut = new Vector2(8, 4);
    }

    public void Tutorial5_ChangeStep27() {
        TutorialStep5 = Tutorial5Phase.step27;
        tutorial_wait = 0;
        isStatusPaneShow = true;            //タイマー進める
        isPlayTimeFunc = true;            //プレイタイム減らす
        isCostUp = true;                    //コスト上昇解禁
        isCreateEnemyFunc = true;          //敵生成解禁
        isMapCharaFunc = true;
        GamePhase = PhaseKind.Main;
    }

    public void Tutorial5_ChangeStep28() {
        TutorialStep5 = Tutorial5Phase.step28;
        isStatusPaneShow = false;            //タイマー進めず
        isPlayTimeFunc = false;            //プレイタイム減らさず
        isCostUp = false;                    //コスト上昇しない
        isCreateEnemyFunc = false;          //敵生成せず
        isMapCharaFunc = false;
        GamePhase = PhaseKind.TutorialPause;
    }

    public void Tutorial5_ChangeStep29() {
        TutorialStep5 = Tutorial5Phase.step29;
    }

    public void Tutorial5_ChangeStep30() {
        TutorialStep5 = Tutorial5Phase.step30;
        tutorial_wait = 0;
    }

    /// <summary>
    /// Opens the tutorial skill window and resumes Main so the player can activate the skill.
    /// </summary>
    public void Tutorial5_ChangeStep31() {
        TutorialStep5 = Tutorial5Phase.step31;
        tutorial_wait = 0;
        TutorialBattleWindow();
        GamePhase = PhaseKind.Main;
    }

    public void Tutorial5_ChangeStep32() {
        TutorialStep5 = Tutorial5Phase.step32;
    }

    public void Tutorial5_ChangeStep33() {
        TutorialStep5 = Tutorial5Phase.step33;
        tutorial_wait = 0;
        isStatusPaneShow = true;            //タイマー進める
        isPlayTimeFunc = true;            //プレイタイム減らす
        isCostUp = true;                    //コスト上昇解禁
        isCreateEnemyFunc = true;          //敵生成解禁
        isMapCharaFunc = true;
        GamePhase = PhaseKind.Main;
    }

    public void Tutorial5_ChangeStep34() {
        TutorialStep5 = Tutorial5Phase.step34;
        tutorial_wait = 0;
    }

    public void Tutorial5_ChangeStep35() {
        TutorialStep5 = Tutorial5Phase.step35;
        isStatusPaneShow = false;            //タイマー進めず
        isPlayTimeFunc = false;            //プレイタイム減らさず
        isCostUp = false;                    //コスト上昇しない
        isCreateEnemyFunc = false;          //敵生成せず
        isMapCharaFunc = false;
        GamePhase = PhaseKind.TutorialPause;
    }

    public void Tutorial5_ChangeStep36() {
        TutorialStep5 = Tutorial5Phase.step36;
    }

    public void Tutorial5_ChangeStep37() {
        TutorialStep5 = Tutorial5Phase.step37;
    }

    /// <summary>
    /// Captures the first two cards' unit IDs. Only the first may be lifted, and card hand updates
    /// stop so the hand stays as it is during this step.
    /// </summary>
    public void Tutorial5_ChangeStep38() {
        TutorialStep5 = Tutorial5Phase.step38;
        int count = 0;
        foreach (BattleCardPrefab bcp in mainCardScreen.CardList) {
            if (bcp == null) {          //Nullは満たさない
                continue;
            }
            switch (count) {
                case 0:        //アストラエアのユニットID取得
                    puppetA_unit_id = bcp.CardUnitId;
                    break;
                case 1:        //スペルのユニットID取得
                    puppetB_unit_id = bcp.CardUnitId;
                    break;
                default: //受け取ったデータを生かすか悩むが
                    break;
            }
            count++;
        }
        hold_unit_id = puppetA_unit_id;
        isCharaMoved = true;
        isMapCharaFunc = true;
        isCardUpdate = false;
        isCreateEnemyFunc = false;
        GamePhase = PhaseKind.Main;
    }

    public void Tutorial5_ChangeStep39() {
        TutorialStep5 = Tutorial5Phase.step39;
        tutorial_wait = 0;
    }
    public void Tutorial5_ChangeStep40() {
        TutorialStep5 = Tutorial5Phase.step40;
        GamePhase = PhaseKind.TutorialPause;
    }

    public void Tutorial5_ChangeStep41() {
        TutorialStep5 = Tutorial5Phase.step41;
    }

    public void Tutorial5_ChangeStep42() {
        TutorialStep5 = Tutorial5Phase.step42;
    }

    public void Tutorial5_ChangeStep43() {
        TutorialStep5 = Tutorial5Phase.step43;
    }

    public void Tutorial5_ChangeStep44() {
        TutorialStep5 = Tutorial5Phase.step44;
        isStatusPaneShow = true;            //タイマー進める
        isPlayTimeFunc = true;            //プレイタイム減らす
        isCostUp = true;                    //コスト上昇解禁
        isCreateEnemyFunc = true;          //敵生成解禁
        isMapCharaFunc = true;
        GamePhase = PhaseKind.Main;
    }

    public void Tutorial5_ChangeStep45() {
        TutorialStep5 = Tutorial5Phase.step45;
        tutorial_wait = 0;
    }

    public void Tutorial5_ChangeStep46() {
        TutorialStep5 = Tutorial5Phase.step46;
        tutorial_wait = 0;
    }

    public void Tutorial5_ChangeStep47() {
        TutorialStep5 = Tutorial5Phase.step47;
    }

    /// <summary>
    /// Sends the result only when quest 2 has not yet been cleared, so a repeat play does not
    /// submit twice here.
    /// </summary>
    public void Tutorial5_ChangeStep48() {
        TutorialStep5 = Tutorial5Phase.step48;
        if (!ui_root.instance.checkTutorial_quest_2_clear) {
            GameClearAcquire();
        }
    }

    public void Tutorial5_ChangeStep49() {
        TutorialStep5 = Tutorial5Phase.step49;
    }

    /// <summary>
    /// Ends tutorial 5 by fading home and removing the overlay.
    /// </summary>
    public void Tutorial5_ChangeStep50() {
        TutorialStep5 = Tutorial5Phase.step50;
        fadeToEnd("ui_home");
        isTutorial_5 = false;
        tutorial_scene_5.SelfDestroy();
    }

    public void Tutorial5_ChangeStep51() {
        TutorialStep5 = Tutorial5Phase.step51;
        tutorial_wait = 0;
        GamePhase = PhaseKind.Main;
        isCreateEnemyFunc = true;          //敵生成解禁
        isMapCharaFunc = true;
        isStatusPaneShow = true;            //タイマー進める
        isPlayTimeFunc = true;            //プレイタイム減らす
        isCostUp = true;                    //コスト上昇解禁
    }

    public void Tutorial5_ChangeStep52() {
        TutorialStep5 = Tutorial5Phase.step52;
        GamePhase = PhaseKind.TutorialPause;
    }

    public void Tutorial5_ChangeStep53() {
        TutorialStep5 = Tutorial5Phase.step53;
    }

    public void Tutorial5_ChangeStep54() {
        TutorialStep5 = Tutorial5Phase.step54;
    }

    public void Tutorial5_ChangeStep55() {
        TutorialStep5 = Tutorial5Phase.step55;
    }

    /// <summary>
    /// Captures up to five card unit IDs in card order. The fifth becomes the only liftable unit,
    /// to be moved to (4, 5), while the timer, cost, spawning, card updates and character updates
    /// are all held.
    /// </summary>
    public void Tutorial5_ChangeStep56() {
        TutorialStep5 = Tutorial5Phase.step56;
        int count = 0;
        foreach (BattleCardPrefab bcp in mainCardScreen.CardList) {
            if (bcp == null) {          //Nullは満たさない
                continue;
            }
            switch (count) {
                case 0:        //アストラエアのユニットID取得
                    puppetA_unit_id = bcp.CardUnitId;
                    break;
                case 1:        //スペルのユニットID取得
                    puppetB_unit_id = bcp.CardUnitId;
                    break;
                case 2:        //リスカのユニットID取得
                    puppetC_unit_id = bcp.CardUnitId;
                    break;
                case 3:        //アイリのユニットID取得
                    puppetD_unit_id = bcp.CardUnitId;
                    break;
                case 4:        //アイリのユニットID取得
                    puppetE_unit_id = bcp.CardUnitId;
                    break;
                default: //受け取ったデータを生かすか悩むが
                    break;
            }
            count++;
        }
        hold_unit_id = puppetE_unit_id;
        tutorialCharaPut = new Vector2(4, 5);
        isStatusPaneShow = false;           //タイマー進めず
        isPlayTimeFunc = false;             //プレイタイム減らさず
        isCostUp = false;                   //コスト上昇しない
        isCreateEnemyFunc = false;          //敵生成せず
        isCardUpdate = false;
        isCharaMoved = true;
        isMapCharaFunc = false;
        GamePhase = PhaseKind.Main;
    }

    public void Tutorial5_ChangeStep57() {
        TutorialStep5 = Tutorial5Phase.step57;
        tutorial_wait = 0;
        isStatusPaneShow = true;            //タイマー進める
        isPlayTimeFunc = true;             //プレイタイム減らす
        isCostUp = true;                    //コスト上昇解禁
        isCreateEnemyFunc = true;          //敵生成解禁
        isCardUpdate = true;
        isMapCharaFunc = true;
    }

    /// <summary>
    /// On the first run the result is sent and the flow ends here; otherwise the overlay simply
    /// advances.
    /// </summary>
    public void Tutorial5_ChangeStep58() {
        TutorialStep5 = Tutorial5Phase.step58;
        if (UsrData.LocalSettings.TutorialFirst == 1) {
            GameClearAcquire();
            isTutorial_5 = false;
            tutorial_scene_5.SelfDestroy();
        } else {
            tutorial_scene_5.StepAdd();
        }
    }

    public void Tutorial5_ChangeStep59() {
        TutorialStep5 = Tutorial5Phase.step59;
        tutorial_wait = 0;
    }

    public void Tutorial5_ChangeStep60() {
        TutorialStep5 = Tutorial5Phase.step60;
    }

    public void Tutorial5_ChangeStep61() {
        TutorialStep5 = Tutorial5Phase.step61;
    }

    public void Tutorial5_ChangeStep62() {
        TutorialStep5 = Tutorial5Phase.step62;
    }

    public void Tutorial5_ChangeStep63() {
        TutorialStep5 = Tutorial5Phase.step63;
    }

    public void Tutorial5_ChangeStep64() {
        TutorialStep5 = Tutorial5Phase.step64;
    }

    public void Tutorial5_ChangeStep65() {
        TutorialStep5 = Tutorial5Phase.step65;
    }

    public void Tutorial5_ChangeStep66() {
        TutorialStep5 = Tutorial5Phase.step66;
    }

    public void Tutorial5_ChangeStep67() {
        TutorialStep5 = Tutorial5Phase.step67;
    }

    public void Tutorial5_ChangeStep68() {
        TutorialStep5 = Tutorial5Phase.step68;
    }

    public void Tutorial5_ChangeStep69() {
        TutorialStep5 = Tutorial5Phase.step69;
    }

    public void Tutorial5_ChangeStep70() {
        TutorialStep5 = Tutorial5Phase.step70;
    }

    public void Tutorial5_ChangeStep71() {
        TutorialStep5 = Tutorial5Phase.step71;
    }

    public void Tutorial5_ChangeStep72() {
        TutorialStep5 = Tutorial5Phase.step72;
    }

    /// <summary>
    /// Removes the overlay object if present and always sends the result.
    /// </summary>
    public void Tutorial5_ChangeEnd() {
        if (tutorial_scene_5 != null)
            Destroy(tutorial_scene_5.gameObject);
        GameClearAcquire();
    }

    /// <summary>
    /// Sub-state shared by the game-over chain (gameover, comeback, stone_none, comeback_wait,
    /// wait_responce, really) and the clear chain (gameclear, win_anime, tips, resultCheck, end,
    /// error). _none makes either chain exit at once.
    /// </summary>
    enum ContinueSbuPhase {
        _none, gameover, comeback, comeback_wait, stone_none, really, gameclear,
        win_anime, tips, wait_responce, end, error, resultCheck, resultCheck_end
    }
    ContinueSbuPhase continue_sbu_phase = ContinueSbuPhase._none;
    /// <summary>
    /// Cut-in order: fade_in dims the map, cutin_stay shows the portrait, herald_stay waits for the
    /// character's herald, skil_stay passes through, fade_out brightens, and end hands back to
    /// Main.
    /// </summary>
    enum eCutinPhase {
        _none_, fade_in, cutin_stay, herald_stay, skil_stay, fade_out, end
    }
    eCutinPhase cutin_pahse = eCutinPhase._none_;
    /// <summary>
    /// Dimming parameters: background_delay is the fade duration and background_black the depth.
    /// Fade-in gives 1 − (t/delay)×black, so at t 0.25 it is 1 − 0.5×0.5 = 0.75, ending at 0.5.
    /// Fade-out gives black + (t/delay)×black, running from 0.5 back to 1.0; it ends at 2×black, so
    /// the two fades meet at full brightness only while black is 0.5.
    /// </summary>
    float background_delay = 0.5f;
    float background_black = 0.5f;
    float background_timer = 0;
    float background_now_color = 1.0f;
    Color background_color = new Color(1, 1, 1, 1);
    /// <summary>
    /// Every phase change restarts background_timer. Entering cutin_stay shows the cut-in for the
    /// current skill character's unit behind the UI (z 10). Anything still held is dropped first,
    /// so no drag continues under the cut-in.
    /// </summary>
    eCutinPhase CutinPhase {
        set {
            cutin_pahse = value;
            background_timer = 0;
            switch (value) {
                case eCutinPhase.cutin_stay:
                    skill_cutin_prefab = SkillCutinPrefab.show(skillCutinObject, skillCutinNow_Chara.getBaseData().charaParameter.mstUnit);
                    Vector3 pos = skill_cutin_prefab.transform.localPosition;
                    pos.z = 10.0f;
                    skill_cutin_prefab.transform.localPosition = pos;
                    GameObjectCommon.ObjectParent(gameObject, skill_cutin_prefab.gameObject);
                    if (mainHold.controlHoldChara.HoldCharaCount >= 1) {
                        controlHoldChara_onDrop(mainHold.controlHoldChara.NowHoldChara);
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// The character whose skill triggered the cut-in, set in onSkill_CharaCutin and used by the
    /// later cut-in phases.
    /// </summary>
    BaseCharaPrefab skillCutinNow_Chara;
    SkillCutinPrefab skill_cutin_prefab;

    /// <summary>
    /// dlg is the single pause or skill-info dialog, and continue_log the current dialog of the
    /// game-over chain. Each is destroyed and set to null when its result is handled, so the next
    /// phase can create a fresh one.
    /// </summary>
    CommonDialog dlg;
    CommonDialog continue_log;

    TipsDialog tips_dialog;

    /// <summary>
    /// comeback_wait_timer delays re-showing the continue question after the shop opens.
    /// comeback_stone remembers the stone count last written into that dialog, so the text is
    /// rebuilt only when the count changes.
    /// </summary>
    float comeback_wait_timer;
    int comeback_stone;
    string skill_info_text = "なし";

    GameObject gameclearDialog;
    GameClearEffect gameClearEffect;

    void BackgroundBlack() {
        GameObjectCommon.ChildSpriteColorUnifyChk(map_background, background_color);
    }
    /// <summary>
    /// Runs one cut-in phase per frame.
    /// </summary>
    void GameCutin() {
        switch (cutin_pahse) {
            case eCutinPhase._none_:
                break;
            case eCutinPhase.fade_in:
                // Once the dim finishes the portrait is shown. The timer is clamped to the
                // duration, so the ratio never passes 1 even after a long frame.
                if (background_timer >= background_delay) {
                    CutinPhase = eCutinPhase.cutin_stay;
                    break;
                } else {
                    background_timer += Time.deltaTime;
                    if (background_timer > background_delay) {
                        background_timer = background_delay;
                    }
                    if (background_black != 0.0f) {
                        background_now_color = 1.0f - ((background_timer / background_delay) * background_black);
                    }
                    background_color = new Color(background_now_color, background_now_color, background_now_color);
                }
                GameObjectCommon.ChildSpriteColorUnifyChk(map_background, background_color);
                break;
            case eCutinPhase.cutin_stay:
                // A missing portrait is logged and skipped, so the cut-in continues to the herald
                // step instead of stalling.
                if (skill_cutin_prefab == null) {
                    Logger.battle.log("cutinPrefab == null");
                    CutinPhase = eCutinPhase.herald_stay;
                } else if (skill_cutin_prefab.isEnd) {
                    skill_cutin_prefab.destroy();
                    skill_cutin_prefab = null;
                    CutinPhase = eCutinPhase.herald_stay;
                }
                break;
            case eCutinPhase.herald_stay:
                // Waits until the character reports its herald as done.
                if (skillCutinNow_Chara.onSkillHerald()) {
                    CutinPhase = eCutinPhase.skil_stay;
                }
                break;
            case eCutinPhase.skil_stay:

                CutinPhase = eCutinPhase.fade_out;
                break;
            case eCutinPhase.fade_out:
                if (background_timer >= background_delay) {
                    CutinPhase = eCutinPhase.end;
                    break;
                } else {
                    background_timer += Time.deltaTime;
                    if (background_timer > background_delay) {
                        background_timer = background_delay;
                    }
                    if (background_black != 0.0f) {
                        background_now_color = background_black + ((background_timer / background_delay) * background_black);
                    }
                    background_color = new Color(background_now_color, background_now_color, background_now_color);
                }
                GameObjectCommon.ChildSpriteColorUnifyChk(map_background, background_color);
                break;
            // Adds the skill name and explanation to the telop, starts the skill attack, lets the
            // battle characters leave cut-in mode and returns to Main, whose setter restores the
            // paused animations.
            case eCutinPhase.end:
                if (skillCutinNow_Chara != null) {
                    gameStatusPane.AcquireTelopManager.TelopAdd(skillCutinNow_Chara.SkillLogName);
                    gameStatusPane.AcquireTelopManager.TelopAdd(skillCutinNow_Chara.SkillLogExplain);
                }
                skillCutinNow_Chara.SkillAttackStart();
                mainBattleChara.CutinEndFuntion();
                GamePhase = PhaseKind.Main;
                break;
        }
    }

	void GameDollSkill()
	{}

	void GameMenu()
	{ }

    /// <summary>
    /// Creates the pause dialog on the first frame, then waits for it to end. "no" resumes Main and
    /// the characters, and "yes" exits to home. Any ending destroys the dialog and restarts the
    /// boss animator.
    /// </summary>
    void GamePause() {
        if (dlg == null) {
            dlg = CommonDialog.show(pauseObject);
            dlg.title_label.text = MstData.LibraryTextData["dt4001t"];
            dlg.text_label.text = MstData.LibraryTextData["dt4001"];
        } else if (dlg.isEnd) {
            switch (dlg.result) {

                case CommonDialog.eResult.no:

                    GamePhase = PhaseKind.Main;
                    mainBattleChara.PauseEndFuntion();
                    break;
                case CommonDialog.eResult.yes:
                    GamePhase = PhaseKind.Exit;
                    break;
            }
            {
                dlg.destroy();
                dlg = null;
            }
            if (boss_anime != null) {
                boss_anime.animator.speed = 1;
            }
        }
    }

    /// <summary>
    /// Skill info dialog for a long-held card. OK resumes Main and the characters; the dialog is
    /// destroyed whatever the result.
    /// </summary>
    void GameSkillInfoPause() {
        if (dlg == null) {
            dlg = CommonDialog.show(skillInfoPauseObject);
            dlg.text_label.text = skill_info_text;
        } else if (dlg.isEnd) {
            switch (dlg.result) {

                case CommonDialog.eResult.ok:

                    GamePhase = PhaseKind.Main;
                    mainBattleChara.PauseEndFuntion();
                    break;
            }
            {
                dlg.destroy();
                dlg = null;
            }
            if (boss_anime != null) {
                boss_anime.animator.speed = 1;
            }
        }
    }

    /// <summary>
    /// The dialog chain starts only after every soul drop animation has finished. Until then the
    /// drops keep animating and the counters keep updating.
    /// </summary>
    void GameOver() {
        if (dropAnimeMain.DropItem.Count > 0) {
            dropAnimeMain.doUpdate();
            NumShows();
            Logger.battle.log("ソウルの数値:" + player_Parameter.getSoul);
            Logger.battle.log("実際に表示されている数値:" + treasureNum.val);

        } else {
            switch (continue_sbu_phase) {
                //もう画面切り離すフェイズ
                case ContinueSbuPhase._none:
                    GamePhase = PhaseKind.Exit;
                    break;

                //ゲームオーバー表示
                case ContinueSbuPhase.gameover:
                    // Plays sound effect "06" and shows the game-over dialog; closing it moves on
                    // to the continue question.
                    if (continue_log == null) {
                        control_sound.SE_Sounds.SE_Play(RuntimeData.GetSE("06"));
                        continue_log = CommonDialog.show(gameoverObject);
                        continue_log.transform.parent = base.transform;
                    } else if (continue_log.isEnd) {
                        continue_sbu_phase = ContinueSbuPhase.comeback;
                        continue_log.destroy();
                        continue_log = null;
                    }
                    break;

                //コンティニューするか聞くところ
                case ContinueSbuPhase.comeback:
                    // The continue question shows the continue item's count and name when the
                    // player has one, otherwise the stone balance. While it is open, the text is
                    // refreshed when the item count or stone balance changes, for example after a
                    // purchase.
                    if (continue_log == null) {
                        continue_log = CommonDialog.show(comebackObject);
                        continue_log.title_label.text = MstData.LibraryTextData["dt4101t"];
                        comeback_stone = 0;
                        UsrItemInfo container = UsrData.Status.UsrItemData.getItemData(ItemKind.continue_item);
                        if (container != null && container.Num > 0) {
                            // The template names one currency; Replace swaps that word for the
                            // continue item's name.
                            continue_log.text_label.text = string.Format(MstData.LibraryTextData["dt4101"], container.Num)
                                .Replace("聖魂石", container.Name); //文章が可変なので上書き
                        } else {
                            continue_log.text_label.text = string.Format(MstData.LibraryTextData["dt4101"], UsrData.Status.Stone);
                        }
                        continue_log.transform.parent = base.transform;
                    } else if (continue_log.isStay) {
                        UsrItemInfo container = UsrData.Status.UsrItemData.getItemData(ItemKind.continue_item);
                        if (container != null && container.Num > 0) {
                            continue_log.text_label.text = string.Format(MstData.LibraryTextData["dt4101"], container.Num)
                                .Replace("聖魂石", container.Name); //文章が可変なので上書き
                        } else if (comeback_stone != UsrData.Status.Stone) {
                            comeback_stone = UsrData.Status.Stone;
                            continue_log.text_label.text = string.Format(MstData.LibraryTextData["dt4101"], UsrData.Status.Stone);
                        }
                    } else if (continue_log.isEnd) {
                        switch (continue_log.result) {
                            case CommonDialog.eResult.no:

                                continue_sbu_phase = ContinueSbuPhase.really;
                                break;
                            // Accepting sends the continue request and waits in wait_responce.
                            // Status 1 resets the battle through GameOverReset; any other status
                            // shows the shortage dialog.
                            case CommonDialog.eResult.yes:
                                continue_sbu_phase = ContinueSbuPhase.wait_responce;
                                UsrData.gameContinue(UsrData.GameSettings.GameID, delegate(int status, object result, object usr_data) {
                                    if (status == 1) {
                                        GameOverReset();
                                    } else {
                                        continue_sbu_phase = ContinueSbuPhase.stone_none;
                                    }
                                }, null);
                                break;
                        }
                        continue_log.destroy();
                        continue_log = null;
                    }

                    break;

                case ContinueSbuPhase.comeback_wait:
                    // Waits a little over 0.3 seconds after the shop opens before showing the
                    // continue question again.
                    if (comeback_wait_timer > 0.3f) {
                        continue_sbu_phase = ContinueSbuPhase.comeback;
                    } else {
                        comeback_wait_timer += Time.deltaTime;
                    }

                    break;
                case ContinueSbuPhase.stone_none:
                    if (continue_log == null) {
                        continue_log = CommonDialog.show(stoneNoneObject);
                        continue_log.title_label.text = MstData.LibraryTextData["dt4101t"];
                        continue_log.text_label.text = MstData.LibraryTextData["dt4102"];
                        continue_log.transform.parent = base.transform;
                    } else if (continue_log.isEnd) {
                        //Get Stoneに移行するかしないか
                        switch (continue_log.result) {
                            // "no" returns to the continue question. "yes" opens the purchase menu
                            // and re-asks after the short wait.
                            case CommonDialog.eResult.no:
                                continue_sbu_phase = ContinueSbuPhase.comeback;
                                break;
                            case CommonDialog.eResult.yes:
                                root.showMenu("ui_shop_purchase");
                                comeback_wait_timer = 0;
                                continue_sbu_phase = ContinueSbuPhase.comeback_wait;
                                break;
                        }
                        continue_log.destroy();
                        continue_log = null;
                    }
                    break;
                case ContinueSbuPhase.wait_responce:

                    break;
                //撤退確認
                case ContinueSbuPhase.really:
                    // Give-up confirmation listing the drops collected so far. "yes" exits to home
                    // and "no" returns to the continue question.
                    if (continue_log == null) {
                        continue_log = GiveUpDialog.show(giveupObject, UsrData.GameSettings.onTheWayGetDrop(getTreasureChest));
                    } else if (continue_log.isEnd) {
                        switch (continue_log.result) {
                            case CommonDialog.eResult.no:

                                continue_sbu_phase = ContinueSbuPhase.comeback;
                                break;
                            case CommonDialog.eResult.yes:
                                GamePhase = PhaseKind.Exit;
                                break;
                        }
                        continue_log.destroy();
                        continue_log = null;
                    }

                    break;
                default:
                    GamePhase = PhaseKind.Exit;
                    break;
            }

        }
    }

    /// <summary>
    /// Clears everything the player could be interacting with (windows, map previews, card and hold
    /// state) and returns to normal speed with buttons disabled, before the end-of-battle dialogs.
    /// </summary>
    void ScreenRefresh() {
        mainBattleChara.GameRefresh();
        battleWindowManager.GameRefresh();
        mainMap.GameRefresh();
        mainCardScreen.CardReset();
        mainHold.GameRefresh();
        ButtonCollision(false);
        gameSpeedManager.SpeedReset();
    }

    /// <summary>
    /// Restores the battle after a paid continue. It resets waves, characters, crystal and cards,
    /// drops any hold, consumes one continue item locally if owned, resets the wave display and
    /// restores pre-placed enemies. Reset then replays the retry intro.
    /// </summary>
    void GameOverReset() {
        nextEnemyShow.condHide();
        gameSpeedManager.SpeedReset();

        nextEnemyShow.GameOverReset();
        enemyWaveManager.GameOverReset();
        HoldCardRelease();
        HoldTowerRelease();
        mainBattleChara.GameOverReset();
        soulCrystal.GameOverReset();
        mainCardScreen.GameOverReset();
        UsrItemInfo container = UsrData.Status.UsrItemData.getItemData(ItemKind.continue_item);
        if (container != null && container.Num > 0) {
            container.SubNum(1);
        }

        nextWaveEnemyObject.Init(enemyWaveManager.getWaveMax());

        TouchCharaDrop();
        Reset();
        boss_anime = null;
        quest_start = null;
        InitialEnemyPut();
        enemyCreatePhase = EnemyCreatePhase.Init;
    }

    /// <summary>
    /// Towers keep updating each frame so their win animation plays. The sub-phase sequence is:
    /// sound effect "05" and the clear effect, wait for the effect, the tips step that sends the
    /// result, and then polling checkEndResult.
    /// </summary>
    public void GameClear() {
        mainBattleChara.doUpdateToewr();
        switch (continue_sbu_phase) {
            case ContinueSbuPhase._none:
                GamePhase = PhaseKind.Exit;
                break;
            case ContinueSbuPhase.gameclear:
                control_sound.SE_Sounds.SE_Play(RuntimeData.GetSE("05"));
                mainBattleChara.controlTowerChara.setCharasCond(BaseCharaPrefab.ECond.win_anime);
                soulCrystal.GameFinish();
                gameclearDialog = Instantiate(gameclearObject) as GameObject;
                gameclearDialog.transform.parent = this.gameObject.transform;
                gameClearEffect = gameclearDialog.GetComponent<GameClearEffect>();
                continue_sbu_phase = ContinueSbuPhase.win_anime;
                break;
            case ContinueSbuPhase.win_anime:
                if (gameClearEffect.isEnd) {
                    continue_sbu_phase = ContinueSbuPhase.tips;
                }
                break;
            // Tutorials advance their overlay and do not send a result here. Normal play sends it
            // through GameClearAcquire and then polls checkEndResult in resultCheck.
            case ContinueSbuPhase.tips:
                if (isTutorial_2) {
                    tutorial_scene_2.StepAdd();
                    continue_sbu_phase = ContinueSbuPhase.resultCheck;
                } else if (isTutorial_5) {
                    tutorial_scene_5.StepAdd();
                    continue_sbu_phase = ContinueSbuPhase.resultCheck;
                } else {
                    //tips画面はリザルトでやる
                    continue_sbu_phase = ContinueSbuPhase.resultCheck;
                    Debug.LogError("End");
                    GameClearAcquire();
                }
                break;

            case ContinueSbuPhase.end:
                break;
            case ContinueSbuPhase.resultCheck:
                moveResultScene(checkEndResult);
                break;
            case ContinueSbuPhase.error:
                break;
            default:
                GamePhase = PhaseKind.Exit;
                break;
        }
    }

    /// <summary>
    /// Pairs each index of ArrayCharaExp with the deck unit at the same index and collects those
    /// that gained experience. It then sends the map experience, collected item IDs, achievement
    /// flags, total damage dealt to enemies and total cost spent.
    /// </summary>
    public void GameClearAcquire() {
        List<UsrGameResultUnit> expedition = new List<UsrGameResultUnit>();
        for (int i = 0; i < experience.ArrayCharaExp.Length; i++) {
            if (experience.ArrayCharaExp[i] > 0) {
                expedition.Add(new UsrGameResultUnit(UsrData.currentDeck.Units[i].UnitID, experience.ArrayCharaExp[i]));
            }
        }
		int totalUnderDamage = mainBattleChara.EnemyTotalUnderDamage;
		int totalSpendCost = mainCardScreen.contorlCost.TotalSpendCost;
        UsrData.gameResultSend(
            map_info.MapExp, getTreasureChest.ToArray(), achievementFlag, totalUnderDamage, totalSpendCost, false, 0
        );

        if (gameClearEffect != null) {
            gameClearEffect.BattleChara = mainBattleChara;
        }
    }

    /// <summary>
    /// Acts on the polled result code: 1 ends the battle and fades to the result scene, 400 opens
    /// the error dialog, and 0 or any other value does nothing so the poll repeats next frame.
    /// </summary>
    public void moveResultScene(int checkNum) {
        switch (checkNum) {
            case 0:
                break;
            case 1:
                continue_sbu_phase = ContinueSbuPhase.end;
                SceneDestroyPass();
                fadeToEnd("ui_gameClear_result", root.sceneBattleReturn);
                break;
            case 400:
                showErrorDialog();
                break;
            case 10000:
                break;
        }
    }

    [SerializeField]
    public GameObject errorDialog;
    /// <summary>
    /// The error dialog instance is kept in slot 0, so this array needs at least one element.
    /// </summary>
    public GameObject[] createErrorObject;
    /// <summary>
    /// Resetting checkEndResult to 0 stops GameClear's poll from opening another dialog on every
    /// frame.
    /// </summary>
    public void showErrorDialog() {
        GameObject clone = Instantiate(errorDialog) as GameObject;
        createErrorObject[0] = clone;
        checkEndResult = 0;
    }

    public void deleteDialog() {
        createErrorObject[0].GetComponent<apiErrorDialog>().isDestroy();
    }

    /// <summary>
    /// Moves back to the tips sub-phase and runs GameClear at once. Outside the tutorials that
    /// sends the result again, and the error dialog is then dismissed.
    /// </summary>
    public void errorDialogOkButton() {
        Debug.LogError("ok");
        continue_sbu_phase = ContinueSbuPhase.tips;
        GameClear();
        deleteDialog();
    }

    /// <summary>
    /// While the touch is held (not released), the fast-forward long press is checked.
    /// </summary>
    void MainTouchChk() {
        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;

        if (touch.isReleased(0)) {
            return;
        }
        FastForawadingLongPushChk();

        if (touch.isPressed(0)) {
            return;
        }
    }

    MeasureTimeStructure fastForawadingMesureTime;
    bool fastForawadingTouth;

    /// <summary>
    /// Only armed after fastForwarding_onDebugButton. Once ForwardRealtimeChk reports the threshold
    /// reached, it disarms itself and requests a pause.
    /// </summary>
    void FastForawadingLongPushChk() {
        if (!fastForawadingTouth) {
            return;
        }
        if (!fastForawadingMesureTime.ForwardRealtimeChk()) {
            return;
        }
        fastForawadingTouth = false;
        GamePhase = PhaseKind.Pause;
    }

    /// <summary>
    /// Returns true when a card hold or a held touched tower is active; it has no side effects.
    /// </summary>
    bool HoldCardRelease() {
        if (!TouchCharaChk()) { //TouchCharaが判定

            return false;
        }
        return true;
    }

    /// <summary>
    /// Places the held card as a new tower. It requires a dropped hold snapshot, a held parameter
    /// and a tile that passes the bound check. In guided tutorial phases the drop must hit
    /// tutorialCharaPut exactly and then advances the overlay; other tutorial phases set WidePut
    /// off. Placement on the crystal tile is refused.
    /// </summary>
    void HoldCardCreate() {
        if (holdCharaData == null) {
            return;
        }
        CharaParameter charaParam = mainHold.HoldCharaData();
        if (charaParam == null) {
            return;
        }
        MapRect mapRect;
        if (!mainMap.contorlMap.BoundChk(holdCharaData, out mapRect)) {
            return;
        }

        //チュートリアル関連
        if (isTutorial_2) {
            switch (tutorial_scene_2.Phase) {
                case newtutorial_2_1.TutorialPhase.step15:
                case newtutorial_2_1.TutorialPhase.step20:
                    if (mapRect.rect.center == tutorialCharaPut) {
                        tutorial_scene_2.StepAdd();
                    }
                    else {
                        return;
                    }
                    break;
                default:
                    mapRect.WidePut = false;
                    break;
            }
        } else if (isTutorial_5) {
            switch (tutorial_scene_5.Phase) {
                case newtutorial_5_1.TutorialPhase.step2:
                case newtutorial_5_1.TutorialPhase.step5:
                case newtutorial_5_1.TutorialPhase.step26:
                case newtutorial_5_1.TutorialPhase.step41:
                    if (mapRect.rect.center == tutorialCharaPut) {
                        tutorial_scene_5.StepAdd();
                    }
                    else {
                        return;
                    }
                    break;
                default:
                    mapRect.WidePut = false;
                    break;
            }
        }

        if (mapRect.isSoulCrystal) {
            return;
        }
        // When a tower already stands on the tile and the held type is a fusion type, the fusion
        // bonus is built from the held unit and the existing tower is marked for fusion removal.
        BaseCharaPrefab single = mainBattleChara.TowerMapRectCheck(mapRect);
        BattleStatusEffect fusionEffect = null;
        if (single == null) {
            //nop
        } else {//タワーキャラあった場合
            MstDollTypeData holdType = MstData.LibraryDollTypeData.Get(charaParam.dollAttackType);
            if (holdType.isFusion) {
                fusionEffect = BattleStatusEffect.GetFusionData(holdType.FusionRaito, charaParam);
                single.FusionDelete();
            }
        }

        // Marks the tile occupied, logs the placement, charges the held unit's cost as a negative
        // amount and then adds the tower.
        mapRect.CharaPut = false;
        commando_log_manager.UnitPutLogAppend(charaParam.player_number, mapRect, charaParam);
        PlayerCostCalculation(-mainHold.HoldCharaCost()); //コスト変動

        mainBattleChara.controlTowerChara.Add(mapRect, mainHold.HoldCharaData(), mainCardScreen.DollUsedActive, true, fusionEffect);

        SkillMarkUpdate();
    }

    /// <summary>
    /// Uses the held item on the tile under the drop. Tutorial 5 step 19 requires the exact guided
    /// tile. Floor items are installed, crystal items go through ItemTargetSoulCrystalFunction, and
    /// every successful use shows a cut-in balloon and consumes the item.
    /// </summary>
    void HoldItemCreate() {
        if (holdCharaData == null) {
            return;
        }

        MapRect mapRect;
        if (!mainMap.contorlMap.BoundChk(holdCharaData, out mapRect)) {
            return;
        }

        if (isTutorial_5) {
            switch (tutorial_scene_5.Phase) {
                case newtutorial_5_1.TutorialPhase.step19:
                    if (mapRect.rect.center == tutorialCharaPut) {
                        tutorial_scene_5.StepAdd();
                    }
                    else {
                        return;
                    }
                    break;
                default:
                    mapRect.WidePut = false;
                    break;
            }
        }

        if (itemManager.HaveItemObj.ItemData == null) {
            return;
        }
        commando_log_manager.ItemUseLogAppend(multi_player_number, mapRect, UsrData.Status.PlayerID, itemManager.HaveItemObj.ItemData.Kind);

        switch (itemManager.HaveItemObj.ItemData.Target) {
            case ItemTarget.floor:
                ItemTargetFloorFunction(mapRect, itemManager.HaveItemObj.ItemData);
                break;
            case ItemTarget.friends_doll:

                break;
            case ItemTarget.soul_crystal:
                ItemTargetSoulCrystalFunction(mapRect, itemManager.HaveItemObj.ItemData);
                break;
            case ItemTarget.without:
                break;
        }


        // The balloon's stay flag is set when the item was used on the crystal tile.
        bool mapStayFlag = false;
        if (mapRect != null && mapRect.isSoulCrystal) {
            mapStayFlag = true;
        }
        gameStatusPane.CharaBalloonManager.AddItemCutin(mapRect.WorldPos, itemManager.HaveItemObj.ItemData.Kind, mapStayFlag);

        itemManager.UsedItemEnd();
    }

    /// <summary>
    /// ItemTarget.floorの場合の処理 HoldItemCreateから呼ばれる
    /// </summary>
    void ItemTargetFloorFunction(MapRect mapRect, MstItemData item_data) {
        // Every floor item kind is installed on the tile through InstallationItemAdd with 0 as its
        // first argument.
        switch (item_data.Kind) {
            case ItemKind.smoke_ball:
                //煙玉
                break;
            case ItemKind.pitfall:
                break;
        }
        mainBattleChara.InstallationItemAdd(0, mapRect, item_data);
    }

    /// <summary>
    /// ItemTarget.SoulCrystalの場合の処理 HoldItemCreateから呼ばれる
    /// </summary>
    void ItemTargetSoulCrystalFunction(MapRect mapRect, MstItemData item_data) {
        // Holy water on the crystal heals it by the recovery value of the item's skill. On a tile
        // it fully heals the tower there, and on an empty tile it does nothing.
        switch (item_data.Kind) {
            case ItemKind.holy_water:
                if (mapRect.isSoulCrystal) {
                    soulCrystal.HpRecovery(MstData.LibrarySkill[item_data.SkillId].Recovery);
                } else {
                    BaseCharaPrefab qwe = mainBattleChara.TowerMapRectCheck(mapRect);
                    if (qwe == null) {
                        return;
                    }
                    qwe.FullRecoverHp();
                }
                break;
        }
    }

    /// <summary>
    /// True only when the touched tower exists, is flagged held and still has HP above 0; it has no
    /// side effects.
    /// </summary>
    bool HoldTowerRelease() {
        if (touchChara == null) {
            return false;
        }
        if (!touchChara.isHoldFlag()) {   //当然、持ってない
            return false;
        }
        if (touchChara.getCharaParameter().Hp <= 0) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Moves a held tower to the tile under the drop. In tutorial 5 a move is allowed only in the
    /// guided phases (8 and 13), and only onto tutorialCharaPut. The crystal tile is refused, and
    /// fusion with an occupant works as in HoldCardCreate.
    /// </summary>
    void HoldTowerInSoulCrystal() {
        if (holdCharaData == null) {
            return;
        }
        CharaParameter charaParam = mainHold.HoldCharaData();
        if (charaParam == null) {
            return;
        }

        MapRect mapRect;
        if (!mainMap.contorlMap.BoundChk(holdCharaData, out mapRect)) {
            return;
        }
        if (isTutorial_5) {
            switch (tutorial_scene_5.Phase) {
                case newtutorial_5_1.TutorialPhase.step8:
                case newtutorial_5_1.TutorialPhase.step13:
                    Debug.Log(mapRect.rect.center);
                    Debug.Log(tutorialCharaPut);
                    if (mapRect.rect.center == tutorialCharaPut) {
                        tutorial_scene_5.StepAdd();
                    }
                    else {
                        return;
                    }
                    break;
                default:
                    return;
            }
        }
        if (mapRect.isSoulCrystal) {
            return;
        }

        BaseCharaPrefab single = mainBattleChara.TowerMapRectCheck(mapRect); //被ったキャラのフルサーチが必要
        BattleStatusEffect fusionEffect = null;
        if (single == null) {
            //nop
        } else {//タワーキャラあった場合
            MstDollTypeData holdType = MstData.LibraryDollTypeData.Get(charaParam.dollAttackType);
            if (holdType.isFusion) {
                fusionEffect = BattleStatusEffect.GetFusionData(holdType.FusionRaito, charaParam);
                single.FusionDelete();
            }
        }

        // The reassignment is logged with the tower's old tile before Hand_UnitPosChange moves it.
        commando_log_manager.UnitReassignmentLogApped(
            multi_player_number, holdCharaData.holdCharaPrefab.OccupyMap, holdCharaData.holdCharaPrefab.getCharaParameter()
        );

        Hand_UnitPosChange(holdCharaData.holdCharaPrefab, mapRect);
        SkillMarkUpdate();
    }

    /// <summary>
    /// Removes the touched tower when the player drops it onto the removal area. In tutorial 5 only
    /// phases 8, 13 and 38 allow it. Removal refunds cost through SelfDeleteTower.
    /// </summary>
    void HoldTowerDelete() {
        if (isTutorial_5) {
            switch (tutorial_scene_5.Phase) {
                case newtutorial_5_1.TutorialPhase.step8:
                case newtutorial_5_1.TutorialPhase.step13:
                case newtutorial_5_1.TutorialPhase.step38:
                    break;
                default:
                    return;
            }
        }
        Logger.battle.log("メソッドに入れてる");
        if (touchChara == null) {
            return;
        }
        Logger.battle.log("キャラがnullじゃない");
        SelfDeleteTower(touchChara);
    }

    /// <summary>
    /// Logs the removal, refunds the cost that PlayerConst.CostAdd computes from the unit's cost,
    /// and sets the erase state so the character controller removes it.
    /// </summary>
    void SelfDeleteTower(BaseCharaPrefab bcp) {
        commando_log_manager.UnitRemvoeLogAppend(multi_player_number, bcp.getCharaParameter());

        PlayerCostCalculation(PlayerConst.CostAdd(bcp.CharaPara.cost)); //コスト変動
        bcp.Cond = BaseCharaPrefab.ECond.erase;
    }

    /// <summary>
    /// Removal without refund or log, used when an enemy attack throws the tower off the map.
    /// </summary>
    void SpecialDeleteTower(BaseCharaPrefab bcp) {
        bcp.Cond = BaseCharaPrefab.ECond.blow_off;
    }

    /// <summary>
    /// Converts the first layer's x location to tiles by dividing by GridSize and returns it. The
    /// border width is only logged.
    /// </summary>
    public float cameraLocationX() {
        float nowX = map_data.Layers[0].Location.x / map_data.Attribute.GridSize; //タイル単位に直す
        Logger.battle.log("x" + nowX);
        float borderWidth = (float)map_data.Attribute.Width * 1.0f;
        Logger.battle.log("ロケーション" + borderWidth);
        return nowX;
    }

    /// <summary>
    /// Returns the layer's y location in tiles, measured from (Height − 6) downward. Example:
    /// Height 16 and nowY 3 give 10 − 3 = 7.
    /// </summary>
    public float cameraLocationY() {
        float nowY = map_data.Layers[0].Location.y / map_data.Attribute.GridSize; //タイル単位に直す
        float borderHeight = (float)(map_data.Attribute.Height - 6) * 1.0f;
        return borderHeight - nowY;
    }

    /// <summary>
    /// Positive values add cost and negative values spend it; every cost change in this class goes
    /// through here to the card screen.
    /// </summary>
    public void PlayerCostCalculation(int add) {
        mainCardScreen.CostCalculation(add);
    }

    /// <summary>
    /// Lifts the touched tower when the touch starts moving over it, if the tower allows holding
    /// and pickup. In tutorial 5 lifting works only in phases 8, 13, 38 and 56, and only for the
    /// unit in hold_unit_id. While a tower is held, map scrolling is off.
    /// </summary>
    public void CharaTouch() {
        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;

        // With this local flag false, the random cost debug below does not run.
        bool debug_mode = false;
        if (debug_mode) {
            if (touch.isMoved(0)) {
                DebugCost();
            }
        }
        if (touch.isMoved(0) && touchChara != null) {//移動中にキャラタップ
            if (isTutorial_5) {
                switch (tutorial_scene_5.Phase) {
                    case newtutorial_5_1.TutorialPhase.step8:
                    case newtutorial_5_1.TutorialPhase.step13:
                    case newtutorial_5_1.TutorialPhase.step38:
                    case newtutorial_5_1.TutorialPhase.step56:
                        if (hold_unit_id == TouchChara.SerialId) {
                        }
                        else {
                            return;
                        }
                        break;
                    default:
                        return;
                }
            }
            Logger.battle.log("touch.isMoved( 0 ) && this.touchChara != null");
            //キャラクターの持ち上げが可能かチェック
			if (TouchChara.isHoldChk() && TouchChara.canPickup ) {
                //持ち上げる
                mainHold.Add(touchChara, ObjectHoldKind.TowerDelete);
                // With debug_area on, the put-position preview starts at the moment of lifting.
                if (debug_area) {
                    mainMap.contorlMap.CharaPutPosInit(mainHold.controlHoldChara.NowHoldChara);
                }
                {
                    if (mapCameraScript != null) {
                        mapCameraScript.isMapScroll = false;
                    }
                }
            }
        }
        // The drag sound plays once per drag: Ui_Swipe stays true until a select handler calls
        // CharaSwipeReset.
        if (touch.isMoved(0) && mainHold.isHoldCharaChk()) {
            CharaSwipeSE();
        }
    }
    bool Ui_Swipe = false;
    /// <summary>
    /// キャラスワイプ用変数を初期化
    /// </summary>
    public void CharaSwipeReset() {
        Ui_Swipe = false;
    }
    /// <summary>
    /// キャラをドラッグしている間だけ鳴る効果音
    /// </summary>
    public void CharaSwipeSE() {
        if (Ui_Swipe) {
            return;
        } else {
            Ui_Swipe = true;
            control_sound.SE_Sounds.SE_Play(RuntimeData.GetSE("16"));
        }
    }
    /// <summary>
    /// Debug helper: below MaxOrbPoint cost it adds 0..9 at random, otherwise it subtracts 0..9.
    /// </summary>
    public void DebugCost() {
        System.Random rnd = new System.Random();

        if (mainCardScreen.contorlCost.CostValue < MaxOrbPoint) {
            PlayerCostCalculation(rnd.Next(10));
        } else {
            PlayerCostCalculation(-rnd.Next(10));
        }
    }

    /// <summary>
    /// Uses treasureNum's active state as the toggle source and flips all readouts and the debug
    /// buttons to match it.
    /// </summary>
    public void DebugShow() {
        bool toShow = !treasureNum.gameObject.activeSelf;
        treasureNum.gameObject.SetActive(toShow);
        nextTime.gameObject.SetActive(toShow);
        PlayerHp.gameObject.SetActive(toShow);
        debugButton.ButtonShow(toShow);
    }
    /// <summary>
    /// Turns input on or off for the debug and game buttons together.
    /// </summary>
    public void ButtonCollision(bool flag) {
        debugButton.ButtonCollision(flag);
        game_buttons.ButtonCollision(flag);
    }
    /// <summary>
    /// Forgets the touched tower. A dead tower is flagged to vanish and the hold flag is cleared
    /// before the reference is dropped.
    /// </summary>
    void TouchCharaDrop() {
        if (touchChara != null) {
            if (touchChara.getBaseData().charaParameter.Hp <= 0) {
                touchChara.getBaseData().vanishChk = true;
            }
            if (touchChara.isHoldFlag()) {
                touchChara.setHoldFlag(false);
            }
            TouchChara = null;
        }
    }
    /// <summary>
    /// True while something is held in mainHold or the touched tower is flagged held.
    /// </summary>
    bool TouchCharaChk() {
        //ホールドフラグを持ってる

        if (mainHold.isHoldCharaChk()) {
            return true;
        }
        //タッチしたキャラ持ってる場合

        if (touchChara != null && touchChara.isHoldFlag()) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Value providers for battle characters: current cost and current orb count. The character
    /// argument is not used in deciding the value.
    /// </summary>
    public int onCostValue(BaseCharaPrefab bcp) {
        return mainCardScreen.contorlCost.CostValue;
    }

    public int onOrbValue(BaseCharaPrefab bcp) {
        return skillOrbManager.OrbCount();
    }

    public delegate int onGetValueEvent(BaseCharaPrefab bcp);

    public delegate void SkillCostGet(int value);

    /// <summary>
    /// Skill costs arrive as signed amounts and go straight into the cost gauge.
    /// </summary>
    public void onSkillCostGet(int value) {
        PlayerCostCalculation(value);
    }

    /// <summary>
    /// Lifts a card as a tower-to-create when current cost covers the unit's cost. Example: cost 8
    /// against a unit costing 10 is refused and nothing is held. The placement preview starts and
    /// map scrolling stops until the drop.
    /// </summary>
    public void controlCardScreen_onSelect(BattleCardPrefab cp) {
        CharaSwipeReset();
        //持ち上げたキャラが置けるかチェック
        if (mainCardScreen.contorlCost.CostValue < towerCharaParameter[cp.cardNumber].cost) {
            Logger.battle.log("コスト足りないのでreturn");
            return;
        }
        TowerCharaPrefab tcp = new TowerCharaPrefab();
        tcp.setCardCharaParameter(cp.charaData);

        mainHold.CardAdd(tcp, cp, ObjectHoldKind.TowerCreate);
        mainMap.contorlMap.CharaPutPosInit(mainHold.controlHoldChara.NowHoldChara);
        mainMap.contorlMap.CharaPutShowStart(mainHold.controlHoldChara.NowHoldChara); //置かれる寸前を参照する処理が呼ばれる。

        if (mapCameraScript != null) {
            mapCameraScript.isMapScroll = false;
        }
    }

    /// <summary>
    /// Lifts an item for use, starting the same put preview as a card and stopping map scroll.
    /// </summary>
    public void item_onSelect(ItemObj io) {
        CharaSwipeReset();
        mainHold.ItemAdd(io);
        mainMap.contorlMap.CharaPutPosInit(mainHold.controlHoldChara.NowHoldChara);
        mainMap.contorlMap.PutShowStart(io); //置かれる寸前を参照する処理が呼ばれる。

        if (mapCameraScript != null) {
            mapCameraScript.isMapScroll = false;
        }
    }

    /// <summary>
    /// A long hold on a card shows its skill name text (or the default text when the slot is empty)
    /// by entering SkillInfoPause.
    /// </summary>
    public void controlCardScreen_onHold(UsrUnitData unit) {
        skill_info_text = "なし";
        if (unit != null) {
            skill_info_text = CommonStringFormat.SkillNameTextMesh(unit.Skill);
        }
        //ゲームストップ
        GamePhase = PhaseKind.SkillInfoPause;
    }

    /// <summary>
    /// Retreat from the card screen removes the matching tower with a refund; an unknown serial
    /// does nothing.
    /// </summary>
    public void controlCardScreen_onEscape(long serial_id) {
        BaseCharaPrefab tower = mainBattleChara.getTowerPrefab(serial_id);
        if (tower != null) {
            SelfDeleteTower(tower);
        }
    }

    public void controlCardScreen_onSkill(long serial_id) {
        BaseCharaPrefab tower = mainBattleChara.getTowerPrefab(serial_id);
        if (tower != null) {
            onSkillActive(tower);
        }
    }

    /// <summary>
    /// False when no tower has the serial, otherwise the same orb and state check used before
    /// activation.
    /// </summary>
    public bool controlCardScreen_onSkillCheck(long serial_id) {
        BaseCharaPrefab tower = mainBattleChara.getTowerPrefab(serial_id);
        if (tower == null) {
            return false;
        } else {
            return isSkillActiveCheck(tower);
        }
    }

    public void controlCardScreen_onBlink(long serial_id, bool blink) {
        BaseCharaPrefab tower = mainBattleChara.getTowerPrefab(serial_id);
        if (tower != null) {
            tower.charaSprite.SelectBlinkSet = blink;
        }
    }

    /// <summary>
    /// Common end of every hold. Items are released back to the item manager, the touched tower
    /// returns to standing, and holdCharaData takes a copy of the hold before
    /// mainMap.HoldCharaRelease runs. The map release handlers switch on
    /// holdCharaData.charaHoldKind, so it must be set first. Afterwards previews end, the hold
    /// object is deleted and map scroll resumes.
    /// </summary>
    public void controlHoldChara_onDrop(HoldCharaPrefab hcp) {
        Logger.battle.log(hcp.charaHoldKind);
        switch (hcp.charaHoldKind) {
            case ObjectHoldKind.TowerCreate:
                break;
            case ObjectHoldKind.TowerDelete:
                break;
            case ObjectHoldKind.ItemCreate:
                //アイテムはここでリリースする
                itemManager.ItemRelease();
                break;
        }
        if (touchChara != null) {
            touchChara.Cond = BaseCharaPrefab.ECond.stand;
        }
        HoldCardRelease();
        HoldTowerRelease();

        holdCharaData = hcp.SelfCopy();
        mainMap.HoldCharaRelease(holdCharaData);
        TouchCharaDrop();

        Logger.battle.log("手放す");

        mainMap.contorlMap.PutShowEnd();
        mainMap.contorlMap.CharaPutPosEnd();
        mainHold.controlHoldChara.HoldCharaPrefabDel();

        if (mapCameraScript != null) {
            mapCameraScript.isMapScroll = true;
        }
    }

    /// <summary>
    /// ホールドしているキャラを置ける場所があったらタワーを作る
    /// </summary>
    public void controlMap_onFocusMapRelease() {
        // The held kind picks the action: new towers are placed, moved towers are relocated, and
        // items are used.
        switch (holdCharaData.charaHoldKind) {
            case ObjectHoldKind.TowerCreate:
                HoldCardCreate();
                break;
            case ObjectHoldKind.TowerDelete:
                //フォーカスしてるマップに置く
                HoldTowerInSoulCrystal();
                break;
            case ObjectHoldKind.ItemCreate:
                HoldItemCreate();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// フォーカスしていないマップ外に置く
    /// </summary>
    public void controlMap_onOutofMapRelease() {
        // Dropping outside the map only logs; no placement or removal happens.
        Logger.battle.log("マップ外");
        switch (holdCharaData.charaHoldKind) {
            case ObjectHoldKind.TowerCreate:
                break;
            case ObjectHoldKind.TowerDelete:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 手を放しているか
    /// </summary>
    public void controlMap_onHandDrop() {
        // A hand drop removes a moved tower, with refund, through HoldTowerDelete; other kinds are
        // ignored.
        switch (holdCharaData.charaHoldKind) {
            case ObjectHoldKind.TowerCreate:
                break;
            case ObjectHoldKind.TowerDelete:
                HoldTowerDelete();
                break;
            default:
                break;
        }
    }

    public void controlMap_onMapSelect(MapPrefab mp) {
        if (mp.placeKind != PlaceKind.SetTower) {
            return;
        }
    }

    /// <summary>
    /// マップの上にキャラがきたら
    /// </summary>
    public void controlMap_onMapMove(MapPrefab mp) {
        // Returns early for a null tile or when nothing is held; the remaining branches change no
        // state.
        if (mp == null) {
            return;
        }
        if (!TouchCharaChk()) {
            return;
        }
        switch (mp.placeKind) {
            case PlaceKind.SetTower:
                if (touchChara != null && touchChara.isHoldFlag()) {
                    return;
                }
                break;

            case PlaceKind.Treasure:
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Remembers the tower under the touch so CharaTouch can lift it once the touch moves; null
    /// clears it. The swipe sound is re-armed.
    /// </summary>
    void controlTowerChara_onSelect(TowerCharaPrefab tcp) {
        CharaSwipeReset();
        if (tcp != null) {
            touchChara = tcp;
        } else {
            touchChara = null;
        }
    }

    /// <summary>
    /// Tapping a tower opens its skill window in Main. Tutorial 2 ignores taps; tutorial 5 accepts
    /// them only in phase 29 and advances when the tutorial's skill character is tapped. An open
    /// window for another tower is closed first, unless one of its buttons was just tapped.
    /// </summary>
    void controlTowerChara_onTaped(TowerCharaPrefab tcp) {
        if (isTutorial_2) {
            return;
        }

        if (isTutorial_5) {
            switch (tutorial_scene_5.Phase) {
                case newtutorial_5_1.TutorialPhase.step29:
                    if (tcp == mainBattleChara.Tutorial1SkillChara()) {
                        tutorial_scene_5.StepAdd();
                    }
                    break;
                default:
                    return;
            }
        }

        if (battleWindowManager.isWindow()) {

            if (battleWindowManager.CharaPrefab == tcp) {
                return;
            }
            if (battleWindowManager.isTpaedButton()) {
                return;
            }
            battleWindowManager.CloseWindow();

        }
        if (touchChara != null) {
            touchChara = null;
        }

        if (GamePhase != PhaseKind.Main) {
            return;
        }
        battleWindowManager.AddWindow(ref tcp, skillOrbManager.SkillOrbList);
    }

    /// <summary>
    /// A skill can fire only when the orb stock covers it and the character's state allows a skill.
    /// </summary>
    private bool isSkillActiveCheck(BaseCharaPrefab bcp) {
        if (!skillOrbManager.CanSkill(bcp)) {
            return false;
        }

        if (!bcp.canCondSkil) {
            return false;
        }

        return true;
    }
    /// <summary>
    /// Rechecks the condition, spends orbs of the caster's attribute (SpendSkillOrbSelf decides the
    /// amount), refreshes skill marks on all towers and books the skill. In tutorial 5 any
    /// activation advances the overlay.
    /// </summary>
    public void onSkillActive(BaseCharaPrefab bcp) {
        if (!isSkillActiveCheck(bcp)) {
            return;
        }
        skillOrbManager.OrbDelete(bcp.getCharaParameter().attribute, bcp.SpendSkillOrbSelf);
        SkillMarkUpdate();

        bcp.SkilActiveBooking();

        if (isTutorial_5) {
            tutorial_scene_5.StepAdd();
        }
    }

    /// <summary>
    /// Frees the tile the removed tower occupied and tells the card screen the unit's card is
    /// usable again.
    /// </summary>
    public void controlTowerChara_onDelete(BaseCharaPrefab tcp) {
        tcp.OccupyMapCharaPut = true;

        mainCardScreen.DollUsedDelete(tcp);
    }

    /// <summary>
    /// Tells the wave manager which enemy ID died. Killing a boss turns the boss music flag off
    /// when fewer than one boss survives.
    /// </summary>
    public void controlEnemyChara_onDelete(BaseCharaPrefab bcp) {
        enemyWaveManager.EnemyDeleteChk(bcp.getBaseData().charaParameter.enemyId);
        if (bcp.getBaseData().charaParameter.boss && mainBattleChara.controlEnemyChara.SurvivorBossChk() < 1) {
            fildBoss = false;
        }
    }

    /// <summary>
    /// Handles rewards when an enemy dies. Animation positions go from the map camera's screen
    /// space to the all-screen camera's world space. Cost is paid by the doll type that landed the
    /// last hit. Boss drops are granted only when the enemy allows drop pickup. Chip items (orbs,
    /// consumables) are added only if their stock has room.
    /// </summary>
    private void controlEnemyChara_onDropChk(BaseCharaPrefab bcp) {
        Vector3 pos = bcp.gameObject.transform.position;
        pos.y += 0.5f;
        UsrItemContainer boss_drop_item = UsrData.GameSettings.getDropItem(bcp.CharaPara.enemyId);

        if (bcp.LastUnderDollTypeData != null) {
            mainCardScreen.CostCalculation(bcp.LastUnderDollTypeData.OverthrowSc);
        }
        Vector3 pos2 = Vector3.zero;
        Vector3 eom = bcp.gameObject.transform.position;
        pos2 = MapCameraObject.camera.WorldToScreenPoint(eom);
        pos2 = GameObjectCommon.allCamera.ScreenToWorldPoint(pos2);

        if (!bcp.isDropGet) {
            boss_drop_item = null;
        }
        if (boss_drop_item != null) {
            switch (boss_drop_item.itemKind) {
                case ItemKind.coin:
                    gameStatusPane.BattleJarManager.coinAdd(pos2, boss_drop_item);
                    break;
                case ItemKind.stone:
                    gameStatusPane.BattleJarManager.stoneAdd(pos2, boss_drop_item);
                    break;
                case ItemKind.gacha_ticket:
                    gameStatusPane.BattleJarManager.ticketAdd(pos2, boss_drop_item);
                    break;
                case ItemKind.cc_material:
                case ItemKind.event_point:
                    gameStatusPane.BattleJarManager.coinAdd(pos2, boss_drop_item);
                    break;
                case ItemKind.unit:
                case ItemKind.spirit_N:
                case ItemKind.spirit_R:
                case ItemKind.spirit_HR:
                case ItemKind.spirit_SR:
                case ItemKind.spirit_SP:
                    gameStatusPane.BattleJarManager.spilitAdd(pos2, RuntimeData.GetUnitSprite(bcp.getCharaParameter().mstUnit.Id).Sprites[0], boss_drop_item);
                    break;
            }
        }
        UsrItemContainer enemy_item = UsrData.GameSettings.getChipItem(bcp.getCharaParameter().enemyId);
        if (enemy_item != null) {
            switch (enemy_item.itemKind) {
                case ItemKind.orb:
                    if (skillOrbManager.CanOrbAdd(bcp.LastUnderAttribute)) {
                        gameStatusPane.BattleJarManager.orbAdd(pos2, enemy_item, bcp.LastUnderAttribute);
                    }
                    break;
                case ItemKind.holy_water:
                case ItemKind.smoke_ball:
                case ItemKind.pitfall:
                case ItemKind.power_booster:
                case ItemKind.vigor_ball:
                    if (itemManager.CanAddItem(enemy_item.itemKind)) {
                        gameStatusPane.BattleJarManager.itemAdd(pos2, enemy_item,
                            bcp.LastUnderAttribute);
                    }
                    break;
                default:
                    break;
            }
        }

        // An enemy carrying an orb of either kind gets no extra random orb.
        if (enemy_item != null) {
            switch (enemy_item.itemKind) {
                case ItemKind.orb:
                    //オーブを持っていた場合は終了
                case ItemKind.no_hazure_point_orb:
                    //対色オーブを持っていた場合は終了
                    return;
            }
        }

        //エネミーがドロップ品を持っていない場合
        //ランダムでオーブをドロップさせる
        if (enemy_item == null && bcp.LastUnderDollTypeData != null) {
            // Random orb for enemies without a chip item. Next(0, 100) yields 0..99, and a roll
            // above RelotteryOrb counts toward the rainbow orb instead of dropping one. With
            // RelotteryOrb 70, rolls 0..70 (71 in 100) drop an orb of the last hit's attribute and
            // rolls 71..99 add one to orbPoint.
            int rnd = bcp.LastUnderDollTypeData.RelotteryOrb;
            //確率分岐。数値が大きいほどオーブドロップ確率は少ない
            if (Env.Random.Next(0, 100) > rnd) {
                // Example: the tenth counted roll brings orbPoint to 10, which becomes 0 and drops
                // one rainbow orb.
                orbPoint++;
                if (orbPoint >= MaxOrbPoint) {//虹 
                    orbPoint = orbPoint - MaxOrbPoint;
                    BaseOrbCreate(pos2, CharaAttributeKind.Rainbow);
                }
            } else {
                BaseOrbCreate(pos2, bcp.LastUnderAttribute);
            }
        }
    }

    public delegate void OrbCreate(BaseCharaPrefab bcp, CharaAttributeKind attribute, bool anime);

    /// <summary>
    /// With anime set, the orb flies from the character's screen position (or from the world origin
    /// when bcp is null) through the jar animation; otherwise it is added to the stock directly
    /// with no animation.
    /// </summary>
    public void onOrbCreate(BaseCharaPrefab bcp, CharaAttributeKind attribute, bool anime) {
        if (anime) {
            Vector3 pos2 = Vector3.zero;
            if (bcp != null) {
                Vector3 eom = bcp.gameObject.transform.position;
                pos2 = MapCameraObject.camera.WorldToScreenPoint(eom);
                pos2 = GameObjectCommon.allCamera.ScreenToWorldPoint(pos2);
            }

            BaseOrbCreate(pos2, attribute);
        } else {
            skillOrbManager.OrbAdd(attribute);
        }
    }

    /// <summary>
    /// Creates a generic orb container and animates it into the jar, but only while the orb stock
    /// has room for that attribute.
    /// </summary>
    private void BaseOrbCreate(Vector3 pos, CharaAttributeKind attribute) {
        UsrItemContainer enemy_orb_item = UsrItemContainer.OrbCreate();
        if (skillOrbManager.CanOrbAdd(attribute)) {
            gameStatusPane.BattleJarManager.orbAdd(pos, enemy_orb_item, attribute);
        }
    }

    /// <summary>
    /// Button handler for speed changes; tutorials keep normal speed.
    /// </summary>
    public void fastForwarding_onGameButton( Control sender, int id, int status ) {
        // チュートリアル中は倍速にしない
        if( !UsrData.LocalSettings.isTutorial ) gameSpeedManager.SpeedChange();
    }

    /// <summary>
    /// Button handler for pausing. Tutorials cannot pause, and the GamePhase setter still refuses a
    /// pause during a cut-in.
    /// </summary>
    public void pause_onGameButton( Control sender, int id, int status ) {
        // チュートリアル中はポーズできない
        if( !UsrData.LocalSettings.isTutorial ) GamePhase = PhaseKind.Pause;
    }

    /// <summary>
    /// Debug: halves game speed until another speed button or Exit restores it.
    /// </summary>
    public void slow_onDebugButton( Control sender, int id, int status )
    {
        Time.timeScale = 0.5f;
    }

    /// <summary>
    /// Debug: steps the time scale up by 5 until it reaches 14 or more, then wraps to 1. Starting
    /// at 1 the cycle is 6, 11, 16, then 1.
    /// </summary>
    public void hiSpeed_onDebugButton( Control sender, int id, int status )
    {
        if( Time.timeScale < 14.0f )
        {
            Time.timeScale += 5.0f;
        }
        else
        {
            Time.timeScale = 1.0f;
        }
    }

    /// <summary>
    /// Debug: adds 9999 cost through the normal cost path.
    /// </summary>
    public void cost_onDebugButton( Control sender, int id, int status )
    {
        PlayerCostCalculation( 9999 );
    }
	public void hp_onDebugButton( Control sender, int id, int status )
	{
        soulCrystal.DebugHp( 9999 );
	}

    /// <summary>
    /// Debug: toggles the numeric readouts and resets the effect spawn limit to 0.
    /// </summary>
    public void show_onDebugButton( Control sender, int id, int status )
    {
        DebugShow();
        debug_effect = 0;
    }

    /// <summary>
    /// Debug: arms the long-press check that MainTouchChk runs each frame.
    /// </summary>
    public void fastForwarding_onDebugButton( Control sender, Vector2 pos, Vector2 dif )
    {
        fastForawadingTouth = true;
        fastForawadingMesureTime.StartRealtime();
    }

    int unitHnadCardNum = 0;

    /// <summary>
    /// Debug: each tap moves the button to its next position. The tap that reaches PosCnt creates a
    /// hand card, and later taps do nothing. With PosCnt 3, taps one and two only move the button
    /// and tap three creates the card.
    /// </summary>
    public void unitHandCard_onDebugButton( Control sender, Vector2 pos, Vector2 dif )
    {
        if( debugButton.PosCnt <= unitHnadCardNum )
        {
            return;
        }
        unitHnadCardNum++;
        if( debugButton.PosCnt <= unitHnadCardNum )
        {
            UnitCreateHandCard();
        }
        sender.gameObject.transform.localPosition = debugButton.ButtonPos( unitHnadCardNum );
    }

    public void area_onDebugButton( Control sender, Vector2 pos, Vector2 dif )
    {
        debug_area = !debug_area;
    }

    public void effect_onDebugButton( Control sender, Vector2 pos, Vector2 dif )
    {
    }

    /// <summary>
    /// Debug: zooms the map camera out by 0.5 of orthographic size; expand below zooms in by the
    /// same step.
    /// </summary>
    public void contract_onDebugButton( Control sender, Vector2 pos, Vector2 dif )
    {
        if( mapCameraScript != null )
        {
            mapCameraScript.OrthographicViewSize += 0.5f;
        }
    }

    public void expand_onDebugButton( Control sender, Vector2 pos, Vector2 dif )
    {
        if( mapCameraScript != null )
        {
            mapCameraScript.OrthographicViewSize -= 0.5f;
        }
    }

    public void defenceMax_onDebugButton()
    {
        mainCardScreen.contorlCard.BlockMax();
    }

    public void enhanceDoll_onDebugButton( Control sender, Vector2 pos, Vector2 dif )
    {
        mainBattleChara.debug_AllDead();
    }

    public void itemAdd_onDebugButton( Control sender, Vector2 pos, Vector2 dif )
    {
        itemManager.AddItem( debugButton.ItemKind );
    }

    public void orbAdd_onDebugButton( Control sender, Vector2 pos, Vector2 dif )

    {
        skillOrbManager.OrbAdd( debugButton.OrbAtt );
        SkillMarkUpdate();
    }

    public void orbAllDelete_onDebugButton( Control sender, Vector2 pos, Vector2 dif )

    {
        skillOrbManager.OrbDeleteAll();
        SkillMarkUpdate();
    }

    public void handReset_onDebugButton( Control sender, Vector2 pos, Vector2 dif )
    {
        mainCardScreen.contorlCard.HandReset();
    }

    public void allView_onDebugButton( Control sender, Vector2 pos, Vector2 dif )
    {
        mapCameraScript.ViewChange();
    }

    /// <summary>
    /// Called when a tower starts a skill. It enters Cutin (if already there the setter ignores
    /// it), closes the skill window, drops any hold and stores the caster for the cut-in phases.
    /// The given object is returned unchanged.
    /// </summary>
    public GameObject onSkill_CharaCutin( BaseCharaPrefab bcp, GameObject obj ) {
        if( skill_cutin_prefab != null )
        {
            Logger.battle.log( "cutin != null : error" );
        }
        GamePhase = PhaseKind.Cutin;
        battleWindowManager.DeleteWindow();
        mainHold.Del();
        skillCutinNow_Chara = bcp;
        return obj;
    }

    public delegate void AddEnd(BaseCharaPrefab bcp);

    public delegate void AddItem( UsrItemContainer item, CharaAttributeKind att );

    /// <summary>
    /// Each finished soul drop adds one soul and tallies its chest kind for the chest icons.
    /// </summary>
    public void onSoulGetEvent( ContainerKind container ) {
        player_Parameter.getSoul++;
        player_Parameter.getTreasure.ChestAdd( container );
    }

    /// <summary>
    /// Sorts gained items. Orbs go to the skill stock and refresh skill marks, and consumables are
    /// announced and added to the item manager. Everything else is announced and its ID recorded
    /// for the result, except unit items on the first run of tutorial step 2.
    /// </summary>
    public void onAddItem( UsrItemContainer item, CharaAttributeKind att ) {
        if( item == null )
        {
            return;
        }

        switch( item.itemKind ) {
            case ItemKind.orb:
                skillOrbManager.OrbAdd( att );
                SkillMarkUpdate();
                break;
            case ItemKind.holy_water:
            case ItemKind.smoke_ball:
            case ItemKind.pitfall:
            case ItemKind.power_booster:
            case ItemKind.vigor_ball:
                gameStatusPane.AcquireTelopManager.TelopAdd(item);
                itemManager.AddItem(item.itemKind);
                break;
            default:
                if( (UsrData.LocalSettings.isTutorial && (UsrData.LocalSettings.TutorialStep == 2) && (UsrData.LocalSettings.TutorialFirst == 0) && item.unitData != null) )
                {

                }//チュートリアル2 強制入手は流さない
                else
                {
                    gameStatusPane.AcquireTelopManager.TelopAdd(item);
                    getTreasureChest.Add(item.ID);
                    break;
                }
                break;
                
        }
    }

    /// <summary>
    /// Turns each tower's skill mark on exactly when the orb stock allows its skill; call it after
    /// any orb change.
    /// </summary>
    public void SkillMarkUpdate() {
        foreach( BaseCharaPrefab s in mainBattleChara.controlTowerChara.baseCharaPrefab )
        {
            if( skillOrbManager.CanSkill( s ) )
            {
                s.SkillMarkActive = true;
            }
            else
            {
                s.SkillMarkActive = false;
            }
        }
    }

    /// <summary>
    /// Spawns a summoned or gate enemy. Gates build a route from the position heading down (0, −1);
    /// summoners accept any route, and a failed summoner route pauses the editor. The spawn uses a
    /// copy of the parameters marked as summon, non-boss, with enemy ID −9999.
    /// </summary>
    public void Debug_CreateEnemyTest( Vector2 pos, CharaParameter cp, SummonCreateEnemyKind kind, Vector2 create_position ) {
        Vector2 fashion_position = pos;              //生成キャラの出現位置
        Vector2 direction = new Vector2( 0, -1 );	//方向
        Calrivio.ResRoute route;
        bool result = false;
        switch( kind ) {
            case SummonCreateEnemyKind.gate:
                result = EnemyWaveManager.CreateResRoute( fashion_position, direction, out route );
                break;
            case SummonCreateEnemyKind.summoner:
            default:
                result = EnemyWaveManager.CreateResRouteAll( fashion_position, out route, false );
                Debug.Log(result);
                if(!result)
                {
                    Debug.Break();
                }
                break;
        }
        if( result ) {
            CharaParameter friend = new CharaParameter( cp );
            friend.route = route;
            friend.moveType = MstData.LibraryDollTypeData.Get( friend.dollAttackType ).MoveType;
            friend.moveSpeed = MstData.GetUnit( friend.mstUnit.Id ).MoveSpeedValue;
            //召還用ハードコーディング
            friend.boss = false;
            friend.enemyId = -9999;
            friend.summon = true;
            // The grid y is flipped from the bottom-origin position: with Height 20 and y 7 the
            // row is 13. Casting to int truncates fractional positions.
            BaseCharaPrefab bcp = mainBattleChara.controlEnemyChara.Add( map_data,
                                                                       new Calrivio.Point2( (int)fashion_position.x, (int)map_data.Attribute.Height - (int)fashion_position.y ),
                                                                       friend, create_position );
        }
    }

    /// <summary>
    /// Moves a tower to a new tile. A tower that cannot change position gets a "cannot move"
    /// balloon instead, placed on the side away from the nearer screen edge: with ViewSize.x 640
    /// the limit is 10, so a tower at x 12 (12 − 1 ≥ 10) gets the balloon on its left. Otherwise
    /// its projectiles are cancelled, it moves, the target tile is marked occupied and its window
    /// closes.
    /// </summary>
    public void Hand_UnitPosChange( BaseCharaPrefab bcp, MapRect mr ) {
        if( bcp == null )
        {
            return;
        }
        if( !bcp.canPosChange ) {
            Vector3 bcpPos = bcp.transform.position;
            bcpPos.y--;

            CharaBalloon.CharaDir cartoonDir = CharaBalloon.CharaDir.left;
            if( ( map_data.Attribute.ViewSize.x / 64 ) <= bcp.location.x - 1f ) {
                bcpPos.x -= 0.75f;
                cartoonDir = CharaBalloon.CharaDir.right;
            } else {
                bcpPos.x += 0.75f;
                cartoonDir = CharaBalloon.CharaDir.left;
            }
            gameStatusPane.CharaBalloonManager.AddNoMoveCutin( bcpPos, cartoonDir );
            return;
        }
        mainBattleChara.controlProjectile.ProjectileCancel( bcp );
        if( mr == null )
        {
            return;
        }
        bcp.PosChange( mr );
        bcp.AfterMapRect.CharaPut = false;
        battleWindowManager.DeleteWindow( bcp );
    }

    /// <summary>
    /// An enemy psychic attack relocates a tower. Its projectiles are cancelled, the map picks the
    /// destination, and the destination is reserved as AfterMapRect and marked occupied. A null
    /// destination leaves the tower in place.
    /// </summary>
    public void Psychics_UnitPosChange( BaseCharaPrefab bcp ) {
        if( bcp == null ) {
            return;
        }
        mainBattleChara.controlProjectile.ProjectileCancel( bcp );
        //弾消える確認
        MapRect mr = mainMap.contorlMap.PsychicsSelect( bcp );
        if( mr == null ) {
            return;
        }
        bcp.AfterMapRect = mr;
        //移動予約先にはいれなくなる
        bcp.AfterMapRect.CharaPut = false;
        battleWindowManager.DeleteWindow( bcp );
    }

    public delegate void PsychicsAttack( BaseCharaPrefab bcp );
    public delegate void CreateEenemy( Vector2 pos, CharaParameter cp, SummonCreateEnemyKind kind, Vector2 create_position );
    public enum SummonCreateEnemyKind {
        gate, summoner,
    }

    public delegate void HariteAttack( BaseCharaPrefab bcp );
    /// <summary>
    /// An enemy slap throws a tower out: it is removed without refund and its sprite flies into the
    /// hand jar. onAddEnd erases the tower when that animation finishes.
    /// </summary>
    public void HariteAttack_UnitEvacuation( BaseCharaPrefab target ) {
        if (target == null)
        {
            return;
        }
        SpecialDeleteTower( target );
        Vector3 pos2 = Vector3.zero;
        Vector3 eom = target.gameObject.transform.position;
        pos2 = MapCameraObject.camera.WorldToScreenPoint( eom );
        pos2 = GameObjectCommon.allCamera.ScreenToWorldPoint( pos2 ); //画面位置取得
        gameStatusPane.BattleJarManager.handAdd( pos2, RuntimeData.GetUnitSprite( target.getCharaParameter().mstUnit.Id).Sprites[0], onAddEnd, target );
    }
    public void onAddEnd( BaseCharaPrefab bcp ) {
        if( bcp == null ) {
            return;
        }
        bcp.Cond = BaseCharaPrefab.ECond.erase;
    }
    public delegate void ProjectileCancelEvent( BaseCharaPrefab bcp );
    /// <summary>
    /// Cancels all projectiles belonging to a character that teleported; null is ignored.
    /// </summary>
    public void ProjectileCancel( BaseCharaPrefab bcp ) {
        if( bcp == null ) {
            return;
        }
        mainBattleChara.controlProjectile.ProjectileCancel( bcp );
    }

    public delegate void AchievementCheck(AchievementFlag achi);
    /// <summary>
    /// Member order fixes the achievementFlag indices: mapClear 0, allCrushing 1, notDeath 2.
    /// </summary>
    public enum AchievementFlag {
        mapClear, allCrushing, notDeath
    }
    public delegate void EnemyKillAddEvent();

    /// <summary>
    /// Static BGM state for the battle. It remembers the kind playing now, so repeated requests for
    /// the same kind are ignored; the normal track comes from the map's BGM name.
    /// </summary>
    private static class Battle_BGM_Mnager {
        static BgmKind now_bgm;
        static BgmKind back_bgm;
        static string BGM_NAME_BOSS = "04_ボスクエスト";
        static string BGM_NAME_PINCH = "88_pinch";
        static string map_bgm = string.Empty;

        /// <summary>
        /// Stores the map track and resets the current kind to _none_, so the following BgmChange
        /// to normal really starts it. It also clears the static result code for the new battle.
        /// </summary>
        public static void Init(string map_bgm) {
            Battle_BGM_Mnager.map_bgm = map_bgm;
            now_bgm = BgmKind._none_;
            MainUpdate.checkEndResult = 0;
        }

        /// <summary>
        /// Switches tracks only when the kind differs. _none_ or any unlisted kind pauses the music
        /// instead of playing a track.
        /// </summary>
        public static void BgmChange(BgmKind value) {
            if (value == now_bgm) {
                return;
            }
            now_bgm = value;
            switch (value) {
                case BgmKind.noraml:
                    ui_root.instance.BGM(map_bgm);
                    break;
                case BgmKind.boss:
                    ui_root.instance.BGM(BGM_NAME_BOSS);
                    break;
                case BgmKind.pinch:
                    ui_root.instance.BGM(BGM_NAME_PINCH);
                    break;
                default:
                    ui_root.instance.BGM_pause();
                    break;
            }
        }

        public static void BgmPlay() {
            ui_root.instance.BGM_play();
        }

        public static void BgmPause() {
            ui_root.instance.BGM_pause();
        }

        public enum BgmKind {
            _none_, noraml, pinch, boss
        }
    }
}
