/*
 * Runs the quest selection screen. The static show instantiates the prefab and calls onInit, which
 * builds a scrolling row of StageScene objects and opens a MapSelectScene for the selected stage.
 * The owner calls onUpdate every frame; it advances the current mode, updates the map scene and
 * the scroll, and destroys map scenes that have finished closing. Tapping a map selects it and
 * saves it as the last one played. The ADV button checks stamina and sortie limits, then sets up
 * the game request and invokes onAdvTaped.
 */
using UnityEngine;
using System.Collections.Generic;

public class UiQuestPrefab : MonoBehaviour {
	public enum eMode {
		map = 0,
		stage_scene_change,
		map_scene_change,
		support_chara,
		no_stamina,
		no_staminamax,
		no_limit,
	}
	eMode m_mode;

	protected Fader fader;

	List<MapSelectScene> map_select_scene_list = new List<MapSelectScene>();

	pot.MstStageSortieLimitData sortie_limit;
	List<pot.StageGroupData> stageGroupDataList = new List<pot.StageGroupData> ();
	List<StageScene> stageSceneList = new List<StageScene>();

	[SerializeField]
	GameObject stageScenePrefab;
	[SerializeField]
	GameObject noStaminaPrefab;
	[SerializeField]
	GameObject TextDialogPrefab;
	CommonDialog common_dialog;

	/// <summary>
	/// Static, so every MapSelectScene built later receives the week-event flag from the latest
	/// show call.
	/// </summary>
	static bool _week_event;

	/// <summary>
	/// The setter has side effects. Both scene-change modes start a fade-out, and the three error
	/// modes each open a dialog that onUpdate then polls. Setting map only stores the mode.
	/// </summary>
	public eMode SelectMode {
		get {
			return m_mode;
		}
		set {
			m_mode = value;
			switch( m_mode ){
			case eMode.map:
				break;
			case eMode.stage_scene_change:
				fader.fadeOut();
				break;
			case eMode.map_scene_change:
				fader.fadeOut();
				break;
			case eMode.no_stamina:
				StaminaDialogCreate ( pot.MstData.LibraryTextData["fi-8"] );
				break;
			case eMode.no_staminamax:
				TextDialogCreate ( pot.MstData.LibraryTextData["dt6901"] );
				break;
			case eMode.no_limit:
				// The message is built from header text, then an optional clause formatted from
				// the stored failing limit, then footer text; with no stored limit, only the
				// header and footer appear.
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append (pot.MstData.LibraryTextData ["dt7001"]);
				if (sortie_limit != null) {
					switch (sortie_limit.SortieLimit) {
						case pot.StageSortieLimitKind.doll_type:
							sb.AppendFormat (pot.MstData.LibraryTextData ["dt7002"], pot.GetValueEnum.GetDollTypeName (sortie_limit.DollType));
							break;
						case pot.StageSortieLimitKind.put_position:
							sb.AppendFormat (pot.MstData.LibraryTextData ["dt7003"], pot.GetValueEnum.GetPutPositionName (sortie_limit.PutPosition));
							break;
						case pot.StageSortieLimitKind.rarity_and_fewer:
							sb.AppendFormat (pot.MstData.LibraryTextData ["dt7004"], pot.GetValueEnum.GetRarityName (sortie_limit.Rarity));
							break;
						case pot.StageSortieLimitKind.rarity_and_over:
							sb.AppendFormat (pot.MstData.LibraryTextData ["dt7005"], pot.GetValueEnum.GetRarityName (sortie_limit.Rarity));
							break;
						case pot.StageSortieLimitKind.cost_and_fewer:
							sb.AppendFormat (pot.MstData.LibraryTextData ["dt7006"], sortie_limit.Cost);
							break;
						case pot.StageSortieLimitKind.cost_and_over:
							sb.AppendFormat (pot.MstData.LibraryTextData ["dt7007"], sortie_limit.Cost);
							break;
						case pot.StageSortieLimitKind.attribute:
							sb.AppendFormat (pot.MstData.LibraryTextData ["dt7008"], sortie_limit.Rarity.ToString());
							break;
					}
				}
				sb.Append (pot.MstData.LibraryTextData ["dt7009"]);
				TextDialogCreate (sb.ToString());
				break;
			}
		}
	}

	/// <summary>
	/// The dialog is parented to this object and replaces the previous common_dialog reference, so
	/// onUpdate polls only the newest dialog.
	/// </summary>
	public void TextDialogCreate( string str ){
		common_dialog = CommonDialog.show ( TextDialogPrefab, str );
		common_dialog.transform.parent = transform;
	}
	public void StaminaDialogCreate( string str ){
		common_dialog = CommonDialog.show ( noStaminaPrefab, str );
		common_dialog.transform.parent = transform;
	}

	/// <summary>
	/// UiQuestPrefab
	/// </summary>
	/// <params name="prefab"> 本クラスのprefab</params>
	/// <params name="create_argument">Create argument</params>
	/// <params name="supportMstId">Support mst identifier</params>
	/// <params name="week_event">If set to <c>true</c> week event</params>
	public static UiQuestPrefab show( GameObject prefab, UiQuestPrefab.CreateArgument create_argument , int supportMstId , AdvTapedEvent onEvent, bool week_event = false, pot.UsrEventRankingData ranking_data = null ){
		_week_event = week_event;
		GameObject obj = Instantiate( prefab ) as GameObject;
		UiQuestPrefab instance = obj.GetComponent< UiQuestPrefab >();
		instance.onInit ( create_argument , supportMstId, onEvent, week_event, ranking_data );
		return instance;
	}
	/// <summary>
	/// Saves local settings, which include the last stage and map recorded in mapIcon_onTapedEvent.
	/// </summary>
	public void dispose(){
		pot.UsrData.saveLocalSettings();
	}
	int supportMstId;
	/// <summary>
	/// Queues the quest and map bundles and the leader unit's resources, then starts the load
	/// coroutine. onLoading reports true once RuntimeData is no longer loading.
	/// </summary>
	protected bool onLoad(){
		RuntimeData.requestLoadBundle ( "quest", null );
		RuntimeData.requestLoadBundle ( "mapSelect", null );

		supportMstId = CommonFunction.LeaderCharaLoad ();
		RuntimeData.requestLoadUnit( pot.MstData.LibraryUnit.Get(supportMstId), null );

		StartCoroutine ( RuntimeData.loadResource() );

		return true;
	}
	protected bool onLoading(){
		return !RuntimeData.isLoading;
	}
	bool _hold;
	pot.UsrEventRankingData _ranking_data;
	[SerializeField]
	SupportChara supportChara;
	[SerializeField]
	GameObject mapSelectSecnePrefab;
	/// <summary>
	/// Returns false, with nothing built, when the argument is null or its stage list has fewer
	/// entries than the unlocked count.
	/// </summary>
	protected bool onInit( CreateArgument create_argument, int supportMstId, AdvTapedEvent onEvent, bool hold, pot.UsrEventRankingData ranking_data ){
		if (create_argument == null) {
			return false;
		}
		this.supportMstId = supportMstId;
		onAdvTaped = onEvent;
		open_adv_map = create_argument.adv_r_map_id;
		quest_sheet_id = create_argument.sheet_id;
		int noLockStageNumber = create_argument.noLockStage;
		// An unlocked count below 1 is raised to 1, so the first stage is always selectable.
		if (noLockStageNumber < 1) {
			noLockStageNumber = 1;
		}
		if (create_argument.stage_list == null || create_argument.stage_list.Count < noLockStageNumber) {
			return false;
		}
		// Saved numbers are 1-based, so a saved 0 becomes -1, which later falls back. These are
		// static fields, so their values carry over to later instances.
		open_stage_indent = create_argument.open_stage_number - 1;
		open_map_indent = create_argument.open_map_number - 1;

		// ステージセレクト時のダミー
		dami_chara_sprite.sprite = RuntimeData.GetUnitSprite ( supportMstId ).Sprites[ 3 ];
		dami_chara_sprite.ResSprite = RuntimeData.GetUnitSprite ( supportMstId );
		dami_chara_sprite.AnimId = ResUnitSprite.EAnim.WALK_R_ANIM;

		// progress is the x step between neighbouring stage scenes; between and progress both go
		// to the scroll.
		float between = 50f;
		Vector3 position = new Vector3( 0, 0, -0.01f );
		float progress = 14.1f;
		int closeId = 5;

		Vector3 stageStageSceneCreatPosition = new Vector3( 0, 0, -0.3f );
		stage_select_scroll.Init ( dami_chara_sprite, between, progress );
		int stageSceneNum = 0;
		int leftShiftNum = 0;
		foreach( pot.StageGroupData data in create_argument.stage_list ){
			// Once more scenes exist than are unlocked, building stops when five scenes exist and
			// leftShiftNum becomes -1. With two unlocked stages, scenes 0 to 4 are built, and the
			// loop stops before a sixth. The unlocked count can still grow inside the loop.
			if( noLockStageNumber < stageSceneNum ){
				if (stageSceneNum >= closeId) {
					leftShiftNum--;
					break;
				}
			}
			if (data == null) {
				break;
			}
			// Skips stages numbered above the special-quest threshold unless their scene name
			// starts with qmap.
			if (pot.UsrData.Status.checkSprcialQuestMap < data.StageNumber &&
				(data.SceneName.Substring (0, 4) != "qmap")) {
				continue;
			}
			if (data.SceneName == "new_quest_daily_cc") {
				continue;
			}
			bool onBackGround = false;
			bool readStage = false;
			// Stages at or past the unlocked count are marked readStage when they have no
			// institute data, or when they are straight loads with a reference stage above 1. All
			// other such stages are treated as background stages: they become selectable and raise
			// the unlocked count by one.
			if (noLockStageNumber <= stageSceneNum) {
				pot.MstStageInstituteData instituteData = pot.MstData.LibraryStageInstituteData.Get (data.HeaderData.SheetId);
				if( instituteData == null || instituteData.ConnectionKind == pot.StageConnectionKind.straight_load && data.HeaderData.ReferenceStageNumber > 1){
					readStage = true;
				}else{
					onBackGround = true;
					noLockStageNumber++;
				}
			}
			// stageGroupDataList keeps only selectable stages, in order, while stageSceneList
			// keeps every scene that was built.
			if (onBackGround || noLockStageNumber > stageSceneNum) {
				stageGroupDataList.Add (data);
			}
			StageScene scene = StageScene.show( stageScenePrefab, data, readStage, create_argument.opt_sence_button_tap );
			scene.transform.parent = stage_select_scroll.SceneOrigin;
			scene.transform.localPosition = stageStageSceneCreatPosition;
			scene.ButtonId = stageSceneNum;

			stageSceneList.Add( scene );
			
			stageStageSceneCreatPosition.x += progress;
			stageSceneNum++;

		}


		// With no saved stage, the start index falls back to the unlocked count.
		if (open_stage_indent < 0) {
			open_stage_indent = noLockStageNumber;
		}
		int startup_stage_indent = open_stage_indent;
		Debug.Log("n"+ stageSceneNum +":queststageshow"+ noLockStageNumber);
		stage_select_scroll.UpdateBuonds ( leftShiftNum, stageGroupDataList, stageSceneList, startup_stage_indent, stageSceneNum <= noLockStageNumber );
		select_stage_indent = startup_stage_indent;
		stage_select_scroll.doUpdate ();
		// open_mode is static; it is applied here and then reset to map, so only the next show
		// uses a different mode.
		SelectMode = open_mode;
		_hold = hold;
		_ranking_data = ranking_data;
		// Map mode opens the map scene at once, entering from the left; every other mode just
		// fades in.
		switch( SelectMode ){
		case eMode.map:
			doMapSceneChange ( global::MapSelectScene.eStatus.leftShow , global::MapSelectScene.eStatus.leftClose , hold, ranking_data );

			break;
		default:
			fader.fadeIn();
			break;
		}
		open_mode = eMode.map;
		stage_select_scroll.onChangeStage = ChangeStage;
		
		// The skip buttons jump to the first or last scene, but only once a map scene exists.
		skip_left.onTapedEvent = delegate(Control c, int a, int b) {
			if(map_select_scene != null){
				stage_select_scroll.ScenesJunp( 0 );
			}
		};
		skip_right.onTapedEvent = delegate(Control c, int a, int b) {
			if(map_select_scene != null){
				stage_select_scroll.ScenesJunpEnd();
			}
		};
		if (skip_left != null) {
			skip_left.gameObject.SetActive ( create_argument.opt_skip_button_show );
		}
		if (skip_right != null) {
			skip_right.gameObject.SetActive ( create_argument.opt_skip_button_show );
		}
		stage_select_scroll.SupportCharaShow = create_argument.opt_support_chara_show;

		return true;
	}
	[SerializeField]
	GameObject tutorial_text;
	
	int quest_sheet_id = 1;
	static eMode open_mode;
	/// <summary>
	/// The sheet constructor reads the stage list and progress from master and user data. If the
	/// last played map id is above the advance map id, the saved position is ignored and stage 1,
	/// map 1 opens.
	/// </summary>
	public class CreateArgument {
		public int sheet_id;
		public int noLockStage;
		public int open_stage_number;
		public int open_map_number;
		public int adv_r_map_id;
		public bool opt_sence_button_tap;
		public List<pot.StageGroupData> stage_list = new List<pot.StageGroupData>();
		public bool opt_skip_button_show = true;
		public bool opt_support_chara_show = true;

		public CreateArgument(){}
		public CreateArgument( int sheet_id ){
			this.sheet_id = sheet_id;
			stage_list = pot.MstData.LibraryStageManagementData.getStageList( sheet_id );
			noLockStage = pot.UsrData.Status.QuestAdvance.GetAdvanceStageNumber( sheet_id );
			adv_r_map_id = pot.UsrData.Status.QuestAdvance.GetAdvance_rMapId ( sheet_id );
			int lastMapId = pot.UsrData.LocalSettings.LibraryQuestPlayData.GetLastrMapId( sheet_id );
			if( lastMapId > adv_r_map_id ){
				open_stage_number = 1;
				open_map_number = 1;
			}else{
				open_stage_number = pot.UsrData.LocalSettings.LibraryQuestPlayData.GetLastStageNumber( sheet_id );
				open_map_number = pot.UsrData.LocalSettings.LibraryQuestPlayData.GetLastMapNumber( sheet_id );
			}
		}
	}
	/// <summary>
	/// Polls the open dialog. In no_stamina, OK moves to the stamina recovery screen and passes it
	/// the parent object's name; in all three error modes, cancel destroys the dialog and returns
	/// to map mode.
	/// </summary>
	public bool onUpdate(){


		switch( SelectMode ){
		case eMode.map:break;
		case eMode.stage_scene_change:		doStageSceneChange();break;
		case eMode.map_scene_change:	break;
		case eMode.no_stamina:
			if( common_dialog != null && common_dialog.isEnd ){
				switch ( common_dialog.result ){
				case global::CommonDialog.eResult.ok:
					ui_root.instance.fadeToEnd( "ui_stamina_recovery" );
					ui_stamina_recovery.QuestSceneName = gameObject.transform.parent.gameObject.name;
					break;
				case global::CommonDialog.eResult.cansel:
					SelectMode = eMode.map;
					common_dialog.destroy();
					common_dialog = null;
					break;
				}
			}
			break;
		case eMode.no_staminamax:
			if( common_dialog != null && common_dialog.isEnd ){
				switch ( common_dialog.result ){
				case global::CommonDialog.eResult.cansel:
					SelectMode = eMode.map;
					common_dialog.destroy();
					common_dialog = null;
					break;
				}
			}
			break;
		case eMode.no_limit:
			if( common_dialog != null && common_dialog.isEnd ){
				switch ( common_dialog.result ){
				case global::CommonDialog.eResult.cansel:
					SelectMode = eMode.map;
					common_dialog.destroy();
					common_dialog = null;
					break;
				}
			}
			break;
		}

		if( map_select_scene != null ){
			map_select_scene.doUpdate();
		}
		stage_select_scroll.doUpdate ();

		doCleanup();

		return true;
	}
	
	
	/// <summary>
	/// Collects finished and destroyed scenes first and removes them afterwards, because removing
	/// from a list inside its own foreach throws.
	/// </summary>
	void doCleanup(){
		List<MapSelectScene> playList = new List<MapSelectScene>();
		foreach( MapSelectScene scene in map_select_scene_list ){
			if( scene == null ){
				playList.Add( scene );
			}
			else if( scene.isEnd ){
				playList.Add( scene );
			}
		}
		foreach( MapSelectScene scene in playList ){
			if( scene != null ){
				Destroy( scene.gameObject );
			}
			map_select_scene_list.Remove( scene );
		}
	}

	/// <summary>
	/// Called every frame while in stage_scene_change mode; it does nothing until the fader reports
	/// the screen fully covered.
	/// </summary>
	void doStageSceneChange(){


		if (false == fader.isCoverd)
			return;

		stage_select_scroll.SelectSceneShow ();
		map_select_scene.scene_hide ();
		fader.fadeIn();
		

	}
	/// <summary>
	/// map_select_scene part move anime を実行したい場合
	/// </summary>
	bool ChangeStage ( MapSelectScene.eStatus in_scene ,MapSelectScene.eStatus out_scene , int id){
		int prev_stage_indent = select_stage_indent;
		select_stage_indent = id;
		if (!doMapSceneChange ( in_scene ,out_scene , _hold, _ranking_data )) {
			select_stage_indent = prev_stage_indent;
			return false;
		}
		return true;
	}
	/// <summary>
	/// Refuses while an old map scene is still waiting for cleanup, or when the selected index is
	/// not a selectable stage.
	/// </summary>
	bool doMapSceneChange (  MapSelectScene.eStatus in_scene ,MapSelectScene.eStatus out_scene , bool hold, pot.UsrEventRankingData ranking_data ){
		if( map_select_scene_list.Count > 0 ){
			return false;
		}
		if (stageGroupDataList.Count <= select_stage_indent ) {
			return false;
		}
		stage_select_scroll.SelectSceneHide();
		dami_chara_sprite.AnimId = ResUnitSprite.EAnim.STAND_R_ANIM;
		
		if ( open_map_indent <= 0 ) {
			open_map_indent = 0;
		}
		// The first call keeps the saved map index. Later calls start at the last map when
		// entering with leftShow, and at map 0 otherwise; entering a four-map stage from the left
		// opens index 3.
		if ( show_init ){
			show_init = false;
		}else{
			int start_map_indent = 0;
			if( in_scene == MapSelectScene.eStatus.leftShow ){
				start_map_indent = stageGroupDataList[ select_stage_indent ].MapCount - 1;
			}else{
				
			}
			open_map_indent = start_map_indent;
		}
		bool isFirst = false;
		if (map_select_scene != null) {
			// The delegate reads the field when it runs, and by then the field holds the new
			// scene, so the new scene switches to in_scene after the old one closes. On the first
			// call there is no old scene, so in_scene is set directly.
			map_select_scene.onCloseAnimeEvent = delegate() {
				map_select_scene.AnimeState = in_scene;
			};
			map_select_scene.AnimeState = out_scene;
			map_select_scene_list.Add (map_select_scene);
			map_select_scene = null;
		} else {
			isFirst = true;
		}
		map_select_scene = MapSelectScene.show ( mapSelectSecnePrefab, stageGroupDataList [select_stage_indent], mapIcon_onTapedEvent, open_map_indent, open_adv_map , _week_event, hold, ranking_data);
		map_select_scene.transform.parent = transform;

		stageData = stageGroupDataList [select_stage_indent];
		if( isFirst ){
			map_select_scene.AnimeState = in_scene;
		}
		// Simulates a tap on the scene's current map, which refreshes the ADV button's grayed
		// state and saves the position.
		mapIcon_onTapedEvent ( null, map_select_scene.NowSelectMapId, 0);
		map_select_scene.AdvButton.onTapedEvent = adv_onTapedEvent;
		map_select_scene.scene_show ();
		SelectMode = eMode.map;
		return true;
	}
	public delegate void AdvTapedEvent( int r_map_id );

	public AdvTapedEvent onAdvTaped;

	[SerializeField]
	TextButton skip_left;
	[SerializeField]
	TextButton skip_right;

	
	[SerializeField]
	StageSelectScroll stage_select_scroll;
	[SerializeField]
	CharaSprite dami_chara_sprite;

	bool show_init = true;


	
	
	public static pot.StageGroupData stageData;
	MapSelectScene map_select_scene;
	public delegate bool changeStage( MapSelectScene.eStatus in_scene, MapSelectScene.eStatus out_scene , int select_map_id );
	
	/// <summary>
	/// Static, so the saved start indices carry over between instances; -1 means no index has been
	/// set.
	/// </summary>
	static int open_stage_indent = -1;
	static int open_map_indent = -1;

	// ステージマップ変更処理
	void select_onTapedEvent ( Control sender, int id , int status ){
		
		SelectMode = eMode.map_scene_change;
		select_stage_indent = id;
	}
	int select_stage_indent;
	int select_map_indent;
	int open_adv_map;

	//MapSelectSceneのボタンおされてたらそちらの処理に
	void mapIcon_onTapedEvent( Control sender, int id , int status ){
		map_select_scene.updateShow ( id );
		select_map_indent = id;

		System.DateTime now = ui_root.instance.GetNowTime ();
		System.DateTime startTime = stageGroupDataList [select_stage_indent].Data [id].StratDateTime;
		System.DateTime endTime = stageGroupDataList [select_stage_indent].Data [id].EndDateTime;

		// The button is grayed outside the map's period and enabled again inside it.
		if( startTime > now || now > endTime )
		{
			map_select_scene.AdvButton.Grayed = true;
		}
		else
		{
			map_select_scene.AdvButton.Grayed = false;
		}


		// Saved 1-based, matching what CreateArgument reads back as the last stage and map
		// numbers.
		pot.UsrData.LocalSettings.LibraryQuestPlayData.SaveLastStage( quest_sheet_id, select_stage_indent + 1 );
		pot.UsrData.LocalSettings.LibraryQuestPlayData.SaveLastMap( quest_sheet_id, select_map_indent + 1 );
	}
	
	//mapSelectのADVボタンが押されたらここに来る
	void adv_onTapedEvent( Control sender, int id , int status ){
		int r_map = select_map_indent;
		int s_stage = select_stage_indent;
		if (stageGroupDataList.Count <= s_stage || stageGroupDataList[s_stage].MapCount <= select_map_indent)
		{
			return;
		}
		pot.MstStageManagementData managementData = stageGroupDataList[ s_stage ].Data [select_map_indent];
		if (managementData == null) {
			return;
		}
		if (id == 0 && managementData.MapId == 101) {// ゲーム開始Map
			ui_root.instance.checkTutorial_quest_2 = false;
			ui_root.instance.checkIsTutorial = true;
		}

		pot.MstMapData map = pot.MstData.LibraryQuestStage.getMap ( managementData.MapId );
		// When the map costs more than the maximum stamina, the no_staminamax dialog opens, and it
		// only offers cancel.
		if ( pot.UsrData.Status.StaminaMax < map.Stamina ) {
			SelectMode = UiQuestPrefab.eMode.no_staminamax;
			return;
		}

		//スタミナ制限
		if ( pot.UsrData.Status.Stamina < map.Stamina && !pot.UsrData.LocalSettings.isTutorial ) {
			SelectMode = UiQuestPrefab.eMode.no_stamina;
			return;
		}

		List<pot.MstStageSortieLimitData> list = pot.MstData.LibraryStageSortieLimitData.LimitCheckList ( managementData.SheetId , managementData.ReferenceStageNumber , managementData.ReferenceMapNumber );
		foreach (pot.MstStageSortieLimitData limit in list) {
			if( limit == null) continue;
			foreach( pot.UsrUnitData unit in pot.UsrData.currentDeck.Units ){
				if( unit == null ) continue;
				// The first deck unit for which LimitCheck returns true stores that limit for the
				// message and stops the whole check.
				if (limit.LimitCheck (unit)) {
					sortie_limit = limit;
					SelectMode = UiQuestPrefab.eMode.no_limit;
					return;
				}
			}
		}


		int reference_map = pot.MstData.CreateReferenceMapId ( managementData.SheetId, managementData.ReferenceMapNumber, managementData.ReferenceStageNumber );

		// A multiplayer request already exists, so only its map and stage are updated; otherwise a
		// new quest game is created.
		if (pot.UsrData.GameRequest != null && pot.UsrData.GameRequest.GameType == pot.UsrGameRequest.eGameType.eMulti) {
			pot.UsrData.GameRequest.MapID =  map.MapID;
			pot.UsrData.GameRequest.StageID = map.StageID;
		}else{
			pot.UsrData.createQuestGame ( reference_map, map.StageID, map.MapID );
		}
		supportChara.SupportCharaSprite.AnimId = ResUnitSprite.EAnim.ATACK_F_ANIM;
		
		
		if (null != onAdvTaped) {
			Debug.Log("map"+ select_map_indent +":::stage" +r_map );
			onAdvTaped.Invoke ( reference_map );
		}

	}

}
