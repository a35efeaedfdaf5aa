using UnityEngine;

/// <summary>
/// The day's event quests: the stage management rows whose auto cycle is today's weekday (UsrData.eventList 1), shown
/// on the quest screen's stage and map select (its frame shows their hours). A map started creates the event game and goes
/// on to the helper select; the battle comes back here.
/// </summary>
public class ui_event_dialy_select : SceneBase
{
	[SerializeField]
	private GameObject uiQuestPrefabObject = null;

	private UiQuestPrefab ui_quest_prefab = null;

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
		// 今日のイベント (the rows are put into the master data with today's hours)
		pot.UsrData.eventList(1, delegate(int status, object result, object usr_data) {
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

		UiQuestPrefab.CreateArgument arg = new UiQuestPrefab.CreateArgument(pot.MstData.LibraryStageManagementData.nowDaylySheetID);
		ui_quest_prefab = UiQuestPrefab.show(uiQuestPrefabObject, arg, supportMstId, adv_onTapedEvent, false, null);
		ui_quest_prefab.transform.parent = this.transform;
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
