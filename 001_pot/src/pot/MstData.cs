/*
 * Holds the game's master tables as process-wide static fields and manages how they are loaded,
 * checked against the server and rebuilt. A local asset index file gives a version number and maps
 * logical table names to file paths. The resource/contents request stores the server's version in
 * contents_info, and the check coroutines compare it with the local one. loadAllResource then
 * downloads the index first and each table through it in a fixed order. It sets ready and allReady
 * as it goes, and it can be paused through loadWait and loadWaitProc. Static helpers pack and
 * unpack numeric master IDs and reference map IDs, and map resource names to master IDs and back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using P31RestKit.Util;
using MiniJSON;
using UnityEngine;


namespace pot {
/// <summary>
/// Instances carry only the request queue and the JSON methods. Every table, flag and loader is
/// static, so all callers share one loaded copy.
/// </summary>
public class MstData
{
	/// <summary>
	/// One loading step. field_name selects the switch case in loadAllResource that builds the
	/// table. path is the direct relative file for the index itself, or otherwise a key looked up
	/// in the asset index.
	/// </summary>
	struct Request
	{
		/// <summary>
		/// Must match a case label in loadAllResource's switch exactly, or the downloaded JSON is
		/// parsed but no field is assigned.
		/// </summary>
		internal string field_name;
		internal string path;
		internal Request(string field_name, string path)
		{
			this.field_name = field_name;
			this.path = path;
		}
	}
	/// <summary>
	/// Replaced only when a resource/contents reply is OK and is a dictionary. On failed or
	/// non-dictionary replies the previous value stays.
	/// </summary>
	static MstContentsInfo				contents_info;
	/// <summary>
	/// Replaced by loadAssets, loadAssetVersion and the first step of loadAllResource. Its
	/// VersionString becomes the "ver" request parameter, and its indexer resolves every other
	/// table's file path.
	/// </summary>
	static MstLibraryAssetData			asset_data;
	static MstLibraryUnitData			unit_data;
	static MstLibraryAttackData			attack_data;
	static MstLibrarySkillData			skill_data;
	static MstRankupTable				rankup_table;
	
	Queue<Request>						request = new Queue<Request>();
	static MstDispositionMap			disposition_attack_map;
	static MstDispositionMap			disposition_defence_map;
	static MstLibraryStageData			stage_data;
	static MstLibraryStageData			vs_stage;
	static MstNameTable					se_table;
	static MstLibraryEnhanceRarityData	enhance_rarity;
	static MstLibraryEnhanceExpData		enhance_exp;
	static MstLibraryEnhanceCoinSpendData	enhance_coin_spend;
	static MstLibraryEnhanceCoinCoefficientData	enhance_coin_coefficient;
	static MstLibraryEnhanceSuccessData	enhance_success;
	static MstLibraryEnhanceExpData		enhance_levelup_exp;
	static MstLibraryTelopData			telop_data;
	static MstLibraryLimitData			limit_data;
	static MstLibraryMinDamageData		min_damage_data;
	static MstLibraryAttackIntervalData	attack_interval_data;
	static MstLibrarySaleCoinData		sale_coin_data;
	static MstLibraryUseStoneData		use_stone_data;
	static MstLibraryAgeAccountData		age_account_data;
	static MstLibraryMoveSpeedData		move_speed_data;
	static MstLibraryHomeTextData		home_text_data;
	static MstLibraryEvolveData			evolve_data;
	static MstLibraryIndividualsValueData	individuals_value_data;
	static MstLibrarySupportCharaData	support_chara_data;
	static MstLibraryTextData			text_data;
	static MstLibraryQuestExplainData	quest_explain_data;
	static MstLibraryBattleLevelSparationData	battle_levelup_status_data;
	static MstDropData					drop_chest_data;
	static MstDropData					drop_chip_data;
	static MstDropData					map_reward_data;
	static MstLibraryDollTypeData		doll_type_data;
	static MstLibraryItemData			item_data;
	static MstLibraryGameItemData		game_item_data;
	static MstEffectTable				effect_table;
	static MstLibraryDollStatusEffectData	doll_status_effect_data;
	static MstLibraryMapSpecialEffect	map_special_effect;
	static MstLibraryClassChangeListData	class_change_list_data;
	static MstLibraryClassChangeCanData		class_change_can_data;
	static MstLibraryClassChangeMaterialData		class_change_material_data;
	static MstLibraryClassChangeCoinData		class_change_coin_data;
	static MstLibraryClassChangeAfterData		class_change_after_data;
	static MstLibraryClassChangeInheritData		class_change_inherit_data;
	static MstLibraryStoreInfo			store_info;
	static MstLibraryStageManagementData	stage_management_data;
	static MstLibraryStageInstituteData					stage_institute_data;
	static MstLibraryStageSortieLimitData				stage_sortie_limit_data;
	static ApiService.API_EVENT			API_EVENT_loadAssetsContentsVersion_for_MstRankingBorderPrevious;
	static ApiService.API_EVENT			API_EVENT_loadAssetsContentsVersion_for_MstBattleResult;
	static ApiService.API_EVENT			API_EVENT_loadAssetsContentsVersion_for_MstQuestSData;

	//Asset List
	const  string assets_path = "f4/f4580372fef01d5408909009517676a1";
	/// <summary>
	/// Indexed by (int)AssetVersion, so entry 0 is an unused placeholder that lets the enum values
	/// 1 to 3 index it directly. Entry 3 (assets_all) is the index downloaded first by
	/// loadAllResource.
	/// </summary>
	static string[] contents_path = {
		string.Empty
		,"f4/f4580372fef01d5408909009517676a1"
		,"f9/f96d9d7be7bc53b4a82b361234f8823c"
		,"91/918a8043a371a3f4798b7a4e51c0d43a"
		};

	/// <summary>
	/// Each value is both an index into contents_path, selecting the local index file, and the
	/// div_no sent to resource/contents.
	/// </summary>
	public enum AssetVersion
	{
		  assets_01 = 1
		, assets_02 = 2
		, assets_all = 3
	};
	public enum RankingRewardType
	{
		  home_reward = 1
		, ranking_reward = 2
	}

	/// <summary>
	/// Becomes true as soon as unit_data parses during loadAllResource, before later tables exist.
	/// It is also set at the end of a full load. While true, loadAllResource returns at once.
	/// </summary>
	static bool	ready = false;
	/// <summary>
	/// True only after every request in loadAllResource has succeeded. Unlike ready, it guarantees
	/// that all tables were assigned in that pass.
	/// </summary>
	static bool	allReady = false;
	/// <summary>
	/// Set true once unit_data is loaded. Together with loadWaitProc it holds loadAllResource
	/// before its next download until either flag is cleared through its setter.
	/// </summary>
	static bool	loadWait = false;
	static bool	loadWaitProc = false;
	/// <summary>
	/// Set by loadAccessDomain's reply handler whether or not the request succeeded, so it signals
	/// completion, not success.
	/// </summary>
	static bool	urlready = false;

	/// <summary>
	/// Weight of the sheet field in a reference map ID, and of the rarity digit in a master ID. For
	/// example, 2001503 is sheet 2, stage 15, map 3.
	/// </summary>
	public const int		SheetNubmerMask = 1000000;
	/// <summary>
	/// Used only as a modulus, so the stage field holds 0 to 999 between the map and sheet fields.
	/// </summary>
	public const int		StageNubmerMask = 1000;
	/// <summary>
	/// Weight of the stage field in reference map IDs and of the four-digit number field in master
	/// IDs. Values below it are the map number or the resource option.
	/// </summary>
	public const int		MapNumberMask = 100;
	static Dictionary<string, int>	vs_map;

	/// <summary>
	/// Entry 0 is blank so that attribute letters a to g take indices 1 to 7. The ten-millions
	/// digit of a master ID stores this index. A letter not in the table makes FindIndex return -1.
	/// </summary>
	static string[] _zokusei = { string.Empty, "a", "b", "c", "d", "e", "f", "g" };
	/// <summary>
	/// Entry 0 is blank so that rarity codes n to l take indices 1 to 7. The millions digit of a
	/// master ID stores this index.
	/// </summary>
	static string[] _rarity = { string.Empty, "n", "hn", "r", "hr", "sr", "ssr", "l" };

	/// <summary>
	/// These getters hand back the current static references. Each is null until its table has been
	/// loaded, and releaseAll returns some of them to null.
	/// </summary>
	public static MstContentsInfo contentsInfo {get{ return contents_info;}}
	public static MstLibraryAssetData            LibraryAsset            {get{ return asset_data;}}
	public static MstLibraryUnitData             LibraryUnit             {get{ return unit_data;}}
	public static MstLibraryAttackData           LibraryAttack           {get{ return attack_data;}}
	public static MstLibrarySkillData            LibrarySkill            {get{ return skill_data;}}
	public static MstRankupTable                 RankupTable             {get{ return rankup_table;}}
	public static MstLibraryStageData            LibraryQuestStage       {get{ return stage_data;}}
	public static MstDispositionMap              DispositionAttackMap    {get{ return disposition_attack_map;}}
	public static MstDispositionMap              DispositionDefenceMap   {get{ return disposition_defence_map;}}
	public static MstNameTable                   SeTable                 {get{ return se_table;}}
	public static MstLibraryEnhanceRarityData    LibraryEnhanceRarity    {get{ return enhance_rarity;}}
	public static MstLibraryEnhanceExpData       LibraryEnhanceExp       {get{ return enhance_exp;}}
	public static MstLibraryEnhanceCoinSpendData LibraryEnhanceCoinSpend {get{ return enhance_coin_spend;}}
	public static MstLibraryEnhanceCoinCoefficientData LibraryEnhanceCoinCoefficient {get{ return enhance_coin_coefficient;}}
	public static MstLibraryEnhanceSuccessData    LibraryEnhanceSuccess  {get{ return enhance_success;}}
	public static MstLibraryEnhanceExpData        LibraryEnhanceLevelupExp  {get{ return enhance_levelup_exp;}}
	public static MstLibraryTelopData            LibraryTelopData        {get{ return telop_data;}}
	public static MstLibraryLimitData            LibraryLimitData        {get{ return limit_data;}}
	public static MstLibraryMinDamageData		LibraryMinDamageData	{get{ return min_damage_data;}}
	public static MstLibraryAttackIntervalData	LibraryAttackIntervalData{get{ return attack_interval_data;}}
	public static MstLibrarySaleCoinData		LibrarySaleCoinData		{get{ return sale_coin_data;}}
	public static MstLibraryUseStoneData		LibraryUseStoneData		{get{ return use_stone_data;}}
	public static MstLibraryAgeAccountData		LibraryAgeAccountData	{get{ return age_account_data;}}
	public static MstLibraryMoveSpeedData		LibraryMoveSpeedData	{get{ return move_speed_data;}}
	public static MstLibraryHomeTextData		LibraryHomeTextData		{get{ return home_text_data;}}
	public static MstLibraryEvolveData			LibraryEvolveData		{get{ return evolve_data;}}
	public static MstLibraryIndividualsValueData	LibraryIndividualsValueData		{get { return individuals_value_data; }}
	public static MstLibrarySupportCharaData		LibrarySupportCharaData		{get { return support_chara_data; }}
	public static MstLibraryTextData			LibraryTextData		{get { return text_data; }}
	public static MstLibraryQuestExplainData	LibraryQuestExplainData		{get { return quest_explain_data; }}
	public static MstLibraryBattleLevelSparationData	BattleLevelupStatusData		{get { return battle_levelup_status_data; }}
	public static MstDropData					DropChestData		{get { return drop_chest_data; }}
	public static MstDropData					DropChipData		{get { return drop_chip_data; }}
	public static MstDropData					MapRewardData		{get { return map_reward_data; }}
	public static MstLibraryDollTypeData		LibraryDollTypeData	{get { return doll_type_data; }}
	public static MstLibraryItemData			LibraryItemData		{get { return item_data; }}
	public static MstLibraryGameItemData		LibraryGameItemData	{get { return game_item_data; }}
	public static MstEffectTable				EffectTable	{get { return effect_table; }}
	public static MstLibraryDollStatusEffectData	LibraryDollStatusEffectData	{get { return doll_status_effect_data; }}
	public static MstLibraryMapSpecialEffect	LibraryMapSpecialEffect	{get { return map_special_effect; }}
	public static MstLibraryClassChangeListData	LibraryClassChangeListData	{get { return class_change_list_data; }}
	public static MstLibraryClassChangeCanData	LibraryClassChangeCanData	{get { return class_change_can_data; }}
	public static MstLibraryClassChangeMaterialData	LibraryClassChangeMaterialData	{get { return class_change_material_data; }}
	public static MstLibraryClassChangeCoinData	LibraryClassChangeCoinData	{get { return class_change_coin_data; }}
	public static MstLibraryClassChangeAfterData	LibraryClassChangeAfterData	{get { return class_change_after_data; }}
	public static MstLibraryClassChangeInheritData	LibraryClassChangeInheritData	{get { return class_change_inherit_data; }}
	/// <summary>
	/// This property and LibraryStageManagementData also have setters, so other code can replace
	/// these two tables outside loadAllResource.
	/// </summary>
	public static MstLibraryStoreInfo			LibraryStoreInfo	{get { return store_info; } set { store_info = value; } }
	public static MstLibraryStageManagementData		LibraryStageManagementData	{get { return stage_management_data; } set { stage_management_data = value; } }
	public static MstLibraryStageInstituteData			LibraryStageInstituteData	{get { return stage_institute_data; }}
	public static MstLibraryStageSortieLimitData		LibraryStageSortieLimitData	{get { return stage_sortie_limit_data; }}

	/// <summary>
	/// Clears both ready flags so the next loadAllResource runs its full sequence again. Only the
	/// fields listed are nulled. Others, such as the drop tables, store_info, the class-change
	/// tables and contents_info, keep their old objects until a reload overwrites them.
	/// </summary>
	public static void releaseAll()
	{
		ready = false;
		allReady = false;
		asset_data = null;
		unit_data = null;
		attack_data = null;
		skill_data = null;
		rankup_table = null;
		disposition_attack_map = null;
		disposition_defence_map = null;
		stage_data = null;
		effect_table = null;
		se_table = null;
		enhance_rarity = null;
		enhance_exp = null;
		enhance_coin_spend = null;
		enhance_success = null;
		enhance_levelup_exp = null;
		telop_data = null;
		limit_data = null;
		min_damage_data = null;
		attack_interval_data = null;
		sale_coin_data = null;
		use_stone_data = null;
		age_account_data = null;
		move_speed_data = null;
		evolve_data = null;
		individuals_value_data = null;
		support_chara_data		= null;
		text_data				= null;
		quest_explain_data				= null;
	}

	/// <summary>
	/// Reads the local asset index at assets_path and installs it as asset_data. Returns its
	/// Version, or 0 when the file is absent, leaving asset_data unchanged in that case.
	/// </summary>
	public static int loadAssets()
	{
		if(Env.exists(assets_path)){
			var text = Env.loadText(assets_path);
			asset_data = new MstLibraryAssetData(MiniJSON.Json.Deserialize(text) as Dictionary<string, object>);
			Debug.Log("Asset_Version " + asset_data.Version);
			return asset_data.Version;
		}
		return 0;
	}

	/// <summary>
	/// Parses only the "version" key of the chosen local index file, without touching asset_data.
	/// Returns 1000 when the file is absent. int.Parse throws if the value is not an integer.
	/// </summary>
	public static int loadVersionString(AssetVersion version)
	{
		if(Env.exists(contents_path[(int)version])){
			var text = Env.loadText(contents_path[(int)version]);
			var hash = MiniJSON.Json.Deserialize(text) as Dictionary<string, object>;
			return int.Parse(hash["version"].ToString());
		}
		return 1000;
	}

	/// <summary>
	/// asset_data is nulled first, so a missing file leaves it null, makes the later "ver"
	/// parameter "0.000.000", and returns 0. Any local version is then below a positive server
	/// version.
	/// </summary>
	public static int loadAssetVersion(AssetVersion version)
	{
		asset_data = null;
		if(Env.exists(contents_path[(int)version])){
			var text = Env.loadText(contents_path[(int)version]);
			asset_data = new MstLibraryAssetData(MiniJSON.Json.Deserialize(text) as Dictionary<string, object>);
			return asset_data.Version;
		}
		return 0;
	}

	/// <summary>
	/// Coroutine that asks the server for the API domain, sending the bundle version read from the
	/// bundleVersion text resource. It yields once and does not wait for the reply, so callers poll
	/// IsUrlready.
	/// </summary>
	static public IEnumerator loadAccessDomain(ApiService.API_EVENT callback, object usr_data)
	{
		UsrData.API_USER usr_obj = new UsrData.API_USER(callback, usr_data);
		Dictionary<string, object> param = new Dictionary<string, object>();
		string bundleVersionString = Resources.Load<TextAsset>("bundleVersion").text;
		param.Add("version", bundleVersionString);
		ApiService.HTTP_GET("player/getAccessDomain", param, (status, result, obj)=>{
			if(status == ApiService.API_STATUS.OK) {
				var hash = result as Dictionary<string, object>;
				if(hash != null) {
					var mstAccessDomain = new MstAccessDomain(hash);
					var domain = mstAccessDomain.Domain;
					// A non-empty domain without "/api" becomes the endpoint with "/api" appended,
					// so "host" gives "host/api". A domain that already contains "/api" leaves
					// ApiEndpointUrl unchanged.
					if (domain != string.Empty) {
						if (domain.IndexOf("/api") == -1) {
							Env.ApiEndpointUrl = domain + "/api";
						}
					}
				}
				(obj as UsrData.API_USER).call(status, contents_info);
			}else {
				(obj as UsrData.API_USER).call(status, null);
			}
			// Set after the callback on both success and failure.
			urlready = true;
		}, usr_obj);
		yield return 0;
	}

	// contents 情報が取得できる
	public static void loadContents(ApiService.API_EVENT callback, object usr_data)
	{
		// Sends div_no as assets_02 regardless of which local file set asset_data. The reply is
		// stored in contents_info and passed to the callback, or null on a non-OK status.
		UsrData.API_USER usr_obj = new UsrData.API_USER(callback, usr_data);
		Dictionary<string, object> param = new Dictionary<string, object>();
		param.Add("player_id", Env.PlayerID);
		param.Add("device_id", Env.deviceUniqueIdentifier);
		param.Add("client", Env.clientVersionString);
		// Without a local asset index the server is told version "0.000.000".
		if(asset_data == null) {
			param.Add("ver", "0.000.000");
		}
		else {
			param.Add("ver", asset_data.VersionString);
		}
		param.Add("div_no", (int)MstData.AssetVersion.assets_02);
		param.Add("platform", Env.Platform);
		param.Add("bundle_ver", Env.BundleVersionString);
		ApiService.HTTP_GET("resource/contents", param, (status, result, obj)=>{
			if(status == ApiService.API_STATUS.OK) {
				var hash = result as Dictionary<string, object>;
				if(hash != null) {
					contents_info = new MstContentsInfo(hash);
				}
				(obj as UsrData.API_USER).call(status, contents_info);
			}else {
				(obj as UsrData.API_USER).call(status, null);
			}
		}, usr_obj);
	}


	public delegate void CheckContentsResult(int value);
	/// <summary>
	/// Loads the assets_01 local version, requests contents, then waits frame by frame for the
	/// reply. The callback receives 1 when the server version is higher than the local one (local
	/// 12, server 13 gives 1). It receives 0 when the versions are equal or the local one is
	/// higher, and 0 on a request error.
	/// </summary>
	static public IEnumerator loadAndCheckContents(CheckContentsResult callback)
	{
		Logger.Log("*** start loadAndCheckContents()");
		DateTime _start = ui_root.instance.GetNowTime();

		bool error = false;
		bool wait = true;
		int asset_ver = 0;

		//check asset version
		{
			asset_ver = loadAssetVersion(MstData.AssetVersion.assets_01);
			// The lambda only records the outcome in the captured locals. The loop below turns
			// that asynchronous reply into a sequential wait.
			loadContents(
				(status, result, obj) => {
					if(status != ApiService.API_STATUS.OK) {
						error = true;
					}
					wait = false;}
				, null
			);
			// do-while yields at least one frame even if the callback has already run.
			do {
				yield return null;
			}while(wait);
		}

		// An error reports the same value, 0, as an up-to-date check. The timing log below is
		// skipped on this path.
		if(error) {
			if(callback != null)	callback(0);
			yield break;
		}

		if(contents_info == null) {
		}

		//check version
		if(asset_ver < contents_info.Version) {
			Logger.Log("contents version: {0}<{1}", asset_ver, contents_info.Version);
			if(callback != null)	callback(1);
		}else {
			Logger.Log("contents validate: ok:{0}:{1}", asset_ver, contents_info.VersionString);
			if(callback != null)	callback(0);
		}

		TimeSpan _span = ui_root.instance.GetNowTime() - _start;
		Logger.Log("MstData.loadAndCheckContents()={0}", _span);
	}
	public delegate void CheckContentsAssetsResult(int value);
	/// <summary>
	/// Same flow as loadAndCheckContents, but check selects both the local index file and the
	/// div_no sent to the server. This lets each asset division be checked separately.
	/// </summary>
	static public IEnumerator loadAndCheckAssetsContents(CheckContentsAssetsResult callback,AssetVersion check)
	{
		Logger.Log("*** start loadAndCheckContents()");
		DateTime _start = ui_root.instance.GetNowTime();

		bool error = false;
		bool wait = true;

		// Must run before the request so that asset_data, and therefore the "ver" parameter, comes
		// from the same division being checked.
		int asset_ver = loadAssetVersion(check);
		Debug.Log(" LoadAssetVersion : " + asset_ver);
			loadAssetsContentsVersion(
				(status, result, obj) => {
					if(status != ApiService.API_STATUS.OK) {
						error = true;
					}
					wait = false;}
				, null,
				check
			);
			do {
				yield return null;
			}while(wait);
		

		if(error) {
			if(callback != null)	callback(0);
			yield break;
		}

		if(contents_info == null) {
		}

		//check version
		if(asset_ver < contents_info.Version) {
			Logger.Log("contents version: {0}<{1}", asset_ver, contents_info.Version);
			if(callback != null)	callback(1);
		}else {
			Logger.Log("contents validate: ok:{0}:{1}", asset_ver, contents_info.VersionString);
			if(callback != null)	callback(0);
		}


		TimeSpan _span = ui_root.instance.GetNowTime() - _start;
		Logger.Log("MstData.loadAndCheckContents()={0}", _span);
	}


	/// <summary>
	/// div_no=ALL or 90 no new
	/// div_no=X-1 asset1 exists new or not exists new
	/// div_no=X-2 asset2 exists new or not exists new
	/// </summary>
	/// <param name="callback">Callback.</param>
	/// <param name="usr_data">User data.</param>
	static public void loadAssetsContentsVersion(ApiService.API_EVENT callback, object usr_data, AssetVersion check)
	{
		// Same request as loadContents, except div_no comes from check. A successful dictionary
		// reply replaces contents_info before the callback runs.
		UsrData.API_USER usr_obj = new UsrData.API_USER(callback, usr_data);
		Dictionary<string, object> param = new Dictionary<string, object>();
		param.Add("player_id", Env.PlayerID);
		param.Add("device_id", Env.deviceUniqueIdentifier);
		param.Add("client", Env.clientVersionString);
		if(asset_data == null) {
			param.Add("ver", "0.000.000");
		}
		else {
			param.Add("ver", asset_data.VersionString);
		}
		// The div_no is the raw enum value: 1, 2 or 3.
		param.Add("div_no", (int)check);
		param.Add("platform", Env.Platform);
		param.Add("bundle_ver", Env.BundleVersionString);
		ApiService.HTTP_GET("resource/contents", param, (status, result, obj)=>{
			if(status == ApiService.API_STATUS.OK) {
				var hash = result as Dictionary<string, object>;
				if(hash != null) {
					contents_info = new MstContentsInfo(hash);
				}
				(obj as UsrData.API_USER).call(status, contents_info);
			}else {
				(obj as UsrData.API_USER).call(status, null);
			}
		}, usr_obj);
	}

	/// <summary>
	/// Variant that reloads the local index for check before building the parameters. "ver"
	/// therefore reflects that file, or "0.000.000" if it is missing.
	/// </summary>
	static public void loadAssetsContentsVersion__last(ApiService.API_EVENT callback, object usr_data, AssetVersion check)
	{
		UsrData.API_USER usr_obj = new UsrData.API_USER(callback, usr_data);
		Dictionary<string, object> param = new Dictionary<string, object>();
		int asset_ver = 0;
		asset_ver = loadAssetVersion(check);
		param.Add("player_id", Env.PlayerID);
		param.Add("device_id", Env.deviceUniqueIdentifier);
		param.Add("client", Env.clientVersionString);
		if(asset_data == null) {
			param.Add("ver", "0.000.000");
		}
		else {
			param.Add("ver", asset_data.VersionString);
		}
		param.Add("div_no", (int)check);
		param.Add("platform", Env.Platform);
		param.Add("bundle_ver", Env.BundleVersionString);
		ApiService.HTTP_GET("resource/contents", param, (status, result, obj)=>{
			if(status == ApiService.API_STATUS.OK) {
				var hash = result as Dictionary<string, object>;
				Debug.LogError(hash.ToStringFull());
				if(hash != null) {
					contents_info = new MstContentsInfo(hash);
				}
				(obj as UsrData.API_USER).call(status, contents_info);
			}else {
				(obj as UsrData.API_USER).call(status, null);
			}
		}, usr_obj);
	}

	// リソースを全て読み込む
	static public IEnumerator loadAllResource()
	{
		// Because ready turns true once unit_data is loaded, a second call made after that point
		// returns immediately, even while the first pass is still downloading.
		if(ready) {
			yield break;
		}
		// Resetting loadWait lets this pass run freely until unit_data sets it again.
		ready = false;
		allReady = false;
		loadWait = false;

		DateTime _start = ui_root.instance.GetNowTime();

		// Order matters. asset_data must come first because every later path is resolved through
		// asset_data[req.path]. Tables listed after unit_data may still be null while IsReady is
		// already true. The key "stage" fills stage_data.
		Request[] requests = {
			new Request("asset_data", contents_path[(int)AssetVersion.assets_all]),
			new Request("battle_levelup_status_data", "mst_battle_levelup_status_data"),
			new Request("stage_management_data", "mst_stage_management_data"),
			new Request("text_data", "mst_text_data"),
			new Request("unit_data", "mst_unit_data"),
			new Request("attack_data", "mst_attack_data"),
			new Request("skill_data", "mst_skill_data"),
			new Request("rankup_table", "mst_rankup_data"),
			new Request("stage", "mst_stage_data"),
			new Request("disposition_attack_map", "mst_disposition_attack"),
			new Request("disposition_defence_map", "mst_disposition_defence"),
			new Request("se_table", "mst_se_table"),
			new Request("enhance_rarity", "mst_enhance_rarity"),
			new Request("enhance_exp", "mst_enhance_exp"),
			new Request("enhance_coin_spend", "mst_enhance_coin_spend"),
			new Request("enhance_coin_coefficient", "mst_enhance_coin_coefficient"),
			new Request("enhance_success", "mst_enhance_success"),
			new Request("enhance_levelup_exp", "mst_enhance_levelup_exp"),
			new Request("telop_data", "mst_telop_data"),
			new Request("limit_data", "mst_limit_data"),
			new Request("min_damage_data", "mst_min_damage_data"),
			new Request("attack_interval_data", "mst_attack_interval_data"),
			new Request("sale_coin_data", "mst_sale_coin_data"),
			new Request("use_stone_data", "mst_use_stone_data"),
			new Request("age_account_data", "mst_age_account_data"),
			new Request("move_speed_data", "mst_move_speed_data"),
			new Request("home_text_data", "mst_home_text_data"),
			new Request("evolve_data", "mst_evolve_data"),
			new Request("individuals_value_data", "mst_individuals_value_data"),
			new Request("support_chara_data", "mst_support_chara_data"),
			new Request("quest_explain_data", "mst_quest_explain_data"),
			new Request("drop_chest_data", "mst_drop_chest_data"),
			new Request("drop_chip_data", "mst_drop_chip_data"),
			new Request("map_reward_data", "mst_map_reward_data"),
			new Request("doll_type_data", "mst_doll_type_data"),
			new Request("item_data", "mst_item_data"),
			new Request("game_item_data", "mst_game_item_data"),
			new Request("effect_table", "mst_effect_data"),
			new Request("doll_status_effect_data", "mst_doll_status_effect_data"),
			new Request("map_special_effect", "mst_map_special_effect"),
			new Request("class_change_list_data", "mst_class_change_list_data"),
			new Request("class_change_can_data", "mst_class_change_can_data"),
			new Request("class_change_material_data", "mst_class_change_material_data"),
			new Request("class_change_coin_data", "mst_class_change_coin_data"),
			new Request("class_change_after_data", "mst_class_change_after_data"),
			new Request("class_change_inherit_data", "mst_class_change_inherit_data"),
			new Request("store_info", "mst_store_info"),
			new Request("stage_institute_data", "mst_stage_institute_data"),
			new Request("stage_sortie_limit_data", "mst_stage_sortie_limit_data"),
		};

		foreach(var req in requests) {
			// The pause applies only while both flags are true. Clearing either one through
			// LoadWait or LoadWaitProc lets the next download start.
			while(loadWaitProc && loadWait) {
				yield return 0;
			}
			WWW www;
			// The index is fetched by its own relative path. Every other table name is first
			// translated by the index into the file name to fetch under ContentsPath.
			if(req.field_name == "asset_data") {
				www = new WWW(Env.ContentsPath + "/" + req.path);
			}
			else {
				www = new WWW(Env.ContentsPath + "/" + asset_data[req.path]);
			}
			// Yielding the WWW object suspends the coroutine until the download finishes.
			yield return www;

			// Any download error stops the whole sequence. Tables already assigned stay in place,
			// allReady stays false, and ready stays true if unit_data had already loaded.
			if(string.IsNullOrEmpty(www.error) == false) {
				Env.log("{0}:{1}", req.path, www.error);
				yield break;
			}

			var text = www.text;
			var json = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;
			// A file that is not a JSON object also aborts the sequence. An unknown field_name is
			// parsed but matches no case, so nothing is assigned.
			if(json != null) {
				switch(req.field_name) {
				case "asset_data":
					asset_data = new MstLibraryAssetData(json);
					break;
				case "unit_data":
					unit_data = new MstLibraryUnitData(json);
					// Marks the data usable early and arms the pause gate for the remaining
					// downloads.
					ready = true;
					loadWait = true;
					break;
				case "attack_data":
					attack_data = new MstLibraryAttackData(json);
					break;
				case "skill_data":
					skill_data = new MstLibrarySkillData(json);
					break;
				case "rankup_table":
					rankup_table = new MstRankupTable(json);
					break;
				case "stage":
					stage_data = new MstLibraryStageData(json);
					break;
				case "disposition_attack_map":
					disposition_attack_map = new MstDispositionMap(json);
					break;
				case "disposition_defence_map":
					disposition_defence_map = new MstDispositionMap(json);
					break;
				case "se_table":
					se_table = new MstNameTable(json);
					break;
				case "enhance_rarity":
					enhance_rarity = new MstLibraryEnhanceRarityData(json);
					break;
				case "enhance_exp":
					enhance_exp = new MstLibraryEnhanceExpData(json);
					break;
				case "enhance_coin_spend":
					enhance_coin_spend = new MstLibraryEnhanceCoinSpendData(json);
					break;
				case "enhance_coin_coefficient":
					enhance_coin_coefficient = new MstLibraryEnhanceCoinCoefficientData(json);
					break;
				case "enhance_success":
					enhance_success = new MstLibraryEnhanceSuccessData(json);
					break;
				case "enhance_levelup_exp":
					enhance_levelup_exp = new MstLibraryEnhanceExpData(json);
					break;
				case "telop_data":
					telop_data = new MstLibraryTelopData(json);
					break;
				case "limit_data":
					limit_data = new MstLibraryLimitData(json);
					break;
				case "min_damage_data":
					min_damage_data = new MstLibraryMinDamageData(json);
					break;
				case "attack_interval_data":
					attack_interval_data = new MstLibraryAttackIntervalData(json);
					break;
				case "sale_coin_data":
					sale_coin_data = new MstLibrarySaleCoinData(json);
					break;
				case "use_stone_data":
					use_stone_data = new MstLibraryUseStoneData(json);
					break;
				case "age_account_data":
					age_account_data = new MstLibraryAgeAccountData(json);
					break;
				case "move_speed_data":
					move_speed_data = new MstLibraryMoveSpeedData(json);
					break;
				case "home_text_data":
					home_text_data = new MstLibraryHomeTextData(json);
					break;
				case "evolve_data":
					evolve_data = new MstLibraryEvolveData(json);
					break;
				case "individuals_value_data":
					individuals_value_data = new MstLibraryIndividualsValueData(json);
					break;
				case "support_chara_data":
					support_chara_data = new MstLibrarySupportCharaData(json);
					break;
				case "text_data":
					text_data = new MstLibraryTextData(json);
					break;
				case "quest_explain_data":
					quest_explain_data = new MstLibraryQuestExplainData(json);
					break;
				case "battle_levelup_status_data":
					battle_levelup_status_data = new MstLibraryBattleLevelSparationData(json);
					break;
				case "drop_chest_data":
					drop_chest_data = new MstDropData(json);
					break;
				case "drop_chip_data":
					drop_chip_data = new MstDropData(json);
					break;
				case "map_reward_data":
					map_reward_data = new MstDropData(json);
					break;
				case "doll_type_data":
					doll_type_data = new MstLibraryDollTypeData(json);
					break;
				case "item_data":
					item_data = new MstLibraryItemData(json);
					break;
				case "game_item_data":
					game_item_data = new MstLibraryGameItemData(json);
					break;
				case "effect_table":
					effect_table = new MstEffectTable(json);
					break;
				case "doll_status_effect_data":
					doll_status_effect_data = new MstLibraryDollStatusEffectData(json);
					break;
				case "map_special_effect":
					map_special_effect = new MstLibraryMapSpecialEffect(json);
					break;
				case "class_change_list_data":
					class_change_list_data = new MstLibraryClassChangeListData(json);
					break;
				case "class_change_can_data":
					class_change_can_data = new MstLibraryClassChangeCanData(json);
					break;
				case "class_change_material_data":
					class_change_material_data = new MstLibraryClassChangeMaterialData(json);
					break;
				case "class_change_coin_data":
					class_change_coin_data = new MstLibraryClassChangeCoinData(json);
					break;
				case "class_change_after_data":
					class_change_after_data = new MstLibraryClassChangeAfterData(json);
					break;
				case "class_change_inherit_data":
					class_change_inherit_data = new MstLibraryClassChangeInheritData(json);
					break;
				case "store_info":
					store_info = new MstLibraryStoreInfo(json);
					break;
				case "stage_management_data":
					stage_management_data = new MstLibraryStageManagementData(json);
					break;
				case "stage_institute_data":
					stage_institute_data = new MstLibraryStageInstituteData(json);
					break;
				case "stage_sortie_limit_data":
					stage_sortie_limit_data = new MstLibraryStageSortieLimitData(json);
					break;
				}
			}
			else {
				Logger.Log("error:{0}", req.path);
				Logger.Log(text);
				Debug.LogError(string.Format("*** CHECK FILE {0} ***", req.path));
				yield break;
			}
		}

		// Reached only when every request has been downloaded and parsed.
		ready = true;
		allReady = true;

		TimeSpan _span = ui_root.instance.GetNowTime() - _start;
		Logger.Log("MstData.loadAllResource()={0}", _span);
	}

	/// <summary>
	/// IsReady can be true with only part of the tables loaded. IsAllReady is the full-load signal.
	/// </summary>
	public static bool IsReady { get { return ready; }}
	public static bool IsAllReady { get { return allReady; }}
	/// <summary>
	/// These write-only setters are how outside code arms and releases the pause gate in
	/// loadAllResource.
	/// </summary>
	public static bool LoadWait { set { loadWait = value; }}
	public static bool LoadWaitProc { set { loadWaitProc = value; }}
	public static bool IsUrlready { get { return urlready; }}
	// マスタ取得
	static public MstUnitData GetUnit(int mstid)
	{
		// Requires unit_data to be loaded, which is first guaranteed once IsReady is true. The
		// lookup is left to the table's Get.
		return unit_data.Get(mstid);
	}

	// リソース名からマスタIDを得る
	public static int ResNameToMstID(string resname)
	{
		Debug.LogError("debug_resName " + resname);
		// Parses names of the form attribute_rarity_number[_opt]. "b_sr_0012_3" gives 2×10000000 +
		// 5×1000000 + 12×100 + 3 = 25001203. A letter option such as "c" adds its _zokusei index,
		// 3.
		resname = resname.ToLower();
		// Normalization runs before splitting, so full-width underscores and digits are split and
		// parsed like ASCII ones.
		resname = abc(resname);
		var n = resname.IndexOf('_');
		// A name with fewer than two underscores returns -1.
		if(n < 0)return -1;
		var attribute = resname.Substring(0, n);
		resname = resname.Substring(n + 1);
		n = resname.IndexOf('_');
		if(n < 0)return -1;
		var rarity = resname.Substring(0, n);
		var last = resname.Substring(n + 1);
		string opt = null;
		// Everything after the third underscore becomes opt, including any further underscores.
		n = last.IndexOf('_');
		if(n >= 0) {
			opt = last.Substring(n + 1);
			last = last.Substring(0, n);
		}
		var mask = System.Array.FindIndex(_zokusei, str => str == attribute) * 10000000;
		mask += System.Array.FindIndex(_rarity, str => str == rarity) * SheetNubmerMask;
		// int.Parse throws if the number field is not numeric.
		mask += int.Parse(last) * MapNumberMask;
		if(string.IsNullOrEmpty(opt) == false) {
			if(opt[0] >= 'a' && opt[0] <= 'z') {
				mask += System.Array.FindIndex(_zokusei, str => str == opt);
			}else {
				mask += int.Parse(opt);
			}
		}
		Debug.LogError(mask);
		return mask;
	}
	// マスタIDからレア度を取得する
	public static RarityKind mstidGetRare(int mst_id)
	{
		// Takes the millions digit, the _rarity index. For 25001203, 25001203 / 1000000 = 25 and
		// 25 % 10 = 5, which is cast directly to RarityKind.
		return (RarityKind)((mst_id / SheetNubmerMask) % 10);
	}

	// 全角英数数字を半角にする
	private static string abc(string str)
	{
		// Trims, then maps full-width low line to '_', full-width a–z to ASCII a–z, and full-width
		// 0–9 to ASCII digits. Other characters pass through unchanged. Full-width capitals are
		// not mapped here, which is why ResNameToMstID lowercases the name first.
		str = str.Trim();
		var sb = new StringBuilder();
		foreach(var c in str)
		{
			if(c == (char)0xff3f) {
				sb.Append('_');
			}else
			if(c >= (char)0xff41 && c <= (char)0xff5a) {
				sb.Append((char)(c - 0xff41 + 'a'));
			}else
			if(c >= (char)0xff10 && c <= (char)0xff19) {
				sb.Append((char)(c - 0xff10 + '0'));
			}else {
				sb.Append(c);
			}
		}
		return sb.ToString();
	}

	// マスタIDからリソース名を取得
	public static string MstIDToResName(int mst_id)
	{
		// Inverse of ResNameToMstID. 25001203 gives attribute 2 "b", rarity 5 "sr", number 12
		// written "0012" and option 3, so "b_sr_0012_3". An option of 0 is omitted, and an option
		// that started as a letter comes back as its number.
		var attribute = mst_id / 10000000 % 10;
		var rarity = (mst_id / SheetNubmerMask) % 10;
		var last = (mst_id / MapNumberMask) % (10000);
		var last_opt = (mst_id % MapNumberMask);
		if(last_opt > 0) {
			return string.Format("{0}_{1}_{2}_{3}", _zokusei[attribute], _rarity[rarity], last.ToString("0000"), last_opt);
		}else {
			return string.Format("{0}_{1}_{2}", _zokusei[attribute], _rarity[rarity], last.ToString("0000"));
		}
	}

	// マスタデータからリソース名のprefixを作る
	public static string getResPrefix(MstUnitData mst_data)
	{
		// Builds the same "attribute_rarity" prefix as MstIDToResName by using the unit's Zokusei
		// and Rarity values directly as indices into the two tables.
		return string.Format("{0}_{1}", _zokusei[(int)mst_data.Zokusei], _rarity[(int)mst_data.Rarity]);
	}

	// 基準マップIDからシート番号を得る
	public static int ReferenceMapIdConvertSheetNumber(int r_map_id)
	{
		// Integer division drops the stage and map fields, so 2001503 gives 2.
		return r_map_id / MstData.SheetNubmerMask;
	}

	// 基準マップから面番号を得る
	public static int ReferenceMapIdConvertStageNumber(int r_map_id)
	{
		// 2001503 / 100 = 20015, and 20015 % 1000 = 15.
		return r_map_id / MstData.MapNumberMask % MstData.StageNubmerMask;
	}

	// 基準マップからステージ番号を得る
	public static int ReferenceMapIdConvertMapNumber(int r_map_id)
	{
		// 2001503 % 100 = 3.
		return r_map_id % MstData.MapNumberMask;
	}

	// 旧の世界IDから基準マップに変換
	public static int OldConvertReferenceMapId(int map_id, int stage_id)
	{
		// Old IDs always land on sheet 1, keeping only the last two digits of map_id as the map
		// number. For map_id 205 and stage_id 7, the result is 1000000 + 700 + 5 = 1000705.
		return CreateReferenceMapId(1, map_id % MstData.MapNumberMask, stage_id);
	}

	// 基準マップを作る
	public static int CreateReferenceMapId(int sheet_number, int map_number, int stage_number)
	{
		// No range check is made. A map number of 100 or more, or a stage number of 10000 or more,
		// spills into the next field.
		int key = map_number;
		key += stage_number * MapNumberMask;
		key += sheet_number * SheetNubmerMask;
		return key;
	}

	// MapIdから基準マップIDを探す
	public static int FindReferenceMapId(int map_id)
	{
		// Linear search of the stage management table for the first entry with this MapId. It
		// needs LibraryStageManagementData loaded, or set through its setter.
		MstStageManagementData _stage_management_data = LibraryStageManagementData.Data.Find(
			(MstStageManagementData a) => { return a.MapId == map_id; });
		if(_stage_management_data == null) {
			Debug.LogError(string.Format("{0}", map_id));
		}
		return _stage_management_data.ReferenceMapID;
	}

	// デフォルトの基準マップID シート 1 面 1 ステージ 1
	public static int DefaultReferenceMapID {
		// 1×1000000 + 1×100 + 1 = 1000101.
		get { return CreateReferenceMapId(1, 1, 1); }
	}

	// タイプ的に前列に置くタイプか
	public static PutPosition GetPutPosition(DollAttackType type) {
		// Only fighter, rider and magic_knight map to forward. Every other attack type, including
		// ones added to the enum later, falls through to backward.
		switch(type)
		{
		case DollAttackType.fighter:
		case DollAttackType.rider:
		case DollAttackType.magic_knight:
			return PutPosition.forward;

		default:
		break;
		}
		return PutPosition.backward;
	}

	// 人形ステータスタイプが怪物かどうか
	public static bool GetDollTypeEnemy(DollAttackType type)
	{
		// Only the listed attack types return true. Any type not named here, including a newly
		// added one, counts as non-enemy until it is added to this list.
		switch(type) {
		case DollAttackType.gate:
		case DollAttackType.underground:
		case DollAttackType.itme_bomb:
		case DollAttackType.frog:
		case DollAttackType.cannon:
		case DollAttackType.summoner:
		case DollAttackType.psychics:
		case DollAttackType.metal_slime:
		case DollAttackType.ninja:
		case DollAttackType.ghost:
		case DollAttackType.sperm:
		case DollAttackType.magician:
		case DollAttackType.sumo_wrestler:
		case DollAttackType.MOUKINRUI:
		case DollAttackType.vampire:
		case DollAttackType.landing_dragon:
		case DollAttackType.gib_boss:
		case DollAttackType.golem:
		case DollAttackType.dark_clouds_drifting:
		case DollAttackType.devil:
		case DollAttackType.club_man:
		case DollAttackType.wyburn:
		case DollAttackType.test_125:
		case DollAttackType.test_150:
		case DollAttackType.test_175:
		case DollAttackType.test_200:
		case DollAttackType.test_225:
			return true;
		default:
			break;
		}
		return false;
	}



	public void loadJson(Dictionary<string,object> _json)
	{
	}

	// jsonテキストから読み込む
	public void loadJson(string jsonText)
	{
		loadJson(MiniJSON.Json.Deserialize(jsonText) as Dictionary<string,object>);
	}

	// jsonテキストをつくる
	public string toJson()
	{
		var j = new StringBuilder();
		j.Append("{");
		j.Append("}");
		return j.ToString();
	}
	public string Json { get { return toJson(); }}

}

}
