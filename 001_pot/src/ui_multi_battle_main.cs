/*
 * Runs one multiplayer battle scene over Photon. SceneBase steps through onStart, onRequesting
 * (map ID from room properties), onLoad and onLoading (bundle loading behind a tips dialog),
 * onInit, then onUpdate, which dispatches on GamePhase each frame. GameInit wires the map, card,
 * hold, battle and UI managers so their events call back into this class. Player actions go to the
 * CommandoLogManager, whose CommandoPlay callback sends them as a "CommandoPlay" RPC, and
 * RecieveCommandoPlay applies each decoded command. Turn state and existencePlayerManager decide
 * who may act, while the host alone advances enemy waves, rolls drops, runs the turn timer and
 * streams enemy positions and HP.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System.IO;
using pot;
using Calrivio;
using Network;
using CommandoKind = CommandoLog.CommandoKind;
using System.Linq;

/// <summary>
/// The command handlers near the end read and write the same fields as the per-frame phase methods,
/// so a change to one of these fields has to be checked against both paths.
/// </summary>
public class ui_multi_battle_main : SceneBase
{
    #region メンバ
    /// <summary>
    /// Photon player custom property key: each client sets it to true in the sync sub-phase of
    /// GameStart, and the host waits until every player in PhotonService.Instance.PhotonPlayers
    /// reports true before broadcasting the start RPC.
    /// </summary>
    private const string PropertyNameBattleReady = "IsBattleReady";
    /// <summary>
    /// Threshold for orbPoint: each missed orb re-lottery adds one point, and on reaching 10 a
    /// rainbow orb drop is logged and 10 is subtracted, so the tenth miss drops a rainbow orb and
    /// leaves the counter at 0.
    /// </summary>
    private const int MaxOrbPoint = 10;

    //MultiStart
    private List<CharaParameter> enemyCharaParameter;
    /// <summary>
    /// Starts as host until GameInit reads PhotonNetwork.isMasterClient; written only through
    /// ChangeMasterClient, which also mirrors it into mainBattleChara and mainCardScreen.
    /// </summary>
    private bool master_client = true;
    /// <summary>
    /// Set by the host in GameWait once the wait-start command has gone out, so it is sent only
    /// once per wait; ChangeMasterClient clears it when this client becomes host.
    /// </summary>
    private bool wait_receive;                                         //alの送信を待つフラグ
    /// <summary>
    /// Player IDs that answered a game_wait with wait_receive; being a set, repeated answers from
    /// one player count once when compared with ExistencePlayerCount.
    /// </summary>
    private HashSet<long> wait_receive_id = new HashSet<long>();       //送信してきたプレイヤーのIDリスト
    /// <summary>
    /// One deck per slot of UsrData.GameMultiPlayerInfo, indexed by player number; absent or null
    /// slots still get an empty deck so commands that carry a player_number index the right deck.
    /// </summary>
    private List<MultiBattleDeck> multi_deck;
    /// <summary>
    /// Number of present players captured in initGameMulti; HostChangeLogAppend does nothing when
    /// it is 1 or less, since there is nobody to hand the host role to.
    /// </summary>
    private int max_player = 1;
    /// <summary>
    /// Slot index of the local player, found in onLoad by matching pot.Env.PlayerID against
    /// GameMultiPlayerInfo; it stays 0 if no slot matches.
    /// </summary>
    public int multi_player_number;
    /// <summary>
    /// Slot whose turn it is; initDeck sets it to the first present player and later turn_set
    /// commands replace it.
    /// </summary>
    public int turn_player_number;
    /// <summary>
    /// Constructed with 4; its MapPlayer count is the modulus for turn rotation and its per-slot
    /// flags say which players are still in the game.
    /// </summary>
    private ExistencePlayerManager existencePlayerManager = new ExistencePlayerManager(4);
    /// <summary>
    /// Set once the local player ends a turn (or the host forces a timeout), so isTurnPlayer turns
    /// false immediately and no second action can be sent before the turn_set command arrives and
    /// clears it.
    /// </summary>
    private bool turn_wait;
    /// <summary>
    /// Read from the room property "PlayerID" in onInit and sent with the clear result in
    /// GameClearAcquire.
    /// </summary>
    private long _ownerPlayerID;
    /// <summary>
    /// Read from the room property "CheckID" in onInit; it is the first part of the text hashed by
    /// GetHash to check damage values in received commands.
    /// </summary>
    private string _checkID;
    /// <summary>
    /// Every chest_drop command records the chest ID against the player who earned it, on every
    /// client; GameClearAcquire sends only the entries for the local player.
    /// </summary>
    private MultiAcquireChestDataList multi_acquire_chest_data_list = new MultiAcquireChestDataList();
    /// <summary>
    /// Indexed by MainUpdate.AchievementFlag; GameInit sets notDeath, mapClear and allCrushing to
    /// 1, incapableAchievement lowers them to 0 for the rest of the game, and the array is sent
    /// as-is on clear.
    /// </summary>
    private int[] achievementFlag = new int[3];
    /// <summary>
    /// Kill counter raised by enemyKillAdd through mainBattleChara.onEnemyKillAdd; on GameClear it
    /// is compared with the total wave enemies plus summonEnemy to decide the allCrushing
    /// achievement.
    /// </summary>
    private int overthrowEnemy;
    private int summonEnemy;
    // アイテムをドロップするオーブのポイント
    private int orbPoint = 0;
    /// <summary>
    /// Guards SecessionaLogAppend so the secession command is appended once, even though both
    /// GameOverChk and RemovePhotonEvents call it.
    /// </summary>
    private bool already_seceeiona;

    //処理の仕分け
    private bool isMapCharaFunc = true;
    private bool isCreateEnemyFunc = true;
    private bool isStatusPaneShow = true;
    private bool isPlayTimeFunc = true;
    private bool isCharaMoved = true;
    private bool isCostUp = true;

    /// <summary>
    /// Tower limit per player; GameInit raises it to 99, NumShows displays it minus the towers on
    /// the field, and GameMian flags the card screen once the field count reaches it.
    /// </summary>
    private int sortie_max = 5;
    //マップ情報設定
    private GameObject map_background;

    //カメラスクリプトアタッチ
    public MapCamera mapCameraScript;

    //当たり判定呼び出し
    [SerializeField]
    protected MainCardScreen mainCardScreen;                        //カードの管理
    [SerializeField]
    private GameStatusPane gameStatusPane;
    private NextEnemyShow nextEnemyShow { get { return gameStatusPane.NextEnemyShow; } }
    private NextWaveEnemy nextWaveEnemyObject { get { return gameStatusPane.NextWaveEnemy; } }
    [SerializeField]
    protected MainHold mainHold;                 //キャラ持つときの挙動を管理
    [SerializeField]
    protected MainMap mainMap;                   //マップの挙動を管理
    [SerializeField]
    protected MainBattleChara mainBattleChara;   //バトルの動きを管理
    [SerializeField]
    protected ControlDebugButton debugButton;            //デバッグ用ボタン 本番では使わない
    [SerializeField]
    protected ControlSoulCrystal soulCrystal;            //魂の結晶管理
    [SerializeField]
    protected ControlDropObject controlDropObject;       //ドロップ物
    [SerializeField]
    protected BattleDebugMenu battleDebugMenu;

    //プレハブ生成
    [SerializeField]
    private GameObject mapTexObject; //マップテクスチャプレハブ
    [SerializeField]
    private GameObject skillCutinObject;     //スキルカットインプレハブ登錄
    [SerializeField]
    private GameObject comebackObject;       //コンテニュー中の転送画面のプレハブ
    [SerializeField]
    private GameObject stoneNoneObject;      //石が持っている時
    [SerializeField]
    private GameObject giveupObject;         //あきらめるとき
    [SerializeField]
    private GameObject gameoverObject;        //完全にゲームオーバーになったとき
    [SerializeField]
    private GameObject tipsObject;      //tips
    [SerializeField]
    private GameObject gameclearObject;   //ゲームクリア時の勝ち台
    [SerializeField]
    private GameObject pauseObject;      //ポーズ画面
    [SerializeField]
    private GameObject bossanimeObject; //bossanimeプレハブ
    [SerializeField]
    private GameObject questStartObject; //queststartプレハブ
    [SerializeField]
    private GameObject questRetryObject;//リトライ
    [SerializeField]
    private GameObject sortieMarkObject;//出撃予定表示プレハブ登録
    [SerializeField]
    private ControlSound control_sound;  //シーン中の音楽を変えるオブジェクト受け取り
    [SerializeField]
    private Camera MapCameraObject;      //マップカメラの登録
    [SerializeField]
    private Camera CardCameraObject;     //カードカメラの登録
    [SerializeField]
    private Camera BackGroundCameraObject;//背景カメラの登録
    [SerializeField]
    private GameObject enemySortiePosObject;//敵の出現位置
    [SerializeField]
    private GameObject gameScreenObject;    //設置物オブジェクト置き場
    [SerializeField]
    private GameObject statusScreenObject;  //最前線オブジェクト置き場
    [SerializeField]
    private GameObject allScreenObject;     //全画面上にあるオブジェクトを置く場所
    [SerializeField]
    private GameObject SoulTexObject; //ソウルストーン
    [SerializeField]
    private GameObject SoulSpotObject;//ソウルスポット
    [SerializeField]
    private ShowValueNumberPrefab nextTime;  //次の敵が来るまでのタイマー
    [SerializeField]
    private ShowValueNumberPrefab treasureNum;
    [SerializeField]
    private ShowValueNumberPrefab PlayerHp;  //魂の結晶のHP
    [SerializeField]
    private GameButtons game_buttons;  //ゲーム中のボタン達
    [SerializeField]
    private GameSpeedManager gameSpeedManager;
    [SerializeField]
    private GamePlayTime gamePlayTime;     //ゲームの制限時間
    [SerializeField]
    private DropAnimeMain dropAnimeMain;   //魂が出てくるアニメーション受け取り
    [SerializeField]
    private SortieMarkManager sortieMarkManager; //sortieMarkManager
    [SerializeField]
    private ItemManager itemManager;
    [SerializeField]
    private SkillOrbManager skillOrbManager;
    [SerializeField]
    private DropNumManager dropNumManager;
    [SerializeField]
    private BattleWindowManager battleWindowManager;
    [SerializeField]
    private MainOtherHandCard mainOtherHandCard;
    [SerializeField]
    private MainOtherCost mainOtherCost;
    [SerializeField]
    private MainOtherPlayerOrder mainOtherPlayerOrder;
    [SerializeField]
    private OtherOrbManager otherOrbManager;
    //ポップアップ
    [SerializeField]
    private GameObject multiOkDialogPrefab;    ///<"OKダイアログ"プレハブ

    //初期化点検シーン
    public static bool debug_button_show = true;
    /// <summary>
    /// Static, so the value survives scene reloads; when true, CharaTouch also initialises the
    /// placement range frame for a picked-up tower.
    /// </summary>
    public static bool debug_area;          //キャラを置いた時に範囲表示をする
    public static int debug_effect = 0;     //コストを回復する
    /// <summary>
    /// Static debug value kept across scenes like the other debug fields.
    /// </summary>
    public static float debug_wave = 1f;

    // サーバ接続完了までのディレイ
    float wait_delay = 3f;

    //背景暗転関連の変数
    float background_delay = 0.5f;           //指定秒数かけて背景を暗転
    /// <summary>
    /// Fraction by which the map background is darkened during a skill cut-in: with 0.5 the colour
    /// factor goes from 1.0 down to 0.5 over background_delay seconds and back again afterwards.
    /// </summary>
    float background_black = 0.5f;           //暗転させるカラーパーセント が暗くなるのは指定パーセントまで
    /// <summary>
    /// Current grey factor applied to all RGB channels of the map background sprites in GameCutin.
    /// </summary>
    private float background_now_color = 1.0f;
    private Color background_color = new Color(1f, 1f, 1f, 1f);

    //発見機
    private static MapDataStructure mapData;
    /// <summary>
    /// Backing field for GamePhase; assign through the property so the entry actions for each phase
    /// run.
    /// </summary>
    private PhaseKind game_phase;
    /// <summary>
    /// State of the enemy-spawn machine driven by EnemyCreateMain; received commands also move it,
    /// for example to Effect, BossEffect, StandBy or Wait.
    /// </summary>
    private EnemyCreatePhase enemyCreatePhase;
    /// <summary>
    /// Created in initPlayerData from the map's soul crystal HP and start cost; holds the soul and
    /// chest counters shown by NumShows.
    /// </summary>
    private PlayerParameter player_Parameter;         //プレイヤーオブジェクトに設定するパラメータ preMainから受け取るパラメーター
    /// <summary>
    /// Long-press timer for the fast-forward button; initFastForawading sets its threshold to 1.2 *
    /// 1000 = 1200.
    /// </summary>
    private MeasureTimeStructure fastForawadingMesureTime;   //早送り画面中の長押し判定
    /// <summary>
    /// Raised by fastForwarding_onDebugButton and cleared once the long press has turned into a
    /// pause.
    /// </summary>
    private bool fastForawadingTouth;   //早送り中の長押し判定
    private WaveManager enemyWaveManager;
    /// <summary>
    /// True only for the first start of the battle: GameStart shows questStartObject and runs the
    /// camera sweep while it is set, and shows questRetryObject after a continue once the intro has
    /// cleared it.
    /// </summary>
    private bool gameStartFlag=true;     //ゲーム開始時に立っているフラグ
    /// <summary>
    /// Built from the map asset bundle in initStage; every map lookup in the scene (layers,
    /// attributes, crystal location) goes through it.
    /// </summary>
    private Calrivio.ResMap map_data = null;  //読み込んだマップデータが入る
    /// <summary>
    /// Master map record fetched in onRequesting from the room's MapID; it names the bundle, BGM,
    /// encounters and start values.
    /// </summary>
    private pot.MstMapData map_info = null;  //このマップで扱うmap基礎データ　スキルにより特殊効果が出た際このパラメータを消す
    /// <summary>
    /// Sum of the levels of the local player's units, filled in GameInit.
    /// </summary>
    private int total_level = 0;                           //編成の総レベル
    /// <summary>
    /// Pause dialog, created lazily by GamePause and destroyed once answered.
    /// </summary>
    private CommonDialog dlg;
    /// <summary>
    /// The single dialog of the continue / game-over flow; each ContinueSbuPhase state creates it
    /// when null and destroys it after reading the result.
    /// </summary>
    private CommonDialog continue_log;
    /// <summary>
    /// Tips dialog shown during loading; destroyed in onInit.
    /// </summary>
    private TipsDialog tips_dialog;
    /// <summary>
    /// Disconnect dialog; while it exists onUpdate polls it and switches to Exit once it has ended.
    /// </summary>
    private CommonDialog _multiOkDialog;
    /// <summary>
    /// Debug counter of hand-card steps used by unitHandCard_onDebugButton.
    /// </summary>
    private int unitHnadCardNum;
    /// <summary>
    /// Created in onStart with CommandoPlay as its callback, so every appended command passes
    /// through CommandoPlay before it is sent.
    /// </summary>
    CommandoLogManager commando_log_manager;
    #endregion


    // 変数宣言部 ---------------------------------------ここから----------------

    

    private TextButton hitControl;  //タップされたのが判定できる物だったらそれを保持
    /// <summary>
    /// Stays false until the end of GameInit; ChangeMasterClient checks it so the call made during
    /// initialisation shows no telop and starts no wait round.
    /// </summary>
    private bool game_init_end;      //ここがtrueになったらゲーム初期化終了

    /// <summary>
    /// Boss entrance animation; created by CommandoBossEffectStart and destroyed in the BossEffect
    /// spawn state when it reports isEnd.
    /// </summary>
    private BossAnime boss_anime;  //ボスアニメ生成

    /// <summary>
    /// Makes the host send the next-sortie arrow command once per spawn;
    /// CommandoEnemyWaveManagerCreate lowers it again when a wave's last enemy appears.
    /// </summary>
    private bool sortie_arrow_show; //次の敵が出現する予定の矢印生成ターンフラグ

    //出撃アニメでカメラ等を動かすアニメ管理
    private QuestStartAnime quest_start;
    /// <summary>
    /// Sub-states of the intro: sync publishes readiness, ready waits for the host's RPC, init
    /// (entered from the RPC handler) creates the animation, show runs it, end stops the sequence.
    /// </summary>
    enum QuestStartSbuPhase
    {
        _none = 0,  //何も無し
        sync,       //アニメ同期
        ready,      //みんな準備できたか？
        init,       //初期化
        show,       //演出表示中
        end         //演出終了
    }
    /// <summary>
    /// Reset to sync whenever GamePhase becomes StartShow, so the ready handshake runs again after
    /// a continue.
    /// </summary>
    private QuestStartSbuPhase quest_start_sbu_phase;

    /// <summary>
    /// Delegate shapes for callbacks into this scene from other battle components; methods such as
    /// incapableAchievement, enemyKillAdd and onOrbCreate match them.
    /// </summary>
    public delegate void AchievementCheck(MainUpdate.AchievementFlag achi);
    public delegate void SkillCostGet(int value);
    public delegate void EnemyKillAddEvent();
    public delegate void OrbCreate(BaseCharaPrefab bcp, CharaAttributeKind attribute, bool anime);
    public delegate void PsychicsAttack(BaseCharaPrefab bcp);

    public delegate void ProjectileCancelEvent(BaseCharaPrefab bcp);
    public delegate void HariteAttack(BaseCharaPrefab bcp);

    public delegate void AddItem(UsrItemContainer item, CharaAttributeKind att);
    public delegate void AddEnd(BaseCharaPrefab bcp);

    public delegate void CommandoEvent(CommandoLog commando);

    //カットインフェイズ
    private eCutinPhase cutin_pahse;
    /// <summary>
    /// Cut-in sequence run by GameCutin in this order: fade_in darkens the map, cutin_stay plays
    /// the cut-in prefab, herald_stay waits for the skill herald, skil_stay passes through,
    /// fade_out restores the map, end starts the skill.
    /// </summary>
    enum eCutinPhase
    {
        _none_,
        fade_in,          //フェードイン
        cutin_stay,       //カットイン待機
        herald_stay,      //スキルヘラルド待機
        skil_stay,        //スキル使用待機
        fade_out,         //フェードアウト
        end,              //終了
    }

    //背景暗転のための線形補間値（タイマー）
    private float background_timer;

    //スキルカットイン使用者
    private BaseCharaPrefab skillCutinNow_Chara;
    //スキルカットインのプレハブ(他のタワーと攻撃のタイミングを合わせるため)
    private SkillCutinPrefab skill_cutin_prefab;

    //コンティニュー
    private ContinueSbuPhase continue_sbu_phase;
    /// <summary>
    /// Post-battle flow: gameover, comeback, stone_none, really and wait_responce belong to
    /// GameOver; gameclear, win_anime, tips, end_wait and end belong to GameClear.
    /// </summary>
    enum ContinueSbuPhase
    {
        _none=0,    //何も無い
        gameover,   //完全にゲームオーバー
        comeback,   //石を使い転送するかどうか
        stone_none, //石がない
        really,     //本当に諦めますか？
        gameclear,  //ゲームクリア
        win_anime,  //クリア
        tips,       //tips
        wait_responce,
        end_wait,
        end,
    }

    //ゲームクリアー
    private GameObject gameclearDialog;          //ゲームクリアのオブジェクト
    /// <summary>
    /// Effect component taken from the instantiated clear object; win_anime waits on its isEnd.
    /// </summary>
    private GameClearEffect gameClearEffect;     //エフェクトスクリプト

    // ********************************************************************  変数宣言部　ここまで
    private float wait_timer;    //サーバ同期までのディレイ

    /// <summary>
    /// Latch so the swipe sound plays once per pickup; CharaSwipeReset clears it when a card, item
    /// or tower is selected.
    /// </summary>
    private bool Ui_Swipe;
    /// <summary>
    /// ホストか？
    /// </summary>
    private bool isMasterClient { get { return master_client; } }

    /// <summary>
    /// プレイヤー番号取得
    /// </summary>
    public int MultiPlayerNumber { get { return multi_player_number; } }

    /// <summary>
    /// ターンプレイヤー番号取得
    /// </summary>
    public int TurnPlayerNumber { get { return turn_player_number; } }

    /// <summary>
    /// 自分のターンか？
    /// </summary>
    public bool isTurnPlayer { get { return this.MultiPlayerNumber == this.TurnPlayerNumber && !this.turn_wait; } }

    /// <summary>
    /// 次のプレイヤー番号取得
    /// </summary>
    /// <returns></returns>
    public int NextPlayerNumber()
    {
        // Walks forward from the slot after the turn player, wrapping with MapPlayer, until a
        // present slot is found. Example: MapPlayer 4, turn 2, only slots 0 and 2 present: slot 3
        // is absent, slot 0 is present, so 0 is returned; if only slot 2 is present the walk comes
        // back to 2.
        int mp = existencePlayerManager.MapPlayer;
        int next_number = (turn_player_number + 1) % mp;

        // At most MapPlayer steps; if no slot is present the walk ends on (turn + 1) % MapPlayer.
        for (int i = 0; i < mp; i++)
        {
            if (existencePlayerManager[next_number]) break;
            next_number = (next_number + 1) % mp;
        }
        return next_number;
    }

    /// <summary>
    /// 自分のターンまでに何人待つか
    /// </summary>
    /// <returns></returns>
    public int GetWaitTrunNum()
    {
        // Counts present slots from the turn player up to, but not including, the local player.
        // Example: MapPlayer 4, turn 1, local 3, all present: slots 1 and 2 are counted, giving 2;
        // when the local player holds the turn the result is 0.
        int mp = existencePlayerManager.MapPlayer;
        int tpn = turn_player_number;

        int num = 0;

        // The walk ends only on reaching multi_player_number, so that number must be below
        // MapPlayer.
        while (tpn != multi_player_number)
        {
            if(existencePlayerManager[tpn]) num++;
            tpn = (tpn + 1) % mp;
        }

        return num;
    }

    /// <summary>
    /// マルチデッキデータを取得
    /// </summary>
    /// <param name="commando"></param>
    /// <returns></returns>
    public CharaParameter getMultiCharaData(CommandoLog commando)
    {
        // ElementAtOrDefault yields null for a player or unit number outside the lists, so a
        // command with bad indices produces null instead of an exception; callers treat null as
        // "ignore".
        MultiBattleDeck deck = multi_deck.ElementAtOrDefault(commando.player_number);
        if (deck == null) return null;
        CharaParameter chara = deck.Units.ElementAtOrDefault(commando.unit_number);
        if (chara != null)
            chara.player_id = commando.player_id ;
        return chara;
    }

    /// <summary>
    /// ターンチェンジの見た目
    /// </summary>
    public void TurnChangeShow()
    {
        // The turn player gets the pass button, active cards and a closed comment list; everyone
        // else gets inactive cards and a count of players still ahead of them.
        if (isTurnPlayer)
        {
            game_buttons.PassShow();
            mainCardScreen.contorlCard.PlayerNumberActive();
            gameStatusPane.MultiCommentListSet(false);
            gameStatusPane.WaitTurnNum = 0;
            
        }
        else
        {
            game_buttons.PassHide();
            mainCardScreen.contorlCard.PlayerNumberStay();
            gameStatusPane.WaitTurnNum = this.GetWaitTrunNum();
        }
        // The order display, comment position and turn timer are refreshed for every client
        // whichever side of the turn it is on.
        mainOtherPlayerOrder.TurnPlayerOrderShow(existencePlayerManager, this.turn_player_number);
        gameStatusPane.MultiCommentPosSet(mainOtherPlayerOrder.TurnPlayerOrderObjectGet());
        gameStatusPane.TurnTimer.ResetTime();
    }

    /// <summary>
    /// ホスト変更フラグセット
    /// </summary>
    /// <param name="flag"></param>
    private void ChangeMasterClient(bool flag)
    {
        // The flag is pushed into the battle and card components as well, because they decide
        // locally whether to run host-only logic.
        master_client = flag;
        mainBattleChara.MasterClient = flag;
        mainCardScreen.isMasterCliant = flag;
        // After initialisation, a client that becomes host restarts the wait round: the reply set
        // holds only itself, wait_receive is cleared, and a game_wait command makes every client
        // pause and answer.
        if (this.isMasterClient)
        {
            if (game_init_end)
            {
                gameStatusPane.AcquireTelopManager.TelopAdd("あなたはホストです！");
                wait_receive_id.Clear();
                // The new host counts itself as already answered, since it does not wait for its
                // own reply.
                wait_receive_id.Add(UsrData.Status.PlayerID);
                wait_receive = false;
                // Sends the game_wait command that CommandoGameWait handles on each client.
                commando_log_manager.GameWiatLogAppend();
            }
        }
        else
        {
            if (game_init_end)
            {
                gameStatusPane.AcquireTelopManager.TelopAdd("Cliantになりました！");
            }
        }
    }

    /// <summary>
    /// 各アチーブメントフラグの取得不可能判定セット
    /// </summary>
    /// <param name="achi"></param>
    public void incapableAchievement(MainUpdate.AchievementFlag achi)
    {
        // Lowering is one-way: once a flag is 0 nothing in this class raises it again, so repeat
        // calls are harmless.
        if (achievementFlag[(int)achi] != 0)
        {
            achievementFlag[(int)achi] = 0;
        }
    }

    /// <summary>
    /// 敵の全滅数
    /// </summary>
    public void enemyKillAdd()
    {
        overthrowEnemy++;
    }

    /// <summary>
    /// ゲームフェイズ
    /// </summary>
    private PhaseKind GamePhase
    {
        // Entry actions run only on a real change, so assigning the current phase again (as onInit
        // does with Initialization) does nothing.
        get { return game_phase; }
        set
        {
            if (game_phase == value) return;
            // A pause request during a cut-in is dropped so the cut-in sequence is not cut off
            // mid-way.
            if (game_phase == PhaseKind.Cutin && value == PhaseKind.Pause) return;

            this.game_phase = value;
            switch (game_phase)
            {
                case PhaseKind.Initialization:
                    //BGMを再生する
                    Battle_BGM_Mnager.BgmPlay();
                    break;

                // Restarting the intro at sync makes every client re-announce readiness, both at
                // first start and after a continue.
                case PhaseKind.StartShow:
                    //演出フェイズ初期化
                    quest_start_sbu_phase = QuestStartSbuPhase.sync;
                    break;

                // Entering Main resumes everything the cut-in or pause froze: sortie arrows, boss
                // animation, soul pickups, buttons and BGM, after choosing the BGM kind for the
                // situation.
                case PhaseKind.Main:
                    //敵出現予定矢印アニメーション開始
                    this.BgmCheck();
                    sortieMarkManager.SortieMarkAnimatorPlay = true;
                    //ボスアニメーション開始
                    if (boss_anime != null) boss_anime.animator.speed = 1f;
                    //魂のアニメスピード
                    soulCrystal.animeSpeed = 1f;
                    //魂ゲットシーケンス開始
                    dropAnimeMain.DropItmeSetActive = true;
                    //ボタンの当たり判定をつける
                    ButtonCollision(true);
                    //BGMを再生する
                    Battle_BGM_Mnager.BgmPlay();

                    break;

                // Entering Cutin freezes arrows, boss animation and soul pickups and tells the
                // battle characters a cut-in has begun.
                case PhaseKind.Cutin://カットイン
                    //敵出現予定矢印アニメーション停止
                    sortieMarkManager.SortieMarkAnimatorPlay = false;
                    //ボスアニメーション停止
                    if (boss_anime != null) boss_anime.animator.speed = 0f;
                    //スキルカットイン前のシーケンス
                    mainBattleChara.CutinStartFuntion();
                    //魂ゲットシーケンス停止
                    dropAnimeMain.DropItmeSetActive = false;
                    //ボタンの当たり判定を切る
                    ButtonCollision(true);
                    //BGMを再生する
                    Battle_BGM_Mnager.BgmPlay();

                    // Going through the CutinPhase setter also resets background_timer, so the
                    // darkening starts from zero.
                    CutinPhase = eCutinPhase.fade_in;//カットインシーケンスステートを最初から始まるようにする
                    break;

                // Entering Pause stops animations, refreshes the battle windows and disables
                // buttons; GamePause then shows the dialog.
                case PhaseKind.Pause:
                    //アニメ-ション停止
                    mainBattleChara.PauseStartFuntion();
                    battleWindowManager.GamePauseRefresh();
                    sortieMarkManager.SortieMarkAnimatorPlay = false;
                    soulCrystal.animeSpeed = 1f;
                    ButtonCollision(false);
                    if (boss_anime != null) boss_anime.animator.speed = 0f;
                    //BGMを変える
                    Battle_BGM_Mnager.BgmPause();

                    break;

                case PhaseKind.TutorialPause:
                    //敵出現矢印アニメーション停止
                    sortieMarkManager.SortieMarkAnimatorPlay = false;

                    break;

                // Same resume steps as Main, without the BGM selection.
                case PhaseKind.TutorialPauseMain:
                    //敵出現予定矢印アニメーション開始
                    sortieMarkManager.SortieMarkAnimatorPlay = true;
                    //ボスアニメーション開始
                    if (boss_anime != null) boss_anime.animator.speed = 1f;
                    //魂のアニメスピード
                    soulCrystal.animeSpeed = 1f;
                    //魂ゲットシーケンス開始
                    dropAnimeMain.DropItmeSetActive = true;
                    //ボタンの当たり判定をつける
                    ButtonCollision(true);
                    //BGMを再生する
                    Battle_BGM_Mnager.BgmPlay();

                    break;

                case PhaseKind.GameOver:
                    sortieMarkManager.SortieMarkAnimatorPlay = false;//アニメーションストップ
                    // ScreenRefresh clears battle state, hand and held objects before the
                    // game-over dialogs appear.
                    this.ScreenRefresh();
                    // GameOver() starts its sub-state machine from here, which leads to the final
                    // game-over dialog.
                    this.continue_sbu_phase = ContinueSbuPhase.gameover;

                    //BGMを変える
                    Battle_BGM_Mnager.BgmPause();
                    break;

                // If fewer enemies were defeated than all wave enemies plus summons, the
                // full-clear achievement is dropped. Example: 30 wave enemies, 0 summons and 28
                // defeated gives 28 < 30, so allCrushing is set to 0.
                case PhaseKind.GameClear:
                    //ゲームクリア時に条件を満たしていない場合は条件をなくす
                    if (overthrowEnemy < EnemyWaveManager.AllWaveEnemys + summonEnemy)
                    {
                        this.incapableAchievement(MainUpdate.AchievementFlag.allCrushing);
                        Logger.battle.log("敵撃破１００％達成不可能");
                    }

                    sortieMarkManager.SortieMarkAnimatorPlay = false;//アニメーションストップ
                    this.ScreenRefresh();//アニメーションストップなど設定を戻す
                    // Draws the final counters once before the clear screen covers the field.
                    this.NumShows();
                    // GameClear() begins its own sub-state machine from this state.
                    this.continue_sbu_phase = ContinueSbuPhase.gameclear;//ゲームクリアのシーケンスのスタート地点

                    //BGMを変える
                    Battle_BGM_Mnager.BgmPause();
                    break;

                case PhaseKind.Wait:
                    break;

                case PhaseKind.PhotonError:

                    break;

                default:
                    break;
            }
        }
    }

    #region BGM管理

    private void MainUpdate_BGM_Mnager()
    {

    }

    /// <summary>
    /// 状況に応じてBGMを切り替える
    /// </summary>
    private void BgmCheck()
    {
        // Priority is pinch, then boss, then the map's own track; BgmChange ignores a repeated
        // kind, so calling this each frame does not restart the music.
        if (soulCrystal.isPinch)
        {
            Battle_BGM_Mnager.BgmChange(Battle_BGM_Mnager.BgmKind.pinch);
        }
        else if (fildBoss)
        {
            Battle_BGM_Mnager.BgmChange(Battle_BGM_Mnager.BgmKind.boss);
        }
        else
        {
            Battle_BGM_Mnager.BgmChange(Battle_BGM_Mnager.BgmKind.noraml);
        }
    }

    /// <summary>
    /// All state is static, so it outlives the scene; Init must run at the start of each battle to
    /// store the map track and forget the previous kind.
    /// </summary>
    private static class Battle_BGM_Mnager
    {
        #region 列挙
        /// <summary>
        /// _none_ is the reset value; selecting it pauses the music.
        /// </summary>
        public enum BgmKind
        {
            _none_,
            noraml,
            pinch,
            boss,
        }

        /// <summary>
        /// 今の再生状態
        /// </summary>
        static BgmKind now_bgm = BgmKind._none_;

        /// <summary>
        /// バックに保存した状態
        /// </summary>
        static BgmKind back_bgm = BgmKind._none_;

        static string BGM_NAME_BOSS = "04_ボスクエスト";
        static string BGM_NAME_PINCH = "88_pinch";

        static string map_bgm = string.Empty;

        /// <summary>
        /// Resetting now_bgm guarantees that the next BgmChange actually starts a track even if the
        /// previous battle ended on the same kind.
        /// </summary>
        public static void Init(string map_bgm)
        {
            Battle_BGM_Mnager.map_bgm = map_bgm;
            now_bgm = BgmKind._none_;
        }
        #endregion

        #region BGM管理
        /// <summary>
        /// BGM変更
        /// </summary>
        public static void BgmChange(BgmKind value)
        {
            // Only a change of kind switches the track; the same kind twice in a row is a no-op.
            if (value != now_bgm)
            {
                now_bgm = value;
                switch (value)
                {
                    case BgmKind.noraml:
                        ui_root.instance.BGM(Battle_BGM_Mnager.map_bgm);
                        break;

                    case BgmKind.boss:

                        ui_root.instance.BGM(BGM_NAME_BOSS);
                        break;

                    case BgmKind.pinch:

                        ui_root.instance.BGM(BGM_NAME_PINCH);
                        break;

                    // Any kind without its own track, including _none_, pauses the music.
                    default:
                        ui_root.instance.BGM_pause();
                        break;

                }
            }
        }

        /// <summary>
        /// Resumes the current track without changing which one is selected.
        /// </summary>
        public static void BgmPlay()
        {
            ui_root.instance.BGM_play();
        }

        public static void BgmPause()
        {
            ui_root.instance.BGM_pause();
        }
        #endregion
    }
    #endregion
    #region getter
    /// <summary>
    /// Fixed slots 0 to 4 of gameStatusPane.DropItemIcons; DropItemShow feeds wood, bronze, silver
    /// and gold chest counts into slots 0 to 3 and 0 into slot 4, so the pane needs at least five
    /// icons.
    /// </summary>
    private DropItemCheck dropItem_id0
    {
        get { return gameStatusPane.DropItemIcons[0]; }
    }
    private DropItemCheck dropItem_id1
    {
        get { return gameStatusPane.DropItemIcons[1]; }
    }
    private DropItemCheck dropItem_id2
    {
        get { return gameStatusPane.DropItemIcons[2]; }
    }
    private DropItemCheck dropItem_id3
    {
        get { return gameStatusPane.DropItemIcons[3]; }
    }
    private DropItemCheck dropItem_id4
    {
        get { return gameStatusPane.DropItemIcons[4]; }
    }
    /// <summary>
    /// Read-only views for other components; the backing objects are created during GameInit and
    /// are null before it.
    /// </summary>
    public PlayerParameter playerParameter { get { return player_Parameter; } }
    public WaveManager EnemyWaveManager { get { return enemyWaveManager; } }
    public ExperiencePoint Experience { get { return experience; } }
    private ExperiencePoint experience;
    #endregion
    /// <summary>
    /// 元に戻す
    /// </summary>
    public void HoldCancel()
    {
        // Clears every trace of a drag (hold component, touched tower, cached hold data and map
        // frames); CommandoTurnSet calls it so a drag cannot outlive the turn.
        mainHold.GameRefresh();
        TouchChara = null;
        holdCharaData = null;
        // Passing null skips the release copy and only resets state and frames.
        HoldCharaHide(null);
    }

    #region setter

    /// <summary>
    /// Tower the player last pressed on the map; CharaTouch promotes it to a held object once the
    /// finger moves.
    /// </summary>
    private TowerCharaPrefab touchChara;
    /// <summary>
    /// Copy of the last released hold object; the map release handlers read its charaHoldKind to
    /// decide what the drop means.
    /// </summary>
    private HoldCharaPrefab holdCharaData;

    /// <summary>
    /// タッチキャラプレハブセッター
    /// </summary>
    public TowerCharaPrefab TouchChara
    {
        get { return touchChara; }
        set
        {
            touchChara = value;
        }
    }
    #endregion
    #region getter
    public Calrivio.ResMap resMapData { get { return this.map_data; } }
    public pot.MstMapData mapInfo { get { return this.map_info; } }
    #endregion
    /// <summary>
    /// Unloads in the same terms as onLoad: the map bundle (with the same fallback name), unit
    /// sprites and cut-in bundles of the current deck, encounter sprites, then the network session,
    /// and base.dispose last.
    /// </summary>
    public override void dispose()
    {
        // Same existence test as onLoad and initStage, so the name unloaded matches the one
        // loaded.
        if (MstData.LibraryAsset.contains(this.map_info.ResourceName + "-map"))
        {
            RuntimeData.unloadBundle(this.map_info.ResourceName + "-map", true);
        }
        else
        {
            RuntimeData.unloadBundle("qmap_001_01-map", true);
        }
        DebugMenu.test_unloadSet();
        foreach (UsrUnitData data in UsrData.currentDeck.Units)
        {
            if (data != null)
            {
                RuntimeData.unloadUnitSprite(data.MstID);
                RuntimeData.unloadBundle(data.MstUnitData.ResName + "_cutin", true);
            }
        }
        foreach (MstMapEncountData data in this.map_info.Encount)
        {
            MstUnitData unit = MstData.GetUnit(data.MstID);
            RuntimeData.unloadUnitSprite(data.MstID);
        }
        foreach (MstMapEncountData data in this.map_info.SummonEncout)
        {
            MstUnitData unit = MstData.GetUnit(data.MstID);
            RuntimeData.unloadUnitSprite(data.MstID);
        }
        //PhotonEvent削除
        RemovePhotonEvents();
        //PhotonRoom削除
        PhotonService.Disconnect();
        base.dispose();
    }

    #region SelfBase
    /// <summary>
    /// Creates the command manager first, because the handlers installed by AddPhotonEvents may
    /// already need it.
    /// </summary>
    protected override bool onStart()
    {
        commando_log_manager = new CommandoLogManager(this, CommandoPlay);

        if (tips_dialog == null)
        {
            // Random.Next excludes the upper bound, so keys run from 1 to GetTipsCount inclusive;
            // with 20 tips the key is 1 to 20.
            int key = Env.Random.Next(1, MstData.LibraryTextData.GetTipsCount + 1);
            tips_dialog = TipsDialog.show(this.tipsObject, MstData.LibraryTextData.GetTipsTitleText(key), MstData.LibraryTextData.GetTipsSentenceText(key));
            // Parenting under the fader and unifying layers keeps the tips visible above the
            // loading fade.
            tips_dialog.transform.parent = root.bodyFader.transform;
            tips_dialog.transform.localPosition = new Vector3(0f, 0f, -10);
            GameObjectCommon.ChildLayerUnifyAll(tips_dialog.gameObject, root.bodyFader.gameObject.layer);
        }

        //photonイベント追加
        this.AddPhotonEvents();
        // Releases assets left over from the previous scene before the battle bundles are
        // requested.
        Resources.UnloadUnusedAssets();
        // Entering Initialization starts BGM playback.
        this.GamePhase = PhaseKind.Initialization;
        return true;
    }

    protected override bool onRequest()
    {
        return base.onRequest();
    }

    protected override bool onRequesting()
    {
        // Returns false until the API service is idle and the Photon room exists, so the scene
        // keeps polling here.
        if (!ApiService.isBusy && PhotonNetwork.room != null )
        {
            ExitGames.Client.Photon.Hashtable table = PhotonNetwork.room.customProperties;
            // The room's custom properties carry the map ID chosen before the battle; every later
            // load step depends on map_info from here.
            int MapID = (int)table["MapID"];
            this.map_info = MstData.LibraryQuestStage.getMap(MapID);
        
            return true;
        }
        else
        {
            return false;
        }
    }
    //バンドルファイルの読み込み
    protected override bool onLoad()
    {
        // Maps whose bundle is not in the asset library fall back to a fixed default map bundle;
        // initStage and dispose use the same rule.
        if (MstData.LibraryAsset.contains(this.map_info.ResourceName + "-map"))
        {
            RuntimeData.requestLoadBundle(this.map_info.ResourceName + "-map", null);
        }
        else
        {
            RuntimeData.requestLoadBundle("qmap_001_01-map", null);
        }
        DebugMenu.test_loadSet();
        //味方のデータ確認
        int index = 0;
        // Slots are counted even when null, so the index stays equal to the slot position in
        // GameMultiPlayerInfo.
        multi_player_number = 0;
        foreach (UsrMultiPlayerInfo player in UsrData.GameMultiPlayerInfo)
        {
            if (player == null)
            {
                index++;
                continue;
            }
            // The matching slot becomes the local player number used to index multi_deck
            // everywhere else.
            if (player.PlayerID == pot.Env.PlayerID)
            {
                this.multi_player_number = index;
            }
            // Unit and card assets are requested for every present player, since other players'
            // towers appear on this client too.
            foreach (UsrUnitData data in player.Party.Units)
            {
                if (data != null)
                {
                    RuntimeData.requestLoadUnit(data.MstUnitData, null);
                    RuntimeData.requestLoadCard(data.MstUnitData, null);
                }
            }
            index++;
        }
        // Enemy and summon encounter units each need the unit assets plus a separate
        // "<ResName>_name" bundle.
        foreach (UsrEncountUnitData data in UsrData.GameSettings.Encounts.Data)
        {
            MstUnitData unit = data.UnitData.MstUnitData;
            RuntimeData.requestLoadUnit(unit, null);
            string encount_name = unit.ResName + "_name";
            RuntimeData.requestLoadBundle(encount_name, null);
        }
        foreach (UsrEncountUnitData data in UsrData.GameSettings.SummonEncounts.Data)
        {
            MstUnitData unit = data.UnitData.MstUnitData;
            RuntimeData.requestLoadUnit(unit, null);
            string encount_name = unit.ResName + "_name";
            RuntimeData.requestLoadBundle(encount_name, null);
        }

        RuntimeData.requestLoadBundle("EFFECTS" , null );

        // Starts loading everything queued above; onLoading returns true once
        // RuntimeData.isLoading is false.
        base.StartCoroutine(RuntimeData.loadResource());

        return true;
    }

    protected override bool onLoading()
    {
        // Taps during loading are mapped through the fader camera, which draws the tips dialog,
        // and passed to the TextButton under the point.
        if (touch.isTaped(0))
        {
            Vector2 point = touch.getPosition(0);
            //fader okbを参照しているのでroot.bodyFaderで処理する
            point = this.root.bodyFader.fadeCamera.ScreenToWorldPoint(new Vector3(point.x, point.y, -100f));

            Collider2D col = Physics2D.OverlapPoint(point);
            if (col != null)
            {
                this.hitControl = col.gameObject.GetComponent<TextButton>();
                if (col != null && this.hitControl != null)//当たり判定取れている＋Control取れている
                    this.hitControl.onTaped(null, point, Vector2.zero);//オブジェクトを詳細に識別して処理をここに記述していく
            }
        }
        // The last hit button keeps getting onUpdate calls, even in frames without a tap.
        if (this.hitControl != null)
        {
            this.hitControl.onUpdate();
        }
        //tipsの更新
        if (tips_dialog == null) { }
        else
        {
            // Pressing OK rerolls the tip and resets the result, so the dialog can be pressed
            // again.
            if (tips_dialog.result == CommonDialog.eResult.ok)
            {
                int key = pot.Env.Random.Next(1, MstData.LibraryTextData.GetTipsCount + 1);
                tips_dialog.ValueTitle.text = MstData.LibraryTextData.GetTipsTitleText(key);
                tips_dialog.ValueText.text = MstData.LibraryTextData.GetTipsSentenceText(key);
                tips_dialog.result = CommonDialog.eResult._none_;
            }
        }
        return !RuntimeData.isLoading;
    }

    protected override bool onInit()
    {
        // Disables the generic tap effect for the battle scene.
        this.tapEffectEnable = false;
        if (tips_dialog != null)
        {
            tips_dialog.destroy();
            tips_dialog = null;
        }

        // disableAll is called before the battle UI starts updating.
        this.root.disableAll();
        this.GamePhase = PhaseKind.Initialization;
        if (PhotonNetwork.room != null)
        {
            ExitGames.Client.Photon.Hashtable table = PhotonNetwork.room.customProperties;
            // Cast straight to long and string; these properties are expected in every room that
            // reaches this scene.
            this._ownerPlayerID = (long)table["PlayerID"];
            this._checkID = (string)table["CheckID"];
        }

        return base.onInit();
    }

    protected override bool onUpdate()
    {
        switch (GamePhase)
        {
            case PhaseKind.SyncStatus:
                break;
            case PhaseKind.LoadStage:
                break;
            case PhaseKind.Initialization://初期化でエラーが出た場合このフェイズが繰り返し行われている
                // initStage and GameInit run here; GameInit ends by setting StartShow through
                // Reset, which moves the scene on to the intro.
                this.initStage();
                this.GameInit();
                // Fades in only after the whole field has been built.
                this.fader.fadeIn();
                break;
            case PhaseKind.ReadWait:
                Logger.battle.log("ロード中");
                break;
            case PhaseKind.StartShow://ゲーム初期化終わり
                // Runs the intro handshake and animation until it switches to Main.
                this.GameStart();
                break;
            case PhaseKind.Main://メインフェーズ
                this.GameMian();
                break;
            case PhaseKind.Cutin:
                this.GameCutin();
                break;
            case PhaseKind.DollSkill:
                this.GameDollSkill();
                break;
            case PhaseKind.Menu:
                this.GameMenu();
                break;
            case PhaseKind.Pause:
                this.GamePause();
                break;
            case PhaseKind.TutorialPause:
                break;
            case PhaseKind.GameOver:
                this.GameOver();
                break;
            case PhaseKind.GameClear:
                this.GameClear();
                break;
            case PhaseKind.Exit:
                //強制的に通常スピードにする
                Time.timeScale = 1.0f;
                // Tells the quest screen which map to select on return, then leaves for the
                // multiplayer top screen.
                ui_quest.setSelect(UsrData.GameSettings.ReferenceMapID);

                // Exit stays the current phase, so this branch runs each frame until the scene
                // change takes over.
                this.fadeToEnd("ui_multi_top", "ui_home");
                break;
            case PhaseKind.Wait:
                this.GameWait();
                break;
            case PhaseKind.PhotonError:
                break;
            default:
                Logger.battle.log("例外エラー");
                // Unknown phases pause the editor.
                Debug.Break();
                break;
        }

        // Skipped once in PhotonError or Exit, so the disconnect dialog is created only once.
        if (GamePhase != PhaseKind.PhotonError && GamePhase != PhaseKind.Exit)
        {
            //クライアント接続が切れたとき
            if (PhotonNetwork.connectionState == ConnectionState.Disconnecting ||
                PhotonNetwork.connectionState == ConnectionState.Disconnected)
            {
                // アニメ-ション停止
                mainBattleChara.PauseStartFuntion();
                // Same freeze steps as entering Pause, taken here because the phase is forced to
                // PhotonError without going through Pause.
                battleWindowManager.GamePauseRefresh();
                sortieMarkManager.SortieMarkAnimatorPlay = false;
                soulCrystal.animeSpeed = 1f;
                ButtonCollision(false);
                if (boss_anime != null) boss_anime.animator.speed = 0f;
                //BGMを変える
                Battle_BGM_Mnager.BgmPause();
                GamePhase = PhaseKind.PhotonError;

                // Dialog text and title come from text library keys.
                string okbase = MstData.LibraryTextData["dt5501"];
                _multiOkDialog = CommonDialog.show(multiOkDialogPrefab, okbase);
                _multiOkDialog.transform.parent = this.transform;
                okbase = MstData.LibraryTextData["dt5501t"];
                _multiOkDialog.title_label.text = okbase;

            }
        }
        // Polled in every phase, so both this path and PhotonConnectionFailed end in Exit once the
        // dialog closes.
        if (_multiOkDialog != null)
        {
            if (_multiOkDialog.isEnd == true)
            {
                GamePhase = PhaseKind.Exit;
                _multiOkDialog.destroy();
                _multiOkDialog = null;
            }
        }

        // Measures time each frame, including frames spent paused or waiting.
        RealTimer.Measurement();//時間の計測
        return true;
    }

    private bool syncStatus()
    {
        return (UsrData.IsReady && MstData.IsReady);
    }

    /// <summary>
    /// pathの配下のXMLを見る。
    /// </summary>
    /// <param name="dic"></param>
    /// <param name="dir"></param>
    private void collect_map(Dictionary<string, string> dic, string dir)
    {
        // Recursively maps XML file names (without extension) to paths under dir; the first path
        // found for a name wins and later ones with the same name are only logged as duplicates.
        if (Directory.Exists(dir))
        {
            string[] files = Directory.GetFiles(dir, "*.xml");
            foreach (string f in files)
            {
                if (!dic.ContainsKey(Path.GetFileNameWithoutExtension(f)))
                {
                    dic.Add(Path.GetFileNameWithoutExtension(f), f);
                }
                else
                {
                    Logger.battle.warning(string.Format("duplicate : {0}:{1}\n->{2}", Path.GetFileNameWithoutExtension(f), f, dic[Path.GetFileNameWithoutExtension(f)]));
                }
            }

            //サブディレクトリを処理する
            string[] dirs = Directory.GetDirectories(dir);
            foreach (string d in dirs)
            {
                // Depth-first: files of a directory are added before those of its subdirectories.
                collect_map(dic, d);
            }
        }
    }

    private void initStage()
    {
        // Same fallback rule as onLoad, so the bundle fetched here is the one that was loaded.
        string bundle_name = this.map_info.ResourceName + "-map";
        if (!MstData.LibraryAsset.contains(bundle_name))
            bundle_name = "qmap_001_01-map";
        // Builds the parsed map from the loaded bundle; every later init step reads map_data.
        this.map_data = new Calrivio.ResMap(RuntimeData.GetBundle(bundle_name));
        // Unloaded with false right after ResMap is built; nothing later in the scene reads the
        // bundle directly.
        RuntimeData.unloadBundle(bundle_name, false);
    }
    #endregion

    /// <summary>
    /// ゲーム開始時の変数の初期化をここで集中管理
    /// </summary>
    private void GameInit()
    {
        // Host status is settled first because several later Init calls receive isMasterClient;
        // game_init_end is still false, so no wait round starts.
        this.ChangeMasterClient(PhotonNetwork.isMasterClient);

        // Resets the static BGM state for this map and starts its normal track.
        Battle_BGM_Mnager.Init(this.mapInfo.BgmName);
        Battle_BGM_Mnager.BgmChange(Battle_BGM_Mnager.BgmKind.noraml);

        // Order matters: initCommon needs mapData from initMapData, initPlayerData needs
        // multi_deck from initDeck, and initParameterCheck needs the wave manager from initClass.
        this.initMapData();
        this.initCommon();
        this.initDeck();
        this.initEncount();
        total_level = 0;


        int index = 0;
        // Walks the local deck: every unit gets the local player ID and adds its level to
        // total_level; index also counts null slots so it matches the card slot.
        foreach (CharaParameter tcd in multi_deck[MultiPlayerNumber].Units)//味方ユニットデータの生成
        {
            if (tcd != null)
            {
                CardStructure card = new CardStructure();
                card.charaNumber = index;

                tcd.player_id = pot.UsrData.Status.PlayerID;
                card.spriteCard = RuntimeData.GetCardSprite(tcd.mstUnit.Id).Sprite;
                card.spriteBlank = RuntimeData.GetCardFrameSprite(tcd.mstUnit.Id).Sprite;

                this.total_level += tcd.level;
            }
            index++;
        }

        this.itemManager.Init(0);
        this.itemManager.onSelect = new ItemManager.SelectEvent(item_onSelect);
        // Dropped items go through onAddItem.
        this.controlDropObject.Init(this.MapCameraObject, onAddItem);
        this.battleWindowManager.Init(this.map_data);
        // The window manager checks and triggers skills through this scene so orb spending is
        // logged for the other players.
        this.battleWindowManager.skillCheckEvent = this.isSkillActiveCheck;
        this.battleWindowManager.onSkillActive = this.onSkillActive;
        this.battleWindowManager.onTowerDelete = this.SelfDeleteTower;
        // Player data must exist before the card screen and soul crystal are initialised, since
        // they take its cost and HP values.
        this.initPlayerData();

        this.initClass();
        this.initParameterCheck();

        //手札カードプレファブ作らすところ+追加したもの=1列でプレハブが生成
        this.mainCardScreen.Init(multi_deck[multi_player_number].Units, player_Parameter.cost, player_Parameter.maxCost,
            commando_log_manager, isMasterClient, true, multi_player_number);
        // Card screen events come back here; selection starts a hold, escape removes a tower,
        // skill and blink act on the tower with that serial.
        this.mainCardScreen.onHold += this.controlCardScreen_onHold;
        this.mainCardScreen.onCardSelect += this.controlCardScreen_onSelect;
        this.mainCardScreen.onEscape += this.controlCardScreen_onEscape;
        this.mainCardScreen.onSkill += this.controlCardScreen_onSkill;
        this.mainCardScreen.onSkillCheck += this.controlCardScreen_onSkillCheck;
        this.mainCardScreen.onBlink += this.controlCardScreen_onBlink;
        // The order display gets every deck so it can show all players.
        this.mainOtherPlayerOrder.Init(this.multi_deck, this.multi_player_number);
        this.gameStatusPane.MultiInit(this, this.multi_player_number);
        this.gameStatusPane.MultiCommentPosSet(this.mainOtherPlayerOrder.TurnPlayerOrderObjectGet());

        //コスト初期化
        this.mainOtherCost.Init(player_Parameter.cost, player_Parameter.maxCost);
        //ホールド初期化
        this.mainHold.Init();

        // A released hold returns here to be resolved.
        this.mainHold.onRelease += this.controlHoldChara_onDrop;
        this.mainHold.controlHoldChara.onCardRelease += this.mainCardScreen.contorlCard.ReleaseFunc;

        // Battle init comes after player data because the soul crystal starts from
        // player_Parameter.hp.
        this.initBattle();

        this.skillOrbManager.Init();
        // The window manager's orb display follows the skill orb manager.
        this.skillOrbManager.onDpOrbCheck = this.battleWindowManager.onDpOrbUpdate;
        this.otherOrbManager.Init();
        //ゲームのボタン背景と文字列プレハブ生成
        this.gamePlayTime.Init();
        this.initGameSpeedManager();
        this.initGameButton();
        this.initDebugButton();

        // Buttons stay disabled during the intro; entering Main turns them on.
        this.ButtonCollision(false);

        this.initMapTex();
        this.initFastForawading();
        // Reset switches to StartShow, so from the next frame onUpdate runs GameStart instead of
        // repeating initialisation.
        this.Reset();
        this.initGameScreenSize();
        // The sortie mark manager needs the camera script, so it is set up after
        // initGameScreenSize has fetched it.
        this.sortieMarkManager.Init(this.map_data, this.mapCameraScript);
        this.nextWaveEnemyObject.Init(this.enemyWaveManager.getWaveMax());
        // Overrides the default of 5 for multiplayer.
        this.sortie_max = 99;
        gameStatusPane.SetSorite(sortie_max);

        // All three achievement flags start as attainable and are only lowered during play.
        achievementFlag[(int)MainUpdate.AchievementFlag.notDeath] = 1;
        achievementFlag[(int)MainUpdate.AchievementFlag.mapClear] = 1;
        achievementFlag[(int)MainUpdate.AchievementFlag.allCrushing] = 1;
        this.mainHold.CharaScale = this.mapCameraScript.holdCharaScale(ui_root.instance.controlCamera);
        // Initial enemies are placed after the battle components are ready.
        this.InitialEnemyPut();

        // Needs existencePlayerManager filled by initDeck to count players and show the first
        // turn.
        this.initGameMulti();

        this.game_buttons.CommentHide();

        // From here on, a host change shows a telop and triggers a wait round.
        this.game_init_end = true;
    }

    /// <summary>
    /// リセットしたいときはここを呼ぶ
    /// </summary>
    private void Reset()
    {
        //BGMを変える
        Battle_BGM_Mnager.BgmChange(Battle_BGM_Mnager.BgmKind.noraml);
        // Used for both first start and continue: music back to normal, no boss, next-enemy panel
        // visible, spawn machine restarted.
        this.fildBoss = false;
        nextEnemyShow.UnitShow = true;
        this.enemyCreatePhase = EnemyCreatePhase.Init;
        // Entering StartShow resets the intro sub-phase to sync.
        this.GamePhase = PhaseKind.StartShow;
    }

    /// <summary>
    /// ボスが出現しているかどうか確認
    /// </summary>
    private bool fildBoss = false;

    /// <summary>
    /// マップデータを初期化
    /// </summary>
    private void initMapData()
    {
        // mapData is static, so a fresh instance replaces whatever a previous battle left.
        mapData = new MapDataStructure();
        mapData.init(this.map_data);
        // The battle component's effect factory is passed in so the map can create battle effects.
        this.mainMap.Init(this.map_data, this.mainBattleChara.BattleEffectCreate);//タワー設置オブジェクトの生成
        // Map interaction events (select, move, drop in focus, drop outside, drop on hand) come
        // back to the controlMap_ handlers here.
        this.mainMap.onMapSelect += this.controlMap_onMapSelect;//カードを置ける場合の処理
        this.mainMap.onMapMove += this.controlMap_onMapMove;
        this.mainMap.onMapFocusRelease += this.controlMap_onFocusMapRelease;
        this.mainMap.onMapOutofRelease += this.controlMap_onOutofMapRelease;
        this.mainMap.onMapHandDrop += this.controlMap_onHandDrop;
    }
    //ゲームオブジェクトの初期位置設定
    private void initCommon()
    {
        Vector2 GameViewHeightBasePoint;
        //ゲーム画面の高さ*0.5fが下辺を示している
        GameViewHeightBasePoint.x = 0f;
        // The y value 9 is the base height handed to CommonFunction together with the map size.
        GameViewHeightBasePoint.y = 9f;
        // Registers the screen layers and map camera used by GameObjectCommon helpers throughout
        // the scene.
        GameObjectCommon.Init(gameScreenObject, statusScreenObject, allScreenObject,null, MapCameraObject);
        CommonFunction.Init(mapData.width, mapData.height, GameViewHeightBasePoint);
    }

    /// <summary>
    /// 多重味方データ初期化
    /// </summary>
    private void initDeck()
    {
        // One deck per GameMultiPlayerInfo slot. Example: slots [A, null, B] with A and B in the
        // Photon player list give decks [A's, empty, B's], slots 0 and 2 marked present, and turn
        // player 0.
        this.multi_deck = new List<MultiBattleDeck>();
        int first_number = -1;
        int p_number = 0;

        // Null entries are filtered out before searching by name.
        var cs = PhotonNetwork.playerList.Where(p => p != null);
        //プレイヤーデータリストを全取得
        foreach (UsrMultiPlayerInfo player in UsrData.GameMultiPlayerInfo)
        {
            List<CharaParameter> buf_deck = new List<CharaParameter>();
            int unit_number = 0;
            if (player != null)
            {
                //マルチデッキを生成
                PhotonPlayer photon_player = cs.FirstOrDefault(p => p.name == player.PlayerID.ToString());
                if (photon_player != null)
                {
                    foreach (UsrUnitData unit in player.Party.Units)
                    {
                        if (unit != null)
                        {
                            CharaParameter chp = new CharaParameter();
                            chp = new CharaParameter(unit);
                            chp.towerExclusivePara = new TowerExclusiveParameter();
                            // unit_number and player_number let a received command find this exact
                            // unit again through getMultiCharaData.
                            chp.unit_number = unit_number;
                            chp.player_number = p_number;
                            buf_deck.Add(chp);
                        }
                        else
                        {
                            // Empty card slots stay as null so later unit indices keep their slot
                            // positions.
                            buf_deck.Add(null);
                        }
                        unit_number++;
                    }
                    existencePlayerManager.SetData(p_number, player.PlayerID, true);
                    // The first present slot takes the first turn; if none is present the turn
                    // number stays -1.
                    if (first_number == -1) first_number = p_number;
                }
            }
            multi_deck.Add(new MultiBattleDeck(buf_deck));
            p_number++;
        }

        this.turn_player_number = first_number;

        foreach (MultiBattleDeck deck in multi_deck)
        {
            if (deck == null) continue;
            // Each deck runs its own InitLeader.
            deck.InitLeader();
        }
    }

    /// <summary>
    /// 敵エンカウントの初期化
    /// </summary>
    private void initEncount()
    {
        // One parameter per map encounter, built at the encounter's minimum level.
        enemyCharaParameter = new List<CharaParameter>();

        foreach (pot.MstMapEncountData data in this.map_info.Encount)
        {
            CharaParameter chp = new CharaParameter();
            chp = new CharaParameter(pot.MstData.GetUnit(data.MstID), data.Min);
            // Movement type comes from the doll-type table by attack type, speed from the unit
            // record.
            chp.moveType = pot.MstData.LibraryDollTypeData.Get(chp.dollAttackType).MoveType;
            chp.moveSpeed = pot.MstData.GetUnit(data.MstID).MoveSpeedValue;
            this.enemyCharaParameter.Add(chp);
        }
    }

    /// <summary>
    /// プレイヤーデータの初期化
    /// </summary>
    private void initPlayerData()
    {
        this.player_Parameter = new PlayerParameter();
        this.player_Parameter.hp = this.map_info.SoulCrystalHp;
        this.player_Parameter.maxHp = this.player_Parameter.hp;
        //プレイヤーレベルは首長情報の内レベルを持たせる。
        this.player_Parameter.level = pot.UsrData.Status.Rank;

        // Maximum cost of 100000.
        this.player_Parameter.maxCost = 100000;
        // Cost starts at the map's start cost.
        this.player_Parameter.cost = this.map_info.StartCost;
        this.player_Parameter.getMoney = 0;
        this.player_Parameter.getSoul = 0;


        this.experience = new ExperiencePoint();
        // Experience is tracked per slot of the local deck; GameClearAcquire reads it back by the
        // same index.
        this.experience.Init(multi_deck[MultiPlayerNumber].Units);
    }

    /// <summary>
    /// 使用するクラスの初期化
    /// </summary>
    private void initClass()
    {
        // The wave manager gets the map record and the enemy start positions from mapData; the
        // next-enemy panel is fed by its callback.
        this.enemyWaveManager = new WaveManager(map_info);
        this.enemyWaveManager.Init(this.map_data, mapData.enemyStartPos.ToArray());
        this.enemyWaveManager.onSetNextShowEnemy = this.nextEnemyShow.setNextEnemyData;
        this.gameStatusPane.Init(this.enemyWaveManager, onAddItem,commando_log_manager);

        // Each collected soul calls onSoulGetEvent.
        this.dropAnimeMain.Init(this.onSoulGetEvent);
    }

    private void initBattle()
    {
        // Converts the crystal's tile location into a world position through the map attributes.
        Vector2 pos = this.map_data.Attribute.convertLocation(this.map_data.CrystalLocation.x, this.map_data.CrystalLocation.y);
        this.soulCrystal.Init(pos, this.player_Parameter.hp, this.player_Parameter.maxHp, this.map_info.SoulCrystalDefence);

        // All battle events are subscribed before mainBattleChara.Init.
        this.mainBattleChara.onTowerCharaDelete += this.controlTowerChara_onDelete;
        this.mainBattleChara.onEnemyCharaDelete += this.controlEnemyChara_onDelete;
        this.mainBattleChara.onDropEvent += this.controlEnemyChara_onDropChk;
        this.mainBattleChara.onTowerSelect += this.controlTowerChara_onSelect;
        this.mainBattleChara.onTowerTaped += this.controlTowerChara_onTaped;
        this.mainBattleChara.onSkill_CharaCutin += this.onSkill_CharaCutin;
        this.mainBattleChara.onAchievementCheck += this.incapableAchievement;
        this.mainBattleChara.onEnemyKillAdd += this.enemyKillAdd;
        this.mainBattleChara.onOrbCreate += this.onOrbCreate;
        this.mainBattleChara.onGetCost += this.onCostValue;
        this.mainBattleChara.onGetOrb += this.onOrbValue;
        this.mainBattleChara.onSkillCostGet += this.onSkillCostGet;
        this.mainBattleChara.onCreateEnemy += this.Debug_CreateEnemyTest;
        this.mainBattleChara.onPsychicsAttack += this.Psychics_UnitPosChange;
        this.mainBattleChara.onTeleportMove += this.ProjectileCancel;
        this.mainBattleChara.onHariteAttack += this.HariteAttack_UnitEvacuation;

        // The battle component gets the host flag too, so it knows whether to run host-side combat
        // logic.
        this.mainBattleChara.Init(mapData, this.enemyWaveManager, this.soulCrystal, this.resMapData, this.control_sound, this.commando_log_manager, this.isMasterClient, true);
    }

    /// <summary>
    /// ゲームスピードマネージャーの初期化
    /// </summary>
    private void initGameSpeedManager()
    {
        this.gameSpeedManager.Init();
    }

    /// <summary>
    /// カード確認、早送りボタンの初期化
    /// </summary>
    private void initGameButton()
    {
        // The hand-card button callback is UnitCreateHandCard.
        game_buttons.Init(UnitCreateHandCard);
        this.game_buttons.fastForwarding.onTapedEvent = this.fastForwarding_onGameButton;
        this.game_buttons.pause.onTapedEvent = this.pause_onGameButton;
        // Pass and comment handlers are set only when the pass button exists; pass ends the turn
        // through TurnEndLogAppend.
        if (game_buttons.pass != null)
        {
            this.game_buttons.pass.onTapedEvent = (c, a, b) => { TurnEndLogAppend(); };
            this.game_buttons.comment.onTapedEvent = (c, a, b) => { gameStatusPane.MultiCommentListSet(!gameStatusPane.CommentListActive); };
        }
    }

    /// <summary>
    /// デバッグボタン、スライダーの初期化
    /// </summary>
    private void initDebugButton()
    {
        this.debugButton.Init();
    }

    /// <summary>
    /// マップの背景用テクスレンダーと最前線防衛ラインマークテクスレンダーの初期化
    /// </summary>
    private void initMapTex()
    {
        // The first layer's location is divided by 64 and shifted by half a unit. Example: a
        // location of (640, 320) becomes (10, 5) and the background is placed at (9.5, 5.5, 0).
        Vector3 loc = (Vector3)(this.map_data.Layers[0].Location / 64f);
        this.map_background = UnityEngine.Object.Instantiate(this.map_data.MapObject, new Vector3(loc.x - 0.5f, loc.y + 0.5f, 0f), Quaternion.identity) as GameObject;

        this.map_background.SetActive(true);
        // Parented to the game screen layer so it scrolls with the map camera.
        GameObjectCommon.GameScreenParent(this.map_background);
        this.map_background.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 早送りのタッチ検知のための 初期化
    /// </summary>
    private void initFastForawading()
    {
        this.fastForawadingMesureTime = new MeasureTimeStructure();
        // Threshold 1.2 * 1000 = 1200, checked by ForwardRealtimeChk in FastForawadingLongPushChk.
        this.fastForawadingMesureTime.chkTime = 1.2f * 1000f;
        this.fastForawadingTouth = false;
    }

    /// <summary>
    /// マップサイズをアスペクト比にあたったマップカメラを入れる
    /// </summary>
    private void initGameScreenSize()
    {
        this.mapCameraScript = MapCameraObject.GetComponent<MapCamera>();
        // Sizes the map camera from the map attributes for the current aspect ratio.
        this.mapCameraScript.InitCameraSize(this.map_data.Attribute, this.MapCameraObject, false);
    }
    #region ゲームメイン
    /// <summary>
    /// 味方ステータスオートスキルなど
    /// </summary>
    private void initParameterCheck()
    {
        // Only the first unit of each deck applies its auto skill; decks whose first slot is empty
        // are skipped.
        foreach (MultiBattleDeck deck in this.multi_deck)
        {
            if (deck == null || deck.Units.Count == 0 || deck.Units[0] == null) continue;
            AutoSkillParameter(deck.Units[0]);
        }
    }

    /// <summary>
    /// オートスキルの効果を味方・敵コレクションに足し合わせていく
    /// </summary>
    /// <param name="chara"></param>
    private void AutoSkillParameter(CharaParameter chara)
    {
        // Disability skills act on every enemy parameter in the wave manager, Support skills on
        // every unit of every deck (only same-attribute units when the target is Self_One), and
        // Attack, Defense and Recovery have no effect here.
        MstSkillData data = chara.mstUnit.AutoSkillData;
        if (data == null)
            return;
        switch (data.Type)
        {
            case SkillType.Attack:
            case SkillType.Defense:
            case SkillType.Recovery:
                break;
            case SkillType.Disability:
                foreach (CharaParameter vchara in this.enemyWaveManager.EnemyCharaParameters)
                {
                    if (vchara == null)
                        continue;
                    {
                        CharaParameter ccp = vchara;
                        // ccp holds the same reference as the list entry, so field changes made by
                        // the calculation reach the stored parameter.
                        BattleStatusEffectManager.AutoSkillEffectCalculate(data, ref ccp);//ここでスキルの影響計算を入れる
                    }
                }
                break;
            case SkillType.Support:
                foreach (MultiBattleDeck deck in this.multi_deck)
                {
                    if (deck == null)
                        continue;
                    foreach (CharaParameter vchara in deck.Units)
                    {
                        if (vchara == null)
                            continue;
                        {
                            // Self_One limits the support bonus to units sharing the skill owner's
                            // attribute.
                            if (data.AttributeTarget == SkillAttributeTarget.Self_One)
                            {
                                if (chara.attribute != vchara.attribute)
                                    continue;
                            }
                            CharaParameter ccp = vchara;
                            BattleStatusEffectManager.AutoSkillEffectCalculate(data, ref ccp);//ここでスキルの影響計算を入れる
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// パネル初期描画後存在する敵を設置する
    /// </summary>
    private void InitialEnemyPut()
    {
        // Places enemies that exist from the start; null entries and entries with no parameters or
        // HP of 0 or below are skipped.
        if (this.enemyWaveManager.InitEnemyData != null)
        {
            foreach (var data in this.enemyWaveManager.InitEnemyData)
            {
                if (data == null) continue;
                if (data.charaParam == null || data.charaParam.Hp <= 0) continue;
                this.mainBattleChara.controlEnemyChara.Add(this.map_data, data.sortiePos, data.charaParam);
            }
        }
    }

    /// <summary>
    /// マルチ初期化
    /// </summary>
    private void initGameMulti()
    {
        //生存人数取得
        this.max_player = existencePlayerManager.ExistencePlayerCount;
        //ターンチェンジ
        this.TurnChangeShow();//ターン表示
    }

    /// <summary>
    /// メインゲーム開始時
    /// </summary>
    private void GameMian()
    {
        //数値の範囲などを調整して表示させる　所持ソウルストーン数、次のウェーブまでのタイマーなどを表示させる
        this.NumShows();
        //プレイヤーオブジェクトゲームオーバーチェック(ソウルストーンの値チェックとプレイヤーの残機数と比較)
        this.GameOverChk();
        //クリアー条件チェック
        this.GameClearChk();
        ////ドロップ物更新
        dropAnimeMain.doUpdate();
        //コマンドログの更新
        if (commando_log_manager != null) commando_log_manager.doUpdate();
        //敵の生成
        if (this.isCreateEnemyFunc)
        {
            // Runs on every client, but only the host advances most spawn states; clients mostly
            // wait for commands to move the machine.
            this.EnemyCreateMain();
        }

        //ゲームとのパネル表示処理
        if (this.isStatusPaneShow)
        {
            // The turn timer is counted only by the host; on expiry it is held and a turn end is
            // forced for whoever holds the turn.
            this.gameStatusPane.doUpdate();
            if (isMasterClient)
            {
                this.gameStatusPane.TurnTimerdoUpdate();
                if (this.gameStatusPane.TurnTimerEnd)
                {
                    this.gameStatusPane.TurnTimerWait();
                    TimeOver_TurnEndLogAppend();
                }
            }
        }

        //制限時間表示処理
        if (this.isPlayTimeFunc)
        {
            this.gamePlayTime.doUpdate();
        }

        // Handles the fast-forward long press.
        this.MainTouchChk();//シングルとほぼ同じ
        this.gameStatusPane.AcquireTelopManager.doUpdate();
        this.BgmCheck();
        this.control_sound.BgmVolCheck();


        // Touch singleton used for the release and debug checks below.
        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;//入力したタッチの情報を代入
        this.controlDropObject.doUpdate();
        this.soulCrystal.doUpdate();
        this.battleWindowManager.doUpdate();

        if (this.isMapCharaFunc)
        {
            // Battle characters update only while isMapCharaFunc is set.
            this.mainBattleChara.doUpdate();
        }

        this.mainHold.controlHoldChara.doUpdate();
        if (this.isCostUp)
        {
            // Both the local cost and the other players' cost displays grow only while isCostUp is
            // set.
            this.mainCardScreen.contorlCost.doUpdate();
            this.mainOtherCost.doUpdate();
        }
        this.skillOrbManager.doUpdate();
        // Cleanup follows each orb manager's update in the same frame.
        this.skillOrbManager.doCleanup();

        this.otherOrbManager.doUpdate();
        this.otherOrbManager.doCleanup();
        

        if (this.dropNumManager != null)
        {
            // Shows the drop counts from the game settings' drop list.
            dropNumManager.doUpdate(UsrData.GameSettings.DropItems.Data);
        }

        this.mainCardScreen.doUpdate();
        // Passes true once the towers on the field reach sortie_max, so the card screen can block
        // further placement.
        mainCardScreen.SortieMaxCheck(sortie_max <= mainBattleChara.TowerExistenceCount());
        mainCardScreen.contorlCard.Card_doUpdate();
        if (this.isTurnPlayer)
        {
            // Card input is read only by the turn player; other clients still animate their cards
            // above.
            mainCardScreen.contorlCard.Input_doUpdate();
        }

        this.itemManager.doUpdate();
        this.mainMap.contorlMap.doUpdate();

        //タッチが外れた判定
        if (touch.isReleased(0))
        {
            // A finger release resolves any held card, item or tower.
            this.PhaseMainTouchRelease();
        }

        //持っているキャラデータがある時のみ処理をする
        if (this.mainHold.controlHoldChara != null && this.mainHold.controlHoldChara.HoldCharaCount > 0)
        {
            // Both frame updates need a held object, hence the repeated HoldCharaCount check.
            this.mainMap.contorlMap.FramePutUpdate(this.mainHold.controlHoldChara.NowHoldChara);
        }
        //キャラを持っているときのフレームの状態を毎回判定している 持っているキャラごとのサイズを入れる所
        if (this.mainHold.controlHoldChara != null && this.mainHold.controlHoldChara.HoldCharaCount > 0)
        {
            this.mainMap.contorlMap.CharaPutPosUpdate(this.mainHold.controlHoldChara.NowHoldChara);
        }
        //カメラスクリプトの大きさによってカメラ位置調整
        if (this.mapCameraScript != null)
        {
            this.mapCameraScript.ScrollUpdate();
        }
        //キャラの取得を可能にする
        if (this.isCharaMoved)
        {
            // Pressing and dragging a tower turns it into a held object here.
            this.CharaTouch();
        }


        //以下**********************---------------デバック用------------************************
        if (touch.isTaped(4))
        {
            // Debug shortcut: touch index 4 tapped.
            soulCrystal.DebugHp(5555);
        }
    }
    /// <summary>
    /// ゲームメインで数値を更新したいときに処理を追加したいときはここに書く
    /// </summary>
    private void NumShows()
    {
        // Host and clients fill the wave countdown differently: the host from the wave manager's
        // elapsed time, clients through ClientTimePointUpdate.
        treasureNum.ValueChange(player_Parameter.getSoul);

        DropItemShow();
        PlayerHp.ValueChange(this.soulCrystal.Hp);
        if (this.isMasterClient)
        {
            this.nextWaveEnemyObject.TimePointUpdate(this.enemyWaveManager.getElapsedTime());
        }
        else {
            this.nextWaveEnemyObject.ClientTimePointUpdate();
        }
        // Shows the towers still placeable, for example 99 - 3 = 96 with three towers on the
        // field.
        gameStatusPane.SetSorite(sortie_max - mainBattleChara.TowerExistenceCount());
    }

    private void UnitCreateHandCard()
    {
        // Powers up units through the card control.
        mainCardScreen.contorlCard.UnitPowerUp();
    }

    /// <summary>
    /// ドロップアイテムの表示関連
    /// 一度手に入れたものは破棄されない
    /// </summary>
    private void DropItemShow()
    {
        // Fixed mapping of chest counters to icon slots 0 to 3; slot 4 is fed 0.
        dropItem_id0.ValCheck(this.player_Parameter.getTreasure.woodChest);
        dropItem_id1.ValCheck(this.player_Parameter.getTreasure.bronzeChest);
        dropItem_id2.ValCheck(this.player_Parameter.getTreasure.silverChest);
        dropItem_id3.ValCheck(this.player_Parameter.getTreasure.goldChest);
        dropItem_id4.ValCheck(0);
    }

    /// <summary>
    /// ゲームオーバーチェック
    /// 味方全滅 or 魂の結晶ダウン時にオバーフェイズへ
    /// </summary>
    private void GameOverChk()
    {
        // Losing every card ends the game and tells the other players this one has left.
        if (this.mainCardScreen.isExterminated)
        {
            this.GamePhase = PhaseKind.GameOver;
            SecessionaLogAppend();
            return;
        }
        // A destroyed soul crystal also ends the game; the nested check assigns the same phase,
        // which the setter ignores.
        if (this.soulCrystal.Hp <= 0)
        {
            this.GamePhase = PhaseKind.GameOver;
            if (soulCrystal.animePhase == ControlSoulCrystal.AnimePhase.exit)
            {
                this.GamePhase = PhaseKind.GameOver;
            }
        }
    }

    /// <summary>
    /// クリアチェック
    /// フェイズ切り替え(クリアフェイズ)
    /// </summary>
    private void GameClearChk()
    {
        // Game over wins over clear when both become true in the same frame.
        if (this.GamePhase == PhaseKind.GameOver)
        {
            return;
        }

        // Clear needs all four: no waves left, every soul pickup finished, and the battle
        // component reporting clear.
        if (this.enemyWaveManager.isWaveSurplus())
        {
            return;
        }

        if (!this.dropAnimeMain.GameClearCheck())
        {
            return;
        }

        if (!this.mainBattleChara.GameClearCheck())
        {
            return;
        }

        this.GamePhase = PhaseKind.GameClear;
    }


    /// <summary>
    /// 敵の生成処理を行う
    /// EnemyCreatePhase列挙内の敵出現矢印アニメーションの処理を行う
    /// </summary>
    public void EnemyCreateMain()
    {
        // Host only: sends one next-sortie arrow per wave when the wave shows marks.
        if (enemyWaveManager.multi_NowWave != null && enemyWaveManager.multi_NowWave.SortieMarkShow && !sortie_arrow_show && isMasterClient)
        {
            // Nothing is announced while a boss entrance is pending.
            if (enemyWaveManager.multi_CreateWaveTimer > 0.3 && enemyCreatePhase != EnemyCreatePhase.BossStandBy)//ボス戦前は何もしない
            {
                // Fires while the creation timer is between 0.3 and 3: at 2.5 the arrow is sent,
                // at 3.5 not yet, at 0.2 no longer.
                if (enemyWaveManager.multi_CreateWaveTimer < 3 && enemyWaveManager.multi_CreateWaveTimer > 0.3 && enemyWaveManager.multi_NowWave != null)
                {
                    sortie_arrow_show = true;
                    // Sends the sortie point; every client adds the mark when the command arrives.
                    commando_log_manager.NextSortieArrowLogAppend(new Vector2(enemyWaveManager.multi_NowSortiePoint.x, (float)enemyWaveManager.multi_NowSortiePoint.y));
                }
            }
        }

        // The marks animate every frame whatever the spawn state.
        sortieMarkManager.doUpdate();


        switch (this.enemyCreatePhase)
        {
            // Entered after a wait round: if the wave manager has no enemy for the current serial,
            // spawning is finished, otherwise the host goes back to StandBy.
            case EnemyCreatePhase.Comeback://次に出現する敵データを呼ぶ
                EnemyWaveManager.CcommunicateComeback();
                {
                    WaveManager.EnemyCreateParameter enemy_Data = enemyWaveManager.getEnemyCreateParamter(EnemyWaveManager.CreateSerial);
                    if (enemy_Data == null)
                    {
                        this.enemyCreatePhase = EnemyCreatePhase.End;
                    }
                    else
                    {
                        this.enemyCreatePhase = EnemyCreatePhase.StandBy;
                    }
                }
                break;
            case EnemyCreatePhase.Init://次に出現する敵データを呼ぶ
                {
                    // -1 asks for the first sortie serial; its announcement and countdown go out
                    // before any enemy spawns.
                    int id = EnemyWaveManager.getNextSortieEnemySerialId(-1);
                    WaveManager.EnemyCreateParameter enemy_Data = enemyWaveManager.getEnemyCreateParamter(id);
                    commando_log_manager.NextEnemyLogAppend(id);
                    this.nextWaveEnemyObject.CountReset(enemyWaveManager.SerialCreateWaveTimer(id));
                    // A boss first logs its entrance effect; that command moves every client to
                    // BossEffect.
                    if (enemy_Data != null && enemy_Data.Boss)
                    {
                        commando_log_manager.EnemyBossEffectLogAppend();
                    }
                    else
                    {
                        // Other enemies: the host waits in StandBy for the spawn timing, clients
                        // wait for commands.
                        if (isMasterClient)
                        {
                            this.enemyCreatePhase = EnemyCreatePhase.StandBy;
                        }
                        else
                        {
                            this.enemyCreatePhase = EnemyCreatePhase.Wait;
                        }
                    }
                }
                break;
            case EnemyCreatePhase.StandBy:
                if (!isMasterClient) break;
                // When the wave manager signals the spawn moment, the host announces the move and
                // waits until the command brings every client to Effect.
                if (EnemyWaveManager.MultiBattleMain())
                {
                    commando_log_manager.NextEnemyMoveLogAppend(EnemyWaveManager.CreateSerial);
                    { this.enemyCreatePhase = EnemyCreatePhase.Wait; }
                }
                break;
            case EnemyCreatePhase.BossStandBy:
                if (!isMasterClient) break;
                // Waits while the battle component still reports isBossCreateCheck before starting
                // the boss entrance.
                if (mainBattleChara.controlEnemyChara.isBossCreateCheck)
                {
                    break;
                }
                // Both branches below go to Wait; the boss effect command moves everyone to
                // BossEffect.
                commando_log_manager.EnemyBossEffectLogAppend();
                if (isMasterClient)
                {
                    this.enemyCreatePhase = EnemyCreatePhase.Wait;
                }
                else
                {
                    this.enemyCreatePhase = EnemyCreatePhase.Wait;
                }
                break;
            case EnemyCreatePhase.BossEffect:
                if (this.boss_anime != null)
                {
                    // After the boss animation ends the host announces the next enemy and returns
                    // to StandBy; clients wait. The animation is destroyed either way.
                    if (this.boss_anime.isEnd == true)
                    {
                        if (isMasterClient)
                        {
                            commando_log_manager.NextEnemyLogAppend(EnemyWaveManager.CreateSerial);
                            enemyCreatePhase = EnemyCreatePhase.StandBy;
                        }
                        else
                        {
                            this.enemyCreatePhase = EnemyCreatePhase.Wait;
                        }
                        this.boss_anime.destroy();
                        this.boss_anime = null;
                    }
                }
                break;
            case EnemyCreatePhase.Effect:
                // Once the next-enemy panel finishes, the host moves to Create and clients wait
                // for the create command.
                if (this.nextEnemyShow.isEnd == true)
                {
                    nextEnemyShow.SoriteEnd();
                    this.nextEnemyShow.UnitShow = false;
                    if (isMasterClient)
                    {
                        this.enemyCreatePhase = EnemyCreatePhase.Create;
                    }
                    else
                    {
                        this.enemyCreatePhase = EnemyCreatePhase.Wait;
                    }
                }
                break;
            case EnemyCreatePhase.Create:
                // The wave-create command spawns the enemy on every client and sets the next state
                // there.
                commando_log_manager.EnemyWaveManagerCreate(EnemyWaveManager.CreateSerial);
                this.enemyCreatePhase = EnemyCreatePhase.Wait;
                break;
            // Terminal state: no more enemies are spawned.
            case EnemyCreatePhase.End:
                {

                }
                break;
            // Idle until a received command changes the state.
            case EnemyCreatePhase.Wait: { } break;
            // Unknown states pause the editor.
            default:
                {
                    Logger.battle.log("敵の生成処理でエラー");
                    Debug.Break();
                }
                break;
        }
    }

    /// <summary>
    /// ゲーム開始時に通る
    /// コンテニューした時もここを通る
    /// </summary>
    private void GameStart()
    {
        Debug.Log("GameStart:" + quest_start_sbu_phase);
        switch (quest_start_sbu_phase)
        {
            // A sub-phase left at _none is treated as sync on the next frame.
            case QuestStartSbuPhase._none:
                quest_start_sbu_phase = QuestStartSbuPhase.sync;
                break;
            case QuestStartSbuPhase.sync:
                // Publishes readiness as a player property so the host can see it.
                PhotonService.ChangePlayerCustomProperties(PropertyNameBattleReady, true);
                quest_start_sbu_phase = QuestStartSbuPhase.ready;
                break;
            case QuestStartSbuPhase.ready:
                // Only the current Photon host checks readiness; clients stay in ready until the
                // RPC moves them to init.
                if (PhotonNetwork.isMasterClient)
                {
                    bool clear = true;
                    foreach(var player in PhotonService.Instance.PhotonPlayers)
                    {
                        var has = player.customProperties;
                        if (player == null) continue;
                        // A missing or false property means the player has not reported yet; the
                        // check stops at the first such player and retries next frame.
                        if (has.ContainsKey(PropertyNameBattleReady))
                        {
                            if ((bool)has[PropertyNameBattleReady])
                            {
                                //すでに送信済み
                            }
                            else
                            {
                                clear = false;
                                break;
                                //送ってくる直前の可能性
                            }
                        }
                        else
                        {
                            clear = false;
                            break;
                            //送ってくる直前の可能性
                        }
                    }

                    if (clear)
                    {
                        Debug.Log("全員準備完了");
                        // Sent on each frame while all players are ready, until the RPC handler
                        // moves this client's sub-phase to init.
                        PhotonService.Instance.SendRPC("QuestStartSbuPhase", "Init");
                    }
                }
                break;
            case QuestStartSbuPhase.init:

                //カメラ演出開始
                mapCameraScript.SurroundingsStart();
                //魂のマークアニメ
                soulCrystal.MarkAnimePlay();

                // Any leftover animation from an earlier start is destroyed before a new one is
                // created.
                if (quest_start != null)
                {
                    UnityEngine.Object.Destroy(quest_start.gameObject);
                    quest_start = null;
                }
                // First start uses the quest start prefab; after a continue the retry prefab opens
                // with the open_in status.
                if (gameStartFlag)
                {
                    quest_start = QuestStartAnime.show(questStartObject);
                }
                else
                {
                    quest_start = QuestStartAnime.show(questRetryObject, QuestStartAnime.eStatus.open_in);
                }
                quest_start.transform.parent = this.transform;
                // The animation runs in the show sub-phase.
                quest_start_sbu_phase = QuestStartSbuPhase.show;

                break;
            case QuestStartSbuPhase.show://一周したらクエストスタートシーン終了
                //カメラ演出を更新
                if (gameStartFlag)
                {
                    // The camera sweep runs only on the first start.
                    mapCameraScript.SurroundingsUpdate();
                }
                //モードによって演出変える
                if (quest_start == null)
                {
                    // If the animation object has vanished it is recreated with the same rule as
                    // in init.
                    if (gameStartFlag)
                    {
                        quest_start = QuestStartAnime.show(questStartObject);
                    }
                    else
                    {
                        quest_start = QuestStartAnime.show(questRetryObject, QuestStartAnime.eStatus.open_in);
                    }
                }
                else if (quest_start.isEnd)
                {
                    // From now on every restart counts as a retry.
                    gameStartFlag = false;
                    quest_start_sbu_phase = QuestStartSbuPhase.end;
                    //魂のマークアニメを戻す
                    soulCrystal.MarkAnimeClose();

                    game_buttons.CommentShow();
                    // Entering Main enables buttons and resumes animations.
                    GamePhase = PhaseKind.Main;//メインフェイズを呼ぶ
                }
                break;
            case QuestStartSbuPhase.end: //ゲーム開始シーケンス終了
                break;
        }
    }

    /// <summary>
    /// スキルカットインフェイズ
    /// </summary>
    eCutinPhase CutinPhase
    {
        // Each assignment resets background_timer, so fade_in and fade_out both start from zero.
        set
        {
            cutin_pahse = value;
            background_timer = 0f;//フェードイン初期化 各アニメーションの移動時間

            switch (value)
            {
                // Entering cutin_stay creates the cut-in for the unit that triggered it and drops
                // anything the player was holding, so no drag stays open behind the cut-in.
                case eCutinPhase.cutin_stay://カットイン表示

                    //カットインプレハブ生成
                    skill_cutin_prefab = SkillCutinPrefab.show(this.skillCutinObject, skillCutinNow_Chara.getBaseData().charaParameter.mstUnit);
                    GameObjectCommon.ObjectParent(this.gameObject, skill_cutin_prefab.gameObject);

                    if (mainHold.controlHoldChara.HoldCharaCount >= 1)
                    {
                        controlHoldChara_onDrop(mainHold.controlHoldChara.NowHoldChara);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 背景の色が暗転する処理
    /// </summary>
    private void BackgroundBlack()
    {
        GameObjectCommon.ChildSpriteColorUnifyChk(map_background, background_color);
    }

    /// <summary>
    /// カットインフェイズ
    /// </summary>
    private void GameCutin()
    {
        switch (cutin_pahse)
        {
            case eCutinPhase._none_:
            default: break;

            // Darkens linearly: factor = 1 - t / delay * black. With delay 0.5 and black 0.5, t =
            // 0.25 gives 0.75 and t = 0.5 gives 0.5; the state changes on the frame after t
            // reaches the delay.
            case eCutinPhase.fade_in://フェードイン

                //背景をフェードイン
                if (background_timer >= background_delay)
                {
                    CutinPhase = eCutinPhase.cutin_stay;
                }
                else
                {
                    //時間を加算して線形補間値とする
                    background_timer += Time.deltaTime;
                    // Clamped so the last step lands exactly on the target shade.
                    if (background_timer > background_delay) background_timer = background_delay;

                    //暗転の色合いを変更
                    if (background_black != 0f)
                        this.background_now_color = 1f - background_timer / background_delay * background_black; //0→background_black

                    background_color = new Color(this.background_now_color, this.background_now_color, this.background_now_color);
                    GameObjectCommon.ChildSpriteColorUnifyChk(map_background, background_color);
                }


                break;

            case eCutinPhase.cutin_stay:
                // Without a prefab the cut-in step is skipped and the sequence goes on to the
                // herald.
                if (skill_cutin_prefab == null)
                {
                    Logger.battle.log("cutinPrefab == null");
                    CutinPhase = eCutinPhase.herald_stay;
                }
                else
                {
                    // The prefab is destroyed as soon as it reports isEnd.
                    if (skill_cutin_prefab.isEnd == true)
                    {
                        skill_cutin_prefab.destroy();//スキルカットインプレハブ削除
                        skill_cutin_prefab = null;
                        CutinPhase = eCutinPhase.herald_stay;
                    }
                }

                break;
            case eCutinPhase.herald_stay:

                // Stays here until the unit's skill herald reports done.
                if (skillCutinNow_Chara.onSkillHerald())
                {
                    CutinPhase = eCutinPhase.skil_stay;
                }

                break;
            case eCutinPhase.skil_stay:

                // Passes through in a single frame.
                CutinPhase = eCutinPhase.fade_out;

                break;
            case eCutinPhase.fade_out:

                //背景をフェードアウトする
                if (background_timer >= background_delay)
                {
                    CutinPhase = eCutinPhase.end;
                }
                else
                {
                    //時間を加算して線形補間値とする
                    background_timer += Time.deltaTime;
                    // Restores linearly: factor = black + t / delay * black. With delay 0.5 and
                    // black 0.5, t = 0.25 gives 0.75 and t = 0.5 gives 1.0, back to full colour.
                    if (background_timer > background_delay) background_timer = background_delay;

                    //暗転の色合いを戻す
                    if (background_black != 0f)
                        this.background_now_color = background_black + background_timer / background_delay * background_black;

                    background_color = new Color(this.background_now_color, this.background_now_color, this.background_now_color);
                    GameObjectCommon.ChildSpriteColorUnifyChk(map_background, background_color);
                }

                break;
            case eCutinPhase.end:
                // Shows the skill name and explanation as telops before the skill starts.
                if (skillCutinNow_Chara != null)
                {
                    this.gameStatusPane.AcquireTelopManager.TelopAdd(skillCutinNow_Chara.SkillLogName);
                    this.gameStatusPane.AcquireTelopManager.TelopAdd(skillCutinNow_Chara.SkillLogExplain);
                }
                skillCutinNow_Chara.SkillAttackStart();//タワー、一騎当千発動開始
                // CutinEndFuntion runs right after SkillAttackStart.
                mainBattleChara.CutinEndFuntion();//スキル発動後１周期分のアニメーションを止める
                // Returning to Main restores the animations frozen on entry.
                GamePhase = PhaseKind.Main;//main phase.
                break;
        }
    }

    /// <summary>
    /// ドールスキル発動フェイズ
    /// </summary>
    private void GameDollSkill()
    {
    }

    /// <summary>
    /// メニューフェイズ
    /// </summary>
    private void GameMenu()
    {
    }

    /// <summary>
    /// ポーズフェイズ
    /// </summary>
    private void GamePause()
    {
        // The dialog is created on the first pause frame and polled afterwards.
        if (this.dlg == null)
        {
            this.dlg = CommonDialog.show(this.pauseObject);
        }
        else if (this.dlg.isEnd)
        {
            switch (this.dlg.result)
            {
                // "No" resumes play; "yes" leaves the battle. Any other result only closes the
                // dialog, so the next frame opens a new one while the phase is still Pause.
                case CommonDialog.eResult.no: //いいえ
                    this.GamePhase = PhaseKind.Main;
                    this.mainBattleChara.PauseEndFuntion();
                    break;
                case CommonDialog.eResult.yes: //指定画面に遷移
                    this.GamePhase = PhaseKind.Exit;
                    break;
                default:
                    break;
            }
            this.dlg.destroy();
            this.dlg = null;
            // The boss animation speed is restored whatever was answered.
            if (boss_anime != null) boss_anime.animator.speed = 1f;
        }
    }

    /// <summary>
    /// コンティニュー(石と入手したドロップ物喪失)
    /// もう一度挑戦、キャンセル
    /// </summary>
    private void GameOver()
    {
        // Soul pickups still in flight finish animating and counting before any game-over dialog
        // appears.
        if (dropAnimeMain.DropItem.Count > 0)
        {
            this.dropAnimeMain.doUpdate();
            this.NumShows();
            Logger.battle.log("ソウルの数値:" + this.player_Parameter.getSoul);
            Logger.battle.log("実際に表示されている数値:" + this.treasureNum.val);
            return;
        }

        // Unknown or _none sub-states leave the battle.
        switch (this.continue_sbu_phase)
        {
            case ContinueSbuPhase._none:
            default:
                GamePhase = PhaseKind.Exit;
                break;

            //完全なゲームオーバー
            case ContinueSbuPhase.gameover:

                // Plays the game-over sound and shows the dialog once; when it ends the scene
                // exits.
                if (this.continue_log == null)
                {
                    this.control_sound.SE_Sounds.SE_Play(RuntimeData.GetSE("06"));
                    this.continue_log = CommonDialog.show(this.gameoverObject);//ウィンドウの生成 + 文字も出さないといけないので使いまわせない
                    this.continue_log.transform.parent = this.transform;
                    gameStatusPane.MultiCommentListSet(false);

                }
                else if (this.continue_log.isEnd == true)
                {
                    GamePhase = PhaseKind.Exit;
                    this.continue_log.destroy();
                    this.continue_log = null;
                }

                break;

            // Offers to continue with the player's stone count shown; "no" moves to the give-up
            // confirmation.
            case ContinueSbuPhase.comeback:
                if (this.continue_log == null)
                {
                    //石が足りているか確認できる
                    this.continue_log = CommonDialog.show(this.comebackObject, string.Format("{0}", UsrData.Status.Stone));
                    this.continue_log.transform.parent = this.transform;
                }
                else if (this.continue_log.isEnd == true)
                {
                    switch (this.continue_log.result)
                    {
                        case CommonDialog.eResult.no:
                            continue_sbu_phase = ContinueSbuPhase.really;
                            break;
                        case CommonDialog.eResult.yes:
                            // Waits in wait_responce until the server answers; status 1 resets the
                            // field for another try, any other status leads to the no-stone
                            // dialog.
                            continue_sbu_phase = ContinueSbuPhase.wait_responce;
                            //ここで石を持っているかどうか確認
                            UsrData.gameContinue(UsrData.GameSettings.GameID, (status, result, usr_data) =>
                            {
                                if (status == 1)
                                {
                                    this.GameOverReset();
                                }
                                else
                                {
                                    continue_sbu_phase = ContinueSbuPhase.stone_none;
                                }
                            }, null);
                            break;
                        default:
                            break;
                    }
                    this.continue_log.destroy();
                    this.continue_log = null;
                }
                break;

            // "No" returns to the continue offer, "yes" to the give-up confirmation.
            case ContinueSbuPhase.stone_none:
                if (this.continue_log == null)
                {
                    this.continue_log = CommonDialog.show(this.stoneNoneObject);
                    this.continue_log.transform.parent = this.transform;
                }
                else if (this.continue_log.isEnd == true)
                {
                    switch (this.continue_log.result)
                    {
                        case CommonDialog.eResult.no:
                            this.continue_sbu_phase = ContinueSbuPhase.comeback;
                            break;
                        case CommonDialog.eResult.yes:
                            this.continue_sbu_phase = ContinueSbuPhase.really;
                            break;
                        default:
                            break;
                    }
                    this.continue_log.destroy();
                    this.continue_log = null;
                }

                break;
            // Nothing to do until the gameContinue callback changes the sub-state.
            case ContinueSbuPhase.wait_responce:

                break;
            // Final confirmation, shown with the drops that would be lost; "yes" exits, "no"
            // returns to the continue offer.
            case ContinueSbuPhase.really:
                if (this.continue_log == null)
                {
                    this.continue_log = GiveUpDialog.show(this.giveupObject, UsrData.GameSettings.DropItems.Data);
                }
                else if (this.continue_log.isEnd == true)
                {
                    switch (this.continue_log.result)
                    {
                        case CommonDialog.eResult.no:
                            this.continue_sbu_phase = ContinueSbuPhase.comeback;
                            break;
                        case CommonDialog.eResult.yes:
                            GamePhase = PhaseKind.Exit;
                            break;
                        default:
                            break;
                    }
                    this.continue_log.destroy();
                    this.continue_log = null;
                }
                break;
        }
    }
    /// <summary>
    /// ゲームオーバーのリセット用の関数
    /// </summary>
    private void ScreenRefresh()
    {
        // Clears towers, windows, map state, hand cards and held objects, and disables buttons;
        // used on entering both GameOver and GameClear.
        this.mainBattleChara.GameRefresh();
        this.battleWindowManager.GameRefresh();
        this.mainMap.GameRefresh();
        this.mainCardScreen.CardReset();

        this.mainHold.GameRefresh();
        this.ButtonCollision(false);
    }

    /// <summary>
    /// コンティニューのために初期化
    /// 味方出現、ウェーブ出現、ドロップ時間などがリセットされる
    /// </summary>
    private void GameOverReset()
    {
        // Undoes the lost round: speed, wave progress, held objects, battle units, crystal and
        // hand are reset, then Reset restarts the intro and spawning begins again from Init.
        this.gameSpeedManager.SpeedReset();
        this.nextEnemyShow.GameOverReset();
        this.enemyWaveManager.GameOverReset();

        //持っているかも確認してなかったらfalseが返るらしいので、保険を入れない
        this.HoldCardRelease();
        this.HoldTowerRelease();
        this.mainBattleChara.GameOverReset();
        this.soulCrystal.GameOverReset();
        this.mainCardScreen.GameOverReset();//最初の味方情報が手牌のカードなのでクリアしたらそれをスライドアップさせる
        this.nextWaveEnemyObject.Init(this.enemyWaveManager.getWaveMax());
        this.TouchCharaDrop();
        // Reset moves the phase to StartShow, which replays the intro with the retry animation.
        this.Reset();
        boss_anime = null;
        quest_start = null;
        InitialEnemyPut();
        // Spawning restarts from the first serial, as at first start.
        enemyCreatePhase = EnemyCreatePhase.Init;
    }

    /// <summary>
    /// ゲームクリア時（ご褒美をplayer_Parameter.] GetTreasureChestStructureに入れる)
    /// </summary>
    private void GameClear()
    {
        // Towers keep updating during the clear sequence.
        this.mainBattleChara.doUpdateToewr();

        switch (this.continue_sbu_phase)
        {
            case ContinueSbuPhase._none:
                this.GamePhase = PhaseKind.Exit;
                break;

            //ここでTipsを取得
            case ContinueSbuPhase.gameclear:
                // One-time setup on the first clear frame: sound, win pose, crystal finish and the
                // clear object, then the wait for its animation.
                this.control_sound.SE_Sounds.SE_Play(RuntimeData.GetSE("05"));
                this.mainBattleChara.controlTowerChara.setCharasCond(BaseCharaPrefab.ECond.win_anime);
                this.soulCrystal.GameFinish();
                this.gameclearDialog = Instantiate(gameclearObject) as GameObject;
                this.gameclearDialog.transform.parent = this.transform;
                this.gameClearEffect = gameclearDialog.GetComponent<GameClearEffect>();
                this.continue_sbu_phase = ContinueSbuPhase.win_anime;
                gameStatusPane.MultiCommentListSet(false);
                break;

            //ゲームクリアのムービーが終わるまで待ち続ける
            case ContinueSbuPhase.win_anime:
                // Waits until the clear effect's animation ends.
                if (this.gameClearEffect.isEnd)
                {
                    this.continue_sbu_phase = ContinueSbuPhase.tips;
                }
                break;

            //ゲームクリア画面でこの処理抜ける
            case ContinueSbuPhase.tips:
                // Sends the result once and moves straight on to waiting for the API.
                this.continue_sbu_phase = ContinueSbuPhase.end;
                this.GameClearAcquire();
                continue_sbu_phase = ContinueSbuPhase.end_wait;
                break;
            case ContinueSbuPhase.end_wait:
                // Leaves only after the result request has finished.
                if (!ApiService.isBusy)
                {
                    this.continue_sbu_phase = ContinueSbuPhase.end;
                    // The effect gets the battle characters before the scene is torn down.
                    if (gameClearEffect != null) gameClearEffect.BattleChara = mainBattleChara;//エフェクトに味方キャラ渡して受け渡したときに消えるように
                    SceneDestroyPass();

                    this.fadeToEnd("ui_gameClear_result", "ui_multi_top", "ui_home");
                }
                break;
            case ContinueSbuPhase.end:
                break;
            default:
                GamePhase = PhaseKind.Exit;
                break;
        }
    }

    /// <summary>
    /// 一回でゲームクリア時の獲得経験値と達成報酬をサーバに送る用の関数
    /// </summary>
    public void GameClearAcquire() 
    {
        // Experience slots line up with UsrData.currentDeck.Units by index; only units with
        // experience above 0 are reported.
        List<UsrGameResultUnit> units = new List<UsrGameResultUnit>();//獲得経験値
        for (int i = 0; i < this.experience.ArrayCharaExp.Length; i++)
        {
            if (this.experience.ArrayCharaExp[i] > 0)
            {
                units.Add(new UsrGameResultUnit(UsrData.currentDeck.Units[i].UnitID, this.experience.ArrayCharaExp[i]));
            }
        }

        
        // Only chests recorded for the local player ID are sent, together with the achievement
        // flags and the room owner ID.
        UsrData.gameResultSend(this.map_info.MapExp, multi_acquire_chest_data_list.GetData(UsrData.Status.PlayerID).ToArray(), achievementFlag,0,0,true, _ownerPlayerID);
    }
    #endregion
    #region wait
    public float cameraLocationX()
    {
        // Converts the first layer's x location into grid units: a location of 640 with grid size
        // 64 gives 10.
        float locationx = this.map_data.Layers[0].Location.x / this.map_data.Attribute.GridSize;
        Logger.battle.log("x" + locationx);
        float width = (float)this.map_data.Attribute.Width * 1f;
        Logger.battle.log("ロケーション" + width);
        return locationx;
    }
    public float cameraLocationY()
    {
        // Counts grid rows from the top: with Height 20, location y 320 and grid size 64, it
        // returns (20 - 6) - 5 = 9.
        float locationy = this.map_data.Layers[0].Location.y / this.map_data.Attribute.GridSize;
        float width = (float)(this.map_data.Attribute.Height - 6) * 1f;
        return width - locationy;
    }
    /// <summary>
    /// 待機状態
    /// 全員の応答が揃うか一定時間経過したら再開を送信する
    /// </summary>
    void GameWait()
    {
        // Commands are still processed while waiting, so replies and the wait-start command can
        // arrive.
        if (commando_log_manager != null) commando_log_manager.doUpdate();
        if (wait_receive) return;
        if (!isMasterClient) return;
        // Proceeds once every present player has replied or after wait_delay seconds; with a
        // 3-second delay, a player who has not answered by then is treated as gone.
        if (wait_delay > wait_timer)//応答が来ないことがあるから
        {
            wait_timer += Time.deltaTime;
            if (wait_receive_id.Count < existencePlayerManager.ExistencePlayerCount) return;
        }
        // Players missing from the reply set are marked absent before play resumes.
        existencePlayerManager.SetExistenceList(wait_receive_id);
        wait_receive = true;
        // The wait-start command carries the turn player and makes every client return to Main.
        commando_log_manager.WaitStartLogAppend(TurnPlayerNumber);
    }

    /// <summary>
    /// プレイヤークリック時の処理
    /// </summary>
    void MainTouchChk()
    {
        // A release frame skips the long-press check.
        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
        if (touch.isReleased(0))
        {
            return;
        }

        // Turns a long press on fast-forward into a pause.
        FastForawadingLongPushChk();//早送りのタッチ決別

        if (touch.isPressed(0))
        {
        }
    }

    /// <summary>
    /// 早送りのタッチ検知
    /// </summary>
    void FastForawadingLongPushChk()
    {
        // Runs only after the fast-forward button was pressed and only once the 1200 threshold has
        // passed; the flag is cleared so the pause fires once per press.
        if (this.fastForawadingTouth == false)
        {
            return;
        }
        if (this.fastForawadingMesureTime.ForwardRealtimeChk() == false)
        {
            return;
        }
        this.fastForawadingTouth = false;
        this.GamePhase = PhaseKind.Pause;
    }

    /// <summary>
    /// パネルのドロップを無効にする
    /// </summary>
    private bool HoldCardRelease()
    {
        // True when a tower or card is currently held; see TouchCharaChk for the rules.
        if (this.TouchCharaChk() == false)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// カード からタワーを生成
    /// </summary>
    private void HoldCardCreate()
    {
        MapRect mapRect;
        // Any failed condition below cancels the placement: no release copy, no card data, outside
        // the map, a tile containing the soul crystal, or not this player's turn.
        CharaParameter cp = this.mainHold.HoldCharaData();//キャラパラメータフォルダのキャラ情報を読み込んでこの処理内では持つ処理を行っている
        bool bHoldFlag = false;//キャラを置くかどうか確定するため

        if (this.holdCharaData == null)//キャラが置かれていない=キャラカードを置いていない場合をはじく
        {
            bHoldFlag = true;
        }
        if (cp == null)
        {
            bHoldFlag = true;
        }

        if (this.mainMap.contorlMap.BoundChk(this.holdCharaData, out mapRect) == false)
        {
            bHoldFlag = true;
        }
        if (mapRect == null || mapRect.isSoulCrystal)//魂含まれているのでここで設置物を置かないように処理されている
        {
            bHoldFlag = true;
        }

        if (!isTurnPlayer)
        {
            bHoldFlag = true;
        }

        // キャラを開放
        if (bHoldFlag)
        {
            // A cancelled drop removes the held object and hides the placement frame without
            // sending anything.
            this.mainHold.controlHoldChara.HoldCharaPrefabDel();
            this.MapFrameHide();
            return;
        }

        // Placement is not applied here: the unit_put command does it on every client, and sending
        // it also ends the turn.
        UnitPutLogAppend(cp.player_number, mapRect, cp);
    }

    private void HoldItemCreate()
    {
        MapRect mapRect;
        bool bHoldFlag = false;

        // Items need a release copy, a valid map rect and an item in hand; no turn check applies
        // to them.
        if (this.holdCharaData == null)
        {
            bHoldFlag = true;
        }

        if (this.mainMap.contorlMap.BoundChk(this.holdCharaData, out mapRect) == false)
        {
            bHoldFlag = true;
        }
        if (mapRect == null || itemManager.HaveItemObj.ItemData == null)
        {
            bHoldFlag = true;
        }

        // キャラを開放
        if (bHoldFlag)
        {
            this.mainHold.controlHoldChara.HoldCharaPrefabDel();
            this.MapFrameHide();
            return;
        }

        // The item_use command applies the effect on every client and consumes the item only for
        // this player.
        commando_log_manager.ItemUseLogAppend(MultiPlayerNumber, mapRect, pot.UsrData.Status.PlayerID, itemManager.HaveItemObj.ItemData.Kind);
    }

    /// <summary>
    /// アイテムを床座標に置いたときの処理
    /// </summary>
    /// <param name="item_data"></param>
    private void ItemTargetFloorFunction(MapRect mapRect, MstItemData item_data)
    {
        // Smoke balls and pitfalls take the same path: a host-side item_put command places the
        // object for everyone.
        switch (item_data.Kind)
        {
            case ItemKind.smoke_ball:
                break;
            case ItemKind.pitfall:
                break;
        }

        this.ItemPutLogAppend(mapRect, item_data.Kind);

    }

    /// <summary>
    /// アイテムを魂の結晶・味方に使ったときの処理
    /// </summary>
    /// <param name="item_data"></param>
    private void ItemTargetSoulCrystalFunction(MapRect mapRect, MstItemData item_data)
    {
        switch (item_data.Kind)
        {
            case ItemKind.holy_water:
                // Holy water heals the crystal by the skill's recovery value when dropped on it,
                // otherwise fully heals a tower on that rect; with no tower there nothing happens.
                if (mapRect.isSoulCrystal)
                {
                    soulCrystal.HpRecovery(pot.MstData.LibrarySkill[item_data.SkillId].Recovery);
                }
                else
                {
                    BaseCharaPrefab bcp = this.mainBattleChara.TowerMapRectCheck(mapRect);
                    if (bcp == null) break;
                    bcp.FullRecoverHp();
                }
                break;
        }

    }

    /// <summary>
    /// タワー持っている判定
    /// </summary>
    private bool HoldTowerRelease()
    {
        // True only when a tower is touched, flagged as held and still has HP above 0.
        if (TouchChara == null)
        {
            return false;
        }
        if (TouchChara.isHoldFlag() == false)
        {
            return false;
        }
        if (TouchChara.getCharaParameter().Hp <= 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 魂の結晶タップしてタワー配置
    /// </summary>
    private void HoldTowerInSoulCrystal()
    {
        MapRect mapRect;//持っているキャラを置く位置を決定
        // Despite the name this resolves moving a held tower: same checks as placing a card, then
        // a reassignment command that also ends the turn.
        CharaParameter cp = this.mainHold.HoldCharaData();//キャラがドラッグ中の処理に入れば、持っているキャラ情報を代入できる

        bool bHoldFlag = false;
        if (this.holdCharaData == null || cp == null)
        {
            bHoldFlag = true;
        }
        //キャラ引っ張るとき
        if (this.mainMap.contorlMap.BoundChk(this.holdCharaData, out mapRect) == false)
        {
            bHoldFlag = true;
        }
        if (mapRect == null || mapRect.isSoulCrystal)//魂含まれているのでここで動かないようにしている
        {
            bHoldFlag = true;
        }

        if (!isTurnPlayer)
        {
            bHoldFlag = true;
        }

        // キャラを開放
        if (bHoldFlag)
        {
            this.mainHold.controlHoldChara.HoldCharaPrefabDel();
            this.MapFrameHide();
            return;
        }

        // Sends the held tower's own parameters so receivers can find the tower through
        // TowerCommandoCheck.
        this.UnitReassignmentLogApped(cp.player_number, mapRect, this.holdCharaData.holdCharaPrefab.getCharaParameter());
    }

    /// <summary>
    /// キャラのレイヤーが変わり、キャラを削除する
    /// </summary>
    private void HoldTowerDelete()
    {
        Logger.battle.log("メソッドに入れてる");
        // With no touched tower, only the held object and frame are cleared.
        if (this.TouchChara == null)
        {
            //持っているパネルを解除
            mainHold.controlHoldChara.HoldCharaPrefabDel();
            this.MapFrameHide();
            return;
        }

        Logger.battle.log("キャラがnullじゃない");
        Logger.battle.log("charaDelete");
        // The touched tower is removed through the same path as other self-removals.
        SelfDeleteTower(this.TouchChara);

    }

    /// <summary>
    /// 自システムから削除命令
    /// </summary>
    /// <param name="bcp"></param>
    private void SelfDeleteTower(BaseCharaPrefab bcp)
    {
        // Clears the hold locally and sends unit_remove; the tower is erased and its cost refunded
        // when that command is processed.
        this.mainHold.controlHoldChara.HoldCharaPrefabDel();
        this.MapFrameHide();
        commando_log_manager.UnitRemvoeLogAppend(MultiPlayerNumber, bcp.getCharaParameter());
    }

    /// <summary>
    /// システム側で削除したくない削除
    /// </summary>
    /// <param name="bcp"></param>
    private void SpecialDeleteTower(BaseCharaPrefab bcp)
    {
        // Sets blow_off directly without sending a command.
        bcp.Cond = BaseCharaPrefab.ECond.blow_off;
    }

    /// <summary>
    /// プレイヤーのコストを加算する
    /// コスト加算はこのメソッドから呼ぶ
    /// </summary>
    /// <param name="add"></param>
    public void PlayerCostCalculation(int add)
    {
        // Every cost change for the local player goes through the card screen here.
        this.mainCardScreen.CostCalculation(add);
    }

    #endregion

    /// <summary>
    /// 以下キャラの動きの判定処理しているコード
    /// 他のシーンにもほとんど機能変わらず存在している
    /// </summary>
    public void CharaTouch()
    {
        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;//入力したタッチの情報を代入

        // While dragging, a touched tower that allows holding and pickup becomes a held object of
        // kind TowerDelete, which the map release handlers treat as a move or return to hand.
        if (touch.isMoved(0))//長押ししている間キャラ持つ判定

        {
            if (this.TouchChara != null) //味方キャラがフォームの上にのっているかどうか
            {
                Logger.battle.log("touch.isMoved( 0 ) && this.touchChara != null");
                if (this.TouchChara.isHoldChk() == true && this.TouchChara.canPickup == true)
                {
                    this.mainHold.Add(this.TouchChara, ObjectHoldKind.TowerDelete);//持っているフラグを立てる
                    //今持っているキャラのサイズを持っているキャラのフレームに入れるもの
                    if (debug_area)
                    {
                        this.mainMap.contorlMap.CharaPutPosInit(this.mainHold.controlHoldChara.NowHoldChara);
                    }
                    //カメラ一瞬止める
                    if (this.mapCameraScript != null)
                    {
                        // Map scrolling stops while holding; HoldCharaHide turns it back on.
                        this.mapCameraScript.isMapScroll = false;
                    }
                }
            }
        }

        //****************---------------追加-------------**********************
        if (touch.isMoved(0))
        {
            //持っているキャラデータがある時のみ処理
            if (mainHold.isHoldCharaChk())
            {
                // Plays the swipe sound once per pickup.
                CharaSwipeSE();
            }
        }

    }
    public void CharaSwipeReset()
    {
        Ui_Swipe = false;
    }
    public void CharaSwipeSE()
    {
        // Latched until CharaSwipeReset.
        if (Ui_Swipe) return;
        Ui_Swipe = true;
        control_sound.SE_Sounds.SE_Play(RuntimeData.GetSE("16"));
    }

    /// <summary>
    /// デバックのチェック1つでいつでもデバック繰れるもの
    /// </summary>
    public void DebugShow()
    {
        // Toggles the debug displays together, keyed on whether treasureNum is visible now.
        bool flag = !treasureNum.gameObject.activeSelf;
        treasureNum.gameObject.SetActive(flag);
        nextTime.gameObject.SetActive(flag);
        PlayerHp.gameObject.SetActive(flag);
        this.debugButton.ButtonShow(flag);
    }

    /// <summary>
    /// ボタンの当たり判定を切る
    /// </summary>
    /// <param name="flag"></param>
    public void ButtonCollision(bool flag)
    {
        // Collision for both debug and game buttons follows the same flag.
        this.debugButton.ButtonCollision(flag);
        this.game_buttons.ButtonCollision(flag);

    }

    /// <summary>
    /// キャラデータを入手したカードがドロップ中などに扱える状態にして
    /// </summary>
    private void TouchCharaDrop()
    {
        // Releasing a touched tower: a dead one is flagged to vanish, its held flag is cleared,
        // and the reference is dropped.
        if (this.TouchChara != null)
        {
            //パネルの持ち物HPが０以下になった時にしたに送る処理
            if (this.TouchChara.getBaseData().charaParameter.Hp <= 0)
            {
                this.TouchChara.getBaseData().vanishChk = true;
            }

            if (TouchChara.isHoldFlag())
            {
                TouchChara.setHoldFlag(false);
            }

            this.TouchChara = null;
        }
    }

    /// <summary>
    /// キャラ専用の持っているかのチェック
    /// 上のHoldCardReleaseと条件が違う
    /// 同時に使うと持っているか持っている判定おかしくなる
    /// </summary>
    /// <returns></returns>
    private bool TouchCharaChk()
    {
        // True if the hold component has a character or the touched tower is flagged as held;
        // HoldCardRelease relies on the same rule.
        if(this.mainHold.isHoldCharaChk())
        {
            return true;
        }
        if (this.TouchChara != null)
        {
            if (this.TouchChara.isHoldFlag())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// ドロップ时にマップのフレームに色をつけて設置場所を示す
    /// </summary>
    /// <param name="hcp"></param>
    private void MapFrameShow(HoldCharaPrefab hcp, ItemObj io = null)
    {
        // The frame is sized from the held object; items use the item frame, characters the
        // placement frame.
        this.mainMap.contorlMap.CharaPutPosInit(hcp);
        if (io != null)
        {
            this.mainMap.contorlMap.PutShowStart(io);
        }
        else
        {
            this.mainMap.contorlMap.CharaPutShowStart(hcp);
        }
    }

    private void MapFrameHide()
    {
        // Ends both the item frame and the placement frame.
        this.mainMap.contorlMap.PutShowEnd();
        this.mainMap.contorlMap.CharaPutPosEnd();
    }

    /// <summary>
    /// 指定したPlayerNumberのコスト返すFunction
    /// nullの場合は自分のコスト返す
    /// </summary>
    /// <param name="bcp"></param>
    /// <returns></returns>
    public int onCostValue(BaseCharaPrefab bcp)
    {
        // Asked by battle logic for a unit's owner cost: the local player's own value for null or
        // own units, otherwise the copy kept for that player number.
        if (bcp == null || bcp.PlayerNumber == MultiPlayerNumber)//自分ターンではプレイヤーの持っているコストを教える
        {
            return this.mainCardScreen.contorlCost.CostValue;
        }
        else
        {
            return this.mainOtherCost.GetCost(bcp.PlayerNumber);
        }
    }

    /// <summary>
    /// 指定したPlayerNumberのスキルオーブ返すFunction
    /// nullの場合は自分のスキルオーブ返す
    /// </summary>
    /// <param name="bcp"></param>
    /// <returns></returns>
    public int onOrbValue(BaseCharaPrefab bcp)
    {
        // Same split as onCostValue, for skill orbs.
        if (bcp == null || bcp.PlayerNumber == MultiPlayerNumber)//自分ターンではプレイヤーの持っているスキルオーブ数を教える
        {
            return this.skillOrbManager.OrbCount();
        }
        else
        {
            return this.otherOrbManager.GetOrbCount(bcp.PlayerNumber);
        }
    }

    /// <summary>
    /// スキルを使用する時に起動するイベントでコスト減算
    /// </summary>
    /// <param name="value"></param>
    public void onSkillCostGet(int value)
    {
        // Goes through CostLogAppend, so the local cost changes now and the other players receive
        // the change.
        this.CostLogAppend(MultiPlayerNumber, value);
    }

    /// <summary>
    /// カードプレハブをクリックした時に起動するイベントでコストがスリット出るとき
    /// ホールドチャラを生成して代入
    /// </summary>
    /// <param name="cp"></param>
    public void controlCardScreen_onSelect(BattleCardPrefab cp)
    {
        // Rejects the card when cost is short: with 8 cost and a unit costing 10 nothing is picked
        // up.
        this.CharaSwipeReset();
        //コスト足りないはじく
        if (this.mainCardScreen.contorlCost.CostValue < multi_deck[MultiPlayerNumber].Units[cp.cardNumber].cost)
        {
            Logger.battle.log("コスト足りないのでreturn");
            return;
        }

        //持っているキャラを生成
        TowerCharaPrefab bcp = new TowerCharaPrefab();
        bcp.setCardCharaParameter(cp.charaData);
        // Picked up as TowerCreate, so a drop on the map means placing a new tower.
        this.mainHold.CardAdd(bcp, cp, ObjectHoldKind.TowerCreate);

        // Shows where the held unit may be placed.
        this.MapFrameShow(this.mainHold.controlHoldChara.NowHoldChara);
        //カメラ一瞬止める
        if (this.mapCameraScript != null)
        {
            this.mapCameraScript.isMapScroll = false;
        }
    }

    public void item_onSelect(ItemObj io)
    {
        this.CharaSwipeReset();
        // Items are picked up as their own hold kind, which the drop handlers resolve through
        // HoldItemCreate.
        this.mainHold.ItemAdd(io);
        this.MapFrameShow(this.mainHold.controlHoldChara.NowHoldChara, io);
        //カメラ一瞬止める
        if (this.mapCameraScript != null)
        {
            this.mapCameraScript.isMapScroll = false;
        }
    }

    public void controlCardScreen_onHold(UsrUnitData unit)
    {

    }

    public void controlCardScreen_onEscape(long serial_id)
    {
        // The escape, skill, skill-check and blink handlers each look up the tower by serial and
        // do nothing if it is gone.
        BaseCharaPrefab bcp = this.mainBattleChara.getTowerPrefab(serial_id);
        if (bcp != null)
        {
            SelfDeleteTower(bcp);
        }
    }

    public void controlCardScreen_onSkill(long serial_id)
    {
        // Goes through onSkillActive so orb spending is checked and logged.
        BaseCharaPrefab bcp = this.mainBattleChara.getTowerPrefab(serial_id);
        if (bcp != null)
        {
            this.onSkillActive(bcp);
        }
    }

    public bool controlCardScreen_onSkillCheck(long serial_id)
    {
        // An unknown serial counts as "skill not usable".
        BaseCharaPrefab bcp = this.mainBattleChara.getTowerPrefab(serial_id);
        if (bcp == null) return false;
        return isSkillActiveCheck(bcp);
    }

    public void controlCardScreen_onBlink(long serial_id, bool blink)
    {
        BaseCharaPrefab bcp = this.mainBattleChara.getTowerPrefab(serial_id);
        if (bcp != null)
        {
            bcp.charaSprite.SelectBlinkSet = blink;
        }
    }

    /// <summary>
    /// キャラ持ち中のパネル情報のフレームを呼んでいる
    /// </summary>
    /// <param name="hcp"></param>
    public void controlHoldChara_onDrop(HoldCharaPrefab hcp)
    {
        // An item dropped anywhere goes back to the item manager before the common reset.
        Logger.battle.log(hcp.charaHoldKind);
        switch (hcp.charaHoldKind)
        {
            case ObjectHoldKind.TowerCreate:
                break;

            case ObjectHoldKind.TowerDelete:
                break;
            case ObjectHoldKind.ItemCreate:
                this.itemManager.ItemRelease();
                break;
            default:
                break;
        }

        this.HoldCharaHide(hcp);
    }

    /// <summary>
    /// 持っていたキャラを初期状態にリセット
    /// </summary>
    public void HoldCharaHide(HoldCharaPrefab hcp)
    {
        // Resets the touched tower's pose, stores a copy of the released object, tells the map,
        // drops the touched tower and hides frames; the copy is stored first because the map
        // release handlers read holdCharaData.charaHoldKind.
        if (this.TouchChara != null)
        {
            this.TouchChara.Cond = BaseCharaPrefab.ECond.stand;
        }
        this.HoldCardRelease();
        this.HoldTowerRelease();
        if (hcp != null)
        {
            this.holdCharaData = hcp.SelfCopy();
            this.mainMap.HoldCharaRelease(this.holdCharaData);
        }
        // Dropping the touched tower happens after the map has been told about the release.
        this.TouchCharaDrop();
        //キャラおいて
        Logger.battle.log("手放す");
        this.MapFrameHide();
        // Scrolling resumes after any release.
        if (this.mapCameraScript != null)
        {
            this.mapCameraScript.isMapScroll = true;
        }
    }

    /// <summary>
    /// カードをドロップしたタイミングとタワードロップで分けている
    /// </summary>
    public void controlMap_onFocusMapRelease()
    {

        // A drop inside the map places a new card, moves a held tower, or uses an item, depending
        // on the hold kind.
        switch (this.holdCharaData.charaHoldKind)
        {
            case ObjectHoldKind.TowerCreate:
                this.HoldCardCreate();
                break;
            case ObjectHoldKind.TowerDelete:
                this.HoldTowerInSoulCrystal();
                break;
            case ObjectHoldKind.ItemCreate:
                this.HoldItemCreate();
                break;
            default:
                break;
        }
    }

    public void controlMap_onOutofMapRelease()//マップ外に出た時の処理
    {
        Logger.battle.log("マップ外");
        // A drop outside the map cancels the hold of any kind.
        switch (this.holdCharaData.charaHoldKind)
        {
            case ObjectHoldKind.TowerCreate:
                break;
            case ObjectHoldKind.TowerDelete:
                break;
            default:
                break;
        }
        this.mainHold.controlHoldChara.HoldCharaPrefabDel();
        this.MapFrameHide();
    }

    public void controlMap_onHandDrop()
    {
        // Dropping a held tower on the hand removes it from the field; for other kinds the drop is
        // only cancelled.
        switch (this.holdCharaData.charaHoldKind)
        {
            case ObjectHoldKind.TowerCreate:
                break;
            case ObjectHoldKind.TowerDelete:
                HoldTowerDelete();
                break;
            default:
                break;
        }
        this.mainHold.controlHoldChara.HoldCharaPrefabDel();
        this.MapFrameHide();
    }

    public void controlMap_onMapSelect(MapPrefab mp)
    {
        if (mp.placeKind != MapConst.PlaceKind.SetTower)
        {
            return;
        }
    }


    public void controlMap_onMapMove(MapPrefab mp)
    {
        if (mp == null)
        {
            return;
        }

        if (!this.TouchCharaChk())
        {
            return;
        }

        switch (mp.placeKind)
        {
            case MapConst.PlaceKind.SetTower:
                if (this.TouchChara != null)
                {
                    if (this.TouchChara.isHoldFlag())
                    {
                        return;
                    }
                }
                break;
            case MapConst.PlaceKind.Treasure:
                break;
            default:
                return;
        }
    }


    private void controlTowerChara_onSelect(TowerCharaPrefab tcp)
    {
        // A null selection clears the touched tower.
        this.CharaSwipeReset();
        if (tcp != null)
        {
            this.TouchChara = tcp;
        }
        else
        {
            this.TouchChara = null;
        }
    }

    /// <summary>
    /// タワーを表示する時にウィンドウ並べていく
    /// </summary>
    /// <param name="tcp"></param>
    private void controlTowerChara_onTaped(TowerCharaPrefab tcp)
    {
        // Tapping the tower whose window is already open, or a tap that hit a window button,
        // leaves the window alone; any other tap closes the open window first.
        if (this.battleWindowManager.isWindow())
        {
            if (this.battleWindowManager.CharaPrefab == tcp)
            {
                return;
            }
            if (this.battleWindowManager.isTpaedButton())
            {
                return;
            }
            this.battleWindowManager.CloseWindow();
        }

        if (this.TouchChara != null)
            this.TouchChara = null;

        //メインフェーズでホールドしていないとき
        if (this.GamePhase != PhaseKind.Main) return;

        // New windows open only in Main, and show the current skill orbs.
        this.battleWindowManager.AddWindow(ref tcp, this.skillOrbManager.SkillOrbList);
    }

    private bool isSkillActiveCheck(BaseCharaPrefab bcp)
    {
        // A skill needs enough orbs and a condition that allows skills.
        if (!this.skillOrbManager.CanSkill(bcp))
        {
            return false;
        }
        if (!bcp.canCondSkil)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// スキルが存続しているタワー全てを更新する
    /// </summary>
    public void SkillMarkUpdate()
    {
        // Refreshes the skill mark of every tower from the current orb count; called after any orb
        // or tower change.
        foreach (BaseCharaPrefab bcp in this.mainBattleChara.controlTowerChara.baseCharaPrefab)
        {
            if (skillOrbManager.CanSkill(bcp))
            {
                bcp.SkillMarkActive = true;
            }
            else
            {
                bcp.SkillMarkActive = false;
            }
        }
    }

    public void onSkillActive(BaseCharaPrefab bcp)
    {
        // Orbs are spent and the spending is sent before the skill is booked.
        if (!isSkillActiveCheck(bcp)) return;
        //ここで消費オーブ情報を送る
        MultiOrbDelete(MultiPlayerNumber, bcp.SerialId);
        this.SkillMarkUpdate();
        bcp.SkilActiveBooking();
    }

    /// <summary>
    /// 何処かでタワーが削除されたときタワーの初期化中にタワーがなくなったときに通る処理
    /// 魂の安置所に出てくるための初期化
    /// </summary>
    /// <param name="tcp"></param>
    public void controlTowerChara_onDelete(BaseCharaPrefab tcp)
    {
        // OccupyMapCharaPut is set before the card screen hears that the tower left.
        tcp.OccupyMapCharaPut = true;

        CardLeaveFunction(tcp);
    }

    /// <summary>
    /// 敵が削除されたときに呼び出される
    /// </summary>
    /// <param name="bcp"></param>
    public void controlEnemyChara_onDelete(BaseCharaPrefab bcp)
    {
        // Tells the wave manager this enemy is gone; when the last boss dies the boss flag drops
        // and BgmCheck returns to the normal track.
        this.enemyWaveManager.EnemyDeleteChk(bcp.getBaseData().charaParameter.enemyId);
        if (bcp.getBaseData().charaParameter.boss && mainBattleChara.controlEnemyChara.SurvivorBossChk() < 1)
            fildBoss = false;
    }

    /// <summary>
    /// drop Ctrl
    /// アイテムドロップ時にゲームメインの所で表示する
    /// 仕様上ではアイテム　エレメント　魂の一部ドロップ
    /// ドロップのセットが生成される
    /// </summary>
    /// <param name="bcp"></param>
    private void controlEnemyChara_onDropChk(BaseCharaPrefab bcp)
    {
        // Drops are decided only on the host and then sent as commands to everyone.
        if (!isMasterClient) return;
        if (bcp == null) return; //Cliant側で出現するはずがない。

        BaseCharaPrefab last_under_bcp = null;
        if (bcp.LastUnderAttackUnit != null)
        {
            // The killer is looked up by the stored serial; its owner receives the doll type's
            // overthrow cost bonus when that is not 0.
            last_under_bcp = getPrefab(bcp.MurderedSerialId);
            if (bcp.LastUnderDollTypeData != null)
            {
                int s_cost = bcp.LastUnderDollTypeData.OverthrowSc;
                if (s_cost != 0)
                {
                    if (last_under_bcp != null)
                    {
                        CostLogAppend(last_under_bcp.PlayerNumber, s_cost);
                    }
                }
            }
        }

        Vector3 drop_pos = bcp.gameObject.transform.position;
        drop_pos.y += 0.5f; //調整
        // Chest drop for this enemy ID, if any.
        UsrItemContainer drop = UsrData.GameSettings.getDropItem(bcp.CharaPara.enemyId);
        Vector3 drop_screen_pos = Vector3.zero;

        // The drop position is converted from the map camera's world space to screen space and
        // then into the all-screen camera's world space, so the drop appears in the overlay at the
        // enemy's spot.
        Vector3 mapcamera_3dpos = bcp.gameObject.transform.position;
        drop_screen_pos = this.MapCameraObject.camera.WorldToScreenPoint(mapcamera_3dpos);//ワールド座標 -> スクリーン座標
        drop_screen_pos = GameObjectCommon.allCamera.ScreenToWorldPoint(drop_screen_pos);//スクリーン座標 -> ワールド座標

        // Enemies flagged as not dropping give no chest.
        if (!bcp.isDropGet) drop = null;
        if (drop != null)//drop item => chestしか出現しない
        {
            //保険
            if (last_under_bcp == null)
            {
                // A chest needs a known killer, since it is credited to that player.
                drop = null;
            }
            else
            {
                commando_log_manager.ChestDropLogAppend(drop.itemKind, drop_screen_pos, bcp.SerialId, last_under_bcp.PlayerId);
            }
        }
        UsrItemContainer chip = UsrData.GameSettings.getChipItem(bcp.getCharaParameter().enemyId);
        if (chip != null)//chip
        {
            // Orb chips drop an orb of the killer's attribute.
            switch (chip.itemKind)
            {
                case ItemKind.orb:
                    commando_log_manager.OrbDropLogAppend(bcp.LastUnderAttribute, drop_screen_pos);
                    break;
                case ItemKind.holy_water:
                case ItemKind.smoke_ball:
                case ItemKind.pitfall:
                case ItemKind.power_booster:
                case ItemKind.vigor_ball:
                    break;
                default:
                    break;
            }
        }

        // Orb chips end the roll here, so no second orb comes from the re-lottery below.
        if (chip != null)//,dropの表面はがれ、重複回避処理
        {
            switch (chip.itemKind)
            {
                case ItemKind.orb:
                case ItemKind.no_hazure_point_orb:
                    return;
                default:
                    break;
            }
        }

        //オーブドロップの抽選をしていない場合はチップ持たずにドロップした場合
        if (chip == null && bcp.LastUnderDollTypeData != null)
        {
            // Without a chip the killer's doll type may grant an orb: Next(0, 100) returns 0 to
            // 99, and a roll above RelotteryOrb is a miss. With RelotteryOrb 30, a roll of 45
            // misses and a roll of 20 drops an orb; with 99 or more it never misses.
            int relottery = bcp.LastUnderDollTypeData.RelotteryOrb;
            if (pot.Env.Random.Next(0, 100) > relottery)
            {
                // Misses build the pity counter toward a rainbow orb, see MaxOrbPoint.
                orbPoint++;
                if (orbPoint >= MaxOrbPoint)
                {
                    orbPoint -= MaxOrbPoint;
                    // ポイントが溜まったら虹オーブを出す
                    commando_log_manager.OrbDropLogAppend(CharaAttributeKind.Rainbow, drop_screen_pos);
                }
            }
            else
            {
                commando_log_manager.OrbDropLogAppend(bcp.LastUnderAttribute, drop_screen_pos);
            }
        }
    }

    public void onOrbCreate(BaseCharaPrefab bcp, CharaAttributeKind attribute, bool anime)
    {
        // Animated orbs fly from the unit's screen position (or the origin when there is no unit)
        // through the jar manager; others are added and logged at once.
        if (anime)
        {
            Vector3 pos = Vector3.zero;
            if (bcp != null)
            {
                Vector3 mapcamera_3dpos = bcp.gameObject.transform.position;

                //ここでスクリーン座標からワールド座標に変換
                pos = this.MapCameraObject.camera.WorldToScreenPoint(mapcamera_3dpos);
                pos = GameObjectCommon.allCamera.ScreenToWorldPoint(pos);
            }
            BaseOrbCreate(pos, attribute);
        }
        else
        {
            MultiOrbAdd(MultiPlayerNumber, attribute);
        }

    }

    private void BaseOrbCreate(Vector3 pos, CharaAttributeKind attribute)
    {
        UsrItemContainer drop = UsrItemContainer.OrbCreate();

        // Orbs are spawned only if the orb manager has room for that attribute.
        if (this.skillOrbManager.CanOrbAdd(attribute))
        {
            //オーブを生成 とりたいときはここに入る
            this.gameStatusPane.BattleJarManager.orbAdd(pos, drop, attribute);
        }
    }
    #region デバック処理
    /// <summary>
    /// 早送りボタンに付くフラグ
    /// </summary>
    public void fastForwarding_onGameButton(Control sender, int id, int status)
    {
        // The speed manager cycles its own steps.
        this.gameSpeedManager.SpeedChange();
    }
    public void pause_onGameButton(Control sender, int id, int status)
    {
        // The setter ignores this during a cut-in.
        this.GamePhase = PhaseKind.Pause;
    }
    public void slow_onDebugButton(Control sender, int id, int status)
    {
        Time.timeScale = 0.5f;
    }

    public void hiSpeed_onDebugButton(Control sender, int id, int status)
    {
        // Steps the time scale by 5 up to a point, then back to normal: 1 to 6 to 11 to 16, and 16
        // is not below 14, so the next press returns to 1.
        if (Time.timeScale < 14.0f)
        {
            Time.timeScale += 5.0f;
        }
        else
        {
            Time.timeScale = 1f;
        }
    }

    public void cost_onDebugButton(Control sender, int id, int status)
    {
        // Debug: adds 9999 cost through the normal cost path.
        this.PlayerCostCalculation(9999);
    }

    public void hp_onDebugButton(Control sender, int id, int status)
    {
        this.soulCrystal.DebugHp(9999);
    }

    public void show_onDebugButton(Control sender, int id, int status)
    {
        this.DebugShow();
        debug_effect = 0;
    }

    /// <summary>
    /// 早送りのタッチ検知のための会話
    /// </summary>
    public void fastForwarding_onDebugButton(Control sender, Vector2 pos, Vector2 dif)
    {
        // Starts the real-time measurement that FastForawadingLongPushChk compares with the 1200
        // threshold.
        this.fastForawadingTouth = true;
        this.fastForawadingMesureTime.StartRealtime();
    }

    public void unitHandCard_onDebugButton(Control sender, Vector2 pos, Vector2 dif)
    {
        // Counts taps up to debugButton.PosCnt: with PosCnt 3 the first two taps only move the
        // button, the third also calls UnitCreateHandCard, and later taps are ignored.
        if (this.debugButton.PosCnt <= this.unitHnadCardNum)
        {
            return;
        }
        this.unitHnadCardNum++;
        if (this.debugButton.PosCnt <= this.unitHnadCardNum)
        {
            this.UnitCreateHandCard();
        }

        sender.gameObject.transform.localPosition = debugButton.ButtonPos(unitHnadCardNum);

    }

    /// <summary>
    /// 配置の処理
    /// </summary>
    public void area_onDebugButton(Control sender, Vector2 pos, Vector2 dif)
    {
        // Flips the static range-display flag used by CharaTouch.
        debug_area = (debug_area ? false : true);
    }

    /// <summary>
    /// 攻撃頻度を上げる
    /// </summary>
    public void effect_onDebugButton(Control sender, Vector2 pos, Vector2 dif)
    {
    }

    /// <summary>
    /// マップを広げる
    /// </summary>
    public void contract_onDebugButton(Control sender, Vector2 pos, Vector2 dif)
    {
        if (this.mapCameraScript != null)
        {
            // Each tap widens the orthographic view by 0.5.
            this.mapCameraScript.OrthographicViewSize += 0.5f;
        }
    }

    /// <summary>
    /// マップを縮める
    /// </summary>
    public void expand_onDebugButton(Control sender, Vector2 pos, Vector2 dif)
    {
        if (this.mapCameraScript != null)
        {
            this.mapCameraScript.OrthographicViewSize -= 0.5f;
        }
    }

    /// <summary>
    /// ドール防御力強化
    /// </summary>
    public void defenceMax_onDebugButton()
    {
        this.mainCardScreen.contorlCard.BlockMax();
    }

    /// <summary>
    /// ホスト変更
    /// </summary>
    public void enhanceDoll_onDebugButton(Control sender, Vector2 pos, Vector2 dif)
    {
        // Debug: hands the host role to the next player.
        HostChangeLogAppend();
    }

    /// <summary>
    /// アイテム獲得
    /// </summary>
    public void itemAdd_onDebugButton(Control sender, Vector2 pos, Vector2 dif)
    {
        this.itemManager.AddItem(this.debugButton.ItemKind);
    }

    /// <summary>
    /// テスト機能
    /// </summary>
    public void orbAdd_onDebugButton(Control sender, Vector2 pos, Vector2 dif)
    {
        // Adds an orb of the selected attribute and sends it like a real pickup.
        MultiOrbAdd(MultiPlayerNumber, this.debugButton.OrbAtt);
        SkillMarkUpdate();
    }

    /// <summary>
    /// 虹色上オーブ以外のオーブを全部消す
    /// </summary>
    public void orbAllDelete_onDebugButton(Control sender, Vector2 pos, Vector2 dif)
    {
        // Clears local orbs only; nothing is sent to the other players.
        this.skillOrbManager.OrbDeleteAll();
        this.SkillMarkUpdate();
    }

    /// <summary>
    /// テスト機能
    /// </summary>
    public void handReset_onDebugButton(Control sender, Vector2 pos, Vector2 dif)
    {
        this.mainCardScreen.contorlCard.HandReset();
    }

    public void allView_onDebugButton(Control sender, Vector2 pos, Vector2 dif)
    {
        this.mapCameraScript.ViewChange();
    }
    #endregion
    /// <summary>
    /// bcpのスキルが発動する時のcutin
    /// </summary>
    /// <param name="bcp"></param>
    /// <param name="obj"></param>
    /// <returns></returns>
    public GameObject onSkill_CharaCutin(BaseCharaPrefab bcp, GameObject obj)
    {
        // Called by the battle component when a skill cut-in starts: switches to Cutin, closes
        // windows, drops any hold and records the unit for GameCutin; the object is returned
        // unchanged.
        if (this.skill_cutin_prefab != null)
        {
            Logger.battle.log("cutin != null : error");
        }
        // The phase setter drops a pause that arrives during the cut-in.
        this.GamePhase = PhaseKind.Cutin;
        this.battleWindowManager.DeleteWindow();
        mainHold.Del();
        //カットインに送るキャラの受け渡し
        this.skillCutinNow_Chara = bcp;
        return obj;
    }

    public void onSoulGetEvent(ContainerKind container)
    {
        // Every collected soul adds one to the soul count and its container to the chest counters.
        player_Parameter.getSoul++;
        player_Parameter.getTreasure.ChestAdd(container);
    }

    public class AcquireTreasureChest
    {
        public int chest_id;
        public long player_id;
    }

    public void onAddItem(UsrItemContainer item, CharaAttributeKind att)
    {
        // Orbs are added and sent; usable items show a telop and go to the item manager; anything
        // else only shows a telop.
        if (item == null) return;
        switch (item.itemKind)
        {
            case ItemKind.orb:
                MultiOrbAdd(MultiPlayerNumber, att);
                this.SkillMarkUpdate();
                break;
            case ItemKind.holy_water:
            case ItemKind.smoke_ball:
            case ItemKind.pitfall:
            case ItemKind.power_booster:
            case ItemKind.vigor_ball:
                this.gameStatusPane.AcquireTelopManager.TelopAdd(item);
                this.itemManager.AddItem(item.itemKind);//ドラッグリリース時に発動

                break;
            default:
                this.gameStatusPane.AcquireTelopManager.TelopAdd(item);
                break;
        }
    }

    public void Debug_CreateEnemyTest(Vector2 pos, CharaParameter cp, MainUpdate.SummonCreateEnemyKind kind, Vector2 create_position)
    {
        // Spawns a summoned enemy: gate summons route downward from pos, other summons search
        // every route; when no route is found the summoner case pauses the editor and nothing
        // spawns.
        Vector2 create_pos = pos;

        // Direction (0, -1) passed to CreateResRoute.
        Vector2 dest = new Vector2(0.0f, -1.0f);//上から下

        ResRoute route;

        bool flug = false;
        switch (kind)
        {
            case MainUpdate.SummonCreateEnemyKind.gate:
                flug = EnemyWaveManager.CreateResRoute(create_pos, dest, out route);
                break;
            case MainUpdate.SummonCreateEnemyKind.summoner:
            default:
                flug = EnemyWaveManager.CreateResRouteAll(create_pos, out route, false);
                Debug.Log(flug);
                if (!flug)
                {
                    Debug.Break();
                }
                break;
        }

        if (flug)
        {
            // Works on a copy so the summoner's own parameters stay unchanged.
            CharaParameter c_cp = new CharaParameter(cp);
            c_cp.route = route;
            c_cp.moveType = pot.MstData.LibraryDollTypeData.Get(c_cp.dollAttackType).MoveType;
            c_cp.moveSpeed = pot.MstData.GetUnit(c_cp.mstUnit.Id).MoveSpeedValue;
            c_cp.boss = false;
            // -9999 as enemy ID, with summon set and boss cleared.
            c_cp.enemyId = -9999;
            c_cp.summon = true;

            // The spawn tile flips y against the map height: Height 20 and y 3 give tile row 17.
            BaseCharaPrefab baseChara_pf = mainBattleChara.controlEnemyChara.Add(map_data, new Point2((int)create_pos.x, (int)map_data.Attribute.Height - (int)create_pos.y), c_cp, (Vector3)create_position);
        }
    }

    /// <summary>
    /// 指定したタワーの場所を変更させる
    /// このメソッドは手札のみで発動する
    /// </summary>
    /// <param name="bcp"></param>
    /// <param name="mr"></param>
    public void Hand_UnitPosChange(BaseCharaPrefab bcp, MapRect mr)
    {
        //持っているキャラがいない場合
        if (bcp == null)
        {
            // Applies a move received from a reassignment command.
            return;
        }

        //配置が不可能な味方は場所移動を行わない。
        if (bcp.canPosChange == false)
        {
            // Units that cannot move show a balloon beside them instead: with ViewSize.x 640, the
            // limit is 640 / 64 = 10, so a unit at x 11 (11 - 1 = 10, not below the limit) gets
            // the balloon 0.75 to its left pointing right, otherwise to its right pointing left.
            Vector3 cutin_position = bcp.transform.position;
            cutin_position.y -= 1.0f;

            CharaBalloon.CharaDir c_dir = CharaBalloon.CharaDir.left;

            if (map_data.Attribute.ViewSize.x / 64f <= bcp.location.x - 1.0f)
            {
                cutin_position.x -= 0.75f;
                c_dir = CharaBalloon.CharaDir.right;
            }
            else
            {
                cutin_position.x += 0.75f;
                c_dir = CharaBalloon.CharaDir.left;
            }

            gameStatusPane.CharaBalloonManager.AddNoMoveCutin(cutin_position, c_dir);
            return;
        }

        // Shots aimed at the unit are cancelled before it moves.
        mainBattleChara.controlProjectile.ProjectileCancel(bcp);        

        if (mr == null) return;

        // The target tile is marked unavailable for other placements and the unit's window is
        // closed.
        bcp.PosChange(mr);
        bcp.AfterMapRect.CharaPut = false;
        battleWindowManager.DeleteWindow(bcp);
        return;
    }

    public void Psychics_UnitPosChange(BaseCharaPrefab bcp)
    {
        //持っているキャラがいない場合
        if (bcp == null)
        {
            return;
        }

        // Psychic moves choose their own target tile through the map; with none available the unit
        // stays.
        mainBattleChara.controlProjectile.ProjectileCancel(bcp);

        //マップの座標を選択
        MapRect mr = this.mainMap.contorlMap.PsychicsSelect(bcp);
        if (mr == null) return;

        // Only the target tile is stored here; the move itself is left to the unit.
        bcp.AfterMapRect = mr;
        bcp.AfterMapRect.CharaPut = false;
        battleWindowManager.DeleteWindow(bcp);

        return;
    }

    /// <summary>
    /// 帰還攻撃をしたタワーを手札に戻す処理
    /// </summary>
    /// <param name="target"></param>
    public void HariteAttack_UnitEvacuation(BaseCharaPrefab target)
    {
        //持っているキャラがいない場合
        if (target == null)
        {
            // Sends a tower hit by a return attack back to the hand: it is blown off without a
            // command, and a card flies from its screen position to the hand; onAddEnd erases it
            // when that ends.
            return;
        }

        //特例の削除
        SpecialDeleteTower(target);

        Vector3 pos = Vector3.zero;

        //ターゲットの位置から手札を引く処理を表示する
        Vector3 mapcamera_3dpos = target.gameObject.transform.position;

        //ここでスクリーン座標からワールド座標に変換
        pos = this.MapCameraObject.camera.WorldToScreenPoint(mapcamera_3dpos);
        // Same map-to-overlay conversion as drops use.
        pos = GameObjectCommon.allCamera.ScreenToWorldPoint(pos);
        //手札のカード生成
        gameStatusPane.BattleJarManager.handAdd(pos, RuntimeData.GetUnitSprite(target.getCharaParameter().mstUnit.Id).Sprites[0], onAddEnd, target);
    }

    /// <summary>
    /// 帰還攻撃手札追加終了時
    /// </summary>
    /// <param name="bcp"></param>
    public void onAddEnd(BaseCharaPrefab bcp)
    {
        if (bcp == null)
        {
            return;
        }
        // The unit is erased once the card has reached the hand.
        bcp.Cond = BaseCharaPrefab.ECond.erase;
    }

    public void ProjectileCancel(BaseCharaPrefab bcp)
    {
        if (bcp == null)
        {
            return;
        }
        this.mainBattleChara.controlProjectile.ProjectileCancel(bcp);
    }

    public void PhaseMainTouchRelease()
    {
        // Releasing with something held runs the hold's release logic, which ends in
        // controlHoldChara_onDrop.
        if (mainHold.controlHoldChara.HoldCharaCount >= 1)
        {
            mainHold.controlHoldChara.ReleaseFunc();
        }
    }

    public void CommandoPlay(CommandoLog commando)
    {
        // The host sends every command and gives up its role before sending a host_change; other
        // clients send only commands flagged isAlways or isTurn.
        if (isMasterClient)
        {
            if (commando.kind == CommandoKind.host_change)
                ChangeMasterClient(false);
            SendCommandoPlay(commando);
        }
        else
        {
            if (commando.isAlways || commando.isTurn)
            {
                SendCommandoPlay(commando);
            }
        }
    }

    #region Photon通信処理
    #region イベント
    private void AddPhotonEvents()
    {
        Debug.Log("イベントの設定:AddPhotonEvents");
        // Each handler added here is removed in RemovePhotonEvents when the scene is disposed.
        PhotonService.Instance.RPC += RPC;
        PhotonService.Instance.PhotonSerializeView += PhotonSerializeView;
        PhotonService.Instance.MasterClientSwitched += Instance_MasterClientSwitched;
        PhotonService.Instance.PhotonPlayerDisconnected += PhotonPlayerDisconnected;
        PhotonService.Instance.ConnectionFail += PhotonConnectionFailed;


    }

    private void RemovePhotonEvents()
    {
        Debug.Log("イベントの破棄:RemovePhotonEvents");
        PhotonService.Instance.RPC -= RPC;
        PhotonService.Instance.PhotonSerializeView -= PhotonSerializeView;
        PhotonService.Instance.MasterClientSwitched -= Instance_MasterClientSwitched;
        PhotonService.Instance.PhotonPlayerDisconnected -= PhotonPlayerDisconnected;
        PhotonService.Instance.ConnectionFail -= PhotonConnectionFailed;
        // Leaving the battle also tells the other players this one has left; already_seceeiona
        // keeps it to once.
        SecessionaLogAppend();
    }
    #region RPC
    private void RPC(int sender, string command, string value)
    {
        Debug.Log(string.Format("RPC : sender={0}, command={1}, value={2}", sender, command, value));
        // "QuestStartSbuPhase"/"Init" releases the intro on this client; "CommandoPlay" carries a
        // serialized command.
        if (command == "QuestStartSbuPhase")
        {
            if (value == "Init")
            {
                quest_start_sbu_phase = QuestStartSbuPhase.init;
                Debug.Log("サブフェイズ : " + quest_start_sbu_phase);
            }
        }
        else if (command == "CommandoPlay")
        {
            RecieveCommandoPlay(value);
        }
    }
    private void SendCommandoPlay(CommandoLog commando)
    {
        // Commands travel as their JSON text.
        PhotonService.Instance.SendRPC("CommandoPlay", commando.Json);
    }
    private void RecieveCommandoPlay(string xml)
    {
        // The payload is parsed with MiniJSON into a dictionary and rebuilt as a command.
        Dictionary<string, object> dic = Json.Deserialize(xml) as Dictionary<string, object>;
        CommandoLog commando = new CommandoLog(dic);
        RecieveCommandoPlay(commando);
    }
    private void RecieveCommandoPlay(CommandoLog commando)
    {
        if (commando == null) return;

        // Rebuilds the target rect from the command's map tile numbers: a 1 x 1 rect centred on
        // the rect's location, marked as a character rect.
        MapRect mapRect = new MapRect();
        foreach (int number in commando.map_number)
        { mapRect.mapPre.Add(mainMap.contorlMap.getMapPrefab(number)); }
        mapRect.rect = new Rect(0f, 0f, 1f, 1f);
        mapRect.rect.center = mapRect.location;
        mapRect.RectKind = MapRect.MapRectKind.chara;

        // Commands that change towers or use items first cancel any local hold, so a drag cannot
        // target a tile that just changed.
        switch (commando.kind)
        {
            case CommandoKind.unit_put:
            case CommandoKind.unit_remove:
            case CommandoKind.unit_reassignment:
            case CommandoKind.item_use:
                mainHold.controlHoldChara.HoldCharaPrefabDel();
                this.MapFrameHide();
                break;
        }
        switch (commando.kind)
        {
            case CommandoKind.unit_put:
                // A tile already taken ignores the placement.
                if (!mapRect.CharaPut) return;
                CharaParameter c_para = this.getMultiCharaData(commando);
                if (c_para == null) return;
                // Dropping onto a tower of a fusion doll type removes that tower and carries a
                // fusion effect into the new one.
                BaseCharaPrefab bcp = mainBattleChara.TowerMapRectCheck(mapRect);
                BattleStatusEffect effect = null;
                if (bcp != null)
                {
                    pot.MstDollTypeData d_type_data = pot.MstData.LibraryDollTypeData.Get(c_para.dollAttackType);
                    if (d_type_data.isFusion)
                    {
                        effect = BattleStatusEffect.GetFusionData(d_type_data.FusionRaito, c_para);
                        bcp.FusionDelete();
                    }
                }
                BattleCardPrefab bfp = this.mainCardScreen.contorlCard.getCard(commando);
                mapRect.CharaPut = false;

                bool active = true;
                // The owner is charged the card's cost: a card costing 10 gives -10; when the card
                // is not found locally the change is 0.
                int change_cost = bfp != null ? -bfp.Cost : 0;
                this.CostLogAppend(commando.player_number, change_cost);

                // The new tower is active only for its owner when the card is known; other
                // players' towers are added inactive.
                if (MultiPlayerNumber == commando.player_number && bfp != null)
                {
                }
                else { active = false; }
                mainBattleChara.controlTowerChara.Add(mapRect, c_para, CardActiveFunction, active, effect);
                this.SkillMarkUpdate();
                break;
            case CommandoKind.unit_reassignment:
                // Finds the moved tower by the command, applies fusion if it lands on a
                // fusion-type tower, then moves it.
                CharaParameter c_para_2 = mainBattleChara.TowerCommandoCheck(commando).getCharaParameter();
                BaseCharaPrefab bcp2 = mainBattleChara.TowerMapRectCheck(mapRect);
                BattleStatusEffect effect_2 = null;
                if (bcp2 != null)
                {
                    pot.MstDollTypeData d_type_data = MstData.LibraryDollTypeData.Get(c_para_2.dollAttackType);
                    if (d_type_data.isFusion)
                    {
                        effect_2 = BattleStatusEffect.GetFusionData(d_type_data.FusionRaito, c_para_2);
                        bcp2.FusionDelete();
                    }
                }
                Hand_UnitPosChange(mainBattleChara.TowerCommandoCheck(commando), mapRect);
                this.SkillMarkUpdate();
                break;
            case CommandoKind.unit_remove:
                BaseCharaPrefab bcp3 = mainBattleChara.TowerCommandoCheck(commando);
                if (bcp3 == null) { break; }
                // Refunds PlayerConst.CostAdd of the tower's cost to its owner, then erases the
                // tower.
                this.CostLogAppend(commando.player_number, PlayerConst.CostAdd(bcp3.CharaPara.cost));
                bcp3.Cond = BaseCharaPrefab.ECond.erase;
                break;
            case CommandoKind.item_use:
                // Unknown item IDs are ignored.
                MstItemData item_data = MstData.LibraryItemData.Get(commando.item);
                if (item_data == null) return;
                
                //ItemKind check
                switch (item_data.Target)
                {
                    case ItemTarget.floor:
                        ItemTargetFloorFunction(mapRect, item_data);
                        break;
                    case ItemTarget.friends_doll:
                        break;
                    case ItemTarget.soul_crystal:
                        ItemTargetSoulCrystalFunction(mapRect, item_data);
                        break;
                    case ItemTarget.without:
                        break;
                }

                bool BallonFlag = false;
                if (mapRect != null)
                {
                    if (mapRect.isSoulCrystal) BallonFlag = true;
                }
                // The balloon differs when the item was used on the soul crystal.
                gameStatusPane.CharaBalloonManager.AddItemCutin(mapRect.WorldPos, item_data.Kind, BallonFlag);
                // Only the player who used the item consumes it from their own item manager.
                if (MultiPlayerNumber == commando.player_number)
                {
                    this.itemManager.UsedItemEnd();
                }
                break;
            case CommandoKind.item_put:
                MstItemData item_data2 = MstData.LibraryItemData.Get(commando.item);
                if (item_data2 == null) return;
                // Installs the host-assigned item object on every client.
                mainBattleChara.InstallationItemAdd(commando.serial_id, mapRect, item_data2);
                break;
            case CommandoKind.skil_use:
                CommandoUsrSkil(commando);
                break;
            case CommandoKind.enemy_sortie:
                // Enemy commands carry the wave serial in serial_id.
                CommandoSortieEnemy((int)commando.serial_id);
                break;
            case CommandoKind.enemy_next:
                CommandoNextEnemyShow((int)commando.serial_id);
                break;
            case CommandoKind.enemy_next_move:
                CommandoNextEnemyMoveStart((int)commando.serial_id);
                break;
            case CommandoKind.enemy_boss_effect:
                CommandoBossEffectStart();
                break;
            case CommandoKind.enemy_wave_manager_create:
                CommandoEnemyWaveManagerCreate((int)commando.serial_id);
                break;
            case CommandoKind.next_sortie_arrow:
                sortieMarkManager.Add((int)commando.pos.x, (int)commando.pos.y);
                break;
            case CommandoKind.item_drop:
                CommandoItemDrop(commando.item, commando.pos);
                break;
            case CommandoKind.orb_drop:
                CommandoOrbDrop(commando.item, commando.attribute, commando.pos);
                break;
            case CommandoKind.chest_drop:
                CommandoChestDrop(commando.item, commando.pos, commando.serial_id, commando.player_id);
                break;
            case CommandoKind.attack_anime_start:
                CommandoAttackAnimeStart(commando);
                break;
            case CommandoKind.puppet_damage:
                CommandoPuppetDamage(commando);
                break;
            case CommandoKind.puppet_dead:
                CommandoPuppetDead(commando);
                break;
            case CommandoKind.puppet_suicide:
                CommandoPuppetSuicide(commando);
                break;
            case CommandoKind.cost_get:
                // Cost and orb commands only update the copies kept for other players; the sender
                // changed its own values before sending.
                this.mainOtherCost.CostCalculation(commando.turn_player, commando.cost);
                break;
            case CommandoKind.orb_add:
                this.otherOrbManager.OrbAdd(commando.turn_player, commando.attribute);
                break;
            case CommandoKind.orb_delete:
                this.otherOrbManager.OrbDelete(commando.turn_player, commando.attribute, commando.SpendOrb);
                break;
            case CommandoKind.block_add:
                CommandoBlockAdd(commando);
                break;
            case CommandoKind.block_remove:
                CommandoBlockRemove(commando);
                break;
            case CommandoKind.puppet_skill_damage:
                CommandoPuppetSkillDamage(commando);
                break;
            case CommandoKind.puppet_crystal_attack:
                CommandoPuppetCrystalAttack(commando);
                break;
            case CommandoKind.puppet_crystal_goal:
                CommandoPuppetCrystalGoal(commando);
                break;
            case CommandoKind.battle_status_effect_remove:
                CommandoBattleStatusEffectRemove(commando);
                break;
            case CommandoKind.card_active:
                CommandoCardActive(commando);
                break;
            case CommandoKind.card_leave:
                CommandoCardLeave(commando);
                break;
            case CommandoKind.puppet_item_damage:
                CommandoPuppetItemDamage(commando);
                break;
            case CommandoKind.turn_end:
                CommandoTurnEnd();
                break;
            case CommandoKind.turn_set:
                CommandoTurnSet(commando);
                break;
            case CommandoKind.host_change:
                CommandoHostChange(commando);
                break;
            case CommandoKind.game_wait:
                CommandoGameWait(commando);
                break;
            case CommandoKind.wait_receive:
                CommandoWaitReceive(commando);
                break;
            case CommandoKind.wait_start:
                CommandoWaitStart(commando);
                break;
            case CommandoKind.secessiona:
                if (commando == null) break;
                // Out-of-range player numbers are ignored.
                if (commando.turn_player < 0 || commando.turn_player >= multi_deck.Count) break;
                CommandoSecessiona(commando.turn_player);
                break;
            case CommandoKind.cost_count_up:
                this.CommandoCostCountUp(commando.cost);
                break;
            case CommandoKind.turn_timer_set:
                // Turn timer value copied from the command.
                gameStatusPane.TurnTimerNum = commando.TurnTimerNum;
                break;
            case CommandoKind.comment:
                // Comment IDs and players in the command are 1-based and 0 means no comment: ID 3
                // from player 2 shows entry 2 for player index 1.
                if (commando.comment_id > 0)
                {
                    gameStatusPane.MultiCommentSet(commando.comment_id-1,commando.comment_player-1);
                }
                break;
        }
    }

    #endregion
    #region Serialize
    void PhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        //自分で送信するとき
        if (stream.isWriting && PhotonNetwork.isMasterClient)
        {
            // Host writes the enemy count, then serial, position and HP for each enemy; the
            // reading branch takes them back in exactly that order, so both sides must change
            // together.
            List<BaseCharaPrefab> list = getEnemyPrefabList();
            stream.SendNext(list.Count);
            foreach (BaseCharaPrefab p in list)
            {
                stream.SendNext(p.SerialId);
                stream.SendNext(p.Position);
                stream.SendNext(p.HP);
            }
        }
        //受け取るとき
        else
        {
            int count = (int)stream.ReceiveNext();
            for (int i = 0; i < count; i++)
            {
                long serial_id = (long)stream.ReceiveNext();
                UnityEngine.Vector3 pos = (UnityEngine.Vector3)stream.ReceiveNext();
                int hp = (int)stream.ReceiveNext();
                // Unknown serials are skipped by both sync helpers.
                SyncEnemyPosition(serial_id, pos);
                SyncEnemyHp(serial_id, hp);
            }
        }
    }
    #endregion

    void Instance_MasterClientSwitched(PhotonPlayer player)
    {
        // Photon's own host flag for this player decides the new role.
        bool flag = PhotonNetwork.player.isMasterClient;
        ChangeMasterClient(flag);

        if (flag)
        {
            Debug.Log("ホストになりました");
        }
    }

    void PhotonPlayerDisconnected(PhotonPlayer disconnectPlayer)
    {
        // A disconnected player is matched to its slot by name and marked as left; if it held the
        // turn, the host passes the turn on.
        for (int i = 0; i < UsrData.GameMultiPlayerInfo.Count; i++)
        {
            var dt = UsrData.GameMultiPlayerInfo[i];
            if (dt == null) continue;
            if (dt.PlayerID.ToString() != disconnectPlayer.name) continue;
            Debug.Log(string.Format("Player {0} が切断され離脱しました", dt.PlayerID));
            CommandoSecessiona(i);
        }
    }
    void PhotonConnectionFailed(DisconnectCause cause)
    {
        //アニメ-ション停止
        mainBattleChara.PauseStartFuntion();
        // Same freeze and dialog as the disconnect check in onUpdate.
        battleWindowManager.GamePauseRefresh();
        sortieMarkManager.SortieMarkAnimatorPlay = false;
        soulCrystal.animeSpeed = 1f;
        ButtonCollision(false);
        if (boss_anime != null) boss_anime.animator.speed = 0f;
        //BGMを変える
        Battle_BGM_Mnager.BgmPause();
        GamePhase = PhaseKind.PhotonError;
        string okbase = MstData.LibraryTextData["dt5501"];
        _multiOkDialog = CommonDialog.show(multiOkDialogPrefab, okbase);
        _multiOkDialog.transform.parent = this.transform;
        okbase = MstData.LibraryTextData["dt5501t"];
        _multiOkDialog.title_label.text = okbase;
    }
    #endregion
    #region 通信後処理
    /// <summary>
    /// 通信情報にあるIDに該当するBaseCharaPrefabを取得
    /// </summary>
    /// <param name="serial_id"></param>
    /// <returns></returns>
    public BaseCharaPrefab getPrefab(long serial_id)
    {
        // These lookups forward to the battle component's serial tables.
        return mainBattleChara.getPrefab(serial_id);
    }

    /// <summary>
    /// 通信情報にあるtower_unitcharaパラメーターのIDに該当するBaseCharaPrefab
    /// </summary>
    /// <param name="unit_id"></param>
    /// <returns></returns>
    public BaseCharaPrefab getTowerPrefab(long unit_id)
    {
        return mainBattleChara.getTowerPrefab(unit_id);
    }

    /// <summary>
    /// 通信情報にあるEnemyの_serial_idパラメーターに該当するBaseCharaPrefab
    /// </summary>
    /// <param name="serial_id"></param>
    /// <returns></returns>
    public BaseCharaPrefab getEnemyPrefab(long serial_id)
    {
        return mainBattleChara.getEnemyPrefab(serial_id);
    }

    /// <summary>
    /// 敵のリストを取得する
    /// </summary>
    /// <returns></returns>
    public List<BaseCharaPrefab> getEnemyPrefabList()
    {
        return mainBattleChara.getEnemyPrefabList();
    }

    /// <summary>
    /// 敵の位置を同期させる処理
    /// </summary>
    /// <param name="serial_id"></param>
    /// <param name="pos"></param>
    public void SyncEnemyPosition(long serial_id, UnityEngine.Vector3 pos)
    {
        BaseCharaPrefab bcp = getEnemyPrefab(serial_id);
        // Enemies missing on this client are ignored.
        if (bcp == null) return;
        bcp.Position = pos;
    }

    /// <summary>
    /// 敵の体力同期の処理
    /// </summary>
    /// <param name="serial_id"></param>
    /// <param name="hp"></param>
    public void SyncEnemyHp(long serial_id, int hp)
    {
        BaseCharaPrefab bcp = getEnemyPrefab(serial_id);
        if (bcp == null) return;
        bcp.HP = hp;
    }

    /// <summary>
    /// 次のウェーブまでの時間を同期させる
    /// </summary>
    /// <param name="timer"></param>
    /// <param name="max_timer"></param>
    public void SyncNextWaveTimer(float timer, float max_timer)
    {
        // Timer and its maximum for the next-wave display.
        nextWaveEnemyObject.MaxTime = max_timer;
        nextWaveEnemyObject.NextWaveTimer = timer;
    }
    #endregion
    #region 送信データ登録
    public void CommandoSortieEnemy(int serial_id)
    {
        // Looks up the spawn record for the serial; an unknown serial does nothing.
        WaveManager.EnemyCreateParameter p = EnemyWaveManager.getEnemyCreateParamter(serial_id);
        if (p == null) { return; }
        // A boss raises fildBoss, which BgmCheck turns into the boss track.
        if (p.Boss) { fildBoss = true; }
        // Gate enemies are not added through this call.
        if (p.chara_parameter.isGate) { }
        else { mainBattleChara.controlEnemyChara.Add(map_data, p.SortiePoint, p.chara_parameter); }
    }
    public void CommandoNextEnemyShow(int serial_id)
    {
        // Shows the next enemy on every client.
        nextEnemyShow.UnitShow = true;
        enemyWaveManager.SetNextShowEnemy(serial_id);
    }
    public void CommandoNextEnemyMoveStart(int serial_id)
    {
        nextWaveEnemyObject.PointShow = false;
        // The second SetNextShowEnemy call runs whether or not the first one did.
        if (!nextEnemyShow.isSoriteStay)
        {
            enemyWaveManager.SetNextShowEnemy(serial_id);
        }
        enemyWaveManager.SetNextShowEnemy(serial_id);
        nextEnemyShow.condMove();
        // All clients move to Effect; the host continues once the panel animation ends.
        enemyCreatePhase = EnemyCreatePhase.Effect;
    }
    public void CommandoBossEffectStart()
    {
        // Switches to boss music and the BossEffect state, replacing any boss animation still on
        // screen.
        fildBoss = true;
        BgmCheck();
        enemyCreatePhase = EnemyCreatePhase.BossEffect;
        if (boss_anime != null) { boss_anime.destroy(); boss_anime = null; }
        boss_anime = BossAnime.show(bossanimeObject);
        boss_anime.transform.parent = allScreenObject.transform;
        boss_anime.gameObject.layer = allScreenObject.layer;
        // The animation is placed on the all-screen layer at local position zero.
        GameObjectCommon.ChildLayerUnifyAll(boss_anime.gameObject, allScreenObject.layer);

        Vector3 p3Position;
        p3Position = new Vector3();
        p3Position.x = 0f;
        p3Position.y = 25.75f;
        p3Position.z = -15f;

        p3Position = Vector3.zero;
        boss_anime.transform.localPosition = p3Position;
    }
    public void CommandoEnemyWaveManagerCreate(int serial)
    {
        // Spawns the enemy for this serial on every client.
        CommandoSortieEnemy(serial);
        if (EnemyWaveManager.LastEnemyCheck(serial))
        {
            nextEnemyShow.condHide();
            enemyCreatePhase = EnemyCreatePhase.End;
        }
        // The host returns to StandBy for the next spawn and clients wait; a boss at the end of a
        // wave changes this below.
        if (isMasterClient)
        {
            enemyCreatePhase = EnemyCreatePhase.StandBy;
        }
        else
        {
            enemyCreatePhase = EnemyCreatePhase.Wait;
        }
        // Advances the wave manager to the next serial and resets the countdown when one exists.
        int id = EnemyWaveManager.getNextSortieEnemySerialId(serial);
        EnemyWaveManager.SerialIdSet(id);
        WaveManager.EnemyCreateParameter p = enemyWaveManager.getEnemyCreateParamter(id);
        bool lastenemy = EnemyWaveManager.WaveLastCheck(serial);
        if (enemyWaveManager.getEnemyCreateParamter(id) != null)
        {
            this.nextWaveEnemyObject.CountReset(enemyWaveManager.SerialCreateWaveTimer(id));
            nextWaveEnemyObject.PointShow = true;
        }
        // Wave numbers are shown 1-based: SerialWavePresent 0 is displayed as 1.
        this.nextWaveEnemyObject.NowWaveChange(enemyWaveManager.SerialWavePresent(serial) + 1);
        // After a wave's last enemy, a boss next goes to BossStandBy and a normal enemy is
        // announced; the arrow latch is reset either way; mid-wave the next enemy is announced
        // directly.
        if (lastenemy)
        {
            if (p != null)
            {
                if (p.Boss)
                {
                    enemyCreatePhase = EnemyCreatePhase.BossStandBy;
                }
                else
                {
                    this.CommandoNextEnemyShow(id);
                }
                //次の敵出現ターンフラグをふる
                sortie_arrow_show = false;
            }
        }
        else
        {
            this.CommandoNextEnemyShow(id);
        }
    }
    public void CommandoItemDrop(ItemKind item, Vector3 pos)
    {
        // Only usable item kinds fly into the jar, and only when the item manager has room.
        switch (item)
        {
            case ItemKind.holy_water:
            case ItemKind.smoke_ball:
            case ItemKind.pitfall:
            case ItemKind.power_booster:
            case ItemKind.vigor_ball:
                if (itemManager.CanAddItem(item))
                {
                    this.gameStatusPane.BattleJarManager.itemAdd(pos, UsrItemContainer.createDrop(0,item,1,CC_Material._none_), CharaAttributeKind._none_);
                }
                break;
            default:
                break;
        }

    }
    public void CommandoOrbDrop(ItemKind item, CharaAttributeKind attribute, Vector3 pos)
    {
        // Orbs fly in only when the orb manager has room for that attribute.
        switch (item)
        {
            case ItemKind.orb:
                if (this.skillOrbManager.CanOrbAdd(attribute))
                {
                    this.gameStatusPane.BattleJarManager.orbAdd(pos, UsrItemContainer.OrbCreate(), attribute);
                }
                break;
            default:
                break;
        }
    }
    //コマンド処理に新しいものは追加しない
    public void CommandoChestDrop(ItemKind item, Vector3 pos, long serial_id, long player_id)
    {
        // Every client records the chest against the earning player, so each can report its own
        // chests on clear.
        UsrItemContainer d = UsrData.GameSettings.getDropItem((int)serial_id);

        if(d != null)
        {
            multi_acquire_chest_data_list.Append(d.ID, player_id);
        }

        //実行しているプレイヤーのコマンドでないなら、処理しない。
        if (player_id != UsrData.Status.PlayerID) return;
        // Only the earning player sees the chest fly in; unit and spirit drops use the enemy's
        // sprite.
        switch (item)
        {
            default: break;
            case ItemKind.coin:
                this.gameStatusPane.BattleJarManager.coinAdd(pos, d);
                break;
            case ItemKind.stone:
                this.gameStatusPane.BattleJarManager.stoneAdd(pos, d);
                break;
            case ItemKind.gacha_ticket:
                this.gameStatusPane.BattleJarManager.ticketAdd(pos, d);
                break;
            case ItemKind.cc_material:
                this.gameStatusPane.BattleJarManager.coinAdd(pos, d);
                break;
            case ItemKind.unit:
            case ItemKind.spirit_N:
            case ItemKind.spirit_R:
            case ItemKind.spirit_HR:
            case ItemKind.spirit_SR:
            case ItemKind.spirit_SP:
            {
                WaveManager.EnemyCreateParameter p = EnemyWaveManager.getEnemyCreateParamter((int)serial_id);
                if (p == null) { break; }
                this.gameStatusPane.BattleJarManager.spilitAdd(pos, RuntimeData.GetUnitSprite(p.chara_parameter.mstUnit.Id).Sprites[0], d);
                break;
            }
        }
    }
    public void CommandoAttackAnimeStart(CommandoLog commando)
    {
        // Plays the attack animation sent by the host on the matching unit.
        BaseCharaPrefab bcp = getPrefab(commando.serial_id);
        if (bcp == null) return;
        bcp.NormalAttackAnime(commando.anime_set, commando.anime_dir);
    }
    public void CommandoPuppetDamage(CommandoLog commando)
    {
        if (commando == null) { Debug.LogError("コマンドがnull"); }
        BaseCharaPrefab bcp = getPrefab(commando.serial_id);         //攻撃される人
        BaseCharaPrefab bcpa = getPrefab(commando.attacker_serial_id);     //攻撃した人
        if (bcp == null || bcpa == null) return;
        // Recomputes the damage hash on this client; a mismatch with the command's key sets the
        // damage to 0.
        string check_code = GetHash(commando.attack);
        if (check_code != commando.key) commando.attack = 0;
        // A true result from UnderAttack credits the attacker with a kill.
        if (bcp.UnderAttack(bcpa, commando.attack, commando.attack_id, commando.skill_attack, commando.evade))
        { bcpa.EnemyOverthrow(true); }
    }
    public void CommandoPuppetDead(CommandoLog commando)
    {
        if (commando == null) return;
        BaseCharaPrefab bcp = getPrefab(commando.serial_id);
        if (bcp == null) return;
        bcp.UnderDead();
    }
    public void CommandoPuppetSuicide(CommandoLog commando)
    {
        if (commando == null) return;
        BaseCharaPrefab bcp = getPrefab(commando.serial_id);
        if (bcp == null) return;
        bcp.UnderSuicide();
    }
    public void CommandoUsrSkil(CommandoLog commando)
    {
        if (commando == null) return;
        BaseCharaPrefab bcp = getPrefab(commando.serial_id);
        if (bcp == null) return;
        // Activates the skill and shows its telops on every client.
        bcp.SkilActive();
        if (bcp != null)
        {
            this.gameStatusPane.AcquireTelopManager.TelopAdd(bcp.SkillLogName);
            this.gameStatusPane.AcquireTelopManager.TelopAdd(bcp.SkillLogExplain);
        }
    }
    public void CommandoBlockAdd(CommandoLog commando)
    {
        if (commando == null) return;
        BaseCharaPrefab bcp = getPrefab(commando.serial_id);
        BaseCharaPrefab bcpa = getPrefab(commando.attacker_serial_id);
        if (bcp == null || bcpa == null) return;
        // Blocking pairs are added and removed between the unit and its blocker.
        BaseCharaPrefab.BlockAdd(bcp, bcpa);
    }
    public void CommandoBlockRemove(CommandoLog commando)
    {
        if (commando == null) return;
        BaseCharaPrefab bcp = getPrefab(commando.serial_id);
        BaseCharaPrefab bcpa = getPrefab(commando.attacker_serial_id);
        if (bcp == null || bcpa == null) return;
        BaseCharaPrefab.BlockRemove(bcp, bcpa);
    }
    public void CommandoPuppetSkillDamage(CommandoLog commando)
    {
        if (commando == null) { Debug.LogError("コマンドがnull"); }
        BaseCharaPrefab bcp = getPrefab(commando.serial_id);         //攻撃される人
        BaseCharaPrefab bcpa = getPrefab(commando.attacker_serial_id);     //攻撃した人
        if (bcp == null || bcpa == null) return;
        // Same hash check as normal damage, applied to skill damage.
        string check_code = GetHash(commando.attack);
        if (check_code != commando.key) commando.attack = 0;
        if (bcp.UnderSkill(bcpa, commando.attack, commando.SkillId))
        { }
    }
    public void CommandoPuppetCrystalAttack(CommandoLog commando)
    {
        if (commando == null) return;
        BaseCharaPrefab bcpa = getPrefab(commando.attacker_serial_id);     //攻撃した人
        if (bcpa == null) return;
        // The attacker strikes the soul crystal.
        bcpa.CrystalAttack();
    }
    public void CommandoPuppetCrystalGoal(CommandoLog commando)
    {
        if (commando == null) return;
        BaseCharaPrefab bcp = getPrefab(commando.serial_id);
        if (bcp == null) return;
        // The enemy has reached the soul crystal.
        bcp.CrystalGoal();
    }
    public void CommandoBattleStatusEffectRemove(CommandoLog commando)
    {
        if (commando == null) return;
        BaseCharaPrefab bcp = getPrefab(commando.serial_id);
        if (bcp == null) return;
        // Removes one status effect kind from the unit.
        bcp.UnderBattleStatusEffectRemove(commando.battle_status_effect_kind);
    }
    public void CommandoCardActive(CommandoLog commando)
    {
        if (commando == null) return;
        BaseCharaPrefab bcp = getPrefab(commando.serial_id);
        if (bcp == null) return;
        // Card activation and leaving follow the tower on every client.
        this.mainCardScreen.DollUsedActive(bcp);
    }
    public void CommandoCardLeave(CommandoLog commando)
    {
        if (commando == null) return;
        BaseCharaPrefab bcp = getPrefab(commando.serial_id);
        if (bcp == null) return;
        this.mainCardScreen.DollUsedDelete(bcp);
    }
    public void CommandoPuppetItemDamage(CommandoLog commando)
    {
        if (commando == null) return;
        BaseCharaPrefab bcp = getPrefab(commando.serial_id);              //攻撃される人
        // Item damage looks up the installed item by serial, not a unit.
        InstallationItemPrefab installation_item_prefab = mainBattleChara.getItemPrefab(commando.attacker_serial_id);    //攻撃した人
        if (bcp == null || installation_item_prefab == null) return;
        bcp.UnderItem(installation_item_prefab);
    }
    public void CommandoTurnEnd()
    {
        // Only the host picks the next player and sends turn_set, so there is one source of turn
        // order.
        if (isMasterClient)
        {
            commando_log_manager.TurnSetLogAppend(NextPlayerNumber());
        }
    }
    public void CommandoTurnSet(CommandoLog commando)
    {
        // Out-of-range player numbers are ignored.
        if (commando.turn_player < 0 || commando.turn_player >= multi_deck.Count) return;
        // Any local drag is cancelled before the turn changes hands.
        HoldCancel();
        // Clearing turn_wait lets the new turn player act again.
        turn_wait = false;
        turn_player_number = commando.turn_player;
        TurnChangeShow();
    }
    public void CommandoHostChange(CommandoLog commando)
    {
        if (commando == null) return;
        // Only the player named in the command takes the host role.
        if (commando.turn_player == MultiPlayerNumber)
        {
            ChangeMasterClient(true);
        }
    }
    public void CommandoGameWait(CommandoLog commando)
    {
        // Each client pauses and replies to the host with its player ID.
        this.GamePhase = PhaseKind.Wait;
        commando_log_manager.WaitReceiveLogAppend(pot.UsrData.Status.PlayerID);
    }
    public void CommandoWaitReceive(CommandoLog commando)
    {
        if (commando == null) return;
        // The host counts replies by player ID until GameWait decides to resume.
        wait_receive_id.Add(commando.player_id);
    }
    public void CommandoWaitStart(CommandoLog commando)
    {
        if (commando == null) return;
        // Players left absent after the wait are marked as gone without passing the turn one by
        // one.
        this.GamePhase = PhaseKind.Main;
        int i = 0;
        foreach(var data in existencePlayerManager.Data)
        {
            if(data != null && !data.existence)
            {
                CommandoSecessiona(i,false);
            }
            i++;
        }
        // Only the host skips an absent turn player and restarts spawning at Comeback; clients
        // wait for commands.
        if (isMasterClient)
        {
            if (!existencePlayerManager[TurnPlayerNumber])
            {
                CommandoTurnEnd();
            }
            enemyCreatePhase = EnemyCreatePhase.Comeback;
        }
        else
        {
            enemyCreatePhase = EnemyCreatePhase.Wait;
        }
    }

    public void CommandoSecessiona(int turn_player,bool turn_change = true)
    {
        // Marks the slot as gone; if it held the turn and turn_change is set, the host passes the
        // turn on.
        existencePlayerManager.SetExistence(turn_player, false);
        if (isMasterClient && turn_change && turn_player == TurnPlayerNumber)
        {
            CommandoTurnEnd();
        }
    }
    public void CommandoCostCountUp(int cost)
    {
        // Adds the same cost to the local player and to every copy kept for other players.
        PlayerCostCalculation(cost);
        this.mainOtherCost.AllCostCalculation(cost);
    }
    #endregion
    #region 送信
    /// <summary>
    /// ターンエンド送信(自分が行動を行った場合が前提)
    /// </summary>
    public void UnitPutLogAppend(int number,MapRect mapRect, CharaParameter cp)
    {
        // Only the turn player can place; sending the placement also ends the turn.
        if (isTurnPlayer) 
        {
            commando_log_manager.UnitPutLogAppend(cp.player_number, mapRect, cp);
            TurnEndLogAppend();
        }
    }
    public void UnitReassignmentLogApped(int number, MapRect mapRect, CharaParameter cp)
    {
        // Moving a tower is a turn action too, and ends the turn.
        if (isTurnPlayer) 
        {
            commando_log_manager.UnitReassignmentLogApped(cp.player_number, mapRect, cp);
            TurnEndLogAppend();
        }
    }
    /// <summary>
    /// 設置アイテムの送信
    /// </summary>
    /// <param name="mapRect"></param>
    /// <param name="item"></param>
    public void ItemPutLogAppend(MapRect mapRect, ItemKind item)
    {
        // Only the host assigns installed item IDs, so each item gets one ID for everybody.
        if (isMasterClient)
        {
            commando_log_manager.ItemPutLogAppend(mainBattleChara.ItemId(), MultiPlayerNumber, mapRect, item);
        }
    }
    public void TurnEndLogAppend()
    {
        if (isTurnPlayer)
        {
            // Locks input at once and hides the pass button until turn_set arrives.
            turn_wait = true;
            commando_log_manager.TurnEndLogAppend();
            mainCardScreen.contorlCard.PlayerNumberStay();
            game_buttons.PassHide();
        }
    }
    public void TimeOver_TurnEndLogAppend()
    {
        // Run by the host when the turn timer expires.
        if (isMasterClient)
        {
            turn_wait = true;
            commando_log_manager.TurnEndLogAppend();
            mainCardScreen.contorlCard.PlayerNumberStay();
            game_buttons.PassHide();
        }
    }
    public void HostChangeLogAppend()
    {
        if (isMasterClient)
        {
            // Nothing to hand over with one player or fewer.
            if (max_player <= 1) { return; }

            int next_turn = NextPlayerNumber();
            // If the next player in turn order is the host itself, the search is rerun from the
            // host's slot to pick someone else; turn_player_number is left at the host's slot.
            if (next_turn == MultiPlayerNumber)
            {
                turn_player_number = next_turn;
                next_turn = NextPlayerNumber();
                turn_player_number = MultiPlayerNumber;
            }
            // The chosen player becomes host when the command arrives.
            commando_log_manager.HostChangeLogAppend(next_turn);
        }
    }
    public void CostLogAppend(int number, int cost)
    {
        // Own cost changes apply at once; the command keeps the other players' copies in step.
        if (number == MultiPlayerNumber)
            PlayerCostCalculation(cost);
        commando_log_manager.CostGetLogAppend(number, cost);
    }
    public void SecessionaLogAppend()
    {
        // Sent once; the log is processed right away so the command leaves before the scene or
        // connection goes away.
        if (already_seceeiona) return;
        already_seceeiona = true;

        commando_log_manager.SecessionaLogAppend(MultiPlayerNumber);
        commando_log_manager.doUpdate();
    }
    public void CommentAppend(int comment_id,int player_id)
    {
        commando_log_manager.CommentAppend(comment_id, player_id);
    }
    /// <summary>
    /// Activeになるアニメーションを呼ぶ
    /// </summary>
    /// <param name="bcp"></param>
    public void CardActiveFunction(BaseCharaPrefab bcp)
    {
        // Plays the card activation for the tower; passed as a callback when towers are added.
        this.mainCardScreen.DollUsedActive(bcp);
    }

    /// <summary>
    /// 戦場から消えるときに呼ぶ
    /// </summary>
    /// <param name="bcp"></param>
    public void CardLeaveFunction(BaseCharaPrefab bcp)
    {
        this.mainCardScreen.DollUsedDelete(bcp);
    }

    public void MultiOrbAdd(int number, CharaAttributeKind att)
    {
        // Orbs change locally first, then the change is sent for the other players' displays.
        skillOrbManager.OrbAdd(att);
        commando_log_manager.OrbAddLogAppend(number, att);
    }
    public void MultiOrbDelete(int number, long serial_id)
    {
        BaseCharaPrefab bcp = getPrefab(serial_id);
        if (bcp == null) return;
        // Spends the orbs for the tower's attribute and amount; nothing happens if the tower is
        // gone.
        skillOrbManager.OrbDelete(bcp.getCharaParameter().attribute, bcp.SpendSkillOrbSelf);
        commando_log_manager.OrbDeleteLogAppend(number, bcp.getCharaParameter().attribute, bcp.SpendSkillOrbSelf);
    }
    #endregion
    #endregion

    /// <summary>
    /// ダメージ値の検証用ハッシュを作る
    /// </summary>
    /// <param name="damage"></param>
    /// <returns></returns>
    public string GetHash(int damage)
    {
        // Hashes the check ID, the key from ApiService and the damage written as decimal text,
        // UTF-8 encoded, with SHA-1; the damage handlers recompute it and zero any damage whose
        // key differs.
        string source = _checkID + ApiService.getPrivateKey() + damage;
        pot.Env.hashSHA1 hash = new pot.Env.hashSHA1(System.Text.Encoding.UTF8.GetBytes(source));
        return hash.ToString();
    }

    /// <summary>
    /// アプリが中断されたら切断する
    /// </summary>
    /// <param name="suspend"></param>
    private void OnApplicationPause(bool suspend)
    {
        if (suspend)
        {
            // Suspending the app drops the Photon connection; onUpdate then shows the disconnect
            // dialog.
            PhotonService.Disconnect();
        }
    }
}
