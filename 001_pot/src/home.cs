using System.Collections.Generic;
using UnityEngine;
using pot;

/// <summary>
/// ホーム画面
/// Shows the current party running about, the mail badge and the news. On the first visit after
/// login it asks for the login bonus and, when there is one, goes to the login bonus screen, which
/// comes back here. During the tutorial it opens the chapter's overlay and drives it.
/// </summary>
public class home : ui_template
{
	[SerializeField]
	private HomePartyFreeRanManager free_ran_manager = null;		//ホームのパーティ

	[SerializeField]
	private ctrlMailIcom mail_icon = null;

	[SerializeField]
	private Control mail_button = null;

	[SerializeField]
	private Control news_button = null;

	[SerializeField]
	private GameObject newsLogPrefab = null;

	private CommonDialog news_dialog = null;

	/// <summary>
	/// Requests in flight during onRequest; the scene waits in onRequesting until it is 0.
	/// </summary>
	private int requesting = 0;

	private List<UsrUnitData> party_units = new List<UsrUnitData>();

	protected override bool onRequest()
	{
		// The login bonus is asked for once a login, and never during the tutorial.
		if (root.checkNowLoginBonus && !UsrData.LocalSettings.isTutorial)
		{
			requesting++;
			UsrData.loadLoginBounus(delegate(int status, object result, object usr_data)
			{
				requesting--;
			}, null);
		}
		requesting++;
		UsrData.loadMailCount(delegate(int status, object result, object usr_data)
		{
			if (status == 1)
			{
				mail_icon.Value = (int)result;
			}
			requesting--;
		}, null);
		return true;
	}

	protected override bool onRequesting()
	{
		return requesting == 0;
	}

	protected override bool onLoad()
	{
		party_units.Clear();
		UsrDeckData deck = UsrData.Deck[UsrData.Status.DeckID];
		if (deck != null)
		{
			foreach (UsrUnitData unit in deck.Units)
			{
				if (unit == null) continue;
				party_units.Add(unit);
				RuntimeData.requestLoadUnit(unit.MstUnitData, null);
			}
		}
		StartCoroutine(RuntimeData.loadResource());
		return true;
	}

	protected override bool onLoading()
	{
		return RuntimeData.isLoading == false;
	}

	protected override bool onInit()
	{
		base.onInit();
		this.commonButtons.show(commonButtons.eState.none);
		headerBar.show();
		shortcutBar.show();
		telopBar.show();

		// パーティのユニットをホームに並べる
		int i = 0;
		foreach (HomePartyFreeRanUnit unit in free_ran_manager.FreeRanUnit)
		{
			if (unit == null) continue;
			if (i < party_units.Count)
			{
				unit.gameObject.SetActive(true);
				unit.ResName = party_units[i].MstUnitData.ResName;
				unit.UnitSprite = RuntimeData.GetUnitSprite(party_units[i].MstID);
			}
			else
			{
				unit.gameObject.SetActive(false);
			}
			i++;
		}
		free_ran_manager.Init();

		mail_button.onTapedEvent = delegate(Control sender, int a, int b)
		{
			if (UsrData.LocalSettings.isTutorial) return;
			fadeToEnd("ui_mail_receiving");
		};
		news_button.onTapedEvent = delegate(Control sender, int a, int b)
		{
			if (UsrData.LocalSettings.isTutorial || news_dialog != null) return;
			news_dialog = CommonDialog.show(newsLogPrefab);
			news_dialog.transform.parent = gameObject.transform;
		};

		if (UsrData.LocalSettings.isTutorial)
		{
			TutorialStart();
		}
		return true;
	}

	protected override bool onUpdate()
	{
		// ログインボーナスがあればログインボーナス画面へ（終わるとホームに戻る）
		if (root.checkNowLoginBonus)
		{
			if (UsrData.LoginBonus != null && !UsrData.LocalSettings.isTutorial)
			{
				fadeToEnd("ui_login_bonus_continuity");
				return true;
			}
			root.checkNowLoginBonus = false;
		}

		if (news_dialog != null && news_dialog.isEnd)
		{
			news_dialog.destroy();
			news_dialog = null;
		}

		TutorialUpdate();
		return base.onUpdate();
	}

	#region チュートリアル

	public static newtutorial_3_1 tutorial_scene_3_1 = null;
	public static newtutorial_3_7 tutorial_scene_3_7 = null;
	public static newtutorial_4_1 tutorial_scene_4_1 = null;
	public static newtutorial_6_1 tutorial_scene_6_1 = null;
	public static newtutorial_7_1 tutorial_scene_7_1 = null;
	private float tutorial_wait = 0.0f;

	/// <summary>
	/// Opens the overlay of the chapter the player is in. Chapter 3 has two: the home walkthrough
	/// first, and the limit-break talk once the enhance or rebirth tutorial is done.
	/// </summary>
	private void TutorialStart()
	{
		switch (UsrData.LocalSettings.TutorialStep)
		{
			case 3:
				if (root.checkTutorial_enhance || root.checkTutorial_rebirth)
				{
					newtutorial_3_7.home = this;
					root.showMenu("newtutorial_3_7");
				}
				else
				{
					newtutorial_3_1.home = this;
					// The overlay went along to the quest screen (its step 24 points at the home button): it goes on here.
					if (tutorial_scene_3_1 != null) tutorial_scene_3_1.StepAdd();
					else root.showMenu("newtutorial_3_1");
				}
				break;
			case 4:
				// Chapters 4 and 5 (quest, helper, party, battle) run their overlays while checkIsTutorial
				// is set, as the rebirth screen sets it for its part; newtutorial_5_1 clears it at the end.
				root.checkIsTutorial = true;
				newtutorial_4_1.home = this;
				root.showMenu("newtutorial_4_1");
				break;
			case 6:
				newtutorial_6_1.home = this;
				root.showMenu("newtutorial_6_1");
				break;
			case 7:
				newtutorial_7_1.home = this;
				root.showMenu("newtutorial_7_1");
				break;
		}
	}

	/// <summary>
	/// Polls the open overlay. The 3_1 steps that point at a button (21 battle, 23 quest, 28 doll
	/// menu, 29 party) advance when ui_root or the top menu reports its tap through isTutorialTap;
	/// 24 (the home button) when the overlay comes back home with it.
	/// </summary>
	private void TutorialUpdate()
	{
		if (tutorial_scene_3_1 != null)
		{
			tutorial_scene_3_1.doUpdate();
			switch (tutorial_scene_3_1.Phase)
			{
				// Steps 1, 2, 19 (the fade) and 25 hold no handler of their own: as ui_quest does for its
				// overlays, the first goes on at once, the others after a short wait.
				case newtutorial_3_1.TutorialPhase.step1:
				case newtutorial_3_1.TutorialPhase.step18:
				case newtutorial_3_1.TutorialPhase.step24:
					tutorial_wait = 0.0f;
					if (tutorial_scene_3_1.Phase == newtutorial_3_1.TutorialPhase.step1) tutorial_scene_3_1.StepAdd();
					break;
				case newtutorial_3_1.TutorialPhase.step2:
				case newtutorial_3_1.TutorialPhase.step19:
				case newtutorial_3_1.TutorialPhase.step25:
					if (tutorial_wait >= 0.7f) tutorial_scene_3_1.StepAdd();
					else tutorial_wait += Time.deltaTime;
					break;
				case newtutorial_3_1.TutorialPhase.step21:
				case newtutorial_3_1.TutorialPhase.step23:
				case newtutorial_3_1.TutorialPhase.step28:
				case newtutorial_3_1.TutorialPhase.step29:
					if (root.isTutorialTap)
					{
						root.isTutorialTap = false;
						tutorial_scene_3_1.StepAdd();
					}
					break;
			}
		}
		if (tutorial_scene_3_7 != null)
		{
			tutorial_scene_3_7.doUpdate();
			// Steps 101 and 102 (the princess's talk) hold no handler: the first goes on at once, the
			// second after a short wait, as for 3_1; 103 wants its picture.
			if (tutorial_scene_3_7.Phase == newtutorial_3_7.TutorialPhase.step101)
			{
				tutorial_wait = 0.0f;
				tutorial_scene_3_7.StepAdd();
			}
			else if (tutorial_scene_3_7.Phase == newtutorial_3_7.TutorialPhase.step102)
			{
				if (tutorial_wait >= 0.7f) tutorial_scene_3_7.StepAdd();
				else tutorial_wait += Time.deltaTime;
			}
		}
		if (tutorial_scene_4_1 != null)
		{
			tutorial_scene_4_1.doUpdate();
			if (tutorial_scene_4_1.Phase == newtutorial_4_1.TutorialPhase.step1) tutorial_scene_4_1.StepAdd();
			// Step 7 (finger on the battle button) goes on when ui_root's gate lets that tap through.
			if (tutorial_scene_4_1.Phase == newtutorial_4_1.TutorialPhase.step7 && root.isTutorialTap)
			{
				root.isTutorialTap = false;
				tutorial_scene_4_1.StepAdd();
			}
		}
		if (tutorial_scene_6_1 != null)
		{
			tutorial_scene_6_1.doUpdate();
			if (tutorial_scene_6_1.Phase == newtutorial_6_1.TutorialPhase.step1) tutorial_scene_6_1.StepAdd();
			// Step 3 (finger on the summon button) goes on when ui_root's gate lets that tap through.
			if (tutorial_scene_6_1.Phase == newtutorial_6_1.TutorialPhase.step3 && root.isTutorialTap)
			{
				root.isTutorialTap = false;
				tutorial_scene_6_1.StepAdd();
			}
		}
		if (tutorial_scene_7_1 != null)
		{
			tutorial_scene_7_1.doUpdate();
			if (tutorial_scene_7_1.Phase == newtutorial_7_1.TutorialPhase.step1) tutorial_scene_7_1.StepAdd();
		}
	}

	public void Tutorial3_1_FunctionChangeStep(newtutorial_3_1.TutorialPhase step)
	{
		// ui_root's shortcut gates read the overlay's step here, as MainUpdate hands on chapter 2's.
		UsrData.LocalSettings.TutorialSubStep = (int)step;
		newtutorial_3_1 t = tutorial_scene_3_1;
		switch (step)
		{
			case newtutorial_3_1.TutorialPhase.step2:	t.Step2Init();	break;
			case newtutorial_3_1.TutorialPhase.step3:	t.Step3Init();	break;
			case newtutorial_3_1.TutorialPhase.step4:	t.Step4Init();	break;
			case newtutorial_3_1.TutorialPhase.step5:	t.Step5Init();	break;
			case newtutorial_3_1.TutorialPhase.step6:	t.Step6Init();	break;
			case newtutorial_3_1.TutorialPhase.step7:	t.Step7Init();	break;
			case newtutorial_3_1.TutorialPhase.step8:	t.Step8Init();	break;
			case newtutorial_3_1.TutorialPhase.step9:	t.Step9Init();	break;
			case newtutorial_3_1.TutorialPhase.step10:	t.Step10Init();	break;
			case newtutorial_3_1.TutorialPhase.step11:	t.Step11Init();	break;
			case newtutorial_3_1.TutorialPhase.step12:	t.Step12Init();	break;
			case newtutorial_3_1.TutorialPhase.step13:	t.Step13Init();	break;
			case newtutorial_3_1.TutorialPhase.step14:	t.Step14Init();	break;
			case newtutorial_3_1.TutorialPhase.step15:	t.Step15Init();	break;
			case newtutorial_3_1.TutorialPhase.step16:	t.Step16Init();	break;
			case newtutorial_3_1.TutorialPhase.step17:	t.Step17Init();	break;
			case newtutorial_3_1.TutorialPhase.step18:	t.Step18Init();	break;
			case newtutorial_3_1.TutorialPhase.step19:	t.Step19Init();	break;
			case newtutorial_3_1.TutorialPhase.step20:	t.Step20Init();	break;
			case newtutorial_3_1.TutorialPhase.step21:	t.Step21Init();	break;
			case newtutorial_3_1.TutorialPhase.step22:	t.Step22Init();	break;
			case newtutorial_3_1.TutorialPhase.step23:	t.Step23Init();	break;
			case newtutorial_3_1.TutorialPhase.step24:	t.Step24Init();	break;
			case newtutorial_3_1.TutorialPhase.step25:	t.Step25Init();	break;
			case newtutorial_3_1.TutorialPhase.step26:	t.Step26Init();	break;
			case newtutorial_3_1.TutorialPhase.step27:	t.Step27Init();	break;
			case newtutorial_3_1.TutorialPhase.step28:	t.Step28Init();	break;
			case newtutorial_3_1.TutorialPhase.step29:	t.Step29Init();	break;
			case newtutorial_3_1.TutorialPhase.step30:
				// 終了：以降はホームのメニューから進む
				t.Step30Init();
				t.SelfDestroy();
				tutorial_scene_3_1 = null;
				break;
		}
	}

	public void Tutorial3_7_FunctionChangeStep(newtutorial_3_7.TutorialPhase step)
	{
		newtutorial_3_7 t = tutorial_scene_3_7;
		switch (step)
		{
			case newtutorial_3_7.TutorialPhase.step102:	t.Step102Init();	break;
			case newtutorial_3_7.TutorialPhase.step103:	t.Step103Init();	break;
			case newtutorial_3_7.TutorialPhase.step104:
				// 第3章終了：第4章（ステップ4）を保存して次のチュートリアルへ
				t.Step104Init();
				t.SelfDestroy();
				tutorial_scene_3_7 = null;
				UsrData.tutolialStep(4, 1);
				TutorialStart();
				break;
		}
	}

	public void Tutorial4_FunctionChangeStep(newtutorial_4_1.TutorialPhase step)
	{
		UsrData.LocalSettings.TutorialSubStep = (int)step;
		newtutorial_4_1 t = tutorial_scene_4_1;
		switch (step)
		{
			case newtutorial_4_1.TutorialPhase.step2:	t.Step2Init();	break;
			case newtutorial_4_1.TutorialPhase.step3:	t.Step3Init();	break;
			case newtutorial_4_1.TutorialPhase.step4:	t.Step4Init();	break;
			case newtutorial_4_1.TutorialPhase.step5:	t.Step5Init();	break;
			case newtutorial_4_1.TutorialPhase.step6:	t.Step6Init();	break;
			case newtutorial_4_1.TutorialPhase.step7:	t.Step7Init();	break;
			case newtutorial_4_1.TutorialPhase.step8:	t.Step8Init();	break;
			case newtutorial_4_1.TutorialPhase.step9:	t.Step9Init();	break;
			case newtutorial_4_1.TutorialPhase.step10:
				t.Step10Init();
				t.SelfDestroy();
				tutorial_scene_4_1 = null;
				break;
		}
	}

	public void Tutorial6_1_FunctionChangeStep(newtutorial_6_1.TutorialPhase step)
	{
		UsrData.LocalSettings.TutorialSubStep = (int)step;
		newtutorial_6_1 t = tutorial_scene_6_1;
		switch (step)
		{
			case newtutorial_6_1.TutorialPhase.step2:	t.Step2Init();	break;
			case newtutorial_6_1.TutorialPhase.step3:	t.Step3Init();	break;
			case newtutorial_6_1.TutorialPhase.step4:	t.Step4Init();	break;
			case newtutorial_6_1.TutorialPhase.step5:	t.Step5Init();	break;
			case newtutorial_6_1.TutorialPhase.step6:	t.Step6Init();	break;
			case newtutorial_6_1.TutorialPhase.step7:	t.Step7Init();	break;
			case newtutorial_6_1.TutorialPhase.step8:	t.Step8Init();	break;
			case newtutorial_6_1.TutorialPhase.step9:	t.Step9Init();	break;
			case newtutorial_6_1.TutorialPhase.step10:
				t.Step10Init();
				t.SelfDestroy();
				tutorial_scene_6_1 = null;
				break;
		}
	}

	public void Tutorial7_1_FunctionChangeStep(newtutorial_7_1.TutorialPhase step)
	{
		newtutorial_7_1 t = tutorial_scene_7_1;
		switch (step)
		{
			case newtutorial_7_1.TutorialPhase.step2:	t.Step2Init();	break;
			case newtutorial_7_1.TutorialPhase.step3:	t.Step3Init();	break;
			case newtutorial_7_1.TutorialPhase.step4:	t.Step4Init();	break;
			case newtutorial_7_1.TutorialPhase.step5:	t.Step5Init();	break;
			case newtutorial_7_1.TutorialPhase.step6:	t.Step6Init();	break;
			case newtutorial_7_1.TutorialPhase.step7:	t.Step7Init();	break;
			case newtutorial_7_1.TutorialPhase.step8:	t.Step8Init();	break;
			case newtutorial_7_1.TutorialPhase.step9:	t.Step9Init();	break;
			case newtutorial_7_1.TutorialPhase.step10:
				// 終了：名前が決まればチュートリアル完了（newtutorial_5_1 の終わりと同じく step 8 を保存）
				t.Step10Init();
				t.SelfDestroy();
				tutorial_scene_7_1 = null;
				UsrData.LocalSettings.TutorialFirst = 0;
				UsrData.tutolialStep(8, 0);
				break;
		}
	}

	#endregion
}
