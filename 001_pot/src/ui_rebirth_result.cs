using UnityEngine;
using pot;

/// <summary>
/// 素体化（限界突破）結果画面
/// Shows the doll after the rebirth and the before/after dialog, then goes back to the rebirth
/// screen. During the rebirth tutorial it drives newtutorial_3_6 (steps 100-107): OK opens the
/// doll's status (dollstatus moves the tutorial to 101); back here, 101 goes on to the texts
/// (102-104, tapped on), 105 and 106 pass through, and 107 ends the tutorial at home.
/// </summary>
public class ui_rebirth_result : ui_template
{
	[SerializeField]
	private dollstatus_layout layout = null;

	[SerializeField]
	private GameObject dollResultDialogPrefab = null;

	private UsrRebirthResult result;
	private DollResultDialog doll_result_dialog = null;
	private bool result_end = false;

	private bool isTutorialRebirth
	{
		get { return root.checkIsTutorial && !root.checkTutorial_rebirth; }
	}

	protected override bool onLoad()
	{
		result = UsrData.RebirthResult;
		// The materials were used up by the rebirth: they leave the box (as DollEnhance_Result and
		// DollEvolveResult drop theirs). The tutorial's sample ids are not in the box.
		foreach (long id in result.MateUnitID)
		{
			UsrData.removeUnit(UsrData.GetUnit(id));
		}
		RuntimeData.requestLoadCard(result.AfterUnitData.MstUnitData, null);
		RuntimeData.requestLoadDoll(result.AfterUnitData.MstUnitData, null);
		// The doll's status in onInit shows its unit sprite (dollstatus_smallChara).
		RuntimeData.requestLoadUnit(result.AfterUnitData.MstUnitData, null);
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
		root.telopBar.Text = MstData.LibraryTelopData.GetTelopData(MstLibraryTelopData.SecenKind.DollRebirth).Sentence;
		layout.init(result.AfterUnitData);
		this.commonButtons.show(commonButtons.eState.none);
		shortcutBar.hide();

		if (isTutorialRebirth)
		{
			newtutorial_3_6.DollRebirth_Result = this;
			root.showMenu("newtutorial_3_6");
		}
		return true;
	}

	protected override bool onUpdate()
	{
		if (tutorial_scene_3_6 != null)
		{
			tutorial_scene_3_6.doUpdate();
			// 101（状態画面から戻った時）・105・106 は画面側で次へ進める
			switch (tutorial_scene_3_6.Phase)
			{
				case newtutorial_3_6.TutorialPhase.step101:
				case newtutorial_3_6.TutorialPhase.step105:
				case newtutorial_3_6.TutorialPhase.step106:
					tutorial_scene_3_6.StepAdd();
					break;
			}
		}

		if (result_end)
		{
			return base.onUpdate();
		}
		if (doll_result_dialog == null)
		{
			doll_result_dialog = DollResultDialog.show(dollResultDialogPrefab, result.BeforeUnitData, result.AfterUnitData);
			doll_result_dialog.transform.parent = gameObject.transform;
			doll_result_dialog.transform.localPosition = new Vector3(0, 6, 0);
		}
		else if (doll_result_dialog.isEnd)
		{
			doll_result_dialog.destroy();
			doll_result_dialog = null;
			result_end = true;
			if (isTutorialRebirth)
			{
				// 結果のドールの詳細へ（dollstatus がチュートリアルを進める）
				dollstatus.show(result.AfterUnitData);
			}
			else
			{
				fadeToEnd("ui_dollmenu_rebirth", "ui_home");
			}
		}
		return base.onUpdate();
	}

	#region チュートリアル

	public static newtutorial_3_6 tutorial_scene_3_6 = null;

	public void Tutorial3_FunctionChangeStep(newtutorial_3_6.TutorialPhase step)
	{
		newtutorial_3_6 t = tutorial_scene_3_6;
		switch (step)
		{
			case newtutorial_3_6.TutorialPhase.step100:	t.Step100Init();	break;
			case newtutorial_3_6.TutorialPhase.step101:	t.Step101Init();	break;
			case newtutorial_3_6.TutorialPhase.step102:	t.Step102Init();	break;
			case newtutorial_3_6.TutorialPhase.step103:	t.Step103Init();	break;
			case newtutorial_3_6.TutorialPhase.step104:	t.Step104Init();	break;
			case newtutorial_3_6.TutorialPhase.step105:	t.Step105Init();	break;
			case newtutorial_3_6.TutorialPhase.step106:	t.Step106Init();	break;
			case newtutorial_3_6.TutorialPhase.step107:
				// 素体化チュートリアル終了：ホームへ
				t.Step107Init();
				t.SelfDestroy();
				tutorial_scene_3_6 = null;
				newtutorial_3_6.DollRebirth_Result = null;
				root.checkIsTutorial = false;
				root.checkTutorial_rebirth = true;
				root.checkTutorial_rebirth_now = false;
				PlayerPrefs.SetInt("checkTutorial_rebirth", 1);
				PlayerPrefs.Save();
				fadeToEnd("ui_home");
				break;
		}
		UsrData.LocalSettings.TutorialSubStep = (int)step;
	}

	#endregion
}
