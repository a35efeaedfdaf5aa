/*
 * Shows the reward screen after an oppose battle as a state machine that runs once per frame.
 * Loading credits each rewarded item to the player data and queues card art and the quest bundle.
 * Once loading ends, onInit fills the counters and binds three GetPresent chest groups to
 * ChestEndEvent. onUpdate then steps through MainPhase: it reveals the chests, waits for a tap,
 * plays the win, continuity and total chest groups in turn, shows a helper friend dialog and fades
 * out. StepPhase tracks progress inside the current MainPhase and is reset whenever that phase
 * changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using pot;

public class ui_oppose_result : SceneBase
{
	public enum MainPhase
	{
		_none,
		init,
		win_reward,
		continuity_win,
		total_win,
		treasure,
		helper,
		end,
	}
	/// <summary>
	/// Changing the phase restarts its sub-steps at StepPhase.init, while assigning the current
	/// phase again does nothing, so step progress is kept.
	/// </summary>
	public MainPhase mainPhase
	{
		get
		{
			return main_phase;
		}
		set
		{
			if (main_phase == value)
			{
				return;
			}
			main_phase = value;

			step_phase = StepPhase.init;
		}
	}
	public enum StepPhase
	{
		_none,
		init,
		treasure_main,
		acquire_chestOpen,
		acquire_chestOpenWait,
		acquire_chestHide,
		acquire_chestHideWait,
		acquire_unitShow,
		acquire_unitShowWait,
		acquire_main,
		helper_main,
		next,
		end,
	}
	/// <summary>
	/// Starts at init, which onUpdate turns into treasure on the first frame.
	/// </summary>
	private MainPhase main_phase = MainPhase.init;
	private StepPhase step_phase = StepPhase.init;
	public GameObject friendDialog;
	public GameObject friendApplyDialog;
	/// <summary>
	/// This is the helper chosen for the battle, looked up by GameSettings.FriendID. Its
	/// FriendStatus decides which dialog DirectHelper shows and how many friend points are added.
	/// </summary>
	private UsrFriendStatus friend;

	[SerializeField]
	private GetPresent win_reward;

	[SerializeField]
	private GetPresent continuity_win_reward;

	[SerializeField]
	private GetPresent total_win_reward;

	[SerializeField]
	private ui_oppose_result_Info Info;

	private UsrPlayerStatusData result_player_status;
	private ResultAnime result_anime;
	private CommonDialog common_dialog;


	/// <summary>
	/// Releases loaded card sprites and unused assets before the base teardown.
	/// </summary>
	public override void dispose()
	{
		RuntimeData.unloadCardSpriteAll();
		Resources.UnloadUnusedAssets();
		base.dispose();
	}

	protected override bool onStart()
	{

		if (UsrData.GameResult == null)
		{
			UsrData.createQuestGame(1, 1, 102);
			UsrData.gameRequestSend(null, null);
			UsrData.gameResultSend(1000, new int[0], new int[0], 0, 0, false, 0L);
		}
		return true;
	}

	protected override bool onLoad()
	{
		friend = UsrData.FriendCanditate[UsrData.GameSettings.FriendID];

		// Rewards are credited here during loading, so the header coin and stone values are
		// already updated before any chest is animated.
		ResultAppend(UsrData.OpposeResult.WinItems.Data);
		ResultAppend(UsrData.OpposeResult.ContinuityWinItems.Data);
		ResultAppend(UsrData.OpposeResult.TotalWinItems.Data);

		// The helper's card and the quest bundle used by findTitle are queued before loadResource
		// starts, and onLoading holds the scene until RuntimeData.isLoading clears.
		RuntimeData.requestLoadCard(MstData.GetUnit(friend.Unit.MstID), null);

		RuntimeData.requestLoadBundle("quest", null);

		StartCoroutine(RuntimeData.loadResource());
		return true;
	}

	protected override bool onLoading()
	{
		return !RuntimeData.isLoading;
	}

	protected override bool onInit()
	{
		UsrOpposeResult result = UsrData.OpposeResult;

		SceneBase.BGM("63_クエスト結果");

		root.enableAll();
		headerBar.onInit();
		headerBar.show();
		commonButtons.showTitleOnly(global::commonButtons.eState.result_get);
		telopBar.hide();
		shortcutBar.hide();
		root.backgroundSprite.gameObject.SetActive(true);

		Time.timeScale = 1.0f;


		Info.gp_text.setValue(0, headerNum.Anchor.left);
		Info.ContinuityWinSetValue(112);
		Info.TotalWinSetValue(result.TotalWinCnt);

		win_reward.Init(result.WinItems.Data);
		// Each chest group reports its end through ChestEndEvent, which moves on to the next
		// group.
		win_reward.onEndEvent = ChestEndEvent;
		continuity_win_reward.Init(result.ContinuityWinItems.Data);
		continuity_win_reward.onEndEvent = ChestEndEvent;
		total_win_reward.Init(result.TotalWinItems.Data);
		total_win_reward.onEndEvent = ChestEndEvent;

		Info.map_name.sprite = findTitle(result.MapID);

		friend = UsrData.FriendCanditate[UsrData.GameSettings.FriendID];
		return base.onInit();
	}

	protected override bool onUpdate()
	{
		// Each phase either advances at once or waits on a chest group, a tap or a dialog.
		switch (mainPhase)
		{
		case MainPhase.init:
			mainPhase = MainPhase.treasure;
			break;
		case MainPhase.treasure:
			DirectTreasure();
			break;
		case MainPhase.win_reward:
			// ChestUpdate is driven every frame until this group fires onEndEvent.
			win_reward.ChestUpdate();
			break;
		case MainPhase.continuity_win:
			continuity_win_reward.ChestUpdate();
			break;
		case MainPhase.total_win:
			total_win_reward.ChestUpdate();
			break;
		case MainPhase.helper:
			DirectHelper();
			break;
		case MainPhase.end:
		{
				UsrGameRequest.eGameType gameType = UsrData.GameSettings.GameType;

				fadeToEnd("ui_oppose_menu","ui_eventSelect");
			}
			break;
		}

		return true;
	}
	private void DirectTreasure()
	{
		switch (step_phase)
		{
		// All three chest groups are revealed together, and the tap that leads to the first reward
		// is only checked after every group reports its chests shown.
		case StepPhase.init:
			win_reward.ChestTransform(true);
			continuity_win_reward.ChestTransform(true);
			total_win_reward.ChestTransform(true);
			step_phase = StepPhase.treasure_main;
			break;
		case StepPhase.treasure_main:
			if (win_reward.isChestShow()
				&& continuity_win_reward.isChestShow()
				&& total_win_reward.isChestShow())
			{
				step_phase = StepPhase.next;
			}
			break;
		case StepPhase.next:
			NextLog(MainPhase.win_reward);
			break;
		}
	}
	/// <summary>
	/// Moves to nextPhase only on a frame where touch 0 is tapped, and returns whether it did, so
	/// callers that reach it each frame simply wait.
	/// </summary>
	private bool NextLog(MainPhase nextPhase)
	{

		Calrivio.peripheral.Touch input = Calrivio.peripheral.Touch.Instance;
		if (input.isTaped(0))
		{
			mainPhase = nextPhase;
			return true;
		}
		return false;
	}
	private void DirectHelper()
	{
		switch (step_phase)
		{
		case StepPhase.init:
			{
				Info.gameObject.SetActive(false);
				win_reward.gameObject.SetActive(false);
				continuity_win_reward.gameObject.SetActive(false);
				total_win_reward.gameObject.SetActive(false);

				// Any dialog left from an earlier pass is destroyed first so only one is open.
				if (common_dialog != null)
				{
					Destroy(common_dialog.gameObject);
					common_dialog = null;
				}

				// A helper who is not yet a friend gets the apply dialog and 5 friend points,
				// while an existing friend gets the plain dialog and 10 points.
				if (friend.FriendStatus != FriendStatus.friend)
				{
					common_dialog = FriendRequestDialog.show(friendApplyDialog, friend, false);
					UsrData.Status.FriendPoint += 5;
				}
				else
				{
					common_dialog = FriendRequestDialog.show(friendDialog, friend, false);
					UsrData.Status.FriendPoint += 10;
				}
				// The dialog is made a child of this scene and given its layer, so it is destroyed
				// along with the scene's objects.
				common_dialog.transform.parent = this.transform;
				common_dialog.gameObject.layer = this.gameObject.layer;
				Vector3 pos;
				pos = new Vector3();
				pos.x = 0.0f;
				pos.y = -2.0f;
				pos.z = -30.0f;
				common_dialog.transform.localPosition = pos;

				step_phase = StepPhase.helper_main;
				break;
			}

		case StepPhase.helper_main:
			{
				if (common_dialog == null)
					return;
				if (common_dialog.isEnd)
				{
					// Both answers end the helper step the same way: the dialog is destroyed and
					// the next step switches to end.
					switch (common_dialog.result)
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
			}
		case StepPhase.next:
			mainPhase = MainPhase.end;
			break;
		case StepPhase.end:
			break;
		}
	}

	/// <summary>
	/// Chains the chest groups in order: win, then continuity, then total. When the total group
	/// ends, the helper phase starts only if a tap is seen during that same call, because NextLog
	/// checks input just once there.
	/// </summary>
	public void ChestEndEvent()
	{
		switch (main_phase)
		{
			case MainPhase.win_reward:
				mainPhase = MainPhase.continuity_win;
				break;
			case MainPhase.continuity_win:
				mainPhase = MainPhase.total_win;
				break;
			case MainPhase.total_win:
				NextLog(MainPhase.helper);
				break;
		}
	}

	public static Sprite findTitle(int id)
	{
		// For example, id 102 gives "qstage_001_2": the hundreds become a zero-padded three-digit
		// number and the remainder is written without padding. The method returns null if the
		// quest bundle is not loaded.
		String name = string.Format("qstage_{0}_{1}", (id / 100).ToString("000"), id % 100);
		AssetBundle quest = RuntimeData.GetBundle("quest");
		if (quest != null)
			return quest.Load(name, typeof(Sprite)) as Sprite;
		return null;

	}
	public override bool onFocus(bool value)
	{
		// When focus returns, the three chest groups end their unit status display and the title
		// buttons are shown again.
		if (value)
		{
			this.win_reward.DollStatusEnd();
			this.continuity_win_reward.DollStatusEnd();
			this.total_win_reward.DollStatusEnd();
			commonButtons.showTitleOnly(global::commonButtons.eState.result_get);
		}
		return base.onFocus(value);
	}

	/// <summary>
	/// Credits each item by its kind. Units are added and their cards queued for loading, coin and
	/// stone update both the status and the header, and gacha tickets update only the status. Other
	/// kinds are skipped.
	/// </summary>
	public void ResultAppend(List<UsrItemContainer> data)
	{
		foreach (var d in data)
		{
			if (d.itemKind == ItemKind.unit)
			{
				UsrData.appendUnit(d.unitData);
				RuntimeData.requestLoadCard(MstData.GetUnit(d.MstID), null);
			}
			if (d.itemKind == ItemKind.coin)
			{
				UsrData.Status.Coin += d.itemAmount;
				root.headerBar.CoinText = UsrData.Status.Coin;
			}
			if (d.itemKind == ItemKind.stone)
			{
				UsrData.Status.Stone += d.itemAmount;
				root.headerBar.StoneText = UsrData.Status.Stone;
			}
			if (d.itemKind == ItemKind.gacha_ticket)
				UsrData.Status.RaregachaTicket += d.itemAmount;
		}
	}

}
