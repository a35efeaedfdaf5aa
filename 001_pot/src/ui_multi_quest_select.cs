/*
 * Runs multiplayer quest selection: it loads the quest assets and the leader unit, shows a quest
 * prefab that it updates every frame, and when a map is tapped stores that map's reference, stage
 * and map ids in the game request before moving to ui_multi_party_select.
 */
using UnityEngine;

public class ui_multi_quest_select : SceneBase
{
	[SerializeField]
	private GameObject uiQuestPrefabObject;

	private UiQuestPrefab ui_quest_prefab;

	private int supportMstId;

	private static int open_stage_id = -1;

	private static int open_map_id = -1;

	public static void setSelect(int r_map_id)
	{
	}

	public override void dispose()
	{
		// Saves local settings when the scene is disposed.
		pot.UsrData.saveLocalSettings();
	}

	protected override bool onLoad()
	{
		RuntimeData.requestLoadBundle("quest");
		RuntimeData.requestLoadBundle("mapSelect");
		// The leader's unit id is kept so the prefab built in onInit can show that unit once it
		// has loaded.
		supportMstId = CommonFunction.LeaderCharaLoad();
		RuntimeData.requestLoadUnit(pot.MstData.LibraryUnit.Get(supportMstId));
		StartCoroutine(RuntimeData.loadResource());
		return true;
	}

	protected override bool onLoading()
	{
		return !RuntimeData.isLoading;
	}

	protected override bool onInit()
	{
		headerBar.onInit();
		headerBar.show();
		commonButtons.showTitleOnly(commonButtons.eState.quest_stage);
		telopBar.hide();
		shortcutBar.show();
		base.root.BGM("62_Stage_Select");
		UiQuestPrefab.CreateArgument x = new UiQuestPrefab.CreateArgument(30);
		ui_quest_prefab = UiQuestPrefab.show(uiQuestPrefabObject, x, supportMstId, adv_onTapedEvent);
		ui_quest_prefab.transform.parent = base.transform;
		return true;
	}

	protected override bool onUpdate()
	{
		ui_quest_prefab.onUpdate();
		return true;
	}

	public override void onBackTaped()
	{
		UnityEngine.Debug.Log("onBackTaped");
		fadeToEnd("ui_home");
	}

	private void adv_onTapedEvent(int r_map_id)
	{
		// The reference map id is split into sheet, map and stage numbers; the map number is
		// 1-based, hence the −1 index, and a tap does nothing when no stage group is found.
		int sheetNumber = pot.MstData.ReferenceMapIdConvertSheetNumber(r_map_id);
		int mapNumber = pot.MstData.ReferenceMapIdConvertMapNumber(r_map_id);
		int stageNumber = pot.MstData.ReferenceMapIdConvertStageNumber(r_map_id);
		pot.StageGroupData stageData = pot.MstData.LibraryStageManagementData.getStageData(sheetNumber, stageNumber);
		if (stageData != null)
		{
			pot.UsrData.GameRequest.ReferenceMapID = r_map_id;
			pot.UsrData.GameRequest.StageID = stageData.Data[mapNumber - 1].StageId;
			pot.UsrData.GameRequest.MapID = stageData.Data[mapNumber - 1].MapId;
			setSelect(r_map_id);
			fadeToEnd("ui_multi_party_select");
		}
	}
}
