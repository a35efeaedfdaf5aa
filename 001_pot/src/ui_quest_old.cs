/*
 * Quest screen with three modes: stage list, map list for one stage, and a support-character
 * explanation dialog. The static open_mode and open_stage, set through set() before the screen
 * opens, decide the initial scroll and whether the map list opens straight away. Tapping a stage
 * switches to map mode. Tapping a map records it and creates the quest game: new maps move to
 * support_chara mode, where QuestMain's per-frame SupportCharaPhase shows the dialog and OK fades
 * to friend select, while other maps go to friend select directly. onBackTaped steps back one mode
 * at a time.
 */
using UnityEngine;

public class ui_quest_old : ui_template
{
	public enum eMode
	{
		stage,
		map,
		support_chara
	}

	[SerializeField]
	private ui_quest_stageSelect stageSelect;

	[SerializeField]
	private questMapSelect mapSelect;

	[SerializeField]
	private GameObject dialog_prefab;

	[SerializeField]
	private GameObject backGround;

	[SerializeField]
	private GameObject supportCharaDialogPrefab;

	[SerializeField]
	private GameObject mapLabelPrefab;

	private DollSurplusDialog doll_surplus_dialog;

	/// <summary>
	/// Static, so it outlives the screen instance; onInit uses map mode once and then resets it to
	/// stage.
	/// </summary>
	private static eMode open_mode;

	private static int open_stage = 1;

	/// <summary>
	/// Last tapped map, used to look up the explanation text in SupportCharaPhase.
	/// </summary>
	private static int map_id = 101;

	private SupportCharaDialog support_chara_dialog;

	[SerializeField]
	private CharaSprite dami_chara_sprite;

	/// <summary>
	/// Unit master id returned by LeaderCharaLoad; loaded in onLoad and used for dami_chara_sprite
	/// in onInit.
	/// </summary>
	private int supportMstId;

	private eMode m_mode;

	private stageLabel quest_map_select_dialog;

	public static void set()
	{
		open_mode = eMode.stage;
		// Opens in stage mode, scrolled to the current advance stage of sheet 1.
		open_stage = pot.UsrData.Status.QuestAdvance.GetAdvanceStageNumber(1);
	}

	public static void set(eMode open_mode, int open_stage)
	{
		ui_quest_old.open_mode = open_mode;
		ui_quest_old.open_stage = open_stage;
	}

	protected override bool onLoad()
	{
		// The same bundle is unloaded in dispose.
		RuntimeData.requestLoadBundle("quest");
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
		DollSurplusCheck(dialog_prefab, out doll_surplus_dialog);
		if (backGround != null)
		{
			backGround.SetActive(true);
		}
		// A stage number of 0 on sheet 1 means no progress yet, so the first stage in master data
		// is opened and the advance record is initialised.
		if (pot.UsrData.Status.QuestAdvance.GetAdvanceStageNumber(1) == 0)
		{
			open_stage = pot.MstData.LibraryQuestStage.StageData[0].StageID;
			pot.UsrData.Status.QuestAdvance.InitAdvance(1);
		}
		root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Quest).Sentence;
		stageSelect.init();
		mapSelect.gameObject.SetActive(false);
		mapSelect.onTapedEvent += mapSelect_onTaped;
		stageSelect.onTapedEvent += stageSelect_onTaped;
		// Zero means no stage was requested, so the screen falls back to the player's advance
		// stage.
		if (open_stage == 0)
		{
			open_stage = pot.UsrData.Status.QuestAdvance.GetAdvanceStageNumber(1);
		}
		stageSelect.scrollByStageID(open_stage);
		if (open_mode == eMode.map)
		{
			// Selects the stage and calls the tap handler directly so the map list opens;
			// open_mode is then reset so the next entry starts in stage mode.
			stageSelect.selectByStageID(open_stage);
			stageSelect_onTaped(null, open_stage, 0);
			title = global::commonButtons.eState.quest_map;
			open_mode = eMode.stage;
		}
		else
		{
			title = global::commonButtons.eState.quest_stage;
		}
		SceneBase.BGM("62_Stage_Select");
		dami_chara_sprite.sprite = RuntimeData.GetUnitSprite(supportMstId).Sprites[3];
		dami_chara_sprite.ResSprite = RuntimeData.GetUnitSprite(supportMstId);
		dami_chara_sprite.AnimId = ResUnitSprite.EAnim.STAND_R_ANIM;
		return base.onInit();
	}

	public override void dispose()
	{
		RuntimeData.unloadBundle("quest", true);
		base.dispose();
	}

	protected override bool onUpdate()
	{
		if (root.telopBar.LoopChange)
		{
			root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Quest).Sentence;
		}
		DollSurplusDialogUpdate(doll_surplus_dialog);
		QuestMain();
		return base.onUpdate();
	}

	public override void onBackTaped()
	{
		Debug.Log("onBackTaped");
		// Each mode steps back one level. Stage leaves the screen. Map restores the stage list and
		// hides the maps. Support closes the dialog, puts mapSelect back at y=0 and shows the maps
		// again.
		switch (m_mode)
		{
		case eMode.stage:
			fadeToBack();
			break;
		case eMode.map:
			stageSelect.SelectIcon = stageIcon.eState.open;
			stageSelect.SbfPhase = ui_quest_stageSelect.StageBackFadePhase.show;
			mapSelect.gameObject.SetActive(false);
			mapSelect.clear();
			commonButtons.show(global::commonButtons.eState.quest_stage);
			m_mode = eMode.stage;
			break;
		case eMode.support_chara:
			if (!(support_chara_dialog == null))
			{
				support_chara_dialog.Close();
			}
			Vector3 localPosition = mapSelect.transform.localPosition;
			localPosition.y = 0f;
			mapSelect.transform.localPosition = localPosition;
			mapSelect.show();
			m_mode = eMode.map;
			break;
		}
	}

	private void stageSelect_onTaped(Control sender, int stage_id, int status)
	{
		mapSelect.gameObject.SetActive(true);
		mapSelect.show(stage_id);
		commonButtons.show(global::commonButtons.eState.quest_map);
		m_mode = eMode.map;
	}

	private void mapSelect_onTaped(Control sender, int map_id, int status)
	{
		switch (m_mode)
		{
		case eMode.map:
		case eMode.stage:
			ui_quest_old.map_id = map_id;
			// Integer division takes the stage from the hundreds, so map 101 gives stage 1 and map
			// 1203 gives stage 12.
			open_stage = map_id / 100;
			pot.UsrData.createQuestGame(pot.MstData.CreateReferenceMapId(1, 1, 1), open_stage, map_id);
			// For a new map, any old dialog is destroyed so SupportCharaPhase creates a fresh one
			// on the next frame.
			if (pot.UsrData.StageClear.isNew(map_id))
			{
				m_mode = eMode.support_chara;
				if (!(support_chara_dialog == null))
				{
					support_chara_dialog.destroy();
					support_chara_dialog = null;
				}
			}
			else
			{
				fadeToEnd("ui_quest_friend_select");
			}
			break;
		case eMode.support_chara:
			questStart_onTaped();
			break;
		}
	}

	private void questStart_onTaped()
	{
		fadeToEnd("ui_quest_friend_select");
	}

	private void QuestMain()
	{
		switch (m_mode)
		{
		case eMode.map:
		case eMode.stage:
			break;
		case eMode.support_chara:
			SupportCharaPhase();
			break;
		}
		// Once out of support mode, a dialog that has finished is destroyed here.
		if (m_mode != eMode.support_chara && !(support_chara_dialog == null) && support_chara_dialog.isEnd)
		{
			support_chara_dialog.destroy();
			support_chara_dialog = null;
		}
	}

	private void SupportCharaPhase()
	{
		if (support_chara_dialog == null)
		{
			// The text is looked up by map_id and the player's Zokusei. The dialog is parented to
			// this screen at local z -10.
			support_chara_dialog = SupportCharaDialog.show(supportCharaDialogPrefab, dami_chara_sprite, pot.MstData.LibraryTextData[pot.MstData.LibraryQuestExplainData[map_id, pot.UsrData.Status.Zokusei]]);
			support_chara_dialog.transform.parent = base.transform;
			Vector3 localPosition = support_chara_dialog.transform.localPosition;
			localPosition.z = -10f;
			support_chara_dialog.transform.localPosition = localPosition;
		}
		else
		{
			if (!support_chara_dialog.isEnd)
			{
				return;
			}
			// Only OK continues to friend select. Any other result does nothing here, and the mode
			// stays support_chara until back is pressed.
			switch (support_chara_dialog.result)
			{
			case CommonDialog.eResult.ok:
				questStart_onTaped();
				break;
			}
		}
	}
}
