/*
 * Shows three difficulty buttons, each labelled with the player's current stage and map progress
 * on sheets 1 to 3. Tapping a button stores that sheet for ui_quest and fades to it. When the
 * local tutorial flag is set, onInit enters phase step1, which opens the "newtutorial_4_2" menu
 * and hands it this screen. From then on, onUpdate forwards each frame to the static
 * tutorial_scene, and that scene moves the phase forward through Tutorial4_FunctionChangeStep.
 * Every phase change writes its ordinal to TutorialSubStep, and onTaped reads it to decide which
 * tap to accept.
 */
using UnityEngine;

public class ui_quest_difficulty_select : ui_template
{
	public enum Tutorial4Phase
	{
		_none,
		step1,
		step2,
		step3,
		step4,
		step5
	}

	[SerializeField]
	private DifficultyButton beginner;

	[SerializeField]
	private DifficultyButton intermediate;

	[SerializeField]
	private DifficultyButton advanced;

	/// <summary>
	/// Set true when phase step1 starts and cleared by step4 once a tutorial tap is seen; it gates
	/// both TutorialUpdate_4 and the tap restriction in onTaped.
	/// </summary>
	private bool isTutorial_4;

	private Tutorial4Phase tutorialStep4;

	/// <summary>
	/// Seconds counted in step2; Tutorial4_ChangeStep2 resets it to 0.
	/// </summary>
	private float tutorial_wait;

	/// <summary>
	/// The tutorial scene this screen drives. The step2–step5 setter cases and several step
	/// handlers use it without a null check, so it has to be assigned before the phase moves past
	/// step1.
	/// </summary>
	public static newtutorial_4_2 tutorial_scene = null;

	public override void dispose()
	{
		base.dispose();
	}

	protected override bool onLoad()
	{
		return base.onLoad();
	}

	protected override bool onInit()
	{
		root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Quest).Sentence;
		commonButtons.show(global::commonButtons.eState.quest_stage);
		// All three buttons share one handler, and the id each one passes selects the sheet.
		beginner.Button.onTapedEvent = onTaped;
		intermediate.Button.onTapedEvent = onTaped;
		advanced.Button.onTapedEvent = onTaped;
		beginner.StageAdvText = StageAdvText(1);
		intermediate.StageAdvText = StageAdvText(2);
		advanced.StageAdvText = StageAdvText(3);
		shortcutBar.show();
		SceneBase.BGM("62_Stage_Select");
		if (pot.UsrData.LocalSettings.isTutorial)
		{
			TutorialStep4 = Tutorial4Phase.step1;
		}
		return true;
	}

	public override void onBackTaped()
	{
		RuntimeData.unloadCardSpriteAll();
		Resources.UnloadUnusedAssets();
		base.onBackTaped();
	}

	private void onTaped(Control sender, int id, int status)
	{
		// Outside the tutorial every tap passes. During the tutorial only id 1 passes, and only at
		// TutorialStep 4 with SubStep 4, which is the value the setter writes for phase step4
		// ((int)step4 == 4).
		if ((!isTutorial_4 || (id == 1 && pot.UsrData.LocalSettings.TutorialStep == 4 && pot.UsrData.LocalSettings.TutorialSubStep == 4)) ? true : false)
		{
			if (isTutorial_4)
			{
				// Tutorial4_FunctionStep4 picks this flag up on a later update and ends the
				// tutorial.
				root.isTutorialTap = true;
			}
			// Ids 1, 2 and 3 each open the matching sheet; any other id does nothing.
			switch (id)
			{
			case 1:
				ui_quest.setOpenSheet(1);
				fadeToEnd("ui_quest");
				break;
			case 2:
				ui_quest.setOpenSheet(2);
				fadeToEnd("ui_quest");
				break;
			case 3:
				ui_quest.setOpenSheet(3);
				fadeToEnd("ui_quest");
				break;
			}
		}
	}

	protected override bool onUpdate()
	{
		if (isTutorial_4)
		{
			TutorialUpdate_4();
		}
		if (root.telopBar.LoopChange)
		{
			root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Quest).Sentence;
		}
		// Runs every frame while the tutorial flag is set, so the back button stays hidden even if
		// something shows it again.
		if (pot.UsrData.LocalSettings.isTutorial)
		{
			commonButtons.backButton.gameObject.SetActive(false);
		}
		return base.onUpdate();
	}

	/// <summary>
	/// Builds the label from the sheet's advance numbers; for example, stage 3 and map 2 produce
	/// the fixed prefix followed by "3-2".
	/// </summary>
	private string StageAdvText(int sheet_id)
	{
		int advanceStageNumber = pot.UsrData.Status.QuestAdvance.GetAdvanceStageNumber(sheet_id);
		int advanceMapNumber = pot.UsrData.Status.QuestAdvance.GetAdvanceMapNumber(sheet_id);
		return string.Format("ステージ\u3000{0}-{1}", advanceStageNumber, advanceMapNumber);
	}

	/// <summary>
	/// Write-only phase switch. It stores the phase, runs that phase's entry action, then saves the
	/// ordinal (_none=0 … step5=5) as TutorialSubStep.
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
				newtutorial_4_2.ui_quest_difficulty_select = this;
				root.showMenu("newtutorial_4_2");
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
			}
			pot.UsrData.LocalSettings.TutorialSubStep = (int)value;
		}
	}

	private void TutorialUpdate_4()
	{
		// The first switch forwards the frame to the tutorial scene in any active phase; the
		// second runs this screen's logic for the phase.
		switch (tutorialStep4)
		{
		case Tutorial4Phase.step1:
		case Tutorial4Phase.step2:
		case Tutorial4Phase.step3:
		case Tutorial4Phase.step4:
		case Tutorial4Phase.step5:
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
		case Tutorial4Phase._none:
			break;
		}
	}

	private void Tutorial4_FunctionStep1()
	{
		if (tutorial_scene != null)
		{
			// Called every frame while in step1; the phase only changes when the scene calls back
			// through Tutorial4_FunctionChangeStep.
			tutorial_scene.StepAdd();
		}
	}

	private void Tutorial4_FunctionStep2()
	{
		// Waits at least 0.2 s after the reset in ChangeStep2 (about 12 frames at 60 fps), then
		// calls StepAdd every frame until the phase changes.
		if (tutorial_wait >= 0.2f)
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
		if (root.isTutorialTap)
		{
			// The flag is cleared first so the same tap is not handled twice. The tutorial then
			// stops updating, and its scene is destroyed after onTaped has already started the
			// fade.
			root.isTutorialTap = false;
			isTutorial_4 = false;
			tutorial_scene.SelfDestroy();
		}
	}

	private void Tutorial4_FunctionStep5()
	{
	}

	/// <summary>
	/// Callback used by the tutorial scene; it maps the scene's phase onto this screen's phase.
	/// </summary>
	public void Tutorial4_FunctionChangeStep(newtutorial_4_2.TutorialPhase step)
	{
		switch (step)
		{
		case newtutorial_4_2.TutorialPhase.step1:
			Tutorial4_ChangeStep1();
			break;
		case newtutorial_4_2.TutorialPhase.step2:
			Tutorial4_ChangeStep2();
			break;
		case newtutorial_4_2.TutorialPhase.step3:
			Tutorial4_ChangeStep3();
			break;
		case newtutorial_4_2.TutorialPhase.step4:
			Tutorial4_ChangeStep4();
			break;
		case newtutorial_4_2.TutorialPhase.step5:
			Tutorial4_ChangeStep5();
			break;
		}
	}

	public void Tutorial4_ChangeStep1()
	{
	}

	public void Tutorial4_ChangeStep2()
	{
		TutorialStep4 = Tutorial4Phase.step2;
		// Reset after the setter so that step2's wait starts from zero.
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
}
