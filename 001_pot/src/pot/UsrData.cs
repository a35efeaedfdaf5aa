/*
 * Keeps the player's data in static caches and wraps each server endpoint that reads or changes
 * that data. Most request methods build a form dictionary holding player_id and session_id, send
 * it through ApiService, and in the reply delegate parse the JSON into a Usr* container and store
 * it in a static field. They then hand status and a result back to the caller through an API_USER
 * object that carries the caller's callback and usr_data. Many accessors create their object
 * lazily, and several build a sample request or result when nothing has been loaded.
 * loadSyncResource starts the startup loaders together, releaseAll drops most caches, and local
 * settings are kept apart as JSON text through Env.
 */
using UnityEngine;
using System;
using System.Text;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using P31RestKit;
using MiniJSON;
using GameGlobalConst;

namespace pot
{
/// ////////////////////////////////////////////
/// ユーザーデータ管理コンテナー
public class UsrData {
	/// <summary>
	/// Pairs the name that loadAllResource's switch uses to pick the static field to fill with a
	/// path. For local settings the path is a file under Env.ContentsPath; for every other request
	/// it is a key into MstData.LibraryAsset.
	/// </summary>
	private struct Request{
		internal string field_name;
		internal string path;
		internal Request(string field_name,string path){this.field_name =field_name;this.path =path;}
		}
	
	// --------------------------------------------------------
	//* ユーザー本体データ
	static UsrPlayerStatusData status = null;
	/// <summary>
	/// Cached server data. Each field stays null until its loader succeeds or its accessor creates
	/// a default, and releaseAll sets most of them back to null.
	/// </summary>
	static UsrLibraryUnitData unit = null;
	static UsrLibraryDeckData deck = null;
	static UsrLibraryMailData mail = null;
	static UsrBookData book = null;
	static UsrInfomation info = null;
	static UsrHomeData home = null;
	private static UsrLoginBonus loginBonus =null;
	static UsrLibraryStageClearData stageclear = null;
	
	/// <summary>
	/// Three separate friend lists: friend/list fills friend_list, friend/pending fills
	/// friend_pending and game/helper fills friend_canditate.
	/// </summary>
	static UsrLibraryFriendStatus friend_list = null;
	static UsrLibraryFriendStatus friend_pending = null;
	static UsrLibraryFriendStatus friend_canditate = null;
	/// <summary>
	/// The create*Game methods build the request for the next battle, and gameStart sends it. The
	/// game/start, game/multi and game/settings replies fill gameSettings, while the game/end and
	/// game/multi_end replies fill gameResult.
	/// </summary>
	static UsrGameRequest  gameRequest = null;
	static UsrGameSettings gameSettings = null;
	static UsrGameResult gameResult = null;
	/// <summary>
	/// Only the GameMultiPlayerInfo property reads or writes this list; no method in this class
	/// fills it from the server.
	/// </summary>
	static List<UsrMultiPlayerInfo> gameMultiPlayerInfo = null;
	
	static UsrOpposeResult opposeResult = null;
	/// <summary>
	/// Defence layout for versus play, built from deck slot 7 or loaded from the local cache file
	/// by loadVsDefenceData.
	/// </summary>
	static UsrVsDefenceData  gameDefenceMap = null;
	
	/// <summary>
	/// Request and result pairs for evolve, enhance, rebirth and class change. The unit* methods
	/// store the request before the server call and the result in its reply handler, so a result
	/// holds copies of the unit from before and after the change.
	/// </summary>
	static UsrEvolveRequest evolveRequest  = null;
	static UsrEvolveResult evolveResult  = null;
	static UsrEnhanceRequest enhanceRequest  = null;
	static UsrEnhanceResult enhanceResult  = null;
	static UsrRebirthRequest rebirthRequest  = null;
	static UsrRebirthResult rebirthResult  = null;
	static UsrClassChangeRequest classChangeRequest  = null;
	static UsrClassChangeResult classChangeResult  = null;
	/// <summary>
	/// Last summon result. gacha replaces it on success, and GachaUnits builds a random one when it
	/// is empty.
	/// </summary>
	static UsrSummonResult gachaUnits  = null;
	/// <summary>
	/// Filled by ageCheck. releaseAll does not clear it, so it survives a data reset.
	/// </summary>
	private static UsrAgeCheckResult ageCheckResult = null;
	
	/// <summary>
	/// Class-change material counts. CcMaterial creates the container lazily, loadMatelial
	/// refreshes it from the server and reciptItem adds drops and presents to it directly through
	/// this field.
	/// </summary>
	static UsrLibraryCcMaterialData cc_material = null;
	
	/// <summary>
	/// rankingList stores score type 1 in damageRankingData and score type 2 in costRankingData.
	/// </summary>
	static UsrRankingData  costRankingData = null;
	static UsrRankingData damageRankingData = null;
	/// <summary>
	/// Created eagerly, so RankingMeData never returns null before RankingMe has replied.
	/// releaseAll leaves it in place.
	/// </summary>
	static UsrRankingMeData ranking_me_data = new UsrRankingMeData();
	
	/// <summary>
	/// Each of these is replaced whole by its ranking/target_* or unnotified reward request and
	/// stays null until then.
	/// </summary>
	static UsrEventRankingData eventRankingData = null;
	static UsrEventRewardData eventRewardData = null;
	static UsrEventReachingData eventReachingData = null;
	private static UsrUnnotifiedRewardData unnotifiedRewardData = null;
	
	/// <summary>
	/// Parties of another player, loaded by eventRankingPartyList from party/list_detail. It is
	/// kept apart from deck so the player's own parties are not overwritten.
	/// </summary>
	static UsrLibraryDeckData eventDeck = null;
	/// <summary>
	/// getTime first sets this to the local time plus one month. A successful access/time reply
	/// then replaces it with the server's access_time.
	/// </summary>
	public static DateTime AccessTime;
	
	/// ---------------------------------------------
	private static bool ready = false;

	/// <summary>
	/// Starts as a default instance so LocalSettings is never null before loading.
	/// loadLocalSettings and loadAllResource replace it only when the stored text parses to a JSON
	/// object.
	/// </summary>
	static UsrLocalSettings localSettings = new UsrLocalSettings();
	/// <summary>
	/// Relative path of the local settings file. Env.loadText and Env.saveText use it, and so does
	/// loadAllResource, through Env.exists and a WWW read under Env.ContentsPath.
	/// </summary>
	static string localSettingsPath = "D9/D9B8C817F9D041E8B33BFE524A4DB4BE";
	/// <summary>
	/// ローカル設定データの読み込み
	/// </summary>
	public static void loadLocalSettings(){
		// If the text is missing or empty, the current settings stay as they are. Text that does
		// not parse to an object is only logged and also leaves them untouched.
		string json = Env.loadText(localSettingsPath);
		if(!string.IsNullOrEmpty(json)){
			Dictionary<string,object> jsonObj = MiniJSON.Json.Deserialize(json) as Dictionary<string,object>;
			if(jsonObj != null){
				localSettings = new UsrLocalSettings(jsonObj);
			} else {UnityEngine.Debug.Log("json=null");}
		}
	}
	/// <summary>
	/// ローカル設定データの保存
	/// </summary>
	public static void saveLocalSettings(){
		UnityEngine.Debug.Log("saveLocalSettings()");
		// Writes the whole settings object each time, so every field that was changed in memory
		// since the last save is written together.
		Env.saveText(localSettingsPath, localSettings.toJson());
	}
	
	/// ----------------------------------------
	/// チュートリアルステップ
	public static void tutolialStep(int step,int substep){
		// The step is written to local settings before the server call, so it is kept even if
		// tutorial/save fails. The reply is only logged. saveLocalSettings runs right after the
		// request is issued, without waiting for the reply.
		localSettings.TutorialStep = step;
		localSettings.TutorialSubStep = substep;
		tutorialSave(step, substep, 0, delegate (int status, object result, object usr_data)
        {
            if (status == 1)
            {
                Logger.Log("tutolialStep({0},{1})=OK", step, substep);
            }
            else
            {
                Logger.Log("tutolialStep({0},{1})=FAIL", step, substep);
            }
        }, null);
		saveLocalSettings();
	}
	
	/// ----------------------------------------
	/// チュートリアルステップ
	public static void tutolialStep2(int step,int substep){
		localSettings.TutorialStep = step;
		localSettings.TutorialSubStep = substep;
		// Same as tutolialStep except that it sends skip=1 to tutorial/save instead of 0.
		tutorialSave(step, substep, 1, delegate(int status, object result, object usr_data){
			if(status == 1){
				Logger.Log("tutolialStep({0},{1})=OK",step,substep);
			} else {
				Logger.Log("tutolialStep({0},{1})=FAIL",step,substep);
			}
		},null);
		saveLocalSettings();
	}
	
	/// ---------------------------------------------
	/// ユーザー本体データ・アクセッサー
	public static UsrPlayerStatusData Status{get{if(status ==null){status = new UsrPlayerStatusData();}return status;}}
	
	/// <summary>
	/// Status from before the last battle. gameEnd and PostGameMultiEnd load it from the reply's
	/// old_status, and OldStatus creates an empty one on first read.
	/// </summary>
	static UsrPlayerStatusData old_status = null;
	public static UsrPlayerStatusData OldStatus{get{if(old_status ==null){old_status = new UsrPlayerStatusData();}return old_status;}}
	

	/// <summary>
	/// ユーザーデータ・パーティ（ユニット配置）
	/// </summary>
	/// <value>The unit.</value>
	public static	UsrLibraryUnitData	Unit	{get{if(unit == null){unit = new UsrLibraryUnitData();}return unit;}}
		/// <summary>
	/// ユーザーデータ・パーティ（ユニット配置デッキ）
	/// </summary>
	/// <value>The deck.</value>
	public static	UsrLibraryDeckData	Deck	{get{if(deck == null){deck = new UsrLibraryDeckData(6);}return deck;}}
	/// <summary>
	/// loadLoginBounus sets this to null before its request and assigns it only when the reply's
	/// result is an object. A reply without a bonus therefore leaves it null.
	/// </summary>
	public static UsrLoginBonus LoginBonus{get{ return loginBonus; }set{loginBonus = value;} }

	/// <summary>
	/// These friend, pending, candidate and mail accessors do not create anything lazily. They
	/// return null until their loaders have succeeded.
	/// </summary>
	public static	UsrLibraryFriendStatus	Friend	{get{return friend_list;}}
	public static UsrLibraryFriendStatus FriendPendings{get{ return friend_pending; }}
	public static UsrLibraryFriendStatus FriendCanditate{get{ return friend_canditate; }}
	public static	UsrLibraryMailData	Mail	{get{return mail;}}
	/// <summary>
	/// Created empty on first read. loadBook replaces it, and appendUnit consults it to flag newly
	/// collected units.
	/// </summary>
	public static UsrBookData Book{get{ if(book == null){book = new UsrBookData();} return book;}}
	/// <summary>
	/// Set true at the end of loadAllResource. Cleared by releaseAll and at the start of
	/// loadSyncResource.
	/// </summary>
	public static bool IsReady{get{ return ready; }}

	/// <summary>
	/// currentDeck indexes Deck by the party id in Status. defenceDeck and ofenceDeck always read
	/// the fixed slots 7 and 8.
	/// </summary>
	public static UsrDeckData currentDeck{get{return Deck[Status.DeckID];}}
	public static UsrDeckData defenceDeck{get{return Deck[7];}}
	public static UsrDeckData ofenceDeck{get{return Deck[8];}}

	public static UsrInfomation Infomation{get{return info;}}
	public static UsrHomeData HomeData{get{return home;}}
	public static UsrLocalSettings LocalSettings{get{return localSettings;}}
	
	/// <summary>
	/// When no request exists, this builds a default quest for reference map (1,1,1), stage 1, map
	/// 101. createQuestGame copies the party id from the status field, so status must already be
	/// loaded.
	/// </summary>
	public static UsrGameRequest GameRequest{get{
		if(gameRequest == null){
			createQuestGame(MstData.CreateReferenceMapId(1,1,1),1,101) ;
		}
		return gameRequest;
	}set{
		gameRequest = value;
	}}
	/// <summary>
	/// When settings are missing, this builds the default quest request and starts it with
	/// gameRequestSend. gameSettings is only assigned inside the game/start reply handler, and the
	/// getter returns whatever the field holds afterwards.
	/// </summary>
	public static UsrGameSettings GameSettings{get{
		if(gameSettings == null){
			Logger.Log("GameSettings");
			createQuestGame(MstData.CreateReferenceMapId(1,1,1),1,101);
			gameRequestSend();
		}
		return gameSettings;
	}}
	/// <summary>
	/// When no battle settings exist, this switches Env to offline development mode and runs a
	/// whole sample battle. It builds the default quest, starts it, then calls gameResultSend with
	/// 200 exp, no drops, all three achievement entries set, 1234 damage and 2450 cost.
	/// </summary>
	public static UsrGameResult GameResult{get{
		if(gameSettings == null){
			Env.devOffline = true;
			createQuestGame(MstData.CreateReferenceMapId(1,1,1),1,101);
			gameRequestSend();
			gameResultSend(200,new int[]{},new int[]{1,1,1},1234,2450);
		}
		return gameResult;
	}}
	public static List<UsrMultiPlayerInfo> GameMultiPlayerInfo
	{
		get{
			return gameMultiPlayerInfo;
		}
		set{
			gameMultiPlayerInfo = value;
		}
	}

	/// <summary>
	/// Default multi map id. multiOpenMapID overwrites it only when the server returns a nonzero
	/// mapid.
	/// </summary>
	static int m_multiOpenMapID = 1000303;
	public static int MultiOpenMapID
	{
		get{
			return m_multiOpenMapID;
		}
		set{
			m_multiOpenMapID = value;
		}
	}
	/// <summary>
	/// Set by the setter and by multiActive when the server reports active.
	/// </summary>
	private static bool m_bMultiEnable = false;
	public static bool MultiEnable
	{
		get {
			return false;
		}
		set {
			m_bMultiEnable = value;
		}
	}
	
	/// <summary>
	/// When empty, this builds the default quest, starts it and sends a sample end with no drops
	/// and no achievements.
	/// </summary>
	public static UsrOpposeResult OpposeResult {get{
		if(opposeResult == null){
			createQuestGame(MstData.CreateReferenceMapId(1,1,1),1,101);
			gameRequestSend();
			gameResultSend(200,new int[]{},new int[]{},0,0);
		}
		return opposeResult;
	}}
	/// <summary>
	/// Built lazily from deck slot 7 with layout id 100001. editDefenceMap and loadVsDefenceData
	/// replace it.
	/// </summary>
	public static UsrVsDefenceData GameDefenceMap{get{
		if(gameDefenceMap == null){
			gameDefenceMap = new UsrVsDefenceData(100001, Deck[7]);
		}
		return gameDefenceMap;
	}}
	/// <summary>
	/// The default evolve request uses the first unit in the unit list. The list must be loaded and
	/// non-empty, because this reads unit.Data[0] through the field directly.
	/// </summary>
	public static UsrEvolveRequest EvolveRequest {get{
		if(evolveRequest == null){
			createEvolveRequest(unit.Data[0].UnitID, new List<long>(), ComposeResultType.evolve);
		}
		return evolveRequest;
	}}
	/// <summary>
	/// Builds both a default request and its result when no result exists; the same first-unit
	/// precondition applies.
	/// </summary>
	public static UsrEvolveResult EvolveResult {get{
		if(evolveResult == null){
			createEvolveRequest(unit.Data[0].UnitID, new List<long>(), ComposeResultType.evolve);
			createEvolveResult(evolveRequest);
		}
		return evolveResult;
	}}
	/// <summary>
	/// No default is built here. unitEnhance, createEnhanceRequest or enhanceRequestSend must run
	/// first, or this returns null.
	/// </summary>
	public static UsrEnhanceRequest EnhanceRequest {get{
		return enhanceRequest;
	}}
	/// <summary>
	/// The sample result uses two fixed material ids and the first loaded unit as its base. It
	/// exists for screens opened without a real enhance.
	/// </summary>
	public static UsrEnhanceResult EnhanceResult {get{
		if(enhanceResult == null){
			long[] matterial_list = new long[]{102938, 38291};
			createEnhanceRequest(unit.Data[0].UnitID, matterial_list);
			createEnhanceResult(enhanceRequest);
		}
		return enhanceResult;
	}}
	
	/// <summary>
	/// Like EnhanceRequest, this returns null until a rebirth request has been created.
	/// </summary>
	public static UsrRebirthRequest RebirthRequest {get{
		return rebirthRequest;
	}}
	/// <summary>
	/// Builds a sample rebirth from the first loaded unit and the same two fixed material ids when
	/// no result exists.
	/// </summary>
	public static UsrRebirthResult RebirthResult {get{
		if(rebirthResult == null){
			long[] matterial_list = new long[]{102938, 38291};
			createRebirthRequest(unit.Data[0].UnitID, matterial_list);
			createRebirthResult (rebirthRequest);
		}
		return rebirthResult;
	}}
	
	/// <summary>
	/// A missing request is built together with its result, so both fields are set after the first
	/// read of either property.
	/// </summary>
	public static UsrClassChangeRequest ClassChangeRequest {get{
		if(classChangeRequest == null){
			createClassChangeRequest(unit.Data[0].UnitID);
			createClassChangeResult(classChangeRequest);
		}
		return classChangeRequest;
	}}
	public static UsrClassChangeResult ClassChangeResult {get{
		if(classChangeResult == null){
			createClassChangeRequest(unit.Data[0].UnitID);
			createClassChangeResult(classChangeRequest);
		}
		return classChangeResult; 
	}}
	
	/// <summary>
	/// Created empty on first read. ageCheck replaces it with the server's answer.
	/// </summary>
	public static UsrAgeCheckResult AgeCheckResult
	{
		get {
			if (ageCheckResult == null){ 
				ageCheckResult = new UsrAgeCheckResult ();
			}
			return ageCheckResult;
		}
	}

	/// <summary>
	/// With no real summon yet, this builds one random result of rarity SSR from the normal kind
	/// through UsrSummonResult.random.
	/// </summary>
	public static UsrSummonResult GachaUnits{get{
		if(gachaUnits == null){
			gachaUnits = UsrSummonResult.random (1, RarityKind.SSR, GachaKind.nomal);
		}
		return gachaUnits;
	}}

	/// <summary>
	/// Null until gameAchievement has loaded clear data. StageSet and gameResultSend check for null
	/// before using it.
	/// </summary>
	public static UsrLibraryStageClearData StageClear{get{
		return stageclear;
	}}
	
	/// <summary>
	/// Created lazily so loadMatelial can call loadJson on it without a separate null check.
	/// </summary>
	public static UsrLibraryCcMaterialData CcMaterial{get{
			if(cc_material == null){cc_material = new UsrLibraryCcMaterialData ();}
			return cc_material;
	}}

	/// <summary>
	/// The ranking and event reward containers are returned as stored and stay null until their
	/// request has succeeded.
	/// </summary>
	public static UsrRankingData RankingCost{get{return costRankingData;}}
	public static UsrRankingData RankingDamage{get{return damageRankingData;}}
	public static UsrEventRankingData EventRankingData{get{return eventRankingData;}}
	public static UsrEventRewardData EventRewardData{get{return eventRewardData;}}
	public static UsrEventReachingData EventReachingData{get{return eventReachingData;}}
	public static UsrUnnotifiedRewardData UnnotifiedRewardData{get{return unnotifiedRewardData;}}
	
	/// <summary>
	/// Created with the same argument, 6, as Deck when nothing has been loaded.
	/// eventRankingPartyList replaces it.
	/// </summary>
	public static UsrLibraryDeckData EventDeck{get{
		if(eventDeck == null){
			eventDeck = new UsrLibraryDeckData(6);
		}
		return eventDeck;
	}}
	public static UsrRankingMeData RankingMeData{get{return ranking_me_data;}}
	
	/// キャッシュ解放
	public static void releaseAll(){
		// Drops cached server data so the next login reloads it. Left untouched: localSettings,
		// old_status, home, loginBonus, ageCheckResult, cc_material, the class change request and
		// result, ranking_me_data, gameMultiPlayerInfo, the pending favorite queues and the synced
		// party ids.
		status = null;
		unit = null;
		deck = null;
		stageclear = null;
		mail = null;
		book = null;
		info = null;
		friend_list = null;
		friend_pending = null;
		friend_canditate = null;
		gameRequest = null;
		gameSettings = null;
		gameResult = null;
		opposeResult = null;
		gameDefenceMap = null;
		evolveRequest = null;
		evolveResult = null;
		enhanceRequest = null;
		enhanceResult = null;
		rebirthRequest = null;
		rebirthResult = null;
		gachaUnits = null;
		costRankingData = null;
		damageRankingData = null;
		eventRankingData = null;
		eventRewardData = null;
		eventReachingData = null;
		unnotifiedRewardData = null;
		eventDeck = null;
		ready = false;
	}
	
	// --------------------------------------------
	//* アセットフォルダーからJSONロード
	static Dictionary<string,object> loadJson(String name){
		// Reads the asset that MstData.LibraryAsset maps name to and parses it. The result is null
		// when the text is not a JSON object, and name has to be a key of LibraryAsset.
		string smp_status = Env.loadText(MstData.LibraryAsset[name]);
		
		Dictionary<string, object>  obj = MiniJSON.Json.Deserialize(smp_status) as Dictionary<string, object>;
		return obj;

	}


	// --------------------------------------------
	//* リソースロード
    public static IEnumerator loadAllResource(){
		// Returns at once when data is already ready, then yields one frame at a time until the
		// master data has finished loading.
		if(ready){yield break;}
		while(!MstData.IsReady){yield return 0;};
		ready = false;
		
		// Start time, used only for the elapsed-time log at the end.
		DateTime _start = ui_root.instance.GetNowTime();

		// Only two requests are listed: the home banner, resolved through the master asset table,
		// and the local settings file.
		Request[] requests = new Request[]{
			new Request("home","mst_home_banner"),
			new Request("localsettings",localSettingsPath),
		};
		
		// リクエスト処理
		foreach(Request req in requests){
			string rspJson = null;
			// Local settings are read only when the file exists. A missing file, or a WWW error,
			// moves on to the next request without touching the current settings.
			if (req.field_name == "localsettings"){
				if(Env.exists(req.path)){
					WWW rsp = new WWW(Env.ContentsPath+"/"+req.path);
					yield return rsp;
					if(!string.IsNullOrEmpty(rsp.error)){Logger.Log(rsp.error);continue;}
					rspJson = rsp.text;
				} else { continue;}
			} else {
				// Every other request resolves its path through LibraryAsset and is read with WWW
				// relative to Env.ContentsPath.
				WWW rsp = new WWW(Env.ContentsPath+"/"+MstData.LibraryAsset[req.path]);
				yield return rsp;
				if(!string.IsNullOrEmpty(rsp.error)){Logger.Log(rsp.error);continue;}
				rspJson = rsp.text;
			}
			
			// If any response fails to parse to an object, the text is logged and the coroutine
			// stops, so ready stays false.
			Dictionary<string, object>  jsonObj = MiniJSON.Json.Deserialize(rspJson) as Dictionary<string, object>;
			if(jsonObj != null){
				switch(req.field_name){
				case"status":	status	= new UsrPlayerStatusData(jsonObj);	break;
				case"unit":		unit	= new UsrLibraryUnitData(jsonObj);	break;
				case"deck":		deck	= new UsrLibraryDeckData(jsonObj);	break;
				case"friend":	friend_list	= new UsrLibraryFriendStatus(jsonObj);	break;
				case"mail":		mail	= new UsrLibraryMailData(jsonObj);	break;
				case"book":		book	= new UsrBookData(jsonObj);			break;
				case"stageclear":	stageclear	= new UsrLibraryStageClearData(jsonObj);	break;
				case"home":		home	= new UsrHomeData(jsonObj);			break;
				case "localsettings":
					localSettings	= new UsrLocalSettings(jsonObj);	
					break;
				}
			} else { 
				Logger.Log(String.Format("error:{0}",req.path));
				Logger.Log(rspJson);
				yield break;
			}
		}

		// Reached only when every request was either loaded or skipped for a missing file or a
		// load error.
		ready = true;


		System.TimeSpan _span = ui_root.instance.GetNowTime() - _start;
		Logger.Log(String.Format("UsrData.loadAllResource()={0}",_span));

	}



	// --------------------------------------------------------
	// ユーザー本体データ ・ローダー
	static int[] _default_party = new int[]{
		21000600,11000200,21000500,41000200,
		0,0,0,0
	};
	/// <summary>
	/// Party ids last known to match the server. Player create and load set them, and
	/// partySelectCurrent compares them with Status so that party/select is posted only after
	/// DeckID or MultiParty has changed.
	/// </summary>
	private static int __sync_quest_party = 1;
	private static int __sync_multi_party = 7;

	/// <summary>
	/// Travels through ApiService as the request's user object, carrying the caller's callback and
	/// usr_data. call forwards status and result together with the original usr_data and does
	/// nothing when no callback was given, which is why loadSyncResource can fire loaders with null
	/// callbacks.
	/// </summary>
	public class API_USER{
		ApiService.API_EVENT callback = null;
		object usr_data = null;
		public API_USER(ApiService.API_EVENT callback,object usr_data){this.callback = callback; this.usr_data =usr_data;}
		public void call(int status,object result){if(callback !=null){callback(status,result,usr_data);}}
	}
	/// <summary>
	/// Adds the base and material ids of an enhance call to API_USER. The reply handler only uses
	/// it as an API_USER.
	/// </summary>
	internal class ENHANCE_PARAM : API_USER{
		private long base_id;
		private long[] mixed_ids;
		private ApiService.API_EVENT callback;
		private object usr_data;
		internal ENHANCE_PARAM(long base_id,long[] mixed_ids,ApiService.API_EVENT callback,object usr_data):base(callback,usr_data){this.base_id =base_id;this.mixed_ids =mixed_ids;}
	}
	/// <summary>
	/// Rebirth counterpart of ENHANCE_PARAM, passed as the user object of limitbreak/result.
	/// </summary>
	internal class REBIRTH_PARAM : API_USER{
		private long base_id;
		private long[] mixed_ids;
		private ApiService.API_EVENT callback;
		private object usr_data;
		internal REBIRTH_PARAM(long base_id,long[] mixed_ids,ApiService.API_EVENT callback,object usr_data):base(callback,usr_data){this.base_id =base_id;this.mixed_ids =mixed_ids;}
	}
	/// <summary>
	/// Registers the device id. On success the reply's player object updates the existing status in
	/// place, or creates it when none exists. The party ids are then recorded as synced before the
	/// caller receives the status.
	/// </summary>
	public static  void playerCreate(ApiService.API_EVENT callback,object usr_data){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("device_id", Env.deviceUniqueIdentifier);
		
		ApiService.HTTP_POST("player/create",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				Dictionary<string, object> rslt = result as Dictionary<string, object>;
				
				// The reply is expected to contain a player object; its fields are copied into
				// status.
				Dictionary<string, object> obj_player	= rslt["player"] as Dictionary<string, object>;
				// create時は、データ更新できないケースがある
				if(UsrData.status!=null)
				{
					UsrData.status.loadJson(obj_player);
				}
				else
				{
					UsrData.status = new UsrPlayerStatusData(obj_player);
				}
				// Taking the party ids from the fresh status keeps partySelectCurrent from posting
				// a selection the server already has.
				__sync_quest_party = UsrData.status.DeckID;
				__sync_multi_party = UsrData.status.MultiParty;
				(obj as API_USER).call(status, UsrData.status);
			} else {
				(obj as API_USER).call(status, result );
			}
			
		},calling);
	}
	
	/// <summary>
	/// Sends name and attribute kind. On success the caller gets the cached status, which this
	/// method does not update from the reply.
	/// </summary>
	public static  void playerName(string name ,CharaAttributeKind kind,ApiService.API_EVENT callback,object usr_data){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("name",name);
		data.Add("attribute",(int)kind);
		ApiService.HTTP_POST("player/name",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				(obj as API_USER).call(status, UsrData.status);
			} else {
				(obj as API_USER).call(status, result);
			}
			
		},calling);
	}
	
	/// <summary>
	/// On success the caller always receives a string. A bool result becomes "true" or "false", and
	/// any other value is passed through ToString.
	/// </summary>
	public static  void serialcodeInput(string code,ApiService.API_EVENT callback,object usr_data = null){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("code",code);
		ApiService.HTTP_POST("serialcode/input",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				Dictionary<string, object> rslt = result as Dictionary<string, object>;
				
				string str;
				if(rslt["result"].GetType()==typeof(bool)){
					str = (bool)rslt["result"]?"true":"false";
				} else {
					str = rslt["result"].ToString();
				}
				(obj as API_USER).call(status, str );
			} else {
				(obj as API_USER).call(status, result );
			}
	
		},calling);
	}
	
	/// <summary>
	/// Forwards the reply unchanged whether or not the call succeeded.
	/// </summary>
	public static  void migrationCreate(ApiService.API_EVENT callback,object usr_data){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		
		ApiService.HTTP_POST("migration/create",data,delegate(int status, object result, object obj)
        {
			if(status==1){
				(obj as API_USER).call(status, result );
			} else {
				(obj as API_USER).call(status, result );
			}
			
		},calling);
	}
	
	/// <summary>
	/// Uses the player id that was typed in, not Env.PlayerID, and sends no session id because the
	/// device is not yet signed in as that player.
	/// </summary>
	public static  void migrationInput(string player_id,string code,ApiService.API_EVENT callback,object usr_data){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();

		data.Add("player_id",player_id);
		data.Add("code",code);
		data.Add("device_id",Env.deviceUniqueIdentifier);

		ApiService.HTTP_POST("migration/input",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				Dictionary<string, object> rslt = result as Dictionary<string, object>;
				// The result is either the text "used" or a bool. Only a true value switches
				// Env.PlayerID to the entered id, parsed from the string, and adopts the reply's
				// session_id when present. The raw result is forwarded in every success case.
				if(rslt["result"].ToString()!="used"){
					if((bool)rslt["result"]) {
						Env.PlayerID = long.Parse(player_id);
						if(rslt.ContainsKey("session_id")){
							Env.SessionID = (string)JsonValue.get(rslt,"session_id",Env.SessionID);
						}
					}
				}
				(obj as API_USER).call(status, rslt["result"] );
			} else {
				(obj as API_USER).call(status, result );
			}
			
		},calling);
	}

	
	/// <summary>
	/// Sends step and substep, the endflag taken from LocalSettings.TutorialFirst, and the skip
	/// flag that tutolialStep and tutolialStep2 pass as 0 or 1.
	/// </summary>
	public static  void tutorialSave(int step,int substep,int skip,ApiService.API_EVENT callback,object usr_data){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("step",step);
		data.Add("substep",substep);
		data.Add("endflag",LocalSettings.TutorialFirst);
		data.Add("skip",skip);
		ApiService.HTTP_POST("tutorial/save",data,delegate(int status, object result, object obj)
        {
			if(status == 1){
				(obj as API_USER).call(status, UsrData.status);
			} else {
				(obj as API_USER).call(status, result);
			}
		},calling);
	}
	
	/// <summary>
	/// Copies step, substep and endflag from the reply into local settings, each defaulting to 0.
	/// When the reply is not an object, step and substep become 0 and TutorialFirst becomes 1.
	/// Nothing is written to disk here.
	/// </summary>
	public static  void tutorialProgress(ApiService.API_EVENT callback,object usr_data){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		ApiService.HTTP_GET("tutorial/progress",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				Dictionary<string, object> rslt = result as Dictionary<string, object>;
				if(rslt != null){
					LocalSettings.TutorialStep = (int)JsonValue.get(rslt,"step",0);
					LocalSettings.TutorialSubStep = (int)JsonValue.get(rslt,"substep",0);
					LocalSettings.TutorialFirst = (int)JsonValue.get(rslt,"endflag",0);
					(obj as API_USER).call(status, result);
				} else {
					LocalSettings.TutorialStep = 0;
					LocalSettings.TutorialSubStep = 0;
					LocalSettings.TutorialFirst = 1;
					(obj as API_USER).call(status, result);
				}
			} else {
				(obj as API_USER).call(status, result);
			}

		},calling);
	}
	
	/// <summary>
	/// Logs in with player id and device id. A missing result counts as true, and a session_id in
	/// the reply replaces Env.SessionID for all later requests.
	/// </summary>
	public static  void playerLogin(ApiService.API_EVENT callback,object usr_data){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("device_id",Env.deviceUniqueIdentifier);
		ApiService.HTTP_POST("player/login",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				Dictionary<string, object> rslt = result as Dictionary<string, object>;
				bool resultStr = (bool)JsonValue.get(rslt,"result",true);
				if(rslt.ContainsKey("session_id")){
					Env.SessionID = (string)JsonValue.get(rslt,"session_id",Env.SessionID);
				}

				(obj as API_USER).call(status, resultStr );
			} else {
				(obj as API_USER).call(status, result );
			}

		},calling);
	}
	/// <summary>
	/// Fetches a version string from invite/exclude_version and gives it to the caller on success.
	/// </summary>
	public static  void reviewModeVersion(ApiService.API_EVENT callback,object usr_data){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();

		ApiService.HTTP_GET("invite/exclude_version",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				Dictionary<string, object> rslt = result as Dictionary<string, object>;
				string new_version = rslt["version"] as string;
				// サーバーで設定されているバージョンと一致するかどうか
				if(Env.versionToInt(new_version) <= Env.clientVersion){
					Env.isReviewMode = true;
				}
				Env.isReviewMode = false;
				(obj as API_USER).call(status, new_version );
			} else {
				(obj as API_USER).call(status, result );
			}

		},calling);
	}
	
	
	// --------------------------------------------
	//* プレイヤー凍結
	public static  void playerSuspend(ApiService.API_EVENT callback,object usr_data){
		// Sends only the player id, with no session id. On success the caller gets the cached
		// status.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		// サーバーへ送信(POST)
		ApiService.HTTP_POST("player/suspend",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				(obj as API_USER).call(status, UsrData.status);
			} else {
				(obj as API_USER).call(status, result);
			}
		},calling);
	}


	// --------------------------------------------
	//* プレイヤーステータスデータ
	public static  void loadPlayerStatus(ApiService.API_EVENT callback,object usr_data){
		// Fetches the player object and merges it into status the same way playerCreate does.
		// Methods that change stone, stamina or items locally call this afterwards to re-sync with
		// the server before calling their own caller back.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		ApiService.HTTP_GET("player/data",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				Dictionary<string, object> rslt = result as Dictionary<string, object>;
				
				Dictionary<string, object> obj_player	= rslt["player"] as Dictionary<string, object>;
				
				// create時は、データ更新できないケースがある
				if(UsrData.status!=null)
				{
					UsrData.status.loadJson(obj_player);
				}
				else
				{
					UsrData.status = new UsrPlayerStatusData(obj_player);
	
				}
				// The ids are refreshed here as well, so a reload never triggers a stale
				// party/select.
				__sync_quest_party = UsrData.status.DeckID;
				__sync_multi_party = UsrData.status.MultiParty;
				(obj as API_USER).call(status, UsrData.status);
			} else {
				(obj as API_USER).call(status, result );
			}
			
		},calling);

	}


	// --------------------------------------------
	//* プレイヤーユニットデータ
	public static void loadPlayerUnit(ApiService.API_EVENT callback, object usr_data ,bool check){
		// With check set, the cached list is dropped so the reply builds a new container instead
		// of merging into the old one through loadJson.
		if (check) { unit = null; }
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		ApiService.HTTP_GET("puppetbox/list",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				Dictionary<string, object> rslt = result as Dictionary<string, object>;
				
				if(unit != null){unit.loadJson(rslt);} else {unit = new UsrLibraryUnitData(rslt);}
				(obj as API_USER).call(status, unit );
			} else {
				(obj as API_USER).call(status, result );
			}
			
		},calling);
	}
	
	/// <summary>
	/// Refreshes the material counts through CcMaterial, which creates the container if needed.
	/// </summary>
	public static  void loadMatelial(ApiService.API_EVENT callback,object usr_data){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		ApiService.HTTP_GET("puppetbox/material",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				Dictionary<string, object> rslt = result as Dictionary<string, object>;
				
				CcMaterial.loadJson(rslt);
				(obj as API_USER).call(status, unit );
			} else {
				(obj as API_USER).call(status, result );
			}
			
		},calling);
	}

	// --------------------------------------------
	//* プレイヤーデッキ・データ
	public static  void loadPlayerDeck(ApiService.API_EVENT callback,object usr_data){
		// Merges into the existing deck library when one exists; otherwise it builds a new one
		// from the reply.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		ApiService.HTTP_GET("party/list",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				Dictionary<string, object> rslt = result as Dictionary<string, object>;

				if(deck != null){
					deck.loadJson(rslt);
				} else {
					deck = new UsrLibraryDeckData(rslt);
				}
				(obj as API_USER).call(status,deck);
			} else {
				(obj as API_USER).call(status, result );
			}
			
		},calling);
	}


	// --------------------------------------------
	//* お知らせ
	public static  void loadMailCount(ApiService.API_EVENT callback,object usr_data){
		// Gives the caller the unread count from num, which is 0 when the key is missing.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		ApiService.HTTP_GET("mail/unread_num",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				Dictionary<string, object> rslt = result as Dictionary<string, object>;
		        int unread =(int)JsonValue.get(rslt,"num",0);
				(obj as API_USER).call(status, unread );
			} else {
				(obj as API_USER).call(status, result );
			}
			
		},calling);
	}


	// --------------------------------------------
	//* スプラッシュ・データ
	public static  void loadHomeData(ApiService.API_EVENT callback,object usr_data){
			// Reads the banner asset synchronously, with no server call, and replaces home only
			// when it parses.
			Dictionary<string, object> data = loadJson("mst_home_banner");
			if(data!=null){home = new UsrHomeData(data);}
	}


	// --------------------------------------------
	//* 報酬受け取りるよ
	private static void reciptItem(UsrItemContainer item){
				// Applies one item to the local caches. Stone, coin, gacha point and ticket
				// amounts are added to status, units go through appendUnit and materials are added
				// to cc_material. Status must be loaded, and materials need cc_material created
				// through CcMaterial. Item kinds not listed here are ignored.
				switch (item.itemKind){
				case ItemKind.stone					:status.Stone			+=item.itemAmount;break;
				case ItemKind.coin					:status.Coin			+=item.itemAmount;break;
				case ItemKind.gacha_point		:status.FriendPoint	+=item.itemAmount;break;
				case ItemKind.gacha_ticket	:status.RaregachaTicket	+=item.itemAmount;break;
				case ItemKind.unit				:appendUnit(item .unitData);		break;
				case ItemKind.cc_material		:cc_material.Add(item.CcMaterialType, item.itemAmount);break;
				}
		}
	
	/// <summary>
	/// 強制報酬入力
	/// </summary>
	/// <param name="item">Item.</param>
	public static void localItemAdd(UsrItemContainer item){
		// A null item is ignored, so callers can pass reward lists that contain gaps.
		if(item == null){return;}
		reciptItem(item);
	}
	
	
	/// <summary>
	/// ログインボーナス
	/// </summary>
	/// <param name="callback">Callback.</param>
	/// <param name="usr_data">Usr_data.</param>
	public static  void loadLoginBounus(ApiService.API_EVENT callback,object usr_data){
		// Cleared before the request, so a failed or empty reply leaves LoginBonus null and not
		// the previous day's bonus.
		loginBonus = null;
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		ApiService.HTTP_POST("player/loginbonus",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				Dictionary<string, object> rslt = result as Dictionary<string, object>;
				if(rslt.ContainsKey("result")){
					Dictionary<string, object> bonus = rslt["result"] as Dictionary<string, object>;
					if(bonus != null){
						loginBonus = new UsrLoginBonus(bonus);
					}
				}
				(obj as API_USER).call(status, loginBonus );
			} else {
				(obj as API_USER).call(status, result );
			}
			
		},calling);
	}
	


	// --------------------------------------------
	//* 情報
	public static  void loadInfomation(ApiService.API_EVENT callback,object usr_data){
		// Replaces info whole on success.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		ApiService.HTTP_GET("info/list",data,delegate(int status, object result, object obj)
        {
			if(status ==1){
				Dictionary<string, object> rslt = result as Dictionary<string, object>;
				info = new UsrInfomation(rslt);
				(obj as API_USER).call(status, info );
			} else {
				(obj as API_USER).call(status, result );
			}
			
		},calling);
	}
	
	
	// --------------------------------------------
	//* タイトル直後にプレイヤーデータを再ダウンロードする処理
	public static IEnumerator loadSyncResource(ApiService.API_EVENT callback){
		while(!MstData.IsReady){yield return null;};
		// Marks data as not ready while the reload runs. This coroutine does not set the flag
		// again.
		ready = false;
		
		DateTime _start = ui_root.instance.GetNowTime();

		// Cleared only by loadInfomation's callback below.
		bool wait = true;		
		
		// These loaders are issued one after another with null callbacks, and none of them is
		// awaited here. Each fills its own cache when its reply arrives.
		getServerTime(null,null);
		reviewModeVersion(null, null);
		loadPlayerStatus(null,null);
		loadPlayerUnit(null,null,false);
		loadMatelial(null,null);
		loadPlayerDeck(null,null);
		gameAchievement(null,null);
		loadBook(null,null);
		tutorialProgress(null,null);
		multiOpenMapID(null,null);
		multiActive(null,null);
		friendList (null, null);
		paymentList(null,null);
		loadStageManagement(null,null);

		// loadInfomation is the only request this coroutine waits on before it reports completion.
		loadInfomation(delegate(int status, object result, object usr_data){wait = false;},null);

		// The do-while yields at least one frame, even if the flag was already cleared.
		do{yield return null;} while(wait);
		// The caller receives status 0 and a null result, whatever the individual loaders
		// returned.
		if(callback!=null){callback(0, null, null);}

		
		System.TimeSpan _span = ui_root.instance.GetNowTime() - _start;
		Logger.Log("UsrData.loadAllResource()={0}",_span);
		
	}

	//---------------------------------------------
	//    サーバー転送系
	//---------------------------------------------
	static Dictionary<long, bool> registFavoriteUnits = new Dictionary<long, bool>();
	/// <summary>
	/// Pending favorite toggles for units and friends, keyed by id, with the new favorite value.
	/// kickServerData sends them and replaces both dictionaries with empty ones.
	/// </summary>
	static Dictionary<long, bool> registFavoriteFriend = new Dictionary<long, bool>();

	// --------------------------------------------
	//* ユニットお気に入り転送要求
	public static void setFavoriteUnit (long unit_id, bool value)
	{

		// A second toggle of an id that is still pending cancels the first, whatever value it
		// carries. Otherwise the id is queued, and the fourth distinct pending id flushes
		// everything. Example: A, B, C, then A again leaves B and C; adding D and E brings the
		// count to 4 and calls kickServerData.
		if(registFavoriteUnits.ContainsKey(unit_id)){
			registFavoriteUnits.Remove(unit_id);
		} else{
			registFavoriteUnits.Add(unit_id,value);	
			if(registFavoriteUnits.Keys.Count >= 4){
				// 送信（4ユニット）
				kickServerData();
			}
		}
	}
	
	public static void setFavoriteFriend (long friend_id, bool value)
	{
		
		// Same queueing and cancel rule as setFavoriteUnit, for friends. Reaching four pending
		// friends also flushes units, party selection and edited parties.
		if(registFavoriteFriend.ContainsKey(friend_id)){
			registFavoriteFriend.Remove(friend_id);
		} else{
			registFavoriteFriend.Add(friend_id,value);	
			if(registFavoriteFriend.Keys.Count >= 4){
				// 送信（4ユニット）
				kickServerData();
			}
		}
	}
	
	//----------------------------------------------
	//* ローカルデータをサーバーへ転送
	public static void kickServerData(){Logger.Log("kickFavoriteUnit");
		// Each batch is sent first and then swapped for a fresh dictionary, so toggles made after
		// this call start a new batch. Party selection and edited parties are pushed in the same
		// pass.
		kickFavoriteUnit(registFavoriteUnits);
		registFavoriteUnits = new Dictionary<long, bool>();

		kickFavoriteFriend(registFavoriteFriend);
		registFavoriteFriend = new Dictionary<long, bool>();

		partySelectCurrent();
		kickEditParty();
	}



	//----------------------------------------------
	//* ローカルデータをサーバーへ転送
	private static void partySelectCurrent(){

		// Reads the status field directly, so status must be loaded. The synced id is updated
		// before the reply and the reply handler is empty, so a failed post is not retried.
		if(__sync_quest_party != status.DeckID){
			__sync_quest_party = status.DeckID;
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("player_id",Env.PlayerID);
			data.Add("session_id",Env.SessionID);
			data.Add("party_id",status.DeckID);
			
			ApiService.HTTP_POST("party/select",data,delegate(int status, object result, object usr_data)
	        {
				
			},null);
		}
		// The multi party goes through the same party/select endpoint, with MultiParty as the
		// party_id.
		if(__sync_multi_party != UsrData.status.MultiParty)
		{
			__sync_multi_party = UsrData.status.MultiParty;
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("player_id",Env.PlayerID);
			data.Add("session_id",Env.SessionID);
			data.Add("party_id",UsrData.status.MultiParty);
			ApiService.HTTP_POST("party/select",data,delegate(int status, object result, object usr_data)
	        {
				
			},null);
		}

	}
	//* お気に入りユニットの送信
	private static void kickFavoriteUnit(Dictionary<long, bool> favorite){
		// Splits the queue into indexed form keys by value. Example: {5:true, 9:false, 12:true}
		// gives register_id_list[0]=5, register_id_list[1]=12 and unregister_id_list[0]=9, in
		// dictionary enumeration order. Nothing is posted for an empty queue, and the post uses no
		// callback.
		long[] list_play		= favorite.Where(v=>v.Value==true).Select(v=>v.Key).ToArray();
		long[] list_unregist	= favorite.Where(v=>v.Value==false).Select(v=>v.Key).ToArray();
		

		if(favorite.Count>0){
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("player_id",Env.PlayerID);
			data.Add("session_id",Env.SessionID);
			for(int i=0;i<list_play.Length;i++){
				data.Add(string.Format("register_id_list[{0}]",i),list_play[i]);
			}
			for(int i=0;i<list_unregist.Length;i++){
				data.Add(string.Format("unregister_id_list[{0}]",i),list_unregist[i]);
			}
			
			ApiService.HTTP_POST("puppetbox/favorite",data);
		}

	}
	
	//* お気に入りフレンドの送信
	private static void kickFavoriteFriend(Dictionary<long, bool> favorite){
		// Same split and key names as kickFavoriteUnit, posted to friend/favorite.
		long[] list_play		= favorite.Where(v=>v.Value==true).Select(v=>v.Key).ToArray();
		long[] list_unregist	= favorite.Where(v=>v.Value==false).Select(v=>v.Key).ToArray();
		
		
		if(favorite.Count>0){
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("player_id",Env.PlayerID);
			data.Add("session_id",Env.SessionID);
			for(int i=0;i<list_play.Length;i++){
				data.Add(string.Format("register_id_list[{0}]",i),list_play[i]);
			}
			for(int i=0;i<list_unregist.Length;i++){
				data.Add(string.Format("unregister_id_list[{0}]",i),list_unregist[i]);
			}
			
			ApiService.HTTP_POST("friend/favorite",data);
		}
		
	}


	// --------------------------------------------
	//* パーティ編成転送
	public static void kickEditParty(){
		// Posts every non-null deck marked invalidate. The deck itself is the request's user
		// object, and the reply handler clears its invalidate flag whatever the status.
		Logger.Log("kickEditParty");
		foreach(UsrDeckData deck in UsrData.Deck.Data){
			if(deck != null && deck.invalidate == true){
				
				Dictionary<string, object> data = new Dictionary<string, object>();
				data.Add("player_id",Env.PlayerID);
				data.Add("session_id",Env.SessionID);
				data.Add("party_id",deck.DeckID);
				
                int n=0;
                foreach (var unitID in deck.UnitID)
                {
                    // At most ten unit ids are sent per party, as puppet_id_list[0] to
                    // puppet_id_list[9].
                    if (n == 10) { break; }
                    data.Add(String.Format("puppet_id_list[{0}]",n), unitID);
                    n++;
                }
				ApiService.HTTP_POST("party/registry",data,delegate(int status, object result, object usr){
					(usr as UsrDeckData).invalidate = false;
				},deck);
			}
		}
	}

	/// <summary>
	/// Sends the unit ids as strings. On success it adds the coin from the reply and removes the
	/// units the reply lists in sale_puppet, and the caller receives that id array.
	/// </summary>
	public static void unitSale(long[] unit_list,ApiService.API_EVENT callback,object usr_data)
	{
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		for(int idx = 0;idx < unit_list.Length;++idx)
		{
			data.Add(string.Format("puppet_id_list[{0}]",idx),unit_list[idx].ToString());
		}
		ApiService.HTTP_POST("sale/result",data, delegate(int status, object result, object usr){
			if(status == 1)
			{
				Dictionary<string, object> rslt = result as Dictionary<string, object>;
				int get_coin = (int)JsonValue.get(rslt,"coin",0);
				// The loop runs over the ids the server reports sold, not the ids sent. An id
				// missing locally gives a null from GetUnit, which removeUnit ignores.
				long[] sale_puppet = (long[])JsonValue.getArray<long>(rslt,"sale_puppet");
				UsrData.status.Coin += get_coin;
				foreach(long id in sale_puppet){
					removeUnit(GetUnit(id));
				}
				((API_USER)usr).call(status,sale_puppet);
			}
			else
			{
				((API_USER)usr).call(status,result);
			}
		}, calling);
	}

	// --------------------------------------------
	//* ユニット強化転送
	public static void unitEnhance(long base_id ,long[] mixed_ids,ApiService.API_EVENT callback,object usr_data){
		// The request is stored before sending, so EnhanceRequest reflects this call even while
		// the reply is pending or after it fails.
		createEnhanceRequest(base_id,mixed_ids);
		
		// サーバーへ送信(POST)
		ENHANCE_PARAM param = new ENHANCE_PARAM(base_id,mixed_ids,callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("base_id",base_id);
		for(int i=0;i<mixed_ids.Length;i++){
			data.Add(string.Format("mix_id_list[{0}]",i),mixed_ids[i]);
		}
		ApiService.HTTP_POST("enhance/result",data,delegate(int status, object result, object obj)
                                                      {
			// On failure the raw result is forwarded unchanged to the caller.
			Dictionary<string, object> rslt = result as Dictionary<string, object>;
			if(status ==1){
				Dictionary<string, object> enhance_rslt = rslt["enhance_result"] as Dictionary<string, object>;
				UsrUnitData unit = new UsrUnitData(enhance_rslt);
				UsrData.enhanceResult = new UsrEnhanceResult();
				// BeforeUnitData is a copy of the local unit taken before updateUnit overwrites
				// it, so the unit must be in the local list. GetExp is after total exp minus
				// before total exp; for example 1500 - 1200 gives 300.
				UsrData.enhanceResult.BeforeUnitData = new UsrUnitData(UsrData.GetUnit(unit.UnitID));
				UsrData.enhanceResult.AfterUnitData = unit;
				UsrData.enhanceResult.GetExp = unit.TotalExp-UsrData.enhanceResult.BeforeUnitData.TotalExp;
				UsrData.enhanceResult.MateUnitID =mixed_ids;
				// The success kind comes from the reply and defaults to 0.
				UsrData.enhanceResult.Success = (SuccessType)JsonValue.get(rslt,"success",0);
				
				// Coins are reduced locally by consumed_coin, and the header is redrawn before the
				// caller sees the result.
				UsrData.Status.Coin -= (int)JsonValue.get(rslt,"consumed_coin",0);
				ui_root.instance.headerBar.refresh();
				
				// Merges the new stats into the existing local unit through appendUnit.
				UsrData.updateUnit(unit);
				((API_USER)obj).call(status,UsrData.enhanceResult);

			} else {
				((API_USER)obj).call(status,result);
			}
		},param);
	}



	/// <summary>
	/// Like unitEnhance, but it sends the base as puppet_id to limitbreak/result and reads the
	/// first entry of the lb_result list. Success is always set to normal.
	/// </summary>
	public static void unitRebirth(long base_id ,long[] mixed_ids,ApiService.API_EVENT callback,object usr_data){
		createRebirthRequest(base_id,mixed_ids);
		
		// サーバーへ送信(POST)
		REBIRTH_PARAM param = new REBIRTH_PARAM(base_id,mixed_ids,callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("puppet_id",base_id);
		for(int i=0;i<mixed_ids.Length;i++){
			data.Add(string.Format("mix_id_list[{0}]",i),mixed_ids[i]);
		}
		ApiService.HTTP_POST("limitbreak/result",data,delegate(int status, object result, object obj)
		{
			Dictionary<string, object> rslt = result as Dictionary<string, object>;
			if(status ==1){
				List<object> rebirth_rslt = rslt["lb_result"] as List<object>;
				UsrUnitData unit = new UsrUnitData(rebirth_rslt[0] as Dictionary<string, object>);
				UsrData.rebirthResult = new UsrRebirthResult();
				UsrData.rebirthResult.BeforeUnitData = new UsrUnitData(UsrData.GetUnit(unit.UnitID));
				UsrData.rebirthResult.AfterUnitData = unit;
				UsrData.rebirthResult.GetExp = unit.TotalExp-UsrData.rebirthResult.BeforeUnitData.TotalExp;
				UsrData.rebirthResult.MateUnitID =mixed_ids;
				UsrData.rebirthResult.Success = SuccessType.normal;

				UsrData.Status.Coin -= (int)JsonValue.get(rslt,"consumed_coin",0);
				ui_root.instance.headerBar.refresh();
				
				UsrData.updateUnit(unit);
				((API_USER)obj).call(status,UsrData.rebirthResult);
				
			} else {
				((API_USER)obj).call(status,result);
			}
		},param);
	}
	
	/// <summary>
	/// Builds an enhance result locally from an embedded reply, with no server call. Before and
	/// after both point at the same unit object, and coin, exp and success are left at their
	/// defaults.
	/// </summary>
	public static void unitEnhanceTutorial( long[] mixed_ids,UsrUnitData unit){
		string jsonStr = @"{""enhance_result"":{""id"":0,""puppet_id"":23000500,""level"":1,""exp"":0,""soul_chip"":0,""favorite"":0,""evolution"":0,""limitover"":0,""cc"":0,""inherit_hp"":0,""inherit_atk"":0,""inherit_def"":0,""inherit_magic_def"":0,""date_insert"":""2015-08-27 00:00:00""},""success"":1,""get_exp"":100,""consumed_coin"":0}";
		Dictionary<string, object> rslt = MiniJSON.Json.Deserialize (jsonStr) as Dictionary<string, object>;
		Dictionary<string, object> enhance_rslt = rslt["enhance_result"] as Dictionary<string, object>;
		UsrUnitData UserUnitData = new UsrUnitData (enhance_rslt);
		ui_root.instance.headerBar.refresh();
		UsrData.enhanceResult = new UsrEnhanceResult();
		UsrData.enhanceResult.BeforeUnitData = UserUnitData;
		UsrData.enhanceResult.AfterUnitData = UserUnitData;
	}
	
	
	
	/// <summary>
	/// The before copy is taken before the request, so the unit must exist locally. On success the
	/// old unit is removed, the one built from the first cc_result entry is added, coins are
	/// reduced, and every party slot holding the old id is pointed at the new unit.
	/// </summary>
	public static void unitClassChange ( long puppet_id,ApiService.API_EVENT callback,object usr_data = null){
		UsrUnitData beforeUnit = new UsrUnitData(UsrData.GetUnit(puppet_id));
		
		// サーバーへ送信(POST)
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("puppet_id",puppet_id);

		ApiService.HTTP_POST("classchange/result",data,delegate(int status, object result, object obj)
                                                      {
			Dictionary<string, object> rslt = result as Dictionary<string, object>;
			if(status ==1){
				
				// 古いユニット解除
				removeUnit(GetUnit(puppet_id));
				
				// 新しいユニット作成
				List<object> classchange_rslt = rslt["cc_result"] as List<object>;
				UsrUnitData unit = new UsrUnitData(classchange_rslt[0] as Dictionary<string, object>);

				UsrData.classChangeResult = new UsrClassChangeResult();
				UsrData.classChangeResult.BeforeUnitData = new UsrUnitData(beforeUnit);
				UsrData.classChangeResult.AfterUnitData = unit;
			
				UsrData.Status.Coin -= (int)JsonValue.get(rslt,"consumed_coin",0);
				ui_root.instance.headerBar.refresh();		
				
				UsrData.updateUnit(unit);
				// Each party is scanned by slot index; a slot whose unit id equals the old unit's
				// id gets the new unit.
				foreach(UsrDeckData deck in Deck.Data){
					if(deck != null)
					{
						int index = 0;

						foreach(UsrUnitData deck_unit in deck.Units)
						{
							if(deck_unit != null && deck_unit.UnitID == classChangeResult.BeforeUnitData.UnitID)
							{
								deck.setUnit(index,GetUnit(UsrData.classChangeResult.AfterUnitData.UnitID));
							}
							++index;
						}
					}
				}

			
				(obj as API_USER).call(status, UsrData.classChangeResult);
			} else {
				(obj as API_USER).call(status, result);
			}
		},calling);
	}



	// --------------------------------------------
	//* ガチャメニュー
	public static  void gachaMenu(ApiService.API_EVENT callback,object usr_data){
		// Parses the summon menu and passes it to the caller, without caching it.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);

		ApiService.HTTP_GET("summon/list",data,delegate(int status, object result, object obj)
		                                    {
			if(status ==1){
				UsrSummonMenu menu = new UsrSummonMenu(result as Dictionary<string, object>);
				(obj as API_USER).call(status,menu);
			} else {
				(obj as API_USER).call(status,result);
			}
		},calling);
	}

	// --------------------------------------------
	//* ガチャ
	public static  void gacha(int gacha_id,int type, ApiService.API_EVENT callback,object usr_data = null){
		// Level is always 1. On success the result replaces gachaUnits, each unit is added locally
		// and flagged new if the book lacks it, the caller is called, and only then
		// TutorialGachaUse is set. That flag is not saved to disk here.
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("summon_id",gacha_id);
		data.Add("type",type);
		data.Add("level",1);

		ApiService.HTTP_POST("summon/result",data,delegate(int status, object result, object obj)
		                                     {
			Logger.Log("summon/result");
			Dictionary<string, object> rslt = result as Dictionary<string, object>;
			if(status ==1){
				UsrData.gachaUnits = new UsrSummonResult(rslt);
				// 追加
				foreach( UsrUnitData child in UsrData.gachaUnits.Units)UsrData.appendUnit(child);
				(obj as API_USER).call(status,UsrData.gachaUnits);
				LocalSettings.TutorialGachaUse = 1;//ガチャアニメスキップ用
			} else {
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback,usr_data));
	}
	
	
	/// <summary>
	/// A non-null reply replaces the master stage management library that StageClearInit, StageSet
	/// and eventList read.
	/// </summary>
	public static  void loadStageManagement(ApiService.API_EVENT callback,object usr_data){
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		ApiService.HTTP_GET("stage/management",data,delegate(int status, object result, object obj)
		                                     {
			if(status ==1){
				if(result != null){
					MstLibraryStageManagementData mst	= new MstLibraryStageManagementData(result as Dictionary<string, object>);
					MstData.LibraryStageManagementData = mst;
				}
				(obj as API_USER).call(status,result);
			} else {
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback,usr_data));
	}


	/// <summary>
	/// On success the stone cost and box-size gain come from the box_extend master entry and are
	/// applied locally. The method then reloads status and calls the caller with the original
	/// status and result once the reload returns.
	/// </summary>
	public static  void unitboxExtend(ApiService.API_EVENT callback,object usr_data){
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("holystone",1);

		ApiService.HTTP_POST("puppetbox/extension",data,delegate(int status, object result, object obj)
		                                     {
			if(status ==1){
				MstUseStoneData stoneData = MstData.LibraryUseStoneData.Get(UseStoneType.box_extend);
				Status.Stone	-= stoneData.SpendValue;
				Status.MainboxSize   +=stoneData.EeffectValue;
				
				loadPlayerStatus(delegate(int status_, object result_, object obj_){
					(obj as API_USER).call(status,result);
				},null);
			} else {
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback,usr_data));
	}
	
	// --------------------------------------------
	//* 年齢確認要求
	public static  void ageRequest(int age_devision,ApiService.API_EVENT callback,object usr_data){
		// On success it also posts access/save with an ignored reply and calls back without
		// waiting for it.
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("age_division",age_devision);
		
		ApiService.HTTP_POST("age/save",data,delegate(int status, object result, object obj)
		                                     {
			if(status ==1){
				saveTime (delegate(int status2, object result2, object usr_data2){ },null);
				(obj as API_USER).call(status,result);
			} else {
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback,usr_data));
	}
	
	/// <summary>
	/// Posts the fixed scene id 1000003 to access/save.
	/// </summary>
	public static  void saveTime(ApiService.API_EVENT callback,object usr_data){
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("scene_id",1000003);
		
		ApiService.HTTP_POST("access/save",data,delegate(int status, object result, object obj)
		                                     {
			if(status ==1){
				(obj as API_USER).call(status,result);
			} else {
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback,usr_data));
	}
	
	// --------------------------------------------
	//* 年齢確認
	public static  void ageCheck(ApiService.API_EVENT callback,object usr_data){
		// A reply without age_division is stored as a result built from the _none_ account type,
		// so AgeCheckResult always holds an answer after a successful call.
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		
		ApiService.HTTP_GET("age/division",data,delegate(int status, object result, object obj)
		                                    {
			Dictionary<string, object> rslt = result as Dictionary<string, object>;
			if(status ==1){
				if(rslt.ContainsKey("age_division")){
					UsrData.ageCheckResult = new UsrAgeCheckResult(rslt);
				}
				else{
					UsrData.ageCheckResult = new UsrAgeCheckResult(UsrAgeCheckRequest.createRequest(AgeAccountType._none_));
				}
				(obj as API_USER).call(status,result);
			} else {
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback,usr_data));
	}
	
	/// <summary>
	/// The local fallback is the current time plus one month, which stays in place when the request
	/// fails or the reply has no access_time.
	/// </summary>
	public static  void getTime(ApiService.API_EVENT callback,object usr_data){
		AccessTime = ui_root.instance.GetNowTime() ;
		AccessTime = AccessTime.AddMonths(1);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("scene_id",1000003);
		
		ApiService.HTTP_GET("access/time",data,delegate(int status, object result, object obj)
		                                   {
			Dictionary<string, object> rslt = result as Dictionary<string, object>;
			if(status ==1){
				AccessTime = JsonValue.get(rslt,"access_time",AccessTime);
				(obj as API_USER).call(status,result);
			} else {
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback,usr_data));
	}
	
	// --------------------------------------------
	//* フレンド・リスト
	public static  void friendList(ApiService.API_EVENT callback,object usr_data){
		// Replaces friend_list whole on success.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);

		ApiService.HTTP_GET("friend/list",data,delegate(int status, object result, object obj) {
			Dictionary<string, object> rslt = result as Dictionary<string, object>;
			if(status ==1){
				friend_list = new UsrLibraryFriendStatus (rslt);
				(obj as API_USER).call(status,friend_list);
			} else {
				(obj as API_USER).call(status,result);
			}
		},calling);
	}
	
	// --------------------------------------------
	//* フレンド申請・保留リスト
	public static  void friendPending (ApiService.API_EVENT callback, object usr_data){
		// Replaces friend_pending whole on success.
		API_USER calling = new API_USER (callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object> ();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		
		ApiService.HTTP_GET ("friend/pending", data, delegate (int status, object result, object obj) {
			Dictionary<string, object> rslt = result as Dictionary<string, object>;
			if (status == 1) {
				friend_pending = new UsrLibraryFriendStatus(rslt);
				(obj as API_USER).call (status, friend_pending);
			} else {
				(obj as API_USER).call (status, result);
			}
		},calling);
	}
	
	// --------------------------------------------
	//* フレンド・検索（id）
	public static  void friendSearch(long frined_id, ApiService.API_EVENT callback,object usr_data = null){
		// On success the caller gets status 2 with a null result when search_result is missing or
		// empty or names player id 0; otherwise it gets status 1 with the parsed friend.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("search_player_id",frined_id);

		ApiService.HTTP_GET("friend/search",data,delegate(int status, object result, object obj) {
			Dictionary<string, object> rslt = result as Dictionary<string, object>;
			if(status ==1){
				Dictionary<string,object> obj2 = rslt["search_result"] as Dictionary<string,object>;
				if(obj2!=null&&obj2.Count>0){
					UsrFriendStatus info = new UsrFriendStatus(obj2);
					if(info.PlayerID ==0){
						(obj as API_USER).call(2,null);
					}else{
						(obj as API_USER).call(status,info);
					}
				} else {
					(obj as API_USER).call(2,null);
				}
			} else {
				(obj as API_USER).call(status,result);
			}
		},calling);
	}
	
	// --------------------------------------------
	//* フレンド要求（リクエストと承認）
	public static  void friendRequest(long friend_id,int type, ApiService.API_EVENT callback,object usr_data = null){
		// On success the caller gets the cached friend_list, which this request does not refresh.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("friend_id",friend_id);
		data.Add("type",type);

		ApiService.HTTP_POST("friend/request",data,delegate(int status, object result, object obj) {
			if(status ==1){
				(obj as API_USER).call(status,friend_list);
			} else {
				(obj as API_USER).call(status,result);
			}
		},calling);
	}
	
	// --------------------------------------------
	//* フレンド・削除
	public static  void friendDelete(long friend_id, ApiService.API_EVENT callback,object usr_data){
		// Like friendRequest, this returns the cached friend_list without reloading it.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("friend_id",friend_id);

		ApiService.HTTP_POST("friend/delete",data,delegate(int status, object result, object obj) {
			if(status ==1){
				(obj as API_USER).call(status,friend_list);
			} else {
				(obj as API_USER).call(status,result);
			}
		},calling);
	}
	
	// --------------------------------------------
	//* フレンド・承認/拒否
	public static  void friendApproval(long friend_id,int type, ApiService.API_EVENT callback,object usr_data){
		// Sends type to accept or refuse and returns the cached friend_list.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("friend_id",friend_id);
		data.Add("type",type);

		ApiService.HTTP_POST("friend/approval",data,delegate(int status, object result, object obj) {
			if(status ==1){
				(obj as API_USER).call(status,friend_list);
			} else {
				(obj as API_USER).call(status,result);
			}
		},calling);
	}




	// --------------------------------------------
	//* コレクションブック
	public static  void loadBook(ApiService.API_EVENT callback,object usr_data){
		// Replaces the collection book whole on success.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);

		ApiService.HTTP_GET("collection/list",data,delegate(int status, object result, object obj) {
			Dictionary<string, object>  rslt = result as Dictionary<string, object>;
			if(status ==1){
				book = new UsrBookData(rslt);
				(obj as API_USER).call(status,book);
			} else {
				(obj as API_USER).call(status,result);
			}
		},calling);
	}


	// --------------------------------------------
	//* メールボックス
	public static  void loadMailbox(ApiService.API_EVENT callback,object usr_data){
		// Replaces mail only when the reply is an object.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);

		ApiService.HTTP_GET("mail/list",data,delegate(int status, object result, object obj) {
			Dictionary<string, object>  rslt = result as Dictionary<string, object>;
			if(status ==1 && rslt != null){
				mail = new UsrLibraryMailData(rslt);
				(obj as API_USER).call(status,mail);
			} else {
				(obj as API_USER).call(status,result);
			}

		},calling);
	}
	//* メールについてる報酬の受け取り
	static void reciptMailPresent(Dictionary<string, object> jsonPresent){
		// Applies a present object to local caches. Unit lists become units, the listed currency
		// keys become drops whose amounts default to 0, and the material object maps a type number
		// to a count. Example: {"coin":500, "material":{"3":2}} adds 500 coin and 2 of material
		// type 3. Other keys are ignored.
		if(jsonPresent !=null){

			foreach (var item in jsonPresent){
				switch(item.Key){
				case "puppet":
					List<object> list_puppet = item.Value as List<object>;
					foreach(object puppet in list_puppet){
						UsrItemContainer tmp_item = UsrItemContainer.createUnit(0, new UsrUnitData(puppet as Dictionary<string, object>));
						reciptItem(tmp_item);
					}
					break;
				case "holystone":
					UsrItemContainer item3 = UsrItemContainer.createDrop(0, ItemKind.stone,(int)JsonValue.get(jsonPresent,item.Key,0),CC_Material._none_);
					reciptItem(item3);
					break;
				case "rareticket":
					UsrItemContainer item2 = UsrItemContainer.createDrop(0, ItemKind.gacha_ticket,(int)JsonValue.get(jsonPresent,item.Key,0),CC_Material._none_);
					reciptItem(item2);
					break;
				case "gachapoint":
					UsrItemContainer item4 = UsrItemContainer.createDrop(0, ItemKind.gacha_point,(int)JsonValue.get(jsonPresent,item.Key,0),CC_Material._none_);
					reciptItem(item4);
					break;
				case "coin":
					UsrItemContainer item5 = UsrItemContainer.createDrop(0, ItemKind.coin,(int)JsonValue.get(jsonPresent,item.Key,0),CC_Material._none_);
					reciptItem(item5);
					break;
				case "material":
					foreach(KeyValuePair<string , object> target in item.Value as Dictionary<string , object>){
						int type = int.Parse(target.Key);
						Debug.Log(string.Format("{0}:{1}",((CC_Material)type),target.Value));
						UsrItemContainer item6 = UsrItemContainer.createDrop(0, ItemKind.cc_material,(int)JsonValue.get(item.Value as Dictionary<string , object>,target.Key,0),(CC_Material)type);
						reciptItem(item6);
					}
					break;
				default:break;
				
				}
			}
			// The header is only redrawn when the UI root exists.
			if(ui_root.instance != null){
				ui_root.instance.headerBar.refresh();
			}
		}
	}
	
	/// <summary>
	/// Any present is applied locally first. Status is then reloaded from the server, and the
	/// caller gets the mail/message reply once that reload returns.
	/// </summary>
	public static void reciveMail(long mail_id,ApiService.API_EVENT callback,object usr_data){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("mail_id",mail_id);
		
		ApiService.HTTP_GET("mail/message",data,delegate(int status, object result, object obj) 
		                                                 {
			Dictionary<string, object>  jsonObj = result as Dictionary<string, object>;
			if(status ==1 && jsonObj != null){
				if(jsonObj.ContainsKey("present")){
					reciptMailPresent(jsonObj["present"] as Dictionary<string, object> );
				}
				loadPlayerStatus(delegate(int status_, object result_, object obj_){
					(obj as API_USER).call(status,result);
				},null);
			} else {
				(obj as API_USER).call(status,result);
			}
			
		},calling);
	}
	
	/// <summary>
	/// Deletes one mail by id.
	/// </summary>
	public static void deleteMail(long mail_id,ApiService.API_EVENT callback,object usr_data){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("mail_id",mail_id);

		ApiService.HTTP_POST("mail/delete",data,delegate(int status, object result, object obj) {
			if(status ==1){
			} else {
				(obj as API_USER).call(status,result);
			}
			
		},calling);
	}
	
	/// <summary>
	/// Sends type 1 to protect the mail and 0 to unprotect it.
	/// </summary>
	public static void protectMail(long mail_id,bool protect,ApiService.API_EVENT callback,object usr_data){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("mail_id",mail_id);
		data.Add("type",protect?1:0);
		
		ApiService.HTTP_POST("mail/protect",data,delegate(int status, object result, object obj) {
			if(status ==1){
			} else {
				(obj as API_USER).call(status,result);
			}
			
		},calling);
	}
	
	//* お知らせ全削除
	public static  void removeAllMail(ApiService.API_EVENT callback,object usr_data){
		// Posts mail/delete with no mail_id and forwards the reply either way.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		ApiService.HTTP_POST("mail/delete",data,delegate(int status, object result, object obj) {
			if(status ==1){
				(obj as API_USER).call(status,result);
			} else {
				(obj as API_USER).call(status,result);
			}
			
		},calling);
	}
	
	//* お知らせ全受け取り
	public static  void reciptAllMail(ApiService.API_EVENT callback,object usr_data){
		// Applies the combined present and marks every cached mail as read, which needs mail to be
		// loaded. It then reloads status and gives the caller mail_num, defaulting to 0.
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		ApiService.HTTP_POST("mail/accept",data,delegate(int status, object result, object obj) {
			Dictionary<string, object>  jsonObj = result as Dictionary<string, object>;
			if(status ==1 && jsonObj != null){
				int mail_num = (int)JsonValue.get(jsonObj,"mail_num",0);

				if(jsonObj.ContainsKey("present")){
					reciptMailPresent(jsonObj["present"] as Dictionary<string, object> );
				}
				for(int i=0;i<mail.Data.Count;i++)
				{
						mail.Data[i].AlreadyRead = true;
				}
				loadPlayerStatus(delegate(int status_, object result_, object obj_){
					(obj as API_USER).call(status,mail_num);},null);
			} else {
				(obj as API_USER).call(status,result);
			}
			
		},calling);
	}
	



	
	/// <summary>
	/// Replaces stage clear data and recomputes each sheet's next stage into QuestAdvance through
	/// StageClearInit.
	/// </summary>
	public static  void gameAchievement(ApiService.API_EVENT callback,object usr_data){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);

		ApiService.HTTP_GET("game/achievement",data,delegate(int status, object result, object obj) {
			Dictionary<string, object>  rslt = result as Dictionary<string, object>;
			if(status ==1){
				stageclear = new UsrLibraryStageClearData(rslt);
				StageClearInit();
				(obj as API_USER).call(status,friend_canditate);
			} else {
				(obj as API_USER).call(status,result);
			}
		},calling);
	}
	
	/// <summary>
	/// 汎用ステージごとの達成状況
	/// </summary>
	static void StageClearInit()
	{		
		// Does nothing when the management data has no sheet list.
		var sheet_list = MstData.LibraryStageManagementData.getSheetIdList();
		if(sheet_list == null){ return; }
		foreach(var sheet_id in sheet_list){
			StageSet(sheet_id);
		}
	}
	
	/// <summary>
	/// Finds where a sheet's progress stands and saves it to QuestAdvance. With nothing cleared the
	/// start is map (sheet,1,1) with no achievement. If the most advanced map has any achievement
	/// flag, the next reference map from the management data is taken; otherwise that map itself is
	/// saved. Requires status to be loaded.
	/// </summary>
	static void StageSet(int sheet_id){
		if(stageclear == null){return;}
		var stageData			= stageclear.MostAdvanceReferenceMap(sheet_id);
		int most_ref_map_id = MstData.CreateReferenceMapId(sheet_id, 1, 1);
		var most_ach			= EAchievement._none_;
		bool isLastStageMove	= true;
		if(stageData != null)
		{
			most_ref_map_id		= stageData.MapID;
			most_ach			= stageData.Achievements;
		}
		var data =  MstData.LibraryStageManagementData.getLastStageData(sheet_id);
		if(data != null)
		{
			// 最終ステージにいるかどうか
			isLastStageMove = (data.GetLastMapNumber == MstData.ReferenceMapIdConvertMapNumber(most_ref_map_id));
		}

		// 達成済みなら次へ
		if(most_ach!=0) {
			most_ref_map_id = MstData.LibraryStageManagementData.getNextReferenceMap(most_ref_map_id);
		}
		
		// The chosen reference map id is split back into sheet, stage and map numbers before
		// saving.
		int nextStageSheetID = MstData.ReferenceMapIdConvertSheetNumber(most_ref_map_id);
		int nextStageMapNum = MstData.ReferenceMapIdConvertMapNumber(most_ref_map_id);
		int nextStageStageNum = MstData.ReferenceMapIdConvertStageNumber(most_ref_map_id);
		
		status.QuestAdvance.SaveAdvanceQuest(nextStageSheetID,nextStageStageNum,nextStageMapNum);

	}

	/// <summary>
	/// Replaces the helper candidate list on success.
	/// </summary>
	public static  void gameHelper(ApiService.API_EVENT callback,object usr_data = null){
		API_USER calling = new API_USER(callback,usr_data);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
	
		ApiService.HTTP_GET("game/helper",data,delegate(int status, object result, object obj) {
			Dictionary<string, object> rslt = result as Dictionary<string, object>;
			if(status ==1){
				friend_canditate = new UsrLibraryFriendStatus (rslt);
				(obj as API_USER).call(status,friend_canditate);
			} else {
				(obj as API_USER).call(status,result);
			}
		},calling);
	}
	
	
	/// <summary>
	/// Sends the prepared request's map, party and friend ids. On success it stores game_settings
	/// and merges player_status when present.
	/// </summary>
	public static void gameStart(UsrGameRequest req,ApiService.API_EVENT callback,object usr_data){

		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("game_type",(int)req.GameType);
		data.Add("r_map_id",req.ReferenceMapID);
		data.Add("stage_id",req.StageID);
		data.Add("map_id",req.MapID);
		data.Add("party_id",req.DeckID);
		data.Add("friend_id",req.FriendID);
		
		ApiService.HTTP_POST("game/start",data,delegate(int status, object result, object obj) {
			Dictionary<string, object> rslt = result as Dictionary<string, object>;
				if(status ==1){
					if(rslt.ContainsKey("game_settings")){
						gameSettings = new UsrGameSettings(rslt["game_settings"] as Dictionary<string, object>);
					}
					if(rslt.ContainsKey("player_status")){
						UsrData.status.loadJson(rslt["player_status"] as Dictionary<string, object>);
					}
					(obj as API_USER).call(status,result);
				} else {
					// On failure the result is treated as a ServerResult. A stamina value in its
					// data replaces the local stamina and redraws the header.
					ServerResult res = (ServerResult)result;
					rslt = res.Data;
					if(rslt != null)
					{
						if(rslt.ContainsKey("stamina")){
							int stamina = 0;
							UsrData.status.Stamina = (int)JsonValue.get(rslt,"stamina",stamina);
							ui_root.instance.headerBar.refresh();
						}
					}
					(obj as API_USER).call(status,result);
				}
			
		},new API_USER(callback,usr_data));
	}
	
	/// <summary>
	/// Like gameStart without a friend id; on success the caller gets the new gameSettings instead
	/// of the raw reply.
	/// </summary>
	public static void gameMulti(UsrGameRequest req,ApiService.API_EVENT callback,object usr_data = null){
		
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("game_type",(int)req.GameType);
		data.Add("r_map_id",req.ReferenceMapID);
		data.Add("stage_id",req.StageID);
		data.Add("map_id",req.MapID);
		data.Add("party_id",req.DeckID);
		
		ApiService.HTTP_POST("game/multi",data,delegate(int status, object result, object obj) {
			Dictionary<string, object> rslt = result as Dictionary<string, object>;
			if(status ==1){
				if(rslt.ContainsKey("game_settings")){
					gameSettings = new UsrGameSettings(rslt["game_settings"] as Dictionary<string, object>);
				}
				if(rslt.ContainsKey("player_status")){
					UsrData.status.loadJson(rslt["player_status"] as Dictionary<string, object>);
				}
				(obj as API_USER).call(status,gameSettings);
			} else {
				(obj as API_USER).call(status,result);
			}
			
		},new API_USER(callback,usr_data));
	}
	
	/// <summary>
	/// The game id is sent cast to int, and only game_settings is read from the reply.
	/// </summary>
	public static void gameMultiSettings(long game_id, ApiService.API_EVENT callback,object usr_data = null)
	{
		Dictionary<string,object>	data	= new Dictionary<string, object>();
		
		data.Add("player_id",	Env.PlayerID);
		data.Add("session_id",	Env.SessionID);
		data.Add("game_id",		(int)game_id);
		
		ApiService.HTTP_GET("game/settings",data,delegate(int status, object result, object obj)
		{
			Dictionary<string, object> rslt	= result as Dictionary<string, object>;
			if(status == 1)
			{
				if(rslt.ContainsKey("game_settings")){
					gameSettings = new UsrGameSettings(rslt["game_settings"] as Dictionary<string, object>);
				}				
				(obj as API_USER).call(status,result);
			}
			else
			{
				(obj as API_USER).call(status,result);
			}
			
		},new API_USER(callback,usr_data));
	}

	/// <summary>
	/// Drops and achievements are sent as indexed keys; achievement {1,0,1} becomes
	/// achievement[0]=1, achievement[1]=0, achievement[2]=1. On success the result and both
	/// statuses are stored, reward drops are added locally and MainUpdate.checkEndResult becomes 1.
	/// On failure it becomes 400 after the caller is called.
	/// </summary>
	public static void gameEnd(long game_id,int player_exp ,int[] dropList,int[] achievement,int totalDamage=0,int totalCost=0,ApiService.API_EVENT callback=null,object usr_data=null){
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("game_id",game_id);
		data.Add("player_exp",player_exp);
		data.Add("all_damage",totalDamage);
		data.Add("low_cost",totalCost);
		for(int i=0;i<dropList.Length;i++){
			data.Add(string.Format("drop_id_list[{0}]",i),dropList[i]);
		}
		for(int i=0;i<achievement.Length;i++){
			data.Add(string.Format("achievement[{0}]",i),achievement[i]);
		}

		ApiService.HTTP_POST("game/end",data,delegate(int status, object result, object obj) {
			Dictionary<string, object> rslt = result as Dictionary<string, object>;			
			if(status ==1){
				gameResult = new UsrGameResult(rslt["game_result"] as Dictionary<string, object>);

                if (rslt.ContainsKey("rank_data"))
                {
                    var game_result = rslt["game_result"] as Dictionary<string, object>;
                    UsrData.gameResult.loadRanking(game_result["game_result"] as Dictionary<string, object>);
                }


                var result_obj = rslt["game_result"] as Dictionary<string, object>;

				// new_status goes into Status and old_status into OldStatus, so both snapshots are
				// held after the battle.
				UsrData.Status.loadNewStatus(result_obj["new_status"] as Dictionary<string, object>);
				UsrData.OldStatus.loadJson(result_obj["old_status"] as Dictionary<string, object>);

				// Every non-null reward drop is applied through localItemAdd.
				if(gameResult!=null && gameResult.RewardDrop!=null){
	
					foreach(UsrItemContainer item in gameResult.RewardDrop){
						if(item == null){continue;}
						localItemAdd(item);
					}
				}
				
				ui_root.instance.headerBar.refresh();

				Debug.Log("gameEnd_ok");
				MainUpdate.checkEndResult = 1;
				(obj as API_USER).call(status,result);
			} else {
				(obj as API_USER).call(status,result);
				Debug.Log("gameEnd_error");
				MainUpdate.checkEndResult = 400;
			}
			
		},new API_USER(callback,usr_data));
	}
	
	//マルチならこっち
	public static void PostGameMultiEnd( long ownerPlayerID, long gameID, int playerExp, int[] dropList, int[] achievement, int totalDamage, int totalCost, ApiService.API_EVENT callback, object userData )
	{
		// The multi counterpart of gameEnd, which also sends owner_id. It stores the same result
		// and status data but does not set MainUpdate.checkEndResult.
		Debug.LogError("isMulti");
		Dictionary<string, object>	data	= new Dictionary<string, object>();
		
		data.Add("owner_id",		ownerPlayerID);
		data.Add("player_id",		Env.PlayerID);
		data.Add("session_id",		Env.SessionID);
		data.Add("game_id",			gameID);
		data.Add("player_exp",		playerExp);
		data.Add("all_damage",		totalDamage);
		data.Add("low_cost",		totalCost);
		
		for( int idx = 0; idx < dropList.Length; idx++ )
		{
			data.Add(string.Format("drop_id_list[{0}]",idx),	dropList[idx]);
		}
		
		for( int idx = 0; idx < achievement.Length; idx++ )
		{
			data.Add(string.Format("achievement[{0}]",idx),		achievement[idx]);
		}
		
		ApiService.HTTP_POST("game/multi_end",data, delegate(int status, object result, object obj)
		{
			Dictionary<string, object>	rslt	= result as Dictionary<string, object>;			

			if( status == 1 )
			{
				gameResult = new UsrGameResult( rslt["game_result"] as Dictionary<string, object> );

                if (rslt.ContainsKey("rank_data"))
                {
                    var game_result = rslt["game_result"] as Dictionary<string, object>;
                    UsrData.gameResult.loadRanking(game_result["game_result"] as Dictionary<string, object>);
                }


                var result_obj = rslt["game_result"] as Dictionary<string, object>;

				UsrData.Status.loadNewStatus( result_obj["new_status"] as Dictionary<string, object> );
				UsrData.OldStatus.loadJson( result_obj["old_status"] as Dictionary<string, object> );

                if (gameResult != null && gameResult.RewardDrop != null)
                {
                    foreach (UsrItemContainer item in gameResult.RewardDrop)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        localItemAdd(item);
                    }
                }

                ui_root.instance.headerBar.refresh();

                (obj as API_USER).call(status, result);
			}
			else
			{
				(obj as API_USER).call(status, result);
			}
			
		}, new API_USER(callback, userData));
	}
	
	/// <summary>
	/// Stone is deducted locally by the stage_continue cost only when no continue item is held.
	/// </summary>
	public static void gameContinue(long game_id,ApiService.API_EVENT callback,object usr_data){
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("game_id",game_id);
		
		ApiService.HTTP_POST("game/continue",data,delegate(int status, object result, object obj) {
			if(status == 1){
				// アイテム優先=>無料って仕様なので、残り数はずれる。
				UsrItemInfo item = UsrData.Status.UsrItemData.getItemData(ItemKind.continue_item);
				if(item == null || item.Num <=0){
					UsrData.status.Stone -= MstData.LibraryUseStoneData.Get(UseStoneType.stage_continue).SpendValue;
				}
				(obj as API_USER).call(status,result);
			} else {
				(obj as API_USER).call(status,result);
			}
			
		},new API_USER(callback,usr_data));
	}

	/// <summary>
	/// マルチ用マップID
	/// </summary>
	/// <param name="callback">Callback.</param>
	/// <param name="userData">User data.</param>
	public static void multiOpenMapID(ApiService.API_EVENT callback,object userData)
	{
		// A mapid of 0 or a missing one keeps the current MultiOpenMapID. The caller is called in
		// every case.
		Dictionary<string,object>	data	= new Dictionary<string, object>();

		data.Add("player_id",		Env.PlayerID);
		data.Add("session_id",		Env.SessionID);
		ApiService.HTTP_GET("multi/start_mapid",data,delegate(int status, object result, object obj)
		{

			if(status == 1)
			{
				Dictionary<string, object> rslt	= result as Dictionary<string, object>;
				int					mapid	= (int)JsonValue.get(rslt,"mapid",0);
				if(mapid !=0){UsrData.m_multiOpenMapID = mapid;}
            }

	    	(obj as API_USER).call(status,result);
	
		},new API_USER(callback,userData));
	}
	
	/// <summary>
	/// マルチ解放フラグ
	/// </summary>
	/// <param name="callback">Callback.</param>
	/// <param name="userData">User data.</param>
	public static void multiActive(ApiService.API_EVENT callback,object userData)
	{
		// Only a nonzero active value sets the flag; this method never clears it.
		Dictionary<string,object>	data	= new Dictionary<string, object>();
		
		data.Add("player_id",		Env.PlayerID);
		data.Add("session_id",		Env.SessionID);
		ApiService.HTTP_GET("multi/active",data,delegate(int status, object result, object obj)
		{
			
			if(status == 1)
			{
				Dictionary<string, object> rslt	= result as Dictionary<string, object>;
				int					AcMulti	= (int)JsonValue.get(rslt,"active",0);
				if(AcMulti !=0){UsrData.m_bMultiEnable = true;}
			}
			
			(obj as API_USER).call(status,result);
			
		},new API_USER(callback,userData));
	}
	
	
	/// <summary>
	/// マルチルーム作成
	/// </summary>
	/// <param name="gameID">Game I.</param>
	/// <param name="pin">Pin.</param>
	/// <param name="rank">Rank.</param>
	/// <param name="condition">Condition.</param>
	/// <param name="partyID">Party I.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="userData">User data.</param>
	public static void CreateMultiRoom( long gameID, string pin, int rank, int condition, int partyID, ApiService.API_EVENT callback, object userData = null )
	{
		// The condition argument is sent under the key friend.
		Dictionary<string,object>	data	= new Dictionary<string, object>();
		
		data.Add("player_id",	Env.PlayerID);
		data.Add("session_id",	Env.SessionID);
		data.Add("game_id",		gameID);
		data.Add("pin",			pin);
		data.Add("rank",		rank);
		data.Add("friend",		condition);
		data.Add("party_id",	partyID);
		
		ApiService.HTTP_POST("multi/create", data, delegate( int status, object result, object obj )
		{
			(obj as API_USER).call(status,result);
			
		}, new API_USER(callback,userData));
	}
	
	
	
	/// <summary>
	/// マルチルーム参加
	/// </summary>
	/// <param name="roomID">Room I.</param>
	/// <param name="pin">Pin.</param>
	/// <param name="partyID">Party I.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="userData">User data.</param>
	public static void JoinMultiRoom( long roomID, string pin, int partyID, ApiService.API_EVENT callback, object userData )
	{
		// Joins a room with its pin and the chosen party and forwards the reply.
		Dictionary<string,object>	data	= new Dictionary<string, object>();
		
		data.Add("player_id",	Env.PlayerID);
		data.Add("session_id",	Env.SessionID);
		data.Add("room_id",		roomID);
		data.Add("pin",			pin);
		data.Add("party_id",	partyID);
		
		ApiService.HTTP_POST("multi/join", data, delegate( int status, object result, object obj )
		{
			(obj as API_USER).call(status,result);
			
		}, new API_USER(callback, userData));
	}
	
	
	
	/// <summary>
	/// マルチルームから離れる
	/// </summary>
	/// <param name="roomID">Room I.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="userData">User data.</param>
	public static void LeaveMultiRoom( long roomID, ApiService.API_EVENT callback, object userData )
	{
		// Leaves as the current player, through the overload that takes a player id.
		LeaveMultiRoom(Env.PlayerID, roomID, callback, userData);
	}

	public static void LeaveMultiRoom( long playerID, long roomID, ApiService.API_EVENT callback, object userData )
	{
		// Sends only player_id and room_id, with no session id.
		Dictionary<string,object>	data	= new Dictionary<string, object>();
		
		data.Add("player_id",	playerID);
		data.Add("room_id",		roomID);
		
		ApiService.HTTP_POST("multi/quit", data, delegate( int status, object result, object obj )
		{
			(obj as API_USER).call(status,result);
			
		}, new API_USER(callback, userData));
	}
	
	
	/// <summary>
	/// マルチルームメンバーのレディ状態をリセット
	/// </summary>
	/// <param name="roomID">Room I.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="userData">User data.</param>
	public static void ResetMultiRoomMember( long roomID, ApiService.API_EVENT callback, object userData = null )
	{
		// Resets the ready state of the room's members and forwards the reply.
		Dictionary<string,object>	data	= new Dictionary<string, object>();
		
		data.Add("player_id",	Env.PlayerID);
		data.Add("session_id",	Env.SessionID);
		data.Add("room_id",		roomID);
		
		ApiService.HTTP_POST("multi/reset", data, delegate( int status, object result, object obj )
		{
			(obj as API_USER).call(status,result);
			
		}, new API_USER(callback, userData));
	}
	
	
	
	/// <summary>
	/// マルチルーム削除
	/// </summary>
	/// <param name="roomID">Room I.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="userData">User data.</param>
	public static void DeleteMultiRoom( long roomID, ApiService.API_EVENT callback, object userData = null )
	{
		// Deletes the room and forwards the reply.
		Dictionary<string,object>	data	= new Dictionary<string, object>();
		
		data.Add("player_id",	Env.PlayerID);
		data.Add("session_id",	Env.SessionID);
		data.Add("room_id",		roomID);
		
		ApiService.HTTP_POST("multi/delete", data, delegate( int status, object result, object obj )
		{
			(obj as API_USER).call(status,result);
			
		}, new API_USER(callback, userData));
	}
	
	
	/// <summary>
	/// マルチバトル開始
	/// </summary>
	/// <param name="roomID">Room I.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="userData">User data.</param>
	public static void StartMultiBattle(long roomID, ApiService.API_EVENT callback, object userData = null)
	{
		// On success the reply's player object is merged into status when present.
		Dictionary<string,object>	data	= new Dictionary<string, object>();
		
		data.Add("player_id",	Env.PlayerID);
		data.Add("session_id",	Env.SessionID);
		data.Add("room_id",		roomID);
		
		ApiService.HTTP_POST("multi/start", data, delegate( int status, object result, object obj )
		{
			if( status == 1 )
			{
				Dictionary<string, object> rslt	= result as Dictionary<string, object>;
				if(rslt != null && rslt.ContainsKey("player"))
				{
					UsrData.status.loadJson(rslt["player"] as Dictionary<string, object>);
				}
				(obj as API_USER).call(status,result);
			}
			
		}, new API_USER(callback, userData));
	}
	
	
	/// <summary>
	/// マルチルーム一覧取得
	/// </summary>
	/// <param name="mapID">Map I.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="userData">User data.</param>
	public static void GetMultiRoomList( int mapID, ApiService.API_EVENT callback, object userData )
	{
		// The caller always gets a list, which is empty when the reply has no list. Each entry has
		// to be an object.
		Dictionary<string,object>	data	= new Dictionary<string, object>();
		
		data.Add("player_id",	Env.PlayerID);
		data.Add("session_id",	Env.SessionID);
		data.Add("map_id",		mapID);
		
		ApiService.HTTP_GET("multi/list", data, delegate( int status, object result, object obj )
		{
			List<MultiRoomListData>	list = new List<MultiRoomListData>();
			
			Dictionary<string, object> rslt	= result as Dictionary<string, object>;
			if(rslt!=null && rslt.ContainsKey("list")){
				List<object> obj_list	= rslt["list"] as List<object>;
				
				foreach(Dictionary<string, object> roomData in obj_list)
				{
					list.Add(new MultiRoomListData(roomData));
				}
			}
			
			(obj as API_USER).call(status, list);
		}, new API_USER(callback, userData));
	}
	

	/// <summary>
	/// マルチルーム情報取得
	/// </summary>
	/// <param name="roomID">Room I.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="userData">User data.</param>
	public static void GetMultiRoomData( long roomID, ApiService.API_EVENT callback, object userData = null )
	{
		// Sends only room_id, and builds the room data from the reply without checking status.
		Dictionary<string,object>	data	= new Dictionary<string, object>();

		data.Add("room_id",		roomID);

		ApiService.HTTP_GET("multi/roomdata", data, delegate( int status, object result, object obj )
		{
			Dictionary<string, object> rslt	= result as Dictionary<string, object>;
			MultiRoomData multiData = new MultiRoomData(rslt);
			
			(obj as API_USER).call(status, multiData);
		}, new API_USER(callback, userData));
	}

	/// <summary>
	/// マルチルーム生存時間更新
	/// </summary>
	/// <param name="roomID">Room I.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="userData">User data.</param>
	public static void MultiRoomWatchdog( long roomID, ApiService.API_EVENT callback, object userData = null )
	{
		// Uses ApiService's silent post; the reply is forwarded to the caller.
		Dictionary<string,object>	data	= new Dictionary<string, object>();
		
		data.Add("player_id",	Env.PlayerID);
		data.Add("session_id",	Env.SessionID);
		data.Add("room_id",		roomID);
		
		ApiService.HTTP_POST_SILENT("multi/watchdog", data, delegate( int status, object result, object obj )
		{
			(obj as API_USER).call(status, result);
			
		}, new API_USER(callback, userData));
	}


	/// <summary>
	/// イベント一覧データ取得用（サーバからイベントID取ってくる）
	/// </summary>
	/// <param name="event_type">Event type.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="usr_data">Usr data.</param>
	public static void eventList(int event_type, ApiService.API_EVENT callback,object usr_data){
		// Answers from master data without a server call. The callback is called directly, so it
		// must be non-null, and types other than 1 and 2 never call it.
		switch(event_type)
		{
		// ハードコーディングであります。
			// イベント情報
		case 1:
			// DayOfWeek plus one gives 1 for Sunday up to 7 for Saturday. On a Wednesday this is
			// 4, so entries with AutoCycle 4 are picked, and their start and end are set to
			// today's date with the stored times, for example today at 12:00:00.
			System.DateTime now = ui_root.instance.GetNowTime();
			int dayObWeek = (int)now.DayOfWeek + 1;
			//mst_stage_management insert用
			List<MstStageManagementData> appendList = MstData.LibraryStageManagementData.Data.Where(obj=>obj.AutoCycle==dayObWeek).ToList();
			foreach(var i in appendList)
			{

				var eventData = i;
				eventData.StratDateTime	= new System.DateTime(now.Year,now.Month,now.Day,i.AutoStratTime.Hour,i.AutoStratTime.Minute,i.AutoStratTime.Second);
				eventData.EndDateTime	= new System.DateTime(now.Year,now.Month,now.Day,i.AutoEndTime.Hour,i.AutoEndTime.Minute,i.AutoEndTime.Second);
			}
			// The picked entries are appended to the master library, and a new library of just
			// these entries goes to the caller.
			MstData.LibraryStageManagementData.Append(appendList);
			var eventList		= new MstLibraryStageManagementData(appendList);
			Debug.Log(eventList.Json);
			callback(1,eventList,usr_data);
		break;
			// ランキング情報（固定値を使うのでサーバ情報削除）
		case 2:
			DateTime now2 = ui_root.instance.GetNowTime();
			int dayObWeek2 = (int)now2.DayOfWeek + 1;
			//mst_stage_management insert用

				var sheet_id2 = MstData.LibraryStageManagementData.RankingSheetID;
				List<MstStageManagementData> appendList2 = MstData.LibraryStageManagementData.Data.Where(obj=>obj.SheetId==sheet_id2).ToList();
				MstData.LibraryStageManagementData.Append(appendList2);
			var eventList2		= new MstLibraryStageManagementData(appendList2);
			Debug.Log(eventList2.Json);
			callback(1,eventList2,usr_data);
			
			break;
		}
	}
	
	/// <summary>
	/// 現在のイベントIDを返す(-1で指定なし)
	/// </summary>
	/// <returns>The event identifier.</returns>
	public static int rankingEventID(){
		// Reads the current ranking event id from the stage management data.
		return MstData.LibraryStageManagementData.RankingEventID;
	}
	
	/// <summary>
	/// 現在のランキングIDを返す(-1で指定なし)
	/// </summary>
	/// <returns>The identifier.</returns>
	public static int rankingID(){
		// Reads the current ranking id from the stage management data.
		return MstData.LibraryStageManagementData.RankingID;
	}
	
	/// <summary>
	/// マイベスト取得用
	/// </summary>
	/// <param name="event_id">Event identifier.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="usr_data">Usr data.</param>
	public static void RankingMe(int event_id,ApiService.API_EVENT callback,object usr_data){
		// Replaces the cached personal ranking on success.
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("event_id",event_id);
		
		ApiService.HTTP_GET("ranking/me",data,delegate(int status,object result,object obj){
			if(status == 1)
			{
				Dictionary<string,object> rslt = result as Dictionary<string,object>;
				UsrData.ranking_me_data = new UsrRankingMeData(rslt);
				(obj as API_USER).call(status,UsrData.ranking_me_data);
			}
			else
			{
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback ,usr_data));
	}
	
	/// <summary>
	/// ランキンｸﾞ取得（イベント、ノーマル）
	/// </summary>
	/// <param name="event_id">Event identifier.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="usr_data">Usr data.</param>
	public static void rankingList(int event_id,int score_type,ApiService.API_EVENT callback,object usr_data){
		// The parsed ranking is cached by score type, 1 for damage and 2 for cost. Any other type
		// is only passed to the caller.
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("event_id",event_id);
		data.Add("type",score_type);
		
		ApiService.HTTP_GET("ranking/list",data,delegate(int status,object result,object obj){
			if(status == 1)
			{
				Dictionary<string,object> rslt = result as Dictionary<string,object>;
				UsrRankingData rank = new UsrRankingData(rslt);
				switch(score_type)
				{
					case 1:
						UsrData.damageRankingData= rank;
					break;
					case 2:
						UsrData.costRankingData = rank;
					break;
				}
				(obj as API_USER).call(status, rank);
			}
			else
			{
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback ,usr_data));
	}
	
	/// <summary>
	/// ランキング情報
	/// </summary>
	/// <param name="event_id">Event identifier.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="usr_data">Usr data.</param>
	public static void eventRankingList(int event_id ,ApiService.API_EVENT callback,object usr_data){

		// Replaces the event ranking data on success.
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("event_id",event_id);

		ApiService.HTTP_GET("ranking/target_event_info",data,delegate(int status,object result,object obj){
			if(status == 1)
			{
				Dictionary<string,object> rslt = result as Dictionary<string,object>;
				eventRankingData = new UsrEventRankingData(rslt);
				(obj as API_USER).call(status,eventRankingData);
			}
			else
			{
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback ,usr_data));
	}

	/// <summary>
	/// イベントランキング報酬一覧
	/// </summary>
	/// <param name="event_id">Event identifier.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="usr_data">Usr data.</param>
	public static void eventRewardList(int event_id,ApiService.API_EVENT callback,object usr_data){
		// Replaces the event reward data on success.
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("event_id",event_id);

		ApiService.HTTP_GET("ranking/target_event_reward",data,delegate(int status,object result,object obj){
			if(status == 1)
			{
				Dictionary<string,object> rslt = result as Dictionary<string,object>;
				eventRewardData =  new UsrEventRewardData(rslt);
				(obj as API_USER).call(status,eventRewardData);
			}
			else
			{
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback ,usr_data));
	}

	/// <summary>
	/// クリア到達報酬一覧
	/// </summary>
	/// <param name="event_id">Event identifier.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="usr_data">Usr data.</param>
	public static void eventReachingList(int event_id,ApiService.API_EVENT callback,object usr_data){
		// Replaces the reaching reward data on success.
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("event_id",event_id);
		
		ApiService.HTTP_GET("ranking/target_reaching_info",data,delegate(int status,object result,object obj){
			if(status == 1)
			{
				Dictionary<string,object> rslt = result as Dictionary<string,object>;
				eventReachingData =  new UsrEventReachingData(rslt);
				(obj as API_USER).call(status,eventReachingData);
			}
			else
			{
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback ,usr_data));
	}
	
	/// <summary>
	/// Sends the reward type as an int and replaces the unnotified reward data on success.
	/// </summary>
	public static void unnotifiedRewardList(ApiService.API_EVENT callback,object usr_data,MstData.RankingRewardType type)
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("reward_type",(int)type);
		
		ApiService.HTTP_GET("ranking/unnotified_reward_data",data,delegate(int status,object result,object obj){
			if(status == 1)
			{
				Dictionary<string,object> rslt = result as Dictionary<string,object>;
				unnotifiedRewardData =  new UsrUnnotifiedRewardData(rslt);
				(obj as API_USER).call(status,unnotifiedRewardData);
			}
			else
			{
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback ,usr_data));
	}

	/// <summary>
	/// イベントランキング報酬・パーティー情報
	/// </summary>
	/// <param name="target_player_id">Target player identifier.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="usr_data">Usr data.</param>
	public static void eventRankingPartyList(
		long target_player_id,
		ApiService.API_EVENT callback,object usr_data){
		// Loads another player's parties into eventDeck, leaving the player's own deck untouched.
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("target_player_id",target_player_id);
		
		ApiService.HTTP_GET("party/list_detail",data,delegate(int status,object result,object obj){
			if(status == 1)
			{
				Dictionary<string,object> rslt = result as Dictionary<string,object>;
				eventDeck = new UsrLibraryDeckData(rslt);
				(obj as API_USER).call(status,eventDeck);
			}
			else
			{
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback ,usr_data));
	}

	/// <summary>
	/// 月額消費額アルゴリズムからの参照
	/// </summary>
	/// <param name="callback">Callback.</param>
	/// <param name="usr_data">Usr data.</param>
	public static void logMonthlyAmount(ApiService.API_EVENT callback,object usr_data){
		// Gives the caller monthly_amount as an int, defaulting to 0.
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		ApiService.HTTP_GET("log/monthly_amount",data,delegate(int status, object result, object obj)
		                                            {
			if(status ==1){
				Dictionary<string,object> rslt = result as Dictionary<string,object>;
				int monthly_amount = (int)JsonValue.get(rslt,"monthly_amount",0);
				(obj as API_USER).call(status,monthly_amount);
			} else {
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback,usr_data));
	}

	//---------------------------------------------

	public static void shopStamina(ApiService.API_EVENT callback,object usr_data)
	{
		// Local values are adjusted first; 12 stamina with a max of 50 becomes 62. Status is then
		// reloaded from the server, which overwrites both values, before the caller is called.
		Dictionary<string,object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		ApiService.HTTP_POST("stamina/setmax",data,delegate(int status, object result, object obj)
		                                           {
			if(status ==1){
				// ステージ中以外で手動で消費は手動でスタミナをいじるしかない
				UsrData.status.Stamina = UsrData.status.Stamina+UsrData.status.StaminaMax;
				UsrData.status.Stone = UsrData.status.Stone-1; //購入１ストーン消費
				//ユーザーのステータスを再取得
				loadPlayerStatus(delegate(int status_, object result_, object obj_){
					(obj as API_USER).call(status,result);
				},null);
			} else {
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback,usr_data));
	}
	
	/// <summary>
	/// Reloads status after the item use and calls the caller once the reload returns.
	/// </summary>
	public static void UsedItem(int item_id,ApiService.API_EVENT callback,object usr_data)
	{
		Dictionary<string,object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("item_id",item_id);

		ApiService.HTTP_POST("item/used",data,delegate(int status, object result, object obj)
		                                           {
			if(status ==1){
				//ユーザーのステータスを再取得
				loadPlayerStatus(delegate(int status_, object result_, object obj_){
					(obj as API_USER).call(status,result);
				},null);

			} else {
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback,usr_data));
	}

	// 課金商品リスト取得
	public static void paymentList(ApiService.API_EVENT callback,object usr_data){
		// Replaces the store info library. The purchase methods index it by product_id, so it must
		// be loaded before buying.
		Dictionary<string,object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		
		ApiService.HTTP_GET("payment/list",data,delegate(int status, object result, object obj)
		                                           {
			if(status ==1){
				MstLibraryStoreInfo mst = new MstLibraryStoreInfo(result as Dictionary<string,object>);
				MstData.LibraryStoreInfo = mst;
				(obj as API_USER).call(status,result);
			} else {
				(obj as API_USER).call(status,result);
			}
		},new API_USER(callback,usr_data));
	}

	// 決済処理
	private static Coroutine m_shopStoneCoroutine = null;
	/// <summary>
	/// Any running purchase coroutine is stopped first, so only one purchase flow runs at a time.
	/// </summary>
	public static void shopStone(int product_id,ApiService.API_EVENT callback,object usr_data)
	{
		if( m_shopStoneCoroutine != null) { ui_root.instance.StopCoroutine(m_shopStoneCoroutine); }
		m_shopStoneCoroutine = ui_root.instance.StartCoroutine(purchaseProc(product_id,callback,usr_data));
	}
	private static IEnumerator purchaseProc(int product_id,ApiService.API_EVENT callback,object usr_data)
	{
		// Looks up the store product id for the catalogue id and starts the store purchase, then
		// waits frame by frame while the store is busy.
		MstStoreInfo product = MstData.LibraryStoreInfo[product_id];
		inAppPurcaseService.purchaseProduct(product_id,product.ProductId,1);
		do{yield return null;} while(inAppPurcaseService.isBusy);
		// The handle is cleared once the store finishes, so a later shopStone does not stop a
		// finished coroutine.
		m_shopStoneCoroutine = null;
		
		switch(inAppPurcaseService.result)
		{
		case inAppPurcaseService.Result.ok:
			while(ApiService.isResume) yield return null;
			
			// After a successful purchase, the flow waits until ApiService is no longer resuming
			// and then posts the receipt.
			shopStoneReceipt(product_id, inAppPurcaseService.receipt,callback,usr_data); 
			break;
		case inAppPurcaseService.Result.cansel:
			// A cancelled purchase calls back with -100 and a failed one with -101, both with
			// result 0 and without contacting the server. Any other result calls nothing.
			callback(-100,0,usr_data);//キャンセルです
			yield break;
		case inAppPurcaseService.Result.fail:
			callback(-101,0,usr_data);//失敗です
			yield break;
			
		}
	}

	//----

	public static void shopStoneReceipt (int product_id , string receipt ,ApiService.API_EVENT callback,object usr_data){
		// Sends the receipt with the signature held by the purchase service. The product is
		// consumed on the store before the post. On success stone is raised by the catalogue
		// amount, status is reloaded and the caller gets the store entry.
		Dictionary<string,object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("amount_id",product_id);
		data.Add("receipt",receipt);
		data.Add("signature",inAppPurcaseService.signature);
		inAppPurcaseService.consumeProduct (MstData.LibraryStoreInfo[product_id].ProductId);
		ApiService.HTTP_POST("payment/android",data,delegate(int status, object result, object obj){
			if(status ==1){
				UsrData.Status.Stone +=  MstData.LibraryStoreInfo[product_id].Amout;
				loadPlayerStatus ( delegate(int status_ , object result_ , object obj_){
					ui_root.instance.headerBar.refresh();
					(obj as API_USER).call(status, MstData.LibraryStoreInfo[product_id]);
				},null);
			} else {
				(obj as API_USER).call(status, result);
			}
		},new API_USER(callback,usr_data));
	}

	/// <summary>
	/// Same post as shopStoneReceipt, but the caller supplies receipt and signature and the product
	/// is not consumed here.
	/// </summary>
	public static void shopStoneReceiptAndroid (int product_id , string receipt,string signature ,ApiService.API_EVENT callback,object usr_data){
		Dictionary<string,object> data = new Dictionary<string, object>();
		data.Add("player_id",Env.PlayerID);
		data.Add("session_id",Env.SessionID);
		data.Add("amount_id",product_id);
		data.Add("receipt",receipt);
		data.Add("signature",signature);
		ApiService.HTTP_POST("payment/android",data,delegate(int status, object result, object obj){
			if(status ==1){
				UsrData.Status.Stone +=  MstData.LibraryStoreInfo[product_id].Amout;
				loadPlayerStatus ( delegate(int status_ , object result_ , object obj_){
					ui_root.instance.headerBar.refresh();
					(obj as API_USER).call(status, MstData.LibraryStoreInfo[product_id]);
				},null);
			} else {
				(obj as API_USER).call(status, result);
			}
		},new API_USER(callback,usr_data));
	}
	
	/// <summary>
	/// Sends no player or session id. The reply's time in seconds, 0 if missing, is passed to the
	/// UI root as server time.
	/// </summary>
	public static void getServerTime(ApiService.API_EVENT callback,object usr_data)
	{
		Dictionary<string,object> data = new Dictionary<string, object>();
		ApiService.HTTP_GET("player/getServerTime",data,delegate(int status, object result, object obj)
		                                           {
			Dictionary<string,object> rslt = result as Dictionary<string,object>;
			if(status ==1){
				long sec_time = 0;
				sec_time			= JsonValue.get(rslt,"time",sec_time);
				ui_root.instance.SetServerTime(sec_time);
				(obj as API_USER).call(status, result);
			} else {
				(obj as API_USER).call(status, result);
			}
		},new API_USER(callback,usr_data));
	}
	
	
	/// ---------------------------------------------
	/// ユニット命令
	/// unit.
	public static UsrUnitData GetUnit(long unit_id){
		// Linear search of the unit list by unit id, returning null when the id is absent. Reading
		// Unit creates an empty list if none is loaded.
		return UsrData.Unit.Data.Find(obj=>obj.UnitID==unit_id);
	}
	
	
	/// <summary>
	/// Same as appendUnit: an existing unit is updated in place and an unknown one is added.
	/// </summary>
	public static void updateUnit(UsrUnitData unit_data){
		appendUnit(unit_data);
	}
	
	
	/// <summary>
	/// A new id is added to the list. If the book is loaded and lacks the unit's master id, the
	/// unit is flagged new and its id recorded in the book, so only the first copy of a kind gets
	/// the flag. An existing id has its data copied in through from.
	/// </summary>
	public static void appendUnit(UsrUnitData unit_data){
		var find = GetUnit(unit_data.UnitID);
		if(find==null){
			UsrData.unit.Data.Add(unit_data);
			if(UsrData.book == null){return;}
			if(!UsrData.book.contains(unit_data.MstID)){
				unit_data.NewFlag = true;
				UsrData.book.append(unit_data.MstID);
			}
		}else{
			find.from(unit_data);
		}
	}
	
	public static void removeUnit(UsrUnitData unit_data)
	{
		// Removal is by object reference, so the argument should come from GetUnit.
		if(unit_data == null) return;
		UsrData.unit.Data.Remove(unit_data);
	}
	/// unit.
	public static class eUnitBoxType { public const int Deck = 0; }	// GetUnitBox の box_id (UsrUnitData.Box)
	/// <summary>
	/// Returns a new list of the loaded units whose Box equals box_id; the unit list must already
	/// be loaded.
	/// </summary>
	public static List<UsrUnitData> GetUnitBox(int box_id){
		List<UsrUnitData> list = new List<UsrUnitData>();
		foreach(UsrUnitData u in UsrData.unit.Data)
		{
			if(u.Box == box_id){
				list.Add(u);	
			}
		}
		return list;
	}
	
	
	
	
	// --------------------------------------------------------
	// クエストバトルパラメータ生成
	public static UsrGameRequest createQuestGame(int reference_map_id ,int stage_id ,int map_id){
		// Takes the quest party from status and clears the friend id.
		gameRequest = UsrGameRequest.createQuestGame(reference_map_id,stage_id,map_id);
		gameRequest.DeckID = status.DeckID;
		gameRequest.FriendID = 0;
		return gameRequest;
	}

	//------------------------------
	// マルチバトルパラメーター生成
	public static UsrGameRequest createMultiGame(int contition,string pin, int rank){
		// Multi games use the multi party instead of the quest party.
		gameRequest = UsrGameRequest.createMultiGame(contition,pin,rank);
		gameRequest.DeckID = status.MultiParty;
		return gameRequest;
	}

	public static UsrGameRequest createMultiGuest(){
		// A guest multi request also uses the multi party.
		gameRequest = UsrGameRequest.createMultiGuest();
		gameRequest.DeckID = status.MultiParty;
		return gameRequest;
	}

	public static UsrGameRequest createEventGame(int reference_map_id ,int stage_id ,int map_id)
	{
		// Sets the quest party but leaves the friend id as UsrGameRequest.createEventGame set it.
		gameRequest = UsrGameRequest.createEventGame(reference_map_id, stage_id, map_id);
		gameRequest.DeckID = status.DeckID;
		
		return gameRequest;
	}


	//対戦時、敵側のユニットIDが入ってます
	public static UsrGameRequest createVsGame(){
		// No party id is set for a versus request.
		gameRequest = UsrGameRequest.createVsGame();
		return gameRequest;
	}
	
	//防衛状態を取得
	internal static UsrVsDefenceData editDefenceMap()
	{
		// Switches the request to defence editing. loadVsDefenceData already stores a found layout
		// in gameDefenceMap, which is then updated from deck slot 7; without a cached layout a new
		// one with id 100001 is built from that slot.
		UsrData.gameRequest = UsrGameRequest.createVsDefence();
		if(loadVsDefenceData() == null){
			/// レイアウトファイルを参照できない場合
			gameDefenceMap = new UsrVsDefenceData(100001, UsrData.Deck[7]);
		} else {
			gameDefenceMap.updateDeck(Deck[7]);
		}
		
		return gameDefenceMap;
	}
	
	public static UsrGameRequest createTutorialGame(){
		// Fixed tutorial battle: reference map (99,1,1), stage 99, map 9901, party 1 and no
		// friend.
		gameRequest = UsrGameRequest.createTutorialGame(MstData.CreateReferenceMapId(99,1,1) , 99 , 9901);
		gameRequest.DeckID = 1;
		gameRequest.FriendID = 0;
		return gameRequest;
	}
    public static UsrGameRequest createTutorialGame(int r_map_id, int stage_id, int map_id)
    {
        // Same as the fixed tutorial battle, but with the map ids supplied by the caller.
        gameRequest = UsrGameRequest.createTutorialGame(r_map_id, stage_id, map_id);
        gameRequest.DeckID = 1;
        gameRequest.FriendID = 0;
        return gameRequest;
    }
    
	// --------------------------------------------------------
	// サーバーへ要求(不定長の配列を送れそうにないので、適当に要素が入る変数割り当てて送ってね)
	public static void gameRequestSend(ApiService.API_EVENT callback=null,object usr_data=null){

		// Starts the current gameRequest. The callbacks are optional, and the settings arrive only
		// in the reply.
		gameStart(gameRequest,callback,usr_data);
	}

	//頭数倒して送る
	//valの数：未達成を数える
	//インデックス　：　ステージごとの達成状況
	public static void gameResultSend(int player_exp,int[] dropList ,int[] achievement,int totalDamage=0,int totalCost=0,bool isMulti=false,long ownerID = 0)
	{
		bool isKakunin = false;
		EAchievement before_ach = EAchievement._none_;
		if(stageclear!=null){
			before_ach = stageclear.getAchievements(gameSettings.ReferenceMapID);
			if(before_ach == 0){
				//最高到達
				isKakunin = true;
			}
		}


		// Needs at least three entries. ACHEVEMENT_1 is always set, and entries 1 and 2 add
		// ACHEVEMENT_2 and ACHEVEMENT_3 when nonzero, so {1,0,1} gives ACHEVEMENT_1 |
		// ACHEVEMENT_3. Local clear data is updated for solo play, or in multi only when this
		// player made the room.
		if(achievement!=null && achievement.Length>=3){
			EAchievement ach = EAchievement.ACHEVEMENT_1;
			ach = (achievement[1]!=0)?ach | EAchievement.ACHEVEMENT_2:ach|EAchievement._none_;
			ach = (achievement[2]!=0)?ach | EAchievement.ACHEVEMENT_3:ach|EAchievement._none_;
			if(!isMulti||(isMulti&&RuntimeData._multi_kind==MULTIKING._MAKE_)) // マルチバトル時
			{
				if(stageclear!=null){
					stageclear.clear(gameSettings.ReferenceMapID,ach);
				}
			}
		}
		
		// Posts the end with null callbacks, using the game id from gameSettings, which must be
		// set.
		if(isMulti){
			PostGameMultiEnd(ownerID,gameSettings.GameID,player_exp,dropList,achievement,totalDamage,totalCost,null,null);
		}else{
			gameEnd(gameSettings.GameID,player_exp,dropList,achievement,totalDamage,totalCost,null,null);
		}
	}
	
	// --------------------------------------------
	// エボリューション
	
	public static void evolveRequestSend(long base_id ,List<long> mate_id,ComposeResultType result){
		// Same as createEvolveRequest but without returning the request.
		evolveRequest = UsrEvolveRequest.createRequest(base_id,mate_id,result);
	}

	public static void evolveResultSend(){
		// Without a stored request, a default one for the first loaded unit is made first.
		if(evolveRequest == null){createEvolveRequest(unit.Data[0].UnitID, new List<long>() , ComposeResultType.evolve);}
		evolveResult = UsrEvolveResult.createResult(evolveRequest);
	}
	
	
	/// <summary>
	/// Builds and stores the evolve request.
	/// </summary>
	public static UsrEvolveRequest createEvolveRequest(long base_id ,List<long> mate_id,ComposeResultType result){
		evolveRequest = UsrEvolveRequest.createRequest(base_id,mate_id,result);
		return evolveRequest;
	}


	public static UsrEvolveResult createEvolveResult(UsrEvolveRequest request){
		// A null request is replaced by a default one for the first loaded unit.
		if(request == null){request = createEvolveRequest(unit.Data[0].UnitID, new List<long>() , ComposeResultType.evolve);}
		evolveResult = UsrEvolveResult.createResult(request);
		return evolveResult;
	}
	
	// --------------------------------------------
	// エンハンス
	
	public static UsrEnhanceRequest createEnhanceRequest(long base_id ,long[] mate_id){
		// Stores and returns the new enhance request.
		enhanceRequest = UsrEnhanceRequest.createRequest(base_id,mate_id);
		return enhanceRequest;
	}
	/// <summary>
	/// Same as createEnhanceRequest without the return value.
	/// </summary>
	public static void enhanceRequestSend(long base_id ,long[] mate_id){
		enhanceRequest = UsrEnhanceRequest.createRequest(base_id,mate_id);
	}

	/// <summary>
	/// Builds the result from the request that was passed in and stores it.
	/// </summary>
	public static UsrEnhanceResult createEnhanceResult(UsrEnhanceRequest request){
		if(enhanceRequest == null){enhanceRequest = createEnhanceRequest(unit.Data[0].UnitID, new long[]{});}
		enhanceResult = UsrEnhanceResult.createResult(request);
		return enhanceResult;
	}

	public static void enhanceResultSend(){
		// Without a stored request, a default one for the first loaded unit with no materials is
		// made first.
		if(enhanceRequest == null){enhanceRequest = createEnhanceRequest(unit.Data[0].UnitID, new long[]{});}
		enhanceResult = UsrEnhanceResult.createResult(enhanceRequest);
	}
	
	
	// --------------------------------------------
	// リバース
	
	public static UsrRebirthRequest createRebirthRequest(long base_id ,long[] mate_id){
		// Stores and returns the new rebirth request.
		rebirthRequest = UsrRebirthRequest.createRequest(base_id,mate_id);
		return rebirthRequest;
	}
	/// <summary>
	/// Same as createRebirthRequest without the return value.
	/// </summary>
	public static void rebirthRequestSend(long base_id ,long[] mate_id){
		rebirthRequest = UsrRebirthRequest.createRequest(base_id,mate_id);
	}
	
	/// <summary>
	/// Builds the result from the request that was passed in and stores it.
	/// </summary>
	public static UsrRebirthResult createRebirthResult(UsrRebirthRequest request){
		if(rebirthRequest == null){rebirthRequest = createRebirthRequest(unit.Data[0].UnitID, new long[]{});}
		rebirthResult = UsrRebirthResult.createResult(request);
		return rebirthResult;
	}
	
	public static void rebirthResultSend(){
		// Without a stored request, a default one for the first loaded unit with no materials is
		// made first.
		if(rebirthRequest == null){rebirthRequest = createRebirthRequest(unit.Data[0].UnitID, new long[]{});}
		rebirthResult = UsrRebirthResult.createResult(rebirthRequest);
	}
	
	// --------------------------------------------
	// クラスチェンジ
	
	public static UsrClassChangeRequest createClassChangeRequest(long base_id){
		// Stores and returns the new class change request.
		classChangeRequest = UsrClassChangeRequest.createRequest(base_id);
		return classChangeRequest;
	}
	/// <summary>
	/// Same as createClassChangeRequest without the return value.
	/// </summary>
	public static void classChangeRequestSend(long base_id){
		classChangeRequest = UsrClassChangeRequest.createRequest(base_id);
	}
	
	/// <summary>
	/// Builds the result from the request that was passed in and stores it.
	/// </summary>
	public static UsrClassChangeResult createClassChangeResult(UsrClassChangeRequest request){
		if(classChangeRequest == null){classChangeRequest = createClassChangeRequest(unit.Data[0].UnitID);}
		classChangeResult = UsrClassChangeResult.createResult(request);
		return classChangeResult;
	}
	
	public static void enhanceClassChangeResultSend(){
		// Without a stored request, a default one for the first loaded unit is made first.
		if(classChangeRequest == null){classChangeRequest = createClassChangeRequest(unit.Data[0].UnitID);}
		classChangeResult = UsrClassChangeResult.createResult(classChangeRequest);
	}
	
	
	// ------------------------------------------
	public void  loadJson(Dictionary<string, object> json){
	}
	
	/// <summary>
	/// Always returns "{}", and Json returns the same text.
	/// </summary>
	public String toJson(){
		StringBuilder sb= new StringBuilder();
		sb.Append("{");
		sb.Append("}");
		return sb.ToString();
	}
	
	public String Json{get{return toJson();}}


    /// <summary>
    /// A stage number is open when it is at or below the advance stage number recorded for sheet 1.
    /// </summary>
    internal static bool isStageOpen(int stage)
    {
        return (stage <= Status.QuestAdvance.GetAdvanceStageNumber(1));
	}
	
	/// <summary>
	/// Compares reference map ids within one sheet. If the most advanced id for the map's sheet is
	/// 1000305, then 1000303 is open and 1000307 is not.
	/// </summary>
	internal static bool isMapOpen(int r_map_id)
    {
		int sheet_id = MstData.ReferenceMapIdConvertSheetNumber(r_map_id);
		int mostAdvence = status.QuestAdvance.GetAdvance_rMapId(sheet_id);
		return (r_map_id <= mostAdvence);
	}

	/// <summary>
	/// Writes the layout to the cache file that loadVsDefenceData reads back.
	/// </summary>
	internal static void commitVsDefenceData(UsrVsDefenceData defence_layout)
	{
		Env.saveTextCache ("vsDefeceData.json", defence_layout.toJson ());
		
	}

	/// <summary>
	/// Returns null when no cached text exists. Otherwise it parses the text, stores the layout in
	/// gameDefenceMap and returns it.
	/// </summary>
	internal static UsrVsDefenceData loadVsDefenceData()
	{
		string json = Env.loadTextCache ("vsDefeceData.json");

		if (json != null) {
			gameDefenceMap = new UsrVsDefenceData (MiniJSON.Json.Deserialize (json) as Dictionary<string,object>); 
			return gameDefenceMap;
		}
		return null;
	}

	/// <summary>
	/// 正しいパーティかどうか
	/// </summary>
	/// <returns><c>true</c> if this instance is correct tutorial party; otherwise, <c>false</c>.</returns>
	internal static bool checkTutorial()
	{
		// Checks the first four slots of the current party against the first four ids of
		// _default_party and returns false at the first mismatch. Empty slots pass, so a party
		// holding only the expected units in their slots, or nothing, returns true.
		for(int i = 0; i<4;i++){
			if(Status.CurrentDeck.Units[i] != null && Status.CurrentDeck.Units[i].MstID!=_default_party[i]){
				Debug.Log("[TUTORIAL] パーティー");
				return false;
			}
		}
		
		return true;
	}
}

}
