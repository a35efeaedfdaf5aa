using UnityEngine;
using pot;

/// <summary>
/// パーティ編成画面
/// The deck pages, their paging and the save on leaving (kickServerData: party/select for the
/// page shown, party/registry for edited decks) come from DebugSetParty. A card opens
/// ui_party_set for its slot (card_0). During the party tutorial it drives newtutorial_3_2, hands
/// over to ui_party_set, and drives newtutorial_3_4 when it comes back.
/// </summary>
public class ui_dollmenu_party : DebugSetParty
{
	public static newtutorial_3_2 tutorial_scene_3_2 = null;
	public static newtutorial_3_4 tutorial_scene_3_4 = null;

	/// <summary>
	/// Set when the tutorial hands over to ui_party_set, so the next visit runs the second half.
	/// </summary>
	private static bool tutorial_party_set_done = false;

	private bool isTutorialParty
	{
		get { return root.checkIsTutorial && !root.checkTutorial_party; }
	}

	protected override bool TutorialInit()
	{
		// 編成チュートリアル未完了：3_1 が切った checkIsTutorial を入れ直す（ui_dollmenu_rebirth と同じ）
		if (UsrData.LocalSettings.isTutorial && !root.checkTutorial_party)
		{
			root.checkIsTutorial = true;
		}
		if (!isTutorialParty)
		{
			return false;
		}
		root.checkTutorial_party_now = true;
		if (tutorial_party_set_done)
		{
			newtutorial_3_4.ui_dollmenu_party = this;
			root.showMenu("newtutorial_3_4");
		}
		else
		{
			newtutorial_3_2.ui_dollmenu_party = this;
			root.showMenu("newtutorial_3_2");
		}
		return true;
	}

	protected override bool TutorialUpdate()
	{
		// The first steps of each overlay hold no handler of their own: they go on at once, as home does for 3_1.
		if (tutorial_scene_3_2 != null)
		{
			tutorial_scene_3_2.doUpdate();
			if (tutorial_scene_3_2.Phase == newtutorial_3_2.TutorialPhase.step1 || tutorial_scene_3_2.Phase == newtutorial_3_2.TutorialPhase.step2) tutorial_scene_3_2.StepAdd();
		}
		if (tutorial_scene_3_4 != null)
		{
			tutorial_scene_3_4.doUpdate();
			if (tutorial_scene_3_4.Phase == newtutorial_3_4.TutorialPhase.step101 || tutorial_scene_3_4.Phase == newtutorial_3_4.TutorialPhase.step102) tutorial_scene_3_4.StepAdd();
		}
		return false;
	}

	public void Tutorial3_2_FunctionChangeStep(newtutorial_3_2.TutorialPhase step)
	{
		newtutorial_3_2 t = tutorial_scene_3_2;
		switch (step)
		{
			case newtutorial_3_2.TutorialPhase.step2:	t.Step2Init();	break;
			case newtutorial_3_2.TutorialPhase.step3:	t.Step3Init();	break;
			case newtutorial_3_2.TutorialPhase.step4:	t.Step4Init();	break;
			case newtutorial_3_2.TutorialPhase.step5:	t.Step5Init();	break;
			case newtutorial_3_2.TutorialPhase.step6:	t.Step6Init();	break;
			case newtutorial_3_2.TutorialPhase.step7:	t.Step7Init();	break;
			case newtutorial_3_2.TutorialPhase.step8:	t.Step8Init();	break;
			case newtutorial_3_2.TutorialPhase.step9:	t.Step9Init();	break;
			case newtutorial_3_2.TutorialPhase.step10:
				// 部隊1の2枠目の編成へ（card_0 はチュートリアル中は遷移しない）
				t.Step10Init();
				t.SelfDestroy();
				tutorial_scene_3_2 = null;
				tutorial_party_set_done = true;
				ui_party_set._edit_party = 1;
				ui_party_set.card_Id = 1;
				ui_party_set.partySetSceneName = gameObject.name;
				fadeToEnd("ui_party_set");
				break;
		}
	}

	public void Tutorial3_4_FunctionChangeStep(newtutorial_3_4.TutorialPhase step)
	{
		newtutorial_3_4 t = tutorial_scene_3_4;
		switch (step)
		{
			case newtutorial_3_4.TutorialPhase.step102:	t.Step102Init();	break;
			case newtutorial_3_4.TutorialPhase.step103:	t.Step103Init();	break;
			case newtutorial_3_4.TutorialPhase.step104:	t.Step104Init();	break;
			case newtutorial_3_4.TutorialPhase.step105:	t.Step105Init();	break;
			case newtutorial_3_4.TutorialPhase.step106:	t.Step106Init();	break;
			case newtutorial_3_4.TutorialPhase.step107:	t.Step107Init();	break;
			case newtutorial_3_4.TutorialPhase.step108:	t.Step108Init();	break;
			case newtutorial_3_4.TutorialPhase.step109:	t.Step109Init();	break;
			case newtutorial_3_4.TutorialPhase.step110:	t.Step110Init();	break;
			case newtutorial_3_4.TutorialPhase.step111:	t.Step111Init();	break;
			case newtutorial_3_4.TutorialPhase.step112:	t.Step112Init();	break;
			case newtutorial_3_4.TutorialPhase.step113:	t.Step113Init();	break;
			case newtutorial_3_4.TutorialPhase.step114:	t.Step114Init();	break;
			case newtutorial_3_4.TutorialPhase.step115:	t.Step115Init();	break;
			case newtutorial_3_4.TutorialPhase.step116:
				// パーティ編成チュートリアル終了
				t.SelfDestroy();
				tutorial_scene_3_4 = null;
				tutorial_party_set_done = false;
				root.checkTutorial_party = true;
				root.checkTutorial_party_now = false;
				PlayerPrefs.SetInt("checkTutorial_party", 1);
				PlayerPrefs.Save();
				// 次は強化チュートリアル：ドールメニューから強化へ（ui_root と TopMenuPuppet のゲートが読む段階）
				UsrData.LocalSettings.TutorialStep2 = 4;
				UsrData.LocalSettings.TutorialSubStep = 105;
				break;
		}
	}
}
