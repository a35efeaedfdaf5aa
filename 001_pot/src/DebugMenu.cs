/*
 * A Unity debug screen built on ui_template: button taps, routed by id through
 * buttonSelect_onTaped, rewrite player data in UsrData and master data in MstData, start quest or
 * tutorial games, or jump to other scenes. onInit hooks the tap handler. onLoad queues resources
 * for the first unit of deck 0, and onLoading holds the screen until RuntimeData finishes.
 * onUpdate then runs each frame, advancing the game-clear and game-over dialog sequences kept in
 * continue_sbu_phase and continue_log, closing timed dialogs and disposing a finished unit-select
 * dialog. Party builders fill deck 0 through DeckSetUnit, which relaxes its search in
 * SearchRarityDollTypeUnit step by step, and StageEnemyOnCheck logs unit ids referenced by stages
 * or drop tables that match no unit record.
 */
using System.Collections.Generic;
using System.Text;
using pot;
using UnityEngine;
using System.Linq;
using MiniJSON;

public class DebugMenu : ui_template
{
	/// <summary>
	/// States of the dialog sequences driven by GameOverFunc and GameClearFunc; _none means no
	/// sequence is running, and only from _none can GameClearDialog or GameOverDialog start a new
	/// one.
	/// </summary>
	private enum ContinueSbuPhase
	{
		_none,
		gameover,
		comeback,
		really,
		gameclear,
		tips,
	}

	private class TestUnit
	{
		/// <summary>
		/// Clones record 0 of each master library by round-tripping it through toJson and
		/// Json.Deserialize, overwrites fields on the copy and appends it as a new record, so each
		/// library must already hold at least one record. The unit added last refers to the others:
		/// far_atk_id 399999 is the attack added here, skill 999 is the skill, and type "debug" is
		/// the doll type. Each call appends another full set of records plus one more owned unit.
		/// </summary>
		public static void testUnit()
		{
			Dictionary<string, object> test = Json.Deserialize (MstData.LibraryDollTypeData.Data[0].toJson()) as Dictionary<string, object >;
			
			test["type"]			= "debug";
			test["put_position"]	= "backward";
			test["block_num"]		= "0";
			test["move_type"]		= "ground";
			test["block_range"]		= "0";
			test["evade_rate"]		= "0";
			test["overthrow_sc"]	= "0";
			test["relottery_orb"]	= "0";

			
			MstData.LibraryDollTypeData.Data.Add( new MstDollTypeData( test ) );

			Dictionary<string, object> attack = Json.Deserialize (MstData.LibraryAttack.Data[0].toJson()) as Dictionary<string, object >;
			
			attack["attack_id"]		= "399999";
			attack["attack_means"]	= "FarMagicAttack";
			attack["attack_type"]	= "blazeball";
			attack["attack_target"]	= "all";
			attack["simultaneous_num"]= "1";
			attack["attack_range"]	= "75";
			attack["move_speed_slow"]= "-75";
			attack["move_speed_slow_time"]= "3";
			attack["support_value"]	= "0";
			attack["herald_effect_id"]= "0";
			attack["herald_se"]		= "";
			attack["herald_wait"]	= "0";
			attack["ball_effect_id"]= "5";
			attack["ball_effect_se"]= "46_撃つ2.wav";
			attack["hit_effect_id"]	= "13";
			attack["hit_effect_se"]	= "";
			attack["description"]	= "";

			MstData.LibraryAttack.Data.Add( new MstAttackData( attack ) );
			
			Dictionary<string, object> skill = Json.Deserialize (MstData.LibrarySkill.Data[0].toJson()) as Dictionary<string, object >;
			skill["skill_id"]			= "999";
			skill["skill_name"]			= "abcde";
			skill["action_id"]			= "100001";
			skill["type"]				= "Attack";
			skill["activity"]			= "A";
			skill["description"]		= "デバッグ用";
			skill["target"]				= "advance_enemy";
			skill["attribute_target"]	="_none_";
			skill["target_place"]		= "all";
			skill["range"]				= "400";
			skill["usages"]				= "0";
			skill["conditions"]			= "-1";
			skill["attack"]				= "-50";
			skill["recovery"]			= "0";
			skill["move_speed"]			= "0";
			skill["attack_speed"]		= "0";
			skill["defense"]			= "0";
			skill["firing_range"]		= "0";
			skill["cost"]				= "0";
			skill["magic_defense"]		= "0";
			skill["effect_time"]		= "0";
			skill["herald_effect_id"]	= "0";
			skill["herald_se"]			= "";
			skill["herald_wait"]		= "0";
			skill["ball_effect_id"]		= "2";
			skill["ball_se"]			= "";
			skill["hit_effect_id"]		= "3";
			skill["se"]					= "";
			MstData.LibrarySkill.Data.Add( new MstSkillData( skill ));
			
			Dictionary<string, object> unit = Json.Deserialize (MstData.LibraryUnit.Data[0].toJson()) as Dictionary<string, object >;

			// The same resource name feeds both mst_id and res_name; PartySet later finds this
			// unit through toMstID("b_sr_9999"), so the two names must stay equal.
			string	res_name = "b_sr_9999";

			// mst_id is stored as a long produced by ResNameToMstID, while the other fields here
			// are stored as strings.
			unit["mst_id"]			= ((long)MstData.ResNameToMstID (res_name));
			unit["zokusei"]			= "Water";
			unit["number"]			= "9999";
			unit["name"]			= "test";
			unit["res_name"]		= res_name;
			unit["rarity"]			= "SR";
			unit["price"]			= "100";
			unit["type"]			= "debug";
			unit["place_pattern"]	= "Normal";
			unit["soul_chip"]		= "19";
			unit["spend_orb"]		= "2";
			unit["grow_max"]		= "99";
			unit["hp"]				= "9999";
			unit["atk_ground"]		= "9999";
			unit["atk_speed"]		= "5";
			unit["atk_range"]		= "400";

			unit["proximity_atk_id"]				= "0";
			unit["far_atk_id"]				= "399999";

			unit["defence"]			= "999";
			unit["magic_defence"]	= "999";
			unit["skill"]			= "999";
			unit["auto_skill"]		= "0";

			MstData.LibraryUnit.Data.Add(new MstUnitData( unit ));


			// A second MstUnitData is built from the same dictionary to make the level-30
			// parameter, and the owned unit is created at level 30 from it.
			var param = new CharaParameter( new MstUnitData( unit ) ,30 );
			UsrData.Unit.Data.Add( new UsrUnitData( param ,30 ,0 ));
		}

		public static void setUnit( UsrUnitData unit )
		{

		}
	}

	/// <summary>
	/// One entry per unit record in a reference check; on is set once any stage or drop table
	/// refers to the record's id.
	/// </summary>
	public class StageEnemyOnData
	{
		public MstUnitData mstUnit;

		public bool on;

		public int no_id;
		public string erroer_text = string.Empty;

		public StageEnemyOnData( MstUnitData unit )
		{
			mstUnit = unit;
		}
		/// <summary>
		/// Used for a referenced id that matched no record: mstUnit is set to record 1 of the unit
		/// library, so at least two records are required, and the missing id and its context text
		/// are kept in no_id and erroer_text.
		/// </summary>
		public StageEnemyOnData(int mst_id ,string erroer)
		{
			mstUnit = MstData.LibraryUnit.Data[1];
			no_id = mst_id;
			erroer_text = erroer;
		}

		public int MstId
		{
			get
			{
				// Reports -1 when no unit record is attached.
				if (mstUnit == null)
				{
					return -1;
				}
				return mstUnit.Id;
			}
		}

	}

	/// <summary>
	/// data holds one entry per unit record to match against; no_data collects entries for
	/// referenced ids that matched nothing.
	/// </summary>
	public class StageEnemyOnList
	{
		List<StageEnemyOnData> data = new List<StageEnemyOnData>();
		List<StageEnemyOnData> no_data = new List<StageEnemyOnData>();
	
		public StageEnemyOnList()
		{

		}

		public List<StageEnemyOnData> Data
		{
			get
			{
				return data;
			}
		}
		public List<StageEnemyOnData> NoData
		{
			get
			{
				return no_data;
			}
		}

		public void Append( MstUnitData unit )
		{
			data.Add(new StageEnemyOnData(unit));
		}

		/// <summary>
		/// Mode 1 consumes matched entries without recording misses; mode 2 keeps every entry and
		/// records each miss. Any other mode is ignored.
		/// </summary>
		public void UseCheck( int mode ,int mst_id ,string erroerText )
		{
			switch( mode )
			{
			case 1:
				EncountUseCheck(mst_id);
				break;
			case 2:
				ResEncountUseCheck(mst_id, erroerText);
				break;
			}
		}

		/// <summary>
		/// Marks the first entry with this id and removes it after the loop, because removing from
		/// data inside the foreach would throw InvalidOperationException. A later reference to the
		/// same id then finds nothing, and misses are not recorded in this mode.
		/// </summary>
		private void EncountUseCheck(int mst_id)
		{
			StageEnemyOnData remove = null;

			foreach (var item in data)
			{
				if (item == null)
				{
					continue;
				}
				if (item.MstId != mst_id)
				{
					continue;
				}
				remove = item;
				item.on = true;
				break;
			}
			if (remove != null)
			{
				data.Remove(remove);
			}
		}

		/// <summary>
		/// Entries stay in data, so one record can match any number of references. Each miss adds
		/// its own no_data entry: an unknown id referenced by three maps yields three entries, each
		/// with that map's text.
		/// </summary>
		private void ResEncountUseCheck(int mst_id, string str)
		{
			bool append = true;

			foreach (var item in data)
			{
				if (item == null)
				{
					continue;
				}
				if (item.MstId != mst_id)
				{
					continue;
				}
				item.on = true;
				append = false;
				break;
			}

			if (append)
			{
				no_data.Add(new StageEnemyOnData(mst_id , str));
			}
		}
	}

#pragma warning disable 0169
#pragma warning disable 0414
	[SerializeField]
	private ui_menu_buttonSelect buttonSelect;
	[SerializeField]
	private BoxCollider2D box2d;

	[SerializeField]
	private GameObject networkDialogObject;
	[SerializeField]
	private GameObject newsDialogObject;
	[SerializeField]
	private GameObject friendDialog1Object;
	[SerializeField]
	private GameObject friendDialog2Object;
	[SerializeField]
	private UnityEngine.GameObject unitselectDialogObject;

	[SerializeField]
	private SEoneShot SE_Sounds;

	[SerializeField]
	private List<UnityEngine.GameObject> tipsDialogObject = new List<UnityEngine.GameObject>();
	
	[SerializeField]
	private List<UnityEngine.GameObject> continueObject = new List<UnityEngine.GameObject>();

	[SerializeField]
	private GameObject movieObject;
#pragma warning restore 0169
#pragma warning restore 0414

	/// <summary>
	/// The one dialog opened by DialogCreate; while it is non-null, further DialogCreate calls are
	/// ignored.
	/// </summary>
	private CommonDialog common_dialog;
	/// <summary>
	/// dialogChk arms the automatic close countdown in DialogDelete, and timer accumulates the
	/// seconds elapsed since it was armed.
	/// </summary>
	private bool dialogChk = false;
	private float timer = 0.0f;

	private int test_stage_sheet_id = 1;

	/// <summary>
	/// Seconds before an armed dialog is told to close.
	/// </summary>
	float dery = 5.0f;

	/// <summary>
	/// Dialog of the current clear or game-over step; it is reset to null between steps so that the
	/// next onUpdate shows the dialog for the new phase.
	/// </summary>
	private CommonDialog	continue_log;
	private ContinueSbuPhase	continue_sbu_phase = ContinueSbuPhase._none;

	private UnitSelectDialog unitselect_dialog;
	
	private ControlMovie control_movie;

	/// <summary>
	/// Subscribes the tap handler, then starts the button selector and hands it box2d before the
	/// base initialisation runs.
	/// </summary>
	protected override bool onInit() {
		buttonSelect.onTapedEvent += buttonSelect_onTaped;
		buttonSelect.onStart ();
		buttonSelect.InitDebugMenu (box2d);
		return base.onInit();
	}
	
	private static string	base_name = "b_sr_0001";
	/// <summary>
	/// Loading is skipped when deck 0 slot 0 is empty. Otherwise unit, card and doll resources for
	/// that unit are requested and the RuntimeData loader coroutine is started. Deck 0 itself must
	/// exist.
	/// </summary>
	protected override bool onLoad()
	{//ユニットロード

		if (UsrData.Deck.Data[0].Units[0] == null)
		{
			return true;
		}

		RuntimeData.requestLoadUnit(UsrData.Deck.Data[0].Units[0].MstUnitData, null);
		RuntimeData.requestLoadCard(UsrData.Deck.Data[0].Units[0].MstUnitData, null);
		RuntimeData.requestLoadDoll(UsrData.Deck.Data[0].Units[0].MstUnitData, null);

		StartCoroutine(RuntimeData.loadResource());
		
		return true;
	}

	protected override bool onLoading()
	{//ユニットロード
		// Reports the load as finished once RuntimeData is no longer loading.
		return RuntimeData.isLoading == false;
	}

	/// <summary>
	/// id is the index of the tapped button. Ids without a case, such as 24, leave everything
	/// unchanged.
	/// </summary>
	void buttonSelect_onTaped( Control sender ,int id ,int status )
	{
		switch( id )
		{
		// Cases 0 to 3 and 36 differ only in the middle argument to CreateReferenceMapId (1 to 5)
		// and in the last argument to createQuestGame (200001 to 200005). Each sends the game
		// request with null callbacks before fading to friend select.
		case 0:
			UsrData.createQuestGame(MstData.CreateReferenceMapId(98 ,1 ,1) ,2000 ,200001);
			UsrData.gameRequestSend( null ,null );
			fadeToEnd( "ui_quest_friend_select" );
			break;
		case 1:
			UsrData.createQuestGame( MstData.CreateReferenceMapId( 98 ,2 ,1) ,2000 ,200002);
			UsrData.gameRequestSend( null ,null );
			fadeToEnd( "ui_quest_friend_select" );
			break;
		case 2:
			UsrData.createQuestGame( MstData.CreateReferenceMapId( 98 ,3 ,1) ,2000 ,200003);
			UsrData.gameRequestSend( null ,null );
			fadeToEnd( "ui_quest_friend_select" );
			break;
		case 3:
			UsrData.createQuestGame( MstData.CreateReferenceMapId( 98 ,4 ,1) ,2000 ,200004);
			UsrData.gameRequestSend( null ,null );
			fadeToEnd( "ui_quest_friend_select" );
			break;
		case 4://部隊レベル設定
			UsrData.createQuestGame( MstData.CreateReferenceMapId( 30 ,2 ,2) ,702 ,70202);
			UsrData.gameRequestSend( null ,null );
			fadeToEnd( "ui_quest_friend_select" );
			// Runs within the same tap, after the fade has been requested, and sets every owned
			// unit to its maximum level.
			UnitLevelMax();
			break;
		case 5:
			UnitLevelMin();
			break;
		case 6:
			fadeToEnd("ui_rebirth_result");

			fadeToEnd("debug_fireworks");
			break;
		case 7:
			UnitStatusBase();
			break;
		case 8:
			StaminaMin();
			break;
		case 9:
			StaminaMax();
			break;
		case 10://通信ウインドウ
			NetWorkDialog();
			break;
		case 11://ニュースウインドウ
			NewsDialog();
			// Besides opening the news dialog, this reassigns all five front slots of deck 0 by
			// attack speed.
			DebugSpeedPartySet ();
			break;
		case 12://フレンド号令
			FriendDialog1();
			break;
		case 13://フレンド解除
			FriendDialog2();
			break;
		case 14://ゲームクリア
			GameClearDialog();
			break;
		case 15://ゲームオーバー
			GameOverDialog();
			break;
		case 16://スキルレベル最大
			SkillLevelMax();
			break;
		case 17://スキルレベル最小
			SkillLevelMin();
			break;
		case 18://再起動
			root.restart ();
			break;
		case 19://ユニット編成画面ジャンプ
			unitselectDialog();
			break;
		case 20://ステップ１－２スタート(チュートリアル)
			UsrData.createTutorialGame(MstData.CreateReferenceMapId(99 ,2 ,1) ,99 ,9902);
			UsrData.gameRequestSend( null ,null );
			fadeToEnd("main");
			break;
		case 21://ステージ短縮
			StageShortCut();
			break;
		case 22://疑似サーバーデバック
			fadeToEnd( "dbg_netinfo" );
			break;
		case 23://ローカルキャッシュ強制削除
			{
				// Recursively deletes the platform folder under the storage path and then
				// restarts. Directory.Delete throws when the folder does not exist, and in that
				// case restart is not reached.
				string cachepath = pot.Env.StoragePath;
				System.IO.Directory.Delete(cachepath + "/" + pot.Env.Platform, true);
				root.restart();
				break;
			}
		case 24://何もなし

			break;
		case 25://wave0.25
			// Cases 25 to 30 each store a fixed multiplier in MainUpdate.debug_wave; the value
			// stays in place until another of these buttons is tapped.
			MainUpdate.debug_wave = 0.25f;
			break;
		case 26://wave0.5
			MainUpdate.debug_wave = 0.5f;
			break;
		case 27://wave0.75
			MainUpdate.debug_wave = 0.75f;
			break;
		case 28://wave1.0
			MainUpdate.debug_wave = 1.0f;
			break;
		case 29://wave1.5
			MainUpdate.debug_wave = 1.5f;
			break;
		case 30://wave2.0
			MainUpdate.debug_wave = 2.0f;
			break;
		case 31://キャラ全開放
			CharaAllOpen ();
			break;
		case 32://ゲーム中画面にデバッグボタンを出す
			// Flips the in-game debug button flag and relabels button 32 to match, so buttons must
			// hold at least 33 entries and button 32 needs a TextButton.
			MainUpdate.debug_button_show = !MainUpdate.debug_button_show;
			if( MainUpdate.debug_button_show )
			{
				buttonSelect.buttons[32].GetComponent<TextButton>().Text = "ゲーム中デバッグ： ON";
			}
			else
			{
				buttonSelect.buttons[32].GetComponent<TextButton>().Text = "ゲーム中デバッグ：OFF";
			}
			break;
		case 33://エフェクトの位置チェックの画像シーンを開く
			// LoadLevel replaces the scene directly instead of going through fadeToEnd, whereas
			// case 48 loads its scene additively on top of this menu.
			Application.LoadLevel("design_effectScaleChk");
			break;
		case 34://全ステージ探索済み
			{
				// Moves every sheet's progress to its last stage and last map, skipping sheets
				// without last-stage data, then clears the multi map and runs the reference check.
				// A null sheet set returns from the whole handler.
				HashSet<int> st_sh_no_set = MstData.LibraryStageManagementData.getSheetIdList ();

				if( st_sh_no_set == null )
				{
					return;
				}

				foreach( var sheet_id in st_sh_no_set  )
				{
					var st_group = MstData.LibraryStageManagementData.getLastStageData( sheet_id );

					if( st_group == null )
					{
						continue;
					}

					UsrData.Status.QuestAdvance.SaveAdvanceQuest( sheet_id ,(int)st_group.StageNumber ,(int)st_group.GetLastMapNumber );
				}
				UsrData.StageClear.clear( UsrData.MultiOpenMapID, EAchievement.ACHEVEMENT_1 );
				StageEnemyOnCheck();
			}
			break;
		case 35://探索1を最初から探索させる
			// Passes 1 to InitAdvance and closes the multi map, reversing part of what case 34
			// sets.
			UsrData.Status.QuestAdvance.InitAdvance(1);
			UsrData.StageClear.close( UsrData.MultiOpenMapID );
			break;
		case 36:
			UsrData.createQuestGame( MstData.CreateReferenceMapId( 98 ,5 ,1) ,2000 ,200005);
			UsrData.gameRequestSend( null ,null );
			fadeToEnd( "ui_quest_friend_select" );
			break;
		case 37://ガチャチケ増殖
			UsrData.Status.RaregachaTicket = 999;
			break;
		case 38://ドールオールセール（ロックと編成以外）
			doll_allsale ();
			break;
		case 39://全ステージ　シーン表示
			fadeToEnd( "dbg_all_stage" );
			break;
		case 40://編成画面
			fadeToEnd("ui_tutorial_step1_1");
			break;
		case 41://チュートリアルボス戦
			UsrData.createTutorialGame(MstData.CreateReferenceMapId(99 ,1 ,1) ,99 ,9901);
			UsrData.gameRequestSend( null ,null );
			fadeToEnd("main");
			break;
		case 42://部子編成
			fadeToEnd("ui_tutorial_step3_1");
			break;
		case 43://WebverViewテストパネル
			fadeToEnd("ui_webviewTest");
			break;
		case 44://利用開始シーン
			fadeToEnd("ui_beginning_of_use");
			break;
		case 45://前衛編成
			DebugFlontPartySet();
			break;
		case 46:
			//デバッグ用ユニットを作成して編成する
			testUnitCreate ();
			PartySet();
			break;
		case 47://後衛編成
			DebugBackPartySet();
			break;
		case 48://開発者情報
			Application.LoadLevelAdditive("dbg_developInfo");
			break;

		case 49:
			UnitLevelUp();
			break;

		case 50:
			UnitLevelDown();
			break;

		
		case 51://Server Offline
			// Toggles offline development mode in pot.Env each time the button is tapped.
			pot.Env.devOffline = !pot.Env.devOffline;
			break;
		}

		
	}

	void PlayerExpReset()
	{
		// Total exp drops to zero and the header shows whatever Rank Status derives from it.
		UsrData.Status.TotalExp = 0;
		headerBar.Rank = UsrData.Status.Rank;
	}
	
	void PlayerExpMax()
	{
		// Uses the TotalExp of the last rank-up entry, so the table must not be empty.
		UsrData.Status.TotalExp = (int)MstData.RankupTable.Data[ MstData.RankupTable.Data.Count - 1].TotalExp;
		headerBar.Rank = UsrData.Status.Rank;
	}
	
	void CoinMax()
	{
		// Sets coins to the coin limit value and refreshes the header text to show it.
		UsrData.Status.Coin = MstData.LibraryLimitData.Get( LimitType.coin ).LimitValue;
		headerBar.CoinText = UsrData.Status.Coin;
	}
	
	void StoneMax()
	{
		UsrData.Status.Stone = MstData.LibraryLimitData.Get( LimitType.stone ).LimitValue;
		headerBar.StoneText = UsrData.Status.Stone;
	}
	
	/// ユニット全レベルアップ
	public static void UnitLevelMax()
	{
		// Exp is cleared before the level is set to the unit's MaxLevel.
		foreach( var unit in UsrData.Unit.Data )
		{
			unit.SetExp( 0 );
			unit.Level = unit.MaxLevel;
		}
	}

	/// ユニット全レベルダウン
	void UnitLevelMin()
	{
		foreach( var unit in UsrData.Unit.Data )
		{
			unit.SetExp( 0 );
			unit.Level = 1;
		}
	}
	
	/// 全ユニットのレベルを1上げる
	public static void UnitLevelUp()
	{
		// Null and max-level units are skipped, so repeated taps stop at MaxLevel; UnitLevelDown
		// likewise stops at level 1.
		foreach (var unit in UsrData.Unit.Data)
		{
			if (unit == null)
			{
				continue;
			}
			if (unit.isLevelMax)
			{
				continue;
			}
			unit.Level +=  1;
		}
	}
	
	/// 全ユニットのレベルを1下げる
	public static void UnitLevelDown()
	{
		foreach (var unit in UsrData.Unit.Data)
		{
			if (unit == null)
			{
				continue;
			}
			if (unit.Level <= 1)
			{
				continue;
			}
			unit.Level -=  1;
		}
	}

	/// ユニット全ステータス上昇
	void UnitStatusUp()
	{
		foreach( var unit in UsrData.Unit.Data )
		{
			// Each of Hp, Attack and Defence grows by a quarter of itself and is capped at 9999,
			// while Speed is fixed at 99; for example Hp 8000 becomes 10000 and is then capped to
			// 9999.
			unit.Ability.Hp += unit.Ability.Hp / 4;
			if(unit.Ability.Hp > 9999) {
				unit.Ability.Hp = 9999;
			}
			unit.Ability.Attack += unit.Ability.Attack / 4;
			if(unit.Ability.Attack > 9999) {
				unit.Ability.Attack = 9999;
			}
			unit.Ability.Defence += unit.Ability.Defence / 4;
			if(unit.Ability.Defence > 9999) {
				unit.Ability.Defence = 9999;
			}
			unit.Ability.Speed = 99;
		}
	}
	
	/// ユニット全ステータス変化
	void UnitAttackDownDefenceUp()
	{
		foreach( var unit in UsrData.Unit.Data )
		{
			unit.Ability.Hp = 9999;
			unit.Ability.Attack = 1;
			unit.Ability.Defence = 9999;
			unit.Ability.Speed = 99;
		}
	}
	
	/// ユニット全ステータスを基本値に戻す
	void UnitStatusBase()
	{
		foreach( var unit in UsrData.Unit.Data )
		{
			// Rebuilds Ability from master data, the current level and the Ex bonuses, undoing
			// edits made by UnitStatusUp or UnitAttackDownDefenceUp.
			unit.Ability.initLevel( unit.MstUnitData ,unit.Level ,unit.ExHp ,unit.ExAtk ,unit.ExDef ,unit.ExMdef ,unit.ExWT);
		}
	}

	/// スタミナ最小
	void StaminaMin()
	{
		UsrData.Status.Stamina = 0;
	}
	
	/// スタミナ最大
	void StaminaMax()
	{
		UsrData.Status.Stamina = UsrData.Status.StaminaMax;
	}
	
	/// <summary>
	/// Within each deck the first isDevelop unit is kept in place and later isDevelop units are
	/// cleared from their slots. The units deleted are the owned isDevelop units, minus each deck's
	/// slot-0 unit. The list is a copy, so removeUnit is never called while UsrData.Unit.Data is
	/// being enumerated. Example: isDevelop units in slots 0, 2 and 5 leave slot 0 intact, while
	/// slots 2 and 5 are emptied and their units deleted.
	/// </summary>
	public static void StandaloneAllDelete()
	{
		var	list = new List<UsrUnitData>( UsrData.Unit.Data );
		
		foreach( var item in UsrData.Deck.Data )
		{
			int	n = 0;
			int	slot = -1;
			foreach( var unit in item.Units )
			{
				// slot is incremented before the null check so that it tracks the index of every
				// slot, including empty ones.
				slot++;
				if( unit == null )
				{
					continue;
				}
				if( unit.isDevelop == false ) 
				{
					continue;
				}
				if( n == 0 )
				{
					n++;
				}
				else
				{
					item.setUnit( slot ,null );
					n++;
				}
			}
			list.Remove( item.Units[0] );
		}
		foreach( var item in UsrData.Unit.Data )
		{
			if( item.isDevelop == false )
			{
				list.Remove( item );
			}
		}

		foreach( var item in list )
		{
			UsrData.removeUnit( item );
		}
	}
	
	/// 編成・お気に入り以外のユニットを削除
	public static void doll_allsale()
	{
		// Deletes every owned unit that sits in no deck slot and is not Favorite; empty slots make
		// list.Remove(null), which returns false. The two logs give the count before and after
		// filtering.
		var	list = new List<UsrUnitData>( UsrData.Unit.Data );
		Debug.Log( list.Count );
		foreach( var item in UsrData.Deck.Data )
		{
			foreach( var unit in item.Units )
			{
				list.Remove( unit );
			}
		}

		foreach( var item in UsrData.Unit.Data )
		{
			if( item.Favorite == true )
			{
				list.Remove( item );
			}
		}
		Debug.Log( list.Count );
		foreach( var item in list )
		{
			UsrData.removeUnit( item );
		}



	}

	/// デバッグ用：テスト用ユニット編成
	void PartySet()
	{
		// b holds one flag per target number and n is the slot to fill. With number 2 and n
		// starting at 2, only the first owned unit matching b_sr_9999 lands in slot 2, and b[2]
		// stops any later match.
		int	n = 0;
		
		var b = new List<bool>();

		for ( int i=0; i<5; i++)
		{
			b.Add( false );
		}

		n = 2;

		foreach (var unit in UsrData.Unit.Data)
		{
			UnitCheck(unit, toMstID( "b_sr_9999" ),ref n ,b ,2);
		}
	}
	
	void DebugSpeedPartySet()
	{
		for (int i = 0; i < 5; i++)
		{
			// Slot i receives the first owned unit whose master AttackSpeed equals i+1 (1 to 5),
			// or null if there is none. Find runs the lambda immediately, so it sees the current
			// i.
			UsrData.Deck.Data[0].Units[i] = UsrData.Unit.Data.Find(a => a.MstUnitData.AttackSpeed == (i + 1));
		}
	}

	/// <summary>
	/// Fills slots 0 to 3 with fighter, fighter, hunter and healer types. Rarity is Next(5)+1, i.e.
	/// 1 to 5, and the attribute is 0 to 4 (the %5 changes nothing). deckSame excludes masters
	/// already in deck 0, and create chooses between new standalone units and owned ones.
	/// </summary>
	public static void DebugAutoPartyCreate(bool create)
	{
		var doll_list	= new List<MstDollTypeData>();

		doll_list.Add(MstData.LibraryDollTypeData.Get( DollAttackType.fighter ));
		doll_list.Add(MstData.LibraryDollTypeData.Get( DollAttackType.fighter ));
		doll_list.Add(MstData.LibraryDollTypeData.Get( DollAttackType.hunter ));
		doll_list.Add(MstData.LibraryDollTypeData.Get( DollAttackType.healer ));

		var length	= doll_list.Count;
		for(int i = 0; i < length; i++) {
			DeckSetUnit( (RarityKind)(Env.Random.Next(5) % 5 + 1),doll_list[i].Type,(CharaAttributeKind)(Env.Random.Next(5) % 5),i, create, true );
		}
	}
	
	/// デバッグ用：テスト用ユニット編成
	void DebugPartySet()
	{
		// Collects every doll type except _none_ and fighter, then cycles through them over 15
		// slots with i % Count; with 4 types, slots 0, 4, 8 and 12 get the first one. An empty
		// list makes % throw DivideByZeroException.
		var list = new List<MstDollTypeData>();

		foreach( var item in MstData.LibraryDollTypeData.Data )
		{
			if( item == null )
			{
				continue;
			}
			if( item.Type == DollAttackType._none_ )
			{
				continue;
			}
			if( item.Type == DollAttackType.fighter )
			{
				continue;
			}
			list.Add( item );
		}

		for( int i= 0 ;i < 15 ;i++ )
		{
			DeckSetUnit( RarityKind.SR ,list[ i % list.Count ].Type ,CharaAttributeKind._none_ ,i ,true ,false);
		}
	}
	
	/// デバッグ用：テスト前衛ユニット編成
	void DebugFlontPartySet()
	{
		// Same cycling as DebugPartySet, but limited to forward-position types at rarity R, with
		// the attribute cycling through enum values 0 to 4.
		var list = new List<MstDollTypeData>();

		foreach( var item in MstData.LibraryDollTypeData.Data )
		{
			if( item == null )
			{
				continue;
			}
			if( item.Type == DollAttackType._none_ )
			{
				continue;
			}
			if( item.PutPosition != PutPosition.forward )
			{
				continue;
			}
			list.Add( item );
		}
		
		for( int i= 0 ;i < 15 ;i++ )
		{
			DeckSetUnit( RarityKind.R ,list[ i % list.Count ].Type ,(CharaAttributeKind)(i%5) ,i ,true ,false);
		}
	}
	
	/// デバッグ用：テスト後衛ユニット編成
	void DebugBackPartySet()
	{
		var list = new List<MstDollTypeData>();
		
		foreach( var item in MstData.LibraryDollTypeData.Data )
		{
			if( item == null )
			{
				continue;
			}
			if( item.Type == DollAttackType._none_ )
			{
				continue;
			}
			if( item.PutPosition != PutPosition.backward )
			{
				continue;
			}
			list.Add( item );
		}
		
		for( int i= 0 ;i < 15 ;i++ )
		{
			DeckSetUnit( RarityKind.R ,list[ i % list.Count ].Type ,(CharaAttributeKind)(i%5) ,i ,true ,false);
		}
	}

	/// デバッグ用：テストSRユニット編成
	void DebugSRPartySet()
	{
		var type = new List<DollAttackType>();

		var sr_list = GetFindMstUnitList(MstData.LibraryUnit.Data, RarityKind.SR);

		foreach( var item in sr_list )
		{
			if( item == null )
			{
				continue;
			}
			if( item.DollType == DollAttackType._none_ )
			{
				continue;
			}
			if (type.Contains(item.DollType))
			{
				continue;
			}
			type.Add( item.DollType );
		}

		// Slots 1 to 14 are emptied first, keeping slot 0. Then all 15 slots are filled with SR
		// picks, and deckSame excludes masters already placed, including picks made earlier in
		// this loop.
		for( int i = 1 ;i < 15 ;i++ )
		{
			UsrData.Deck.Data[0].setUnit( i ,null );
		}


		for( int i= 0 ;i < 15 ;i++ )
		{
			DeckSetUnit( RarityKind.SR ,DollAttackType._none_ ,CharaAttributeKind._none_ ,i ,true ,true);
		}
	}

	/// デバッグ用：テスト用ユニット編成
	void DebugPartySet2()
	{
		                 // Each call appends a new standalone unit for a fixed resource name and
		                 // places a unit with that master into slots 0 to 14 in turn.
		                 DeckSetUnit(toMstID( "a_sr_0001" ),0, true );
		DeckSetUnit(toMstID( "a_hr_0002" ),1, true );
		DeckSetUnit(toMstID( "a_hr_0001" ),2, true );
		DeckSetUnit(toMstID( "b_hr_0002" ),3, true );
		DeckSetUnit(toMstID( "b_sr_0002" ),4, true );
		DeckSetUnit(toMstID( "b_r_0003" ), 5, true );
		DeckSetUnit(toMstID( "c_hn_0002" ),6, true );
		DeckSetUnit(toMstID( "c_sr_0001" ),7, true );
		DeckSetUnit(toMstID( "c_r_0002" ), 8, true );
		DeckSetUnit(toMstID( "d_sr_0002" ),9, true );
		DeckSetUnit(toMstID( "d_r_0001" ), 10, true );
		DeckSetUnit(toMstID( "d_hn_0001" ),11, true );
		DeckSetUnit(toMstID( "e_hr_0002" ),12, true );
		DeckSetUnit(toMstID( "e_sr_0002" ),13, true );
		DeckSetUnit(toMstID( "e_hn_0001" ),14, true );

	}


	/// ユニットチェック
	void UnitCheck(UsrUnitData unit, int mstID, ref int n, List<bool> b, int number)
	{
		// Acts only while b[number] is unset. The master is compared by reference with the library
		// lookup, and on a match slot n of deck 0 is filled and n advanced.
		if (b[(int)number])
		{
			return;
		}
		if (unit.MstUnitData == MstData.LibraryUnit[mstID])
		{
			UsrData.Deck.Data[0].Units[n] = unit;
			b[(int)number] = true;
			n++;
		}
	}

	/// <summary>
	/// Optionally appends a new unit, then places the first owned unit, in list order, whose master
	/// equals LibraryUnit[mstId]. That may be an older copy rather than the one just created. With
	/// no match the slot keeps its previous unit.
	/// </summary>
	void DeckSetUnit( int mstId ,int setNumber ,bool create )
	{
		if( create == true )
		{
			UsrData.appendUnit(UsrUnitData.createStandalone( mstId ,0 ));
		}

		foreach( var item in UsrData.Unit.Data )
		{//ユニット
			if( item == null )
			{
				continue;
			}
			
			if( item.MstUnitData == MstData.LibraryUnit[mstId] )
			{
				UsrData.Deck.Data[0].Units[setNumber] = item;
				break;
			}
		}
	}

	/// <summary>
	/// Dispatches on the runtime type of the boxed enum. _none_ values compare literally, so
	/// DollAttackType._none_ matches only units whose DollType is _none_; an unhandled enum type or
	/// a null unit gives false.
	/// </summary>
	static bool compUnitEnum( MstUnitData unit ,object enumValue )
	{
		if( unit == null )
		{
			return false;
		}

		var sys_type = enumValue.GetType();

		if( sys_type == typeof( CharaAttributeKind ))
		{//属性
			return (CharaAttributeKind)enumValue == unit.Zokusei;
		}
		if( sys_type == typeof( RarityKind ))
		{//レアリティ
			return (RarityKind)enumValue == unit.Rarity;
		}
		if( sys_type == typeof( DollAttackType ))
		{//タイプ
			return (DollAttackType)enumValue == unit.DollType;
		}
		return false;
	}
		
	/// <summary>
	/// Filters value in its original order through compUnitEnum; value must not be null.
	/// </summary>
	static List<MstUnitData> GetFindMstUnitList(List<MstUnitData> value , object t)
	{
		var list = new List<MstUnitData>();

		foreach( var item in value )
		{
			if( compUnitEnum( item ,t ) == false)
			{
				continue;
			}
			list.Add( item );
		}
		return list;
	}

	/// <summary>
	/// Returns the id of the best candidate, or -1. Callers treat any value of 0 or less as not
	/// found. Candidates come from all master records, or from the masters of owned units when
	/// unitBox is set, with one entry per owned copy.
	/// </summary>
	static int SearchRarityDollTypeUnit( RarityKind rarity ,DollAttackType doll_type ,CharaAttributeKind attribute, bool deckSame, bool unitBox )
	{
		int result = -1;

		var workList = new List<MstUnitData>( MstData.LibraryUnit.Data );

		if( unitBox == true )
		{
			workList.Clear();
			foreach( var item in UsrData.Unit.Data )
			{
				if( item == null )
				{
					continue;
				}
				workList.Add( item.MstUnitData );
			}
		}

		if( deckSame == true )
		{
			foreach( var item in UsrData.Deck.Data[0].Units )
			{
				if( item == null )
				{
					continue;
				}
				// List.Remove drops only the first occurrence, and with unitBox one master can
				// appear once per owned copy, so every occurrence is removed here.
				while( workList.Contains( item.MstUnitData ) == true )
				{
					workList.Remove( item.MstUnitData );
				}
			}
		}


		//タイプに合わせて探す
		var doll_types = GetFindMstUnitList( workList ,doll_type );
		
		//属性に合わせて探す
		var list_attribute = new List<MstUnitData>();
		// The attribute filter applies only when an attribute is given, and it works on the
		// doll-type matches.
		if( attribute != CharaAttributeKind._none_ )
		{
			list_attribute = GetFindMstUnitList( doll_types ,attribute );
		}
		
		List<MstUnitData> workng_list;
		// If the attribute filter found nothing, falls back to the doll-type matches, or to the
		// whole pool when no doll type was requested; that case ignores doll_types, which would
		// hold only _none_-type units.
		if( list_attribute.Count <= 0)
		{
			if (doll_type == DollAttackType._none_)
			{
				workng_list = new List<MstUnitData>(workList);
			}
			else
			{
				workng_list = new List<MstUnitData>(doll_types);
			}
		}
		else
		{
			workng_list = new List<MstUnitData>(list_attribute);
		}
		
		MstUnitData work= null;

		// Picks a candidate near the requested rarity by underlying value. The first item seeds
		// work, and an exact match stops the scan at the next item. Otherwise the scan climbs
		// while the request is higher and descends while it is lower. Example: request 3, list 1,
		// 2, 4, 3 gives work 1, then 2, then 4, then 3.
		foreach (var item in workng_list)
		{
			if (item == null)
			{
				continue;
			}
			else if (work == null)
			{
				work = item;
				continue;
			}
			else if(work.Rarity == rarity)
			{
				break;
			}
			else if (rarity > work.Rarity)
			{
				if (work.Rarity < item.Rarity)
				{
					work = item;
				}
				continue;
			}
			else if (work.Rarity > item.Rarity)
			{
				work = item;
				continue;
			}
		}
		
		if( work != null)
		{
			result = work.Id;
		}

		return result;
	}

	/// <summary>
	/// Tries looser searches in turn: the exact request, rarity _none_, then attribute _none_ as
	/// well, then doll type _none_ as well, then without excluding masters already in deck 0. When
	/// create is false the searches use owned units, otherwise the master list.
	/// </summary>
	static void DeckSetUnit( RarityKind rarity ,DollAttackType doll_type ,CharaAttributeKind attribute , int setNumber ,bool create, bool deckSame= false )
	{
		int mstId = 0;

		//欲しいやつ
		mstId = SearchRarityDollTypeUnit( rarity ,doll_type ,attribute ,deckSame ,!create );

		//なければ無より下のやつ
		if( mstId <= 0 )
		{
			mstId = SearchRarityDollTypeUnit( RarityKind._none_ ,doll_type ,attribute ,deckSame ,!create );
		}
		//まだないから属性を無へ
		if (mstId <= 0)
		{
			mstId = SearchRarityDollTypeUnit(RarityKind._none_, doll_type, CharaAttributeKind._none_, deckSame, !create);
		}
		//まだない
		if (mstId <= 0)
		{//ドール無し・属性無し
			mstId = SearchRarityDollTypeUnit(RarityKind._none_, DollAttackType._none_, CharaAttributeKind._none_, deckSame, !create);
		}
		//まだない
		if (mstId <= 0)
		{//ドール無し・属性無し
			mstId = SearchRarityDollTypeUnit(RarityKind._none_, DollAttackType._none_, CharaAttributeKind._none_, false, !create);
		}
		//たぶん居ない
		if ( mstId <= 0)
		{
			// create is reused from here on: true means place by the found id, false means place
			// by matching rarity and doll type.
			create = false;
		}
		else
		{
			//見つかった
			if( create == true )
			{
				UsrData.appendUnit(UsrUnitData.createStandalone( mstId ,0 ));
			}
			create = true;
		}

		foreach( var item in UsrData.Unit.Data )
		{//ユニット
			if( item == null )
			{
				continue;
			}

			{
				// Units already in any slot of deck 0 are skipped so that one unit is never placed
				// twice.
				bool thisSet = false;
				foreach(var thisNumber in UsrData.Deck.Data[0].Units)
				{
					if (thisNumber == null) {
						continue;
					}
					if (thisNumber == item)
					{
						thisSet = true;
						break;
					}
				}

				if (thisSet)
				{
					continue;
				}
			}
			
			// If no owned unit qualifies, slot setNumber keeps its previous unit.
			if( create == true )
			{
				if( item.MstUnitData.Id == mstId )
				{
					UsrData.Deck.Data[0].Units[setNumber] = item;
					break;
				}
			}
			else
			{//ないから探す
				if( item.MstUnitData.Rarity == rarity && item.MstUnitData.DollType == doll_type)
				{
					UsrData.Deck.Data[0].Units[setNumber] = item;
					break;
				}
			}
		}
	}

	/// キャラ解放
	void CharaAllOpen()
	{
		// Appends one new standalone unit per master record, including those already owned; a null
		// record would throw.
		foreach (var unit in MstData.LibraryUnit.Data)
		{
			UsrData.appendUnit(UsrUnitData.createStandalone( unit.Id ,0 ));
		}
	}
	
	/// デバッグ用：テスト用ユニットの作成
	void testUnitCreate()
	{
		TestUnit.testUnit();
	}
	
	void jn_Create()
	{
		Dictionary<string, object> unit = Json.Deserialize (MstData.LibraryUnit.Data[0].toJson()) as Dictionary<string, object>;

		unit["rarity"]			= 5;
	}
	
	
	public static void test_unloadSet(){
	}
	
	public static void test_loadSet(){
	}

	public static string test_nameSet(BaseCharaPrefab bcp)
	{
		return string.Empty;
	}
	
	void mc_serach(){
	}
	
	/// ダイアログ作成
	void DialogCreate(UnityEngine.GameObject obj)
	{
		// Only one dialog exists at a time. It is parented to this menu, its whole hierarchy is
		// moved to the menu's layer, and it is placed at the menu origin with z set to -30.
		if(common_dialog == null)
		{
			common_dialog = CommonDialog.show(obj);
			common_dialog.transform.parent = this.transform;
			common_dialog.gameObject.layer = gameObject.layer;
			GameObjectCommon.ChildLayerUnifyAll(common_dialog.gameObject, gameObject.layer);
			Vector3 pos;
			pos = new Vector3();
			pos.x = 0.0f;
			pos.y = 0.0f;
			pos.z = -30.0f;
			common_dialog.transform.localPosition = pos;
		}
	}
	
	/// ネットワークダイアログ
	void NetWorkDialog()
	{
		DialogCreate(networkDialogObject);
		// Only this dialog arms the countdown. If another dialog is already open, DialogCreate
		// changes nothing, yet the countdown still closes that open dialog.
		dialogChk = true;
	}
	
	/// ダイアログ削除
	void DialogDelete()
	{
		// Called every frame. A dialog that reports isEnd is destroyed and the field cleared so
		// that DialogCreate can open another. When armed, Time.deltaTime is accumulated until it
		// exceeds dery, then close_out is set and the countdown disarmed.
		if(common_dialog != null && common_dialog.isEnd)
		{
			Destroy(common_dialog.gameObject);
			common_dialog = null;
		}
		
		if(dialogChk == false){
			return;
		}

		if(timer > dery)
		{
			if(common_dialog != null)
			{
				common_dialog.AnimeState = CommonDialog.eStatus.close_out;
			}
			timer = 0.0f;
			dialogChk = false;
		}
		else
		{
			timer += Time.deltaTime;
		}
	}
	
	/// ニュースダイアログ
	void NewsDialog()
	{
		DialogCreate(newsDialogObject);
	}
	
	/// 交友通知ダイアログ
	void FriendDialog1()
	{
		DialogCreate(friendDialog1Object);
	}
	
	/// 交友解除ダイアログ
	void FriendDialog2()
	{
		DialogCreate(friendDialog2Object);
	}
	
	/// ゲームクリア
	void GameClearDialog()
	{
		// Only arms the phase; the dialog itself appears on the next onUpdate through
		// GameClearFunc. Taps are ignored while any sequence is running.
		if(continue_sbu_phase != ContinueSbuPhase._none) {
			return;
		}
		
		continue_sbu_phase = ContinueSbuPhase.gameclear;
	}
	
	/// ゲームオーバー
	void GameOverDialog()
	{
		if(continue_sbu_phase != ContinueSbuPhase._none) {
			return;
		}

		continue_sbu_phase = ContinueSbuPhase.gameover;
	}
	
	void SkillLevelMax()
	{
	}
	
	void SkillLevelMin()
	{
	}
	
	
	void StageShortCut()
	{
		// Only fades to the main scene and changes no stage data.
		fadeToEnd("main");
		return;
	}
	
	
	/// ゲームオーバー選択時
	void GameOverFunc()
	{
		// Each phase shows its dialog once while continue_log is null, waits for isEnd, then
		// changes phase and destroys the dialog. gameover plays SE 06 and goes to comeback. From
		// comeback, no goes to really and yes ends the sequence. From really, no returns to
		// comeback and yes ends it. Any other result re-shows the same dialog, and continueObject
		// needs three entries.
		switch(continue_sbu_phase)
		{
		case ContinueSbuPhase._none:
			break;
			
		case ContinueSbuPhase.gameover:
			
			if( continue_log == null )
			{
				SE_Sounds.SE_Play(RuntimeData.GetSE("06"));
				continue_log = CommonDialog.show(continueObject[0]);
				continue_log.transform.parent = this.transform;
			}
			else 
			{
				if(continue_log.isEnd == true)
				{
					continue_sbu_phase = ContinueSbuPhase.comeback;
					continue_log.destroy();
					continue_log = null;
				}
			}
			break;
			
		case ContinueSbuPhase.comeback:
			if( continue_log == null )
			{
				continue_log = CommonDialog.show(continueObject[1]);
				continue_log.transform.parent = this.transform;
			}
			else{
				if(continue_log.isEnd == true)
				{
					switch(continue_log.result)
					{
					case CommonDialog.eResult.no:
						continue_sbu_phase = ContinueSbuPhase.really;
						break;
					case CommonDialog.eResult.yes:
						continue_sbu_phase = ContinueSbuPhase._none;
						break;
					}
					continue_log.destroy();
					continue_log = null;
				}
			}
			break;
			
		case ContinueSbuPhase.really:
			if( continue_log == null )
			{
				continue_log = CommonDialog.show(continueObject[2]);
				continue_log.transform.parent = this.transform;
			}
			else{
				if(continue_log.isEnd == true)
				{
					switch(continue_log.result)
					{
					case CommonDialog.eResult.no:
						continue_sbu_phase = ContinueSbuPhase.comeback;
						break;
					case CommonDialog.eResult.yes:
						continue_sbu_phase = ContinueSbuPhase._none;
						break;
					}
					continue_log.destroy();
					continue_log = null;
				}
			}
			break;
		}
		
	}
	
	/// ゲームクリア選択時
	void GameClearFunc()
	{
		// gameclear plays SE 05, shows tips entry 0 and moves to tips. The tips dialog ends the
		// sequence only on cansel; any other result shows it again on the next frame.
		switch(continue_sbu_phase)
		{
		case ContinueSbuPhase._none:
			break;
			
		case ContinueSbuPhase.gameclear:
			
			if( continue_log == null )
			{
				SE_Sounds.SE_Play(RuntimeData.GetSE("05"));
				continue_log = CommonDialog.show(tipsDialogObject[0]);
				continue_log.transform.parent = this.transform;
			}
			else 
			{
				if(continue_log.isEnd == true)
				{
					continue_sbu_phase = ContinueSbuPhase.tips;
					continue_log.destroy();
					continue_log = null;
				}
			}
			break;
			
		case ContinueSbuPhase.tips:
			if( continue_log == null )
			{
				continue_log = CommonDialog.show(tipsDialogObject[1]);
				continue_log.transform.parent = this.transform;
			}
			else{
				if(continue_log.isEnd == true)
				{
					switch(continue_log.result)
					{
					case CommonDialog.eResult.cansel:
						continue_sbu_phase = ContinueSbuPhase._none;
						break;
					}
					continue_log.destroy();
					continue_log = null;
				}
			}
			break;
		}
	}
	
	void MstEnhanceJson()
	{
	}
	
	/// ユニット編成へジャンプ
	void unitselectDialog()
	{
		// Opens a single unit-select dialog for deck 0 slot 0, parented, layered and positioned
		// the same way as in DialogCreate.
		if(unitselect_dialog == null)
		{
			unitselect_dialog = UnitSelectDialog.show(unitselectDialogObject, UsrData.Deck.Data[0].Units[0]);
			unitselect_dialog.transform.parent = this.transform;
			unitselect_dialog.gameObject.layer = gameObject.layer;
			GameObjectCommon.ChildLayerUnifyAll(unitselect_dialog.gameObject, gameObject.layer);
			Vector3 pos;
			pos = new Vector3();
			pos.x = 0.0f;
			pos.y = 0.0f;
			pos.z = -30.0f;
			unitselect_dialog.transform.localPosition = pos;
		}
	}
	
	/// ユニット編成
	void UnitSelectFunc()
	{
		// Polled each frame; once the dialog reports isEnd it is destroyed and the field cleared
		// so that it can be opened again.
		if(unitselect_dialog == null)
		{
			return;
		}
		
		if(unitselect_dialog.isEnd == true)
		{
			unitselect_dialog.destroy ();
			unitselect_dialog = null;
		}
		
	}
	
	void Movie()
	{
	}

	void ZukanKeitouCheck()
	{
		// For each rarity-N record, follows evolve links through ZukanSaiki and logs the names
		// joined by ">", with t.Length-- dropping the trailing ">". all_id accumulates the ids
		// from every chain.
		all_id = new List<int>();
		evolve_id = new List<int>();

		foreach (var u in MstData.LibraryUnit.Data)
		{
			if (u.Rarity != RarityKind.N)
			{
				continue;
			}

			evolve_id.Clear();
			ZukanSaiki(u.Id);
			var t = new StringBuilder();

			foreach (var z in evolve_id) {
				all_id.Add(z);
				t.Append(MstData.LibraryUnit.Get(z).Name + ">");
			}
			if (t.Length > 0)
			{
				t.Length--;
			}
			Debug.Log(t.ToString());
		}
	}

	List<int> all_id;
	List<int> evolve_id;

	/// <summary>
	/// Appends id and recurses on its EvolveId; the Contains check stops cycles. An id without an
	/// evolve record is removed again, so 10 evolving to 20, then to 30 with no record, leaves 10
	/// and 20.
	/// </summary>
	void ZukanSaiki(int id)
	{
		if (evolve_id.Contains(id))
		{
			return;
		}

		evolve_id.Add(id);

		if (MstData.LibraryEvolveData.Get(id) == null)
		{
			evolve_id.Remove(id);
			return;
		}

		ZukanSaiki(MstData.LibraryEvolveData.Get(id).EvolveId);
	}

	/// <summary>
	/// Builds a message with the header, the stage id, the map id and the title, each ending in a
	/// newline; null gives an empty string.
	/// </summary>
	private string StageEnemyOnCheckText( MstMapData map )
	{
		if (map == null)
		{
			return string.Empty;
		}
		var text = new StringBuilder();

		text.Append("エンカウントのエラー");
		text.Append("\n");
		text.Append(map.StageID);
		text.Append("\n");
		text.Append(map.MapID);
		text.Append("\n");
		text.Append(map.Title);
		text.Append("\n");

		return text.ToString();
	}
	
	/// <summary>
	/// Drop-table version of the message, carrying the item's id and table number; null gives an
	/// empty string.
	/// </summary>
	private string StageEnemyOnCheckText(MstDropItem item)
	{
		if (item == null)
		{
			return string.Empty;
		}
		var text = new StringBuilder();

		text.Append("ドロップデータのエラー");
		text.Append("\n");
		text.Append(item.Id);
		text.Append("\n");
		text.Append(item.TableNumber);
		text.Append("\n");
		return text.ToString();
	}
	
	public void StageEnemyOnCheck() 
	{
		// Mode 2 keeps every unit entry matchable and records each referenced id that matches no
		// record.
		int mode = 2;
		var	result	 = new StringBuilder();
		var enemy_on = new StageEnemyOnList();

		foreach( var unit in MstData.LibraryUnit.Data )
		{
			if( unit == null )
			{
				continue;
			}
			enemy_on.Append( unit );
		}

		// Scans both Encount and SummonEncout of every map, then the unit-kind entries of the
		// chest and chip drop tables. The context text is built for every reference, whether or
		// not it matches.
		foreach( var stageData in MstData.LibraryQuestStage.StageData )
		{
			if( stageData == null )
			{
				continue;
			}
			foreach( var mapData in stageData.MapData )
			{
				if( mapData == null )
				{
					continue;
				}
				foreach( var item in mapData.Encount )
				{
					if( item == null )
					{
						continue;
					}
					enemy_on.UseCheck( mode ,(int)item.MstID ,StageEnemyOnCheckText(mapData) );
				}
				foreach( var item in mapData.SummonEncout )
				{
					if( item == null )
					{
						continue;
					}
					enemy_on.UseCheck( mode ,(int)item.MstID ,StageEnemyOnCheckText(mapData) );
				}
			}
		}
		foreach( var item in MstData.DropChestData.Data )
		{
			if( item == null )
			{
				continue;
			}
			if( item.ItemKind != ItemKind.unit )
			{
				continue;
			}
			enemy_on.UseCheck( mode ,(int)item.UnitId ,StageEnemyOnCheckText(item) );
		}

		foreach( var item in MstData.DropChipData.Data )
		{
			if( item == null )
			{
				continue;
			}
			if( item.ItemKind != ItemKind.unit )
			{
				continue;
			}
			enemy_on.UseCheck( mode ,(int)item.UnitId ,StageEnemyOnCheckText(item) );
		}

		// Logs one line per miss, in the form "id : context".
		foreach( var unit in enemy_on.NoData )
		{
			if( unit == null )
			{
				continue;
			}
			result.Append( unit.no_id );
			result.Append(" : ");
			result.Append( unit.erroer_text);
			result.Append("\n");
		}

		Debug.Log( result.ToString() );
	}
	///毎フレーム更新
	protected override bool onUpdate()
	{
		// The clear and game-over handlers both run every frame, and each acts only on its own
		// phases. Dialog cleanup and unit-select polling follow, before the base update.
		GameClearFunc();
		GameOverFunc();
		DialogDelete();
		UnitSelectFunc();
		
		return base.onUpdate();
	}
	


	
	private int toMstID( string res_name )
	{
		// Narrows the id from ResNameToMstID to int for the library lookups in UnitCheck and
		// DeckSetUnit.
		return (int)MstData.ResNameToMstID( res_name );
	}
}
