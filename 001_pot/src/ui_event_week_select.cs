using UnityEngine;

/// <summary>
/// The week's event quests: the maps of the running ranking sheet (UsrData.eventList 2) on the quest screen's stage and
/// map select (its frame shows the period), with the event's clear rewards (UsrData.eventReachingList, one EventWeekBounsPlate each).
/// A map started creates the event game and goes on to the helper select; the battle comes back here.
/// </summary>
public class ui_event_week_select : SceneBase
{
	[SerializeField]
	private GameObject uiQuestPrefabObject = null;

	// 踏破報酬
	[SerializeField]
	private GameObject bonusPlatePrefab = null;
	[SerializeField]
	private Transform bonusOrigin = null;

	private UiQuestPrefab ui_quest_prefab = null;

	private pot.UsrEventReachingData reaching = null;

	private int supportMstId = -1;

	protected override bool onLoad(){
		RuntimeData.requestLoadBundle("quest", null);
		RuntimeData.requestLoadBundle("mapSelect", null);
		supportMstId = CommonFunction.LeaderCharaLoad();	//リーダーキャラ読み込み
		RuntimeData.requestLoadUnit(pot.MstData.LibraryUnit.Get(supportMstId), null);
		StartCoroutine(RuntimeData.loadResource());
		return true;
	}

	protected override bool onLoading(){ return !RuntimeData.isLoading; }

	protected override bool onRequest(){
		pot.UsrData.loadPlayerStatus(null, null);
		// 今週のイベント (the ranking sheet's rows are put into the master data)
		pot.UsrData.eventList(2, delegate(int status, object result, object usr_data) {
		}, null);
		pot.UsrData.eventReachingList(pot.UsrData.rankingEventID(), delegate(int status, object result, object usr_data) {
			reaching = result as pot.UsrEventReachingData;
		}, null);
		return base.onRequest();
	}

	protected override bool onRequesting(){ return !ApiService.isBusy; }

	protected override bool onInit(){
		root.sceneBattleReturn = base.gameObject.name;	//戻る

		headerBar.onInit();
		headerBar.show();
		commonButtons.show(global::commonButtons.eState.quest_stage);
		telopBar.hide();
		shortcutBar.show();
		root.BGM("62_Stage_Select");

		UiQuestPrefab.CreateArgument arg = new UiQuestPrefab.CreateArgument(pot.MstData.LibraryStageManagementData.RankingSheetID);
		ui_quest_prefab = UiQuestPrefab.show(uiQuestPrefabObject, arg, supportMstId, adv_onTapedEvent, true, null);
		ui_quest_prefab.transform.parent = this.transform;

		if (reaching != null) {
			// One plate a reward, stacked downwards.
			Vector3 position = Vector3.zero;
			foreach (pot.UsrEventReachingInfo info in reaching.ReachingData) {
				EventWeekBounsPlate plate = EventWeekBounsPlate.show(bonusPlatePrefab, info);
				if (plate == null) continue;
				plate.transform.parent = bonusOrigin;
				plate.transform.localPosition = position;
				position.y -= 1.0f;
			}
		}
		return true;
	}

	protected override bool onUpdate(){
		ui_quest_prefab.onUpdate();
		return true;
	}

	public override void onBackTaped(){
		fadeToEnd("ui_home");
	}

	private void adv_onTapedEvent(int r_map_id)
	{
		pot.MstStageManagementData data = pot.MstData.LibraryStageManagementData.Get(r_map_id);
		if (data == null) {
			return;
		}
		pot.UsrData.createEventGame(r_map_id, data.StageId, data.MapId);
		fadeToEnd("ui_quest_friend_select");
	}
}
