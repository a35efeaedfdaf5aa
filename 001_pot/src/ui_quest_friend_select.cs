/*
 * Lets the player choose a helper friend before a quest, then continues to
 * "ui_quest_party_select". onRequest gets the friend list, either by a gameHelper request that
 * onRequesting waits on, or from FriendCanditate when SetFriendId has preset an id. That data
 * feeds both onInit, which builds the list, and onLoad, which queues each friend's card for
 * loading. In tutorial mode the list comes from tutofriend instead: a fixed level-20 helper sits
 * at index 0, followed by the server results. Tutorial phases step1–step9 follow the same setter
 * and callback pattern with "newtutorial_4_4", and TutorialSubStep decides which taps pass.
 */
using UnityEngine;

public class ui_quest_friend_select : ui_template
{
	public enum Tutorial4Phase
	{
		_none,
		step1,
		step2,
		step3,
		step4,
		step5,
		step6,
		step7,
		step8,
		step9
	}

	[SerializeField]
	private quest_friend_select_list friendList;

	[SerializeField]
	private ScrollPane scroll_pane;

	[SerializeField]
	private UnitDetail unit_detail;

	[SerializeField]
	private GameObject ok_button_parent;

	[SerializeField]
	private TextButton ok_button;

	/// <summary>
	/// Static so a caller can preset it before this screen exists. Zero means no preset; onInit
	/// uses the preset value once and then clears it.
	/// </summary>
	private static long tempFriendId = 0L;

	private pot.UsrLibraryFriendStatus friends;

	/// <summary>
	/// Used only in tutorial mode; created in onStart and filled by the onRequest callback.
	/// </summary>
	private pot.UsrLibraryFriendStatus tutofriend;

	private bool isTutorial_4;

	private Tutorial4Phase tutorialStep4;

	private float tutorial_wait;

	/// <summary>
	/// Assigned from outside this class. SelectFriend, okButton_onTaped and the later step handlers
	/// use it without null checks.
	/// </summary>
	public static newtutorial_4_4 tutorial_scene;

	public static void SetFriendId(long id)
	{
		tempFriendId = id;
	}

	protected override bool onStart()
	{
		if (ui_root.instance.checkIsTutorial)
		{
			// Clears any preset id so that tutorial mode always takes the gameHelper request path.
			tempFriendId = 0L;
			tutofriend = new pot.UsrLibraryFriendStatus();
		}
		return base.onStart();
	}

	protected override bool onRequest()
	{
		if (tempFriendId == 0L)
		{
			// The result arrives through a callback; onRequesting keeps the screen waiting while
			// ApiService is busy.
			pot.UsrData.gameHelper(delegate(int status, object result, object usr_data)
			{
				if (ui_root.instance.checkIsTutorial)
				{
					ui_root.instance.checkTutorial_quest = false;
					ui_root.instance.checkTutorial_quest_2_now = true;
					// Builds the fixed tutorial helper: unit 26000200 at level 20, player id 0,
					// last login set to now. It is appended first, so it sits at index 0, the only
					// index select_onTaped accepts in the tutorial.
					CharaParameter charaParameter = new CharaParameter();
					pot.MstUnitData unit = pot.MstData.GetUnit(26000200);
					charaParameter = new CharaParameter(unit, 20);
					pot.UsrUnitData usrUnitData = new pot.UsrUnitData(charaParameter, 20, 0);
					pot.UsrFriendStatus usrFriendStatus = new pot.UsrFriendStatus();
					usrFriendStatus.PlayerID = 0L;
					usrFriendStatus.PlayerName = "オタスケマン";
					usrFriendStatus.Unit = usrUnitData;
					usrFriendStatus.LastLogin = root.GetNowTime();
					tutofriend.append(usrFriendStatus);
					pot.UsrLibraryFriendStatus usrLibraryFriendStatus = result as pot.UsrLibraryFriendStatus;
					// Server results follow from index 1 onward.
					foreach (pot.UsrFriendStatus item in usrLibraryFriendStatus.Data)
					{
						tutofriend.append(item);
					}
				}
				else
				{
					friends = result as pot.UsrLibraryFriendStatus;
				}
			});
		}
		else
		{
			// With a preset id the cached candidate list is used and no request is made; onInit
			// then preselects that id.
			friends = pot.UsrData.FriendCanditate;
		}
		return base.onRequest();
	}

	protected override bool onRequesting()
	{
		return !ApiService.isBusy;
	}

	protected override bool onInit()
	{
		root.enableAll();
		headerBar.onInit();
		commonButtons.show(global::commonButtons.eState.friend_select);
		root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Quest).Sentence;
		if (ui_root.instance.checkIsTutorial)
		{
			friendList.create(tutofriend);
		}
		else
		{
			friendList.create(friends);
		}
		friendList.setSelectTapedEvent(select_onTaped);
		if (!ui_root.instance.checkIsTutorial)
		{
			scroll_pane.updateBounds();
		}
		if (unit_detail != null)
		{
			unit_detail.FriendInit();
		}
		if (ok_button != null)
		{
			ok_button.onTapedEvent = okButton_onTaped;
		}
		// Preselects the preset friend once, then clears the id so a later entry does not repeat
		// it.
		if (tempFriendId != 0L)
		{
			SelectFriend(tempFriendId);
			tempFriendId = 0L;
		}
		// The tutorial starts only if checkTutorial_quest_2 is not set. It disables all input,
		// shows only the title, hides the back button and enters step1.
		if (ui_root.instance.checkIsTutorial && !ui_root.instance.checkTutorial_quest_2)
		{
			root.disableAll();
			commonButtons.showTitleOnly(global::commonButtons.eState.friend_select);
			root.commonButtons.GetComponent<commonButtons>().backButton.gameObject.SetActive(false);
			TutorialStep4 = Tutorial4Phase.step1;
		}
		return true;
	}

	protected override bool onLoad()
	{
		if (ui_root.instance.checkIsTutorial)
		{
			foreach (pot.UsrFriendStatus datum in tutofriend.Data)
			{
				// Queues each friend unit's card; loadResource processes the queue, and onLoading
				// waits until it finishes.
				RuntimeData.requestLoadCard(datum.Unit.MstUnitData);
			}
		}
		else
		{
			foreach (pot.UsrFriendStatus datum in friends.Data)
			{
				RuntimeData.requestLoadCard(datum.Unit.MstUnitData);
			}
		}
		StartCoroutine(RuntimeData.loadResource());
		return true;
	}

	protected override bool onLoading()
	{
		return !RuntimeData.isLoading;
	}

	protected override bool onUpdate()
	{
		if (isTutorial_4)
		{
			TutorialUpdate_4();
		}
		if (ui_root.instance.checkIsTutorial && !ui_root.instance.checkTutorial_quest_2)
		{
			commonButtons.backButton.gameObject.SetActive(false);
		}
		if (root.telopBar.LoopChange)
		{
			root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Quest).Sentence;
		}
		return base.onUpdate();
	}

	private void SelectFriend(long id)
	{
		// In the tutorial a selection goes through only if select_onTaped has just set
		// isTutorialTap. The flag is consumed and the scene advances; without it the selection is
		// ignored.
		if (ui_root.instance.checkIsTutorial && !ui_root.instance.checkTutorial_quest_2)
		{
			if (root.isTutorialTap)
			{
				root.isTutorialTap = false;
				tutorial_scene.StepAdd();
			}
			else
			{
				return;
			}
		}
		pot.UsrFriendStatus friendStatusId = friendList.getFriendStatusId(id);
		pot.UsrUnitData data = null;
		// When the id is not found, the OK button is hidden and the detail panel receives null.
		if (friendStatusId != null)
		{
			data = friendStatusId.Unit;
			ok_button_parent.SetActive(true);
		}
		else
		{
			ok_button_parent.SetActive(false);
		}
		unit_detail.SetUnitData(data);
	}

	public void select_onTaped(Control sender, int id, int status)
	{
		// During the tutorial only a tap on index 0 passes, and only at TutorialStep 4 with
		// SubStep 5 (phase step5).
		if (ui_root.instance.checkIsTutorial && (pot.UsrData.LocalSettings.TutorialStep != 4 || pot.UsrData.LocalSettings.TutorialSubStep != 5 || id != 0))
		{
			return;
		}
		if (ui_root.instance.checkIsTutorial)
		{
			root.isTutorialTap = true;
		}
		friendList.SelectTaped(id);
		if (ui_root.instance.checkIsTutorial)
		{
			SelectFriend(tutofriend.Data[id].PlayerID);
		}
		else
		{
			SelectFriend(friends.Data[id].PlayerID);
		}
		// Runs only if friends has been assigned; onRequest sets it only on its non-tutorial
		// paths.
		if (friends != null)
		{
			pot.UsrData.GameRequest.FriendID = friends.Data[id].PlayerID;
		}
	}

	public void okButton_onTaped(Control sender, int id, int status)
	{
		// During the tutorial the OK button works only at SubStep 7 (phase step7).
		if (ui_root.instance.checkIsTutorial && (pot.UsrData.LocalSettings.TutorialStep != 4 || pot.UsrData.LocalSettings.TutorialSubStep != 7))
		{
			return;
		}
		if (ui_root.instance.checkIsTutorial)
		{
			// Ends the tutorial before leaving: it stops the updates, records 5 in TutorialStep2
			// and destroys the scene.
			isTutorial_4 = false;
			pot.UsrData.LocalSettings.TutorialStep2 = 5;
			tutorial_scene.SelfDestroy();
		}
		pot.UsrGameRequest.eGameType gameType = pot.UsrData.GameRequest.GameType;
		fadeToEnd("ui_quest_party_select");
	}

	/// <summary>
	/// Same pattern as the other tutorial screens: store the phase, run its entry action, then save
	/// its ordinal (_none=0 … step9=9) as TutorialSubStep.
	/// </summary>
	private Tutorial4Phase TutorialStep4
	{
		set
		{
			tutorialStep4 = value;
			switch (tutorialStep4)
			{
			case Tutorial4Phase.step1:
				isTutorial_4 = true;
				newtutorial_4_4.ui_quest_friend_select = this;
				root.showMenu("newtutorial_4_4");
				break;
			case Tutorial4Phase.step2:
				tutorial_scene.Step2Init();
				break;
			case Tutorial4Phase.step3:
				tutorial_scene.Step3Init();
				break;
			case Tutorial4Phase.step4:
				tutorial_scene.Step4Init();
				break;
			case Tutorial4Phase.step5:
				tutorial_scene.Step5Init();
				break;
			case Tutorial4Phase.step6:
				tutorial_scene.Step6Init();
				break;
			case Tutorial4Phase.step7:
				tutorial_scene.Step7Init();
				break;
			case Tutorial4Phase.step8:
				tutorial_scene.Step8Init();
				break;
			case Tutorial4Phase.step9:
				tutorial_scene.Step9Init();
				break;
			}
			pot.UsrData.LocalSettings.TutorialSubStep = (int)value;
		}
	}

	private void TutorialUpdate_4()
	{
		// Forwards each frame to the tutorial scene in any active phase; the second switch then
		// runs the handler for the current phase.
		switch (tutorialStep4)
		{
		case Tutorial4Phase.step1:
		case Tutorial4Phase.step2:
		case Tutorial4Phase.step3:
		case Tutorial4Phase.step4:
		case Tutorial4Phase.step5:
		case Tutorial4Phase.step6:
		case Tutorial4Phase.step7:
		case Tutorial4Phase.step8:
		case Tutorial4Phase.step9:
			if (tutorial_scene != null)
			{
				tutorial_scene.doUpdate();
			}
			break;
		}
		switch (tutorialStep4)
		{
		case Tutorial4Phase.step1:
			Tutorial4_FunctionStep1();
			break;
		case Tutorial4Phase.step2:
			Tutorial4_FunctionStep2();
			break;
		case Tutorial4Phase.step3:
			Tutorial4_FunctionStep3();
			break;
		case Tutorial4Phase.step4:
			Tutorial4_FunctionStep4();
			break;
		case Tutorial4Phase.step5:
			Tutorial4_FunctionStep5();
			break;
		case Tutorial4Phase.step6:
			Tutorial4_FunctionStep6();
			break;
		case Tutorial4Phase.step7:
			Tutorial4_FunctionStep7();
			break;
		case Tutorial4Phase.step8:
			Tutorial4_FunctionStep8();
			break;
		case Tutorial4Phase.step9:
			Tutorial4_FunctionStep9();
			break;
		case Tutorial4Phase._none:
			break;
		}
	}

	private void Tutorial4_FunctionStep1()
	{
		if (tutorial_scene != null)
		{
			tutorial_scene.StepAdd();
		}
	}

	private void Tutorial4_FunctionStep2()
	{
		// Waits 0.5 s from the last reset (about 30 frames at 60 fps), then calls StepAdd every
		// frame until the phase changes.
		if (tutorial_wait >= 0.5f)
		{
			tutorial_scene.StepAdd();
		}
		else
		{
			tutorial_wait += Time.deltaTime;
		}
	}

	private void Tutorial4_FunctionStep3()
	{
	}

	private void Tutorial4_FunctionStep4()
	{
	}

	private void Tutorial4_FunctionStep5()
	{
	}

	private void Tutorial4_FunctionStep6()
	{
		// ChangeStep6 does not reset tutorial_wait (only ChangeStep2 and ChangeStep7 do), so this
		// 0.5 s is counted from the last reset.
		if (tutorial_wait >= 0.5f)
		{
			tutorial_scene.StepAdd();
		}
		else
		{
			tutorial_wait += Time.deltaTime;
		}
	}

	private void Tutorial4_FunctionStep7()
	{
	}

	private void Tutorial4_FunctionStep8()
	{
	}

	private void Tutorial4_FunctionStep9()
	{
	}

	/// <summary>
	/// Callback used by the tutorial scene; it maps its phase onto this screen's phase.
	/// </summary>
	public void Tutorial4_FunctionChangeStep(newtutorial_4_4.TutorialPhase step)
	{
		switch (step)
		{
		case newtutorial_4_4.TutorialPhase.step1:
			Tutorial4_ChangeStep1();
			break;
		case newtutorial_4_4.TutorialPhase.step2:
			Tutorial4_ChangeStep2();
			break;
		case newtutorial_4_4.TutorialPhase.step3:
			Tutorial4_ChangeStep3();
			break;
		case newtutorial_4_4.TutorialPhase.step4:
			Tutorial4_ChangeStep4();
			break;
		case newtutorial_4_4.TutorialPhase.step5:
			Tutorial4_ChangeStep5();
			break;
		case newtutorial_4_4.TutorialPhase.step6:
			Tutorial4_ChangeStep6();
			break;
		case newtutorial_4_4.TutorialPhase.step7:
			Tutorial4_ChangeStep7();
			break;
		case newtutorial_4_4.TutorialPhase.step8:
			Tutorial4_ChangeStep8();
			break;
		case newtutorial_4_4.TutorialPhase.step9:
			Tutorial4_ChangeStep9();
			break;
		}
	}

	public void Tutorial4_ChangeStep1()
	{
	}

	public void Tutorial4_ChangeStep2()
	{
		TutorialStep4 = Tutorial4Phase.step2;
		tutorial_wait = 0f;
	}

	public void Tutorial4_ChangeStep3()
	{
		TutorialStep4 = Tutorial4Phase.step3;
	}

	public void Tutorial4_ChangeStep4()
	{
		TutorialStep4 = Tutorial4Phase.step4;
	}

	public void Tutorial4_ChangeStep5()
	{
		TutorialStep4 = Tutorial4Phase.step5;
	}

	public void Tutorial4_ChangeStep6()
	{
		TutorialStep4 = Tutorial4Phase.step6;
	}

	public void Tutorial4_ChangeStep7()
	{
		TutorialStep4 = Tutorial4Phase.step7;
		tutorial_wait = 0f;
	}

	public void Tutorial4_ChangeStep8()
	{
		TutorialStep4 = Tutorial4Phase.step8;
	}

	public void Tutorial4_ChangeStep9()
	{
		TutorialStep4 = Tutorial4Phase.step9;
	}
}
