/*
 * Builds the result screen shown after a game. On load it applies the dropped items to the player
 * status and queues card and bundle loads. After that, a per-frame phase machine runs the steps.
 * init goes to achievement, then to achi_stone_get only when every achievement flag is true, then
 * firstClear, then rank with the exp gauge animation, then treasure and acquire. A tap on backyard
 * moves on to tutorial or helper, which shows the friend dialog, and end moves to a next scene
 * chosen by game type. The mainPhase setter resets step_phase and opens dialogs when a phase is
 * entered. The level-up animation and the first-clear animation share result_anime.
 */
using UnityEngine;
using Calrivio;
using System.Collections.Generic;

/// <summary>
/// クエストや、探索から戻ってきた時に戦功結果
/// </summary>
public class ui_gameClear_result_old : SceneBase {
	
	//プレハブ
	public GameObject firstClearObject;
	public GameObject levelUpObject;
	public GameObject friendDialog;				// フレンドダイアログ
	public GameObject friendApplyDialog;		// フレンド申請ダイアログ

	/// <summary>
	/// 実績ダイアログオブジェクト
	/// </summary>
	public GameObject achievementDialogPrefab;
	AchievementDialog achievement_dialog;

	/// <summary>
	/// 実績石獲得ダイアログオブジェクト
	/// </summary>
	public GameObject achievementStoneGetPrefab;
	CommonDialog achievement_stone_get;

    [SerializeField]
    private GameObject speechDialogPrefab;
    [SerializeField]
    private CharaSprite dami_chara_sprite;
    private SpeechDialog speech_dialog;

    private bool isTutorial;
    private int supportMstId;

	/// <summary>
	/// メインフェイズの種類
	/// </summary>
	public enum MainPhase
	{			
		_none = 0,
		init,
		achievement,				// 実績デーリィネス表示
		achi_stone_get,				// 実績石獲得ダイアログ
		rank,						// ランクアップ&戦闘ボーナス
		acquire,					// 獲得アイテム
		tutorial,					// チュートリアル
		treasure,
		firstClear,
		helper,
		end,						// 終了
	}

	/// <summary>
	/// サブフェイズの種類
	/// </summary>
	public enum StepPhase
	{	
		_none = 0,
		init,
		treasure_main,
		firstClear_main,
		rank_gaugeUp,
		rank_log,
		acquire_chestOpen,			// 宝箱をあらわにする
		acquire_chestOpenWait,
		acquire_chestHide,			// 宝箱を隠す
		acquire_chestHideWait,
		acquire_unitShow,			// ユニット演出
		acquire_unitShowWait,
		acquire_main,				// 獲得ステータス
		tStep1,						
		tStep2,
		tStep3,
		helper_main,
		next,
		end,
	}
	
	private int upRank;			// ランクアップ演出時のランク
	
	/// <summary>
	/// Starting at init means the first onUpdate goes straight to achievement through the setter,
	/// so the achievement dialog is created then and not during load.
	/// </summary>
	private MainPhase main_phase = MainPhase.init;
    public MainPhase mainPhase
    { 
        get { return main_phase; } 
        set 
		{
            // Assigning the current phase again returns early, so step_phase is not reset and no
            // second dialog is created when a phase is set repeatedly.
            if( main_phase == value )
				return;
            main_phase = value;
			
			// Each real phase change restarts the sub-phase at init, and the Direct methods rely
			// on this to run their init branch exactly once per phase.
			step_phase = StepPhase.init;
			switch( main_phase )
			{
				case MainPhase.tutorial: break;
				
					//実績デーリィネス表示
            	case MainPhase.achievement:
					// reward_coin is the sum of coin drops added up in onLoad, so the dialog gets
					// the total coins of this result.
					achievement_dialog = AchievementDialog.show( achievementDialogPrefab, pot.UsrData.GameResult.AchievementBool, reward_coin );
					achievement_dialog.transform.parent = transform;							// シーンに配置					
				break;
				
					// 実績石獲得ダイアログ
				case MainPhase.achi_stone_get:
					achievement_stone_get = CommonDialog.show( achievementStoneGetPrefab );
					achievement_stone_get.transform.parent = transform;							// シーンに配置					
				break;					

            	case MainPhase.firstClear:
					// Info was hidden at the end of onInit, and this is where it becomes visible
					// again.
					Info.gameObject.SetActive( true );					
				break;

            	case MainPhase.acquire:
					acquirePane.gameObject.SetActive( true );					
				break;
			}
		}
    }
    private StepPhase step_phase = StepPhase.init;
    private float gaugeSpeed = 1.0f;

	public RuntimeData.BattleAcquireData acquireData = new RuntimeData.BattleAcquireData();
		
	public override void dispose()
	{
		// Releases the card sprites that onLoad queued for the dropped units and the friend unit
		// before the scene goes away.
		RuntimeData.unloadCardSpriteAll();
		Resources.UnloadUnusedAssets();
		base.dispose();
	}
	protected override bool onStart()
	{
		// debug
		if( pot.UsrData.GameResult == null )
		{
			// With no game result present, a quest game is created and a request and result are
			// sent with fixed arguments and empty score arrays, so that later steps find a
			// GameResult.
			int referenceMapId = pot.MstData.CreateReferenceMapId( 1, 1, 1 );
			pot.UsrData.createQuestGame( referenceMapId, 1, 102 );
			pot.UsrData.gameRequestSend();
			int[] score = new int[0];
			int[] max = new int[0];
			pot.UsrData.gameResultSend( 1000, score, max );
		}
		return true;
	}
	
	int reward_coin = 0;
    protected override bool onLoad()
    {
		friend = pot.UsrData.FriendCanditate[ pot.UsrData.GameSettings.FriendID ];

		// When no battle data was handed over, placeholder data is built. The loop gives four
		// chests with kinds (i % 4) + 1: i = 0 gives kind 1 and i = 3 gives kind 4. Each chest
		// holds the first unit of the first deck.
		this.acquireData = RuntimeData._battle_acquire_temp_data;
		
		// 戦闘リザルトがない場合、デバッグ用データをセットする
		if( this.acquireData == null )
		{
			acquireData = new RuntimeData.BattleAcquireData();
			
			acquireData.playerExp = 100;
			acquireData.coin = 1234;			
			acquireData.stageId = 1;
			acquireData.mapId = 101;
			
			// 宝箱
			acquireData.chest = new List<TreasureChest>();
			for( int i = 0; i < 4; i++ )
			{
				TreasureChest chest = new TreasureChest();
				chest.ChestKind = (TreasureChest.TreasureChestKind)((i % 4) + 1);
				chest.ContentDropId = pot.UsrData.Deck.Data[0].Units[0].MstID;
				acquireData.chest.Add( chest );
			}
		}

        // The pane gets the full drop list first, and the loop below then credits each drop to the
        // player status.
        this.acquirePane.setItems(pot.UsrData.GameResult.DropItems.Data, false);
        foreach (pot.UsrItemContainer item in pot.UsrData.GameResult.DropItems.Data)
        {
            // A unit drop is added to the owned units and its card is queued for loading. Coin
            // drops also add to reward_coin and refresh the header. Stone drops refresh the header
            // too. Gacha tickets change only the status.
            if(item.itemKind == pot.ItemKind.unit)
            {
                pot.UsrData.appendUnit(item.unitData);
                RuntimeData.requestLoadCard(pot.MstData.GetUnit(item.MstID), null);
            }
			if( item.itemKind == pot.ItemKind.coin )
			{
				reward_coin += item.itemAmount;
                pot.UsrData.Status.Coin += item.itemAmount;
				root.headerBar.CoinText = pot.UsrData.Status.Coin;
            }
            if (item.itemKind == pot.ItemKind.stone)
            {
                pot.UsrData.Status.Stone += item.itemAmount;
                root.headerBar.StoneText = pot.UsrData.Status.Stone;
            }
            if (item.itemKind == pot.ItemKind.gacha_ticket)
            {
                pot.UsrData.Status.RaregachaTicket += item.itemAmount;
            }
        }
        // The helper friend's unit card is queued along with the rest, so friend has to be found
        // in FriendCanditate here.
        RuntimeData.requestLoadCard(pot.MstData.GetUnit(friend.Unit.MstID),null);
        RuntimeData.requestLoadBundle("quest");
		supportMstId = CommonFunction.LeaderCharaLoad();
		// onLoading reports not ready while RuntimeData.isLoading is true, which holds the scene
		// until this coroutine finishes. onInit then reads the sprites and the quest bundle loaded
		// here.
		StartCoroutine(RuntimeData.loadResource());
		return true;
    }
    protected override bool onLoading()
    {
        return ! RuntimeData.isLoading;
    }
    protected override bool onInit()
    {
		if( pot.UsrData.GameRequest.GameType == pot.UsrGameRequest.eGameType.eTutorial )
        {
            isTutorial = true;
			// Uses the leader sprite set loaded in onLoad through supportMstId, taking frame index
			// 3 as the still image for the tutorial speaker.
			dami_chara_sprite.sprite = RuntimeData.GetUnitSprite(supportMstId).Sprites[3];
            dami_chara_sprite.ResSprite = RuntimeData.GetUnitSprite(supportMstId);
            dami_chara_sprite.AnimId = ResUnitSprite.EAnim.STAND_R_ANIM;
        }

        // 戦闘結果CGI
        pot.UsrGameResult gameResult = pot.UsrData.GameResult;
        

        //----------------------------------
        // シーン初期化
        //
		BGM( "63_クエスト結果" );
        root.enableAll();
        headerBar.onInit();
        headerBar.show();
        commonButtons.showTitleOnly( commonButtons.eState.result_get );
        telopBar.hide();
        shortcutBar.hide();
		// 背景
        root .backgroundSprite.gameObject.SetActive( true );

        Time.timeScale = 1;// 速度を元に戻す

        //----------------------------------
        // 経験値演出準備
        //
		Info.ExpBar.value = StatusCalculate.PlayerExpRate(pot.UsrData.Status );
		
		// ランクアップ考慮表示
		upRank = (int) pot.UsrData.Status.Rank;
        //現在の経験値+=プレイヤーのリザルトテーブルから得られた経験値
        pot.UsrData.Status.TotalExp += gameResult.PlayerExp;
		// upRank becomes the number of ranks gained, comparing Rank after TotalExp was raised with
		// the rank saved before. Going from rank 5 to rank 7 gives 2; no gain gives 0.
		if( upRank < pot.UsrData.Status.Rank )
		{
			upRank = pot.UsrData.Status.Rank - upRank;
		}
		else
		{
			upRank = 0;
		}
        Debug.Log("player経験値："  + gameResult.PlayerExp);

		// The distance the gauge travels, counting each rank gained as one full bar. Old bar 0.8,
		// one rank up and new rate 0.3 give 1 + 0.3 - 0.8 = 0.5.
		float all_exp = upRank;
		all_exp += StatusCalculate.PlayerExpRate(pot.UsrData.Status );
		all_exp -= Info.ExpBar.value;
		
		// The first max exp is taken at the pre-result rank, Rank - upRank, because the gauge
		// starts from the old rank.
		gauge_rise = new GaugeRise( all_exp, StatusCalculate.PlayerNextMaxExp( pot.UsrData.Status.Rank - upRank),
									StatusCalculate.PlayerToNextExp( pot.UsrData.Status ),
									Info.ExpBar, 
									null,
								   	Info.NextExpText,
								   	null,
							  		null
									);
        //ゲージ上げが終わったら
        gauge_rise.onEndEvent = GaugeRise_onEndEvent;
		//ゲージ上がった時の、エフェクト処理
        gauge_rise.onLevelUpEffectEvent = GaugeRise_onLevelUpEffect;
		
        //ランクアップ時のイベント
        gauge_rise.onLevelUpEvent = GaugeRise_onLevelUpEvent;
		gauge_rise.LevelUpWait = true;

		//----------------------------------
		// 宝箱初期化
		//
		treasureFrame.baseInit( gameResult );
		treasureFrame.onEndEvent = ChestEndEvent;

        //----------------------------------
        // クエストデータ取り出し
        //
        Info.MapName.sprite = findTitle(gameResult.MapID);
        // The stage sprite name uses MapID / 100 padded to three digits, so MapID 101 loads
        // "qstage_001".
        string stageNo = string.Format("qstage_{0}", (gameResult.MapID / 100).ToString("000"));
        Info.StageName.sprite = RuntimeData.GetBundle("quest").Load(stageNo, typeof(Sprite)) as Sprite;
        //手伝いフレンドひとりだけのデータ
        friend = pot.UsrData.FriendCanditate[ pot.UsrData.GameSettings.FriendID ];

		// Taps count only in the acquire phase, which is entered through DirectTreasure after the
		// rank gauge. Tutorial games go on to the tutorial phase and all others go to helper.
		backyard.onTapedEvent = delegate( Control sender, int id, int status ) 
		{
			if( mainPhase != MainPhase.acquire )
				return;
			
			// 宝箱を隠す
			Info.gameObject.SetActive( false );
			acquirePane.gameObject.SetActive( false );
			
			if( isTutorial == true )
			{
				mainPhase = MainPhase.tutorial;
				return;
			}
			mainPhase = MainPhase.helper;
		};

		// Hidden until the firstClear phase turns it back on in the mainPhase setter.
		Info.gameObject.SetActive( false );
        return base.onInit();
    }
	[SerializeField]
	TextButton backyard;

	GaugeRise gauge_rise;
    pot.UsrPlayerStatusData result_player_status;

    protected override bool onUpdate()
    {
        switch( mainPhase )
        {
			case MainPhase.init:
					// init does no work of its own and moves on at once, so the achievement dialog
					// appears on the first frame.
					mainPhase = MainPhase.achievement;
				break;

			case MainPhase.achievement:		// 実績演出
					DirectAchievement();
				break;

			case MainPhase.achi_stone_get:	// 実績石獲得ダイアログ
					DirectAchiStoneGet();
				break;

				// 宝箱
			case MainPhase.treasure:
				DirectTreasure();
				break;
				
				// クエストの初クリア
			case MainPhase.firstClear:
				DirectFirstClear();
				break;
				
				// ランクアップ演出
            case MainPhase.rank:
				DirectRankUp();
				break;

				// 獲得アイテム
			case MainPhase.acquire:
				// Nothing runs per frame here, and this phase is left only through the backyard
				// tap handler.
				break;
				
				// チュートリアル
			case MainPhase.tutorial:
				DirectTutorial();
				break;

				// 助っ人召喚
			case MainPhase.helper:
				DirectHelper();
				break;

            case MainPhase.end:
                switch (pot.UsrData.GameSettings.GameType)
				{
					case pot.UsrGameRequest.eGameType.eQuest:
						// For quests, the map after the current reference map is saved as quest
						// progress and selected before going back to quest selection.
						int referenceMapId = pot.MstData.LibraryStageManagementData.getNextReferenceMap( pot.UsrData.GameSettings.ReferenceMapID );
                        
                    pot.UsrData.Status.QuestAdvance.SaveAdvanceQuest_rMapId(referenceMapId);
						int refAreaId = pot.UsrData.GameSettings != null ? pot.UsrData.GameSettings.ReferenceMapID : pot.MstData.DefaultReferenceMapID;
						int stageNumber = pot.MstData.ReferenceMapIdConvertStageNumber( refAreaId );
						int nextStageNumber = pot.MstData.ReferenceMapIdConvertStageNumber( referenceMapId );
						if( nextStageNumber != stageNumber )
						{
							ui_quest.setSelect(referenceMapId);
						}
						else
						{
							ui_quest.setSelect(referenceMapId);
						}
						fadeToEnd("ui_quest", "ui_home");
						break;
                    case pot.UsrGameRequest.eGameType.eEvent:
                        fadeToEnd("ui_eventSelect", "ui_home");
                        break;
					case pot.UsrGameRequest.eGameType.eTutorial:
						fadeToEnd("ui_tutorial_step3_1", "ui_home");
						break;
					default:
						fadeToEnd("ui_home", "ui_home");
						break;
				}
                break;
        }
        return true;
    }
	                                                                    
	/// <summary>
	/// 実績演出
	/// </summary>
	void DirectAchievement()
	{
		Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
        // Taps are ignored while the achievement dialog is still animating. Any false flag closes
        // the dialog and skips the stone dialog. For example, [true, false] goes to firstClear,
        // while [true, true] or an empty array goes to achi_stone_get.
        if (touch.isTaped(0))
        {
			//実績達成ダイアログが演出中なら待つ
			if ((achievement_dialog != null) && (achievement_dialog.AnimeState != CommonDialog.eStatus.stay))
			{
				return;
			}

			//実績達成服操作
			foreach (bool status in pot.UsrData.GameResult.AchievementBool)
			{
				if (status == false) //1つでも未達成の場合
				{
					if (achievement_dialog != null)
					{
						achievement_dialog.AnimeState = CommonDialog.eStatus.close_out;
					}
					mainPhase = MainPhase.firstClear;
					return;
				}
			}

			//実績石獲得フェイズへ移行
			mainPhase = MainPhase.achi_stone_get;
		}
	}
	
	/// <summary>
	/// 実績石獲得フェイズ
	/// </summary>
	void DirectAchiStoneGet()
	{		
		Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
		if (touch.isTaped(0))
		{
			//実績石獲得ダイアログが演出中なら待つ
			if ((achievement_stone_get != null) && (achievement_stone_get.AnimeState != CommonDialog.eStatus.stay))
			{
				return;
			}

			//実績達成ダイアログを破壊
			if (achievement_dialog != null)
			{
				achievement_dialog.AnimeState = CommonDialog.eStatus.close_out;
			}

			//実績石獲得ダイアログを破壊
			if (achievement_stone_get != null)
			{
				achievement_stone_get.AnimeState = CommonDialog.eStatus.close_out;
			}

			//次のフライズへ移行
			mainPhase = MainPhase.firstClear;
		}
	}

	
	//---------------------------------------
	//
	//   メインフェイズ
	//
	/// <summary>
	/// 宝箱
	/// </summary>
	private void DirectTreasure()
	{
		mainPhase = MainPhase.acquire;
	}
	
	bool chest_end = false;
	public void ChestEndEvent()
	{
		// The flag is set once, and repeated end events leave it as it is.
		if( chest_end == true )
			return;
		
		chest_end = true;
	}

	/// <summary>
	/// ステップ処理
	/// TAPされて次の処理が呼ばれた場合trueが返る
	/// </summary>
	bool NextLog( MainPhase nextPhase )
	{
		Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
        
		// Only touch index 0 is checked, and a tap both changes the phase and returns true, all in
		// the same call.
		if( touch.isTaped( 0 ) )
		{
			mainPhase = nextPhase;
			return true;
		}
		return false;
	}


	/// <summary>
	/// 経験値ゲージ
	/// </summary>
	private float ExpBar
	{
		get
		{
			// Returns 0 when the header has no gauge, and the setter still writes to the Info bar
			// in that case.
			if( headerBar.GaugeExp != null )
				return headerBar.GaugeExp.value;
			else
				return 0;
		}

		set
		{
			if( headerBar.GaugeExp != null )
			{
				headerBar.GaugeExp.value = value;
			}
			Info.ExpBar.value = value;
		}
	}


	ResultAnime result_anime;
	
	/// <summary>
	/// クエストの初回クリアの時の処理
	/// </summary>
	void FirstClear()
	{        
		// The first call creates the first-clear animation, parented to the scene at local y -11.
		// Later calls close it on a tap once it is idle in stay. When it has ended, they move to
		// rank and clear result_anime, so the level-up callback can create its own animation.
		if( result_anime == null )
		{
			result_anime = ResultAnime.show( firstClearObject );
			Vector3 pos = result_anime.transform.localPosition;
			pos.y = -11;
			result_anime.transform.localPosition = pos;
			// 親子関係
			result_anime.transform.parent = base.transform;
		}
		else
		{
			if( result_anime.isEnd == true )
			{
				//次フェーズへ
				mainPhase = MainPhase.rank;
				result_anime.destroy();
				result_anime = null;
			}
			else if( result_anime.AnimeState == ResultAnime.eStatus.stay )
			{
				Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
		        if( touch.isTaped( 0 ) )
				{
				   result_anime.AnimeState = ResultAnime.eStatus.close_out;
				}
			}
		}
	}
	
	/// <summary>
	/// ランクアップ演出
	/// </summary>
	void DirectRankUp()
	{
		// The default branch covers init and rank_gaugeUp. It copies the Info bar into the header
		// gauge and steps the gauge each frame. Only next, set by GaugeRise_onEndEvent, leaves for
		// treasure.
		switch( step_phase )
		{
			default:
					// ゲージ更新
					headerBar.GaugeExp.value = Info.ExpBar.value;
					gauge_rise.doUpdate();
				break;

			case StepPhase.next:
					mainPhase = MainPhase.treasure;
				break;
		}
	}
	
	public bool GaugeRise_onLevelUpEffect()
	{
		// The first call shows the level-up animation and returns true. While it plays, calls
		// return false. Once it has ended, a call destroys it, clears result_anime and returns
		// true.
		if( result_anime == null )
		{
			result_anime = ResultAnime.show( levelUpObject, 3.0f );
			Vector3 pos = result_anime.transform.localPosition;
			pos.y = -13;
			result_anime.transform.localPosition = pos;
			// 親子関係
			result_anime.transform.parent = base.transform;
			
			step_phase = StepPhase.rank_gaugeUp;
		}
		else
		{
	        if( result_anime.isEnd == true )
			{
				result_anime.destroy();
				result_anime = null;
			}
			else
			{
				//終われないので、処理終了を知らせない
				return false;
			}
		}
		
		//処理終了を知らせる
		return true;
	}
	
	public void GaugeRise_onEndEvent()
	{
		// While an animation is still running, this only asks it to close, and step_phase becomes
		// next only on a later call after it has finished.
		if( result_anime != null && result_anime.isEnd == false )
		{
			result_anime.AnimeState = ResultAnime.eStatus.close_out;
			return;
		}
		
		step_phase = StepPhase.next;
	}
	
	//ランクアップ時の処理
	public int GaugeRise_onLevelUpEvent()
	{
		// Each level-up uses up one of the counted rank gains, so the header shows the rank being
		// passed through. With Rank 7 and upRank 2, the first call shows 6. It returns 0 once that
		// rank reaches the last rank table index, and otherwise returns the next max exp.
		upRank--;
		headerBar.Rank = pot.UsrData.Status.Rank - upRank;

		if( pot.UsrData.Status.Rank - upRank >= pot.MstData.RankupTable.Data.Count - 1 )
			return 0;

		return StatusCalculate.PlayerNextMaxExp( pot.UsrData.Status.Rank - upRank);
	}
	
	/// <summary>
	/// FIRST CLEAR　　獲得ステータス　　演出
	/// </summary>
    private void DirectFirstClear()
    {
        switch(step_phase)
        {
			// init only moves on to firstClear_main. FirstClear then changes mainPhase to rank
			// itself when its animation ends.
			case StepPhase.init:
					step_phase = StepPhase.firstClear_main;
				break;
		
				// FIRST CLEAR　　演出
            case StepPhase.firstClear_main:
					FirstClear();
                break;
				
            case StepPhase.next:// 終了できるかチェック
		           	NextLog( MainPhase.rank );
                break;
        }
    }
    private void DirectTutorial()
    {
        switch( step_phase )
        {
			case StepPhase.init:
					// Tutorial text 26 is shown with the tutorial speaker sprite set up in onInit,
					// and after parenting it is placed at local z -30, the same depth the helper
					// dialog uses.
					speech_dialog = SpeechDialog.show( speechDialogPrefab, dami_chara_sprite, pot.MstData.LibraryTextData.GetTutorialText(26), true, true );
                    //ここでZ座標を-30にする
                    speech_dialog.transform.parent = base.transform;
                    Vector3 dialog_pos = speech_dialog.transform.localPosition;
                    dialog_pos.z = -30;
                    speech_dialog.transform.localPosition = dialog_pos;

					step_phase = StepPhase.tStep1;
				break;

			case StepPhase.tStep1:
					FunctionStep1();
				break;

			case StepPhase.tStep2:
					break;

			case StepPhase.tStep3:
					break;
		}
    }
	
	private void FunctionStep1()
	{
		if( speech_dialog == null )
			return;
		
		// Waits until the speech dialog has finished. tStep2 and tStep3 do nothing, so this is the
		// only way out of the tutorial phase.
		if( speech_dialog.isEnd == false )
			return;
		
		// ダイアログ破棄
		speech_dialog.destroy();
		speech_dialog = null;
			
			// ヘルパーフェイズ
        mainPhase = MainPhase.helper;
	}
	
		// 助っ人召喚
	private void DirectHelper()
	{
		switch( step_phase )
        {
			case StepPhase.init:
					Info.gameObject.SetActive( false );
					treasureFrame.gameObject.SetActive( false );
					
					if( common_dialog != null )
					{
						Destroy( common_dialog.gameObject );
						common_dialog = null;
					}

					//フレンドの候補が親フレンドではないならフレンド申請ダイアログを呼び出す
					if( friend.FriendStatus != pot.FriendStatus.friend )
					{
						common_dialog = FriendRequestDialog.show( friendApplyDialog, friend, false );
						pot.UsrData.Status.FriendPoint += 5;
					}
					else
					{
						common_dialog = FriendRequestDialog.show( friendDialog, friend, false );
						pot.UsrData.Status.FriendPoint += 10;
					}
					// The dialog is parented to the scene, given the scene's layer and placed at
					// local (0, -2, -30).
					common_dialog.transform.parent = base.transform;
					common_dialog.gameObject.layer = this.gameObject.layer;
					Vector3 pos;
					pos = new Vector3();
					pos.x = 0;
					pos.y = -2;
					pos.z = -30;
					common_dialog.transform.localPosition = pos;
					step_phase = StepPhase.helper_main;
				break;
				
			case StepPhase.helper_main:
					if( common_dialog == null )
						break;
					
					// Both answers are handled the same way: the dialog is destroyed and the flow
					// goes to next, which sets the end phase on the following frame.
					if( common_dialog.isEnd == true )
					{
						switch( common_dialog.result )
						{
							case CommonDialog.eResult.no:
									break;
									
							case CommonDialog.eResult.yes:
									break;
						}
						
						common_dialog.destroy();
						common_dialog = null;
						step_phase = StepPhase.next;
					}
				break;
				
			case StepPhase.next:
					mainPhase = MainPhase.end;
				break;
						
			case StepPhase.end:
				break;
		}

	}
	
	private pot.UsrFriendStatus friend;
	CommonDialog common_dialog;
	
	[SerializeField]
	private GetPresent treasureFrame;
	
	[SerializeField]
	private ui_result_Info Info;
	
	[SerializeField]
	private acquirePane acquirePane;
	
    /// <summary>
    /// 指定のIDから対応するマップ名を検索する。
    /// </summary>
    public static Sprite findTitle(int id)
    {
        // The suffix is id % 100 without padding, so 1203 gives "qstage_012_3" and 110 gives
        // "qstage_001_10". Without the bundle the result is null.
        string stage = string.Format("qstage_{0}_{1}", (id / 100).ToString("000"), (id % 100));    // id:101し101~104 |stage=qstage_001_1
        AssetBundle bundle = RuntimeData.GetBundle("quest");
        if (bundle != null)
        {
            return bundle.Load(stage, typeof(Sprite)) as Sprite;
        }

        //クエストマップが見つからなかった場合はnullを返す
        return null;
    }
	
	public override bool onFocus(bool value)
    {
        // On regaining focus, both panes end their doll status and the title-only result buttons
        // are shown again.
        if (value)
        {
            treasureFrame.DollStatusEnd();
            acquirePane.DollStatusEnd();
            commonButtons.showTitleOnly(commonButtons.eState.result_get);
        }

        return base.onFocus(value);
    }
}
