/*
 * Runs the QUEST_5 tutorial scene: a balloon text, player name entry, more balloon texts with a
 * stone display, then two full-screen tap pictures with fades before the tutorial is marked END
 * and the scene goes to ui_home. onUpdate dispatches on phase every frame, and each step polls
 * dialog or fader state before moving phase. Tutorial progress is recorded through
 * pot.UsrData.tutolialStep at step 1, at step 5 when the stone appears, and at END.
 */
using System;
using UnityEngine;

public class tutorial_5_1 : SceneBase {
	[SerializeField]private GameObject balloonDialogPrefab;
	[SerializeField]private GameObject playerNameDialogPrefab;
	[SerializeField]private GameObject rateObject;
	[SerializeField]private GameObject stoneObject;
	[SerializeField]private Control[] tap_pictureObject;
	private BalloonDialog balloon_dialog;
	private PlayerNameDialog player_name_dailog;
	private CommonDialog stone_dialog;
	public enum TutorialPhase {
		init,
		step1,
		step2,
		step3,
		step4,
		step5,
		step6,
		step7,
		step8,
		step9,
		step10,
		step11,
	}

	TutorialPhase phase;
	TutorialPhase Phase {
		set {phase = value;}
	}

	protected override bool onLoad() {
		return base.onLoad();
	}

	protected override bool onLoading() {
		return base.onLoading();
	}

	protected override bool onInit() {
		fader.fadeIn();

		root.disableAll();

		balloon_dialog = BalloonDialog.show(balloonDialogPrefab,pot.MstData.LibraryTextData.GetTutorialText(43), true);
		balloon_dialog.transform.parent = gameObject.transform;
		balloon_dialog.transform.localPosition = new Vector3(0, 0, -3);
		rateObject.SetActive(true);

		pot.UsrData.tutolialStep(Status.tutorial_quest_enum.QUEST_5, 1);
		headerBar.refresh();
		return base.onInit();
	}

	protected override bool onUpdate() {
		switch (phase) {
		case TutorialPhase.init:   Phase = TutorialPhase.step1; break;
		case TutorialPhase.step1:  FunctionStep1();  break;
		case TutorialPhase.step2:  FunctionStep2();  break;
		case TutorialPhase.step3:  FunctionStep3();  break;
		case TutorialPhase.step4:  FunctionStep4();  break;
		case TutorialPhase.step5:  FunctionStep5();  break;
		case TutorialPhase.step6:  FunctionStep6();  break;
		case TutorialPhase.step7:  FunctionStep7();  break;
		case TutorialPhase.step8:  FunctionStep8();  break;
		case TutorialPhase.step9:  FunctionStep9();  break;
		case TutorialPhase.step10: FunctionStep10(); break;
		case TutorialPhase.step11: FunctionStep11(); break;
		default: break;
		}

		return true;
	}

	private void FunctionStep1() {
		if (balloon_dialog == null) {
		} else if (balloon_dialog.isEnd == true) {
			// The name dialog opens only after the first balloon has fully ended.
			player_name_dailog = PlayerNameDialog.createDialog(playerNameDialogPrefab);
			player_name_dailog.transform.parent = this.transform;
			Phase = TutorialPhase.step2;
		}
	}

	private void FunctionStep2() {
		if (player_name_dailog == null) {
		} else if (player_name_dailog.isEnd == true) {
			// The entered name is stored locally and in the header before playerName is sent. Its
			// callback is empty, so the step moves on without waiting for a result.
			pot.UsrData.Status.PlayerName = player_name_dailog.InputtedStr;
			headerBar.PlayerName = pot.UsrData.Status.PlayerName;
			pot.UsrData.playerName(pot.UsrData.Status.PlayerName,
			             pot.UsrData.Status.Zokusei,
			             (status_code, result, usr_data) => {},
			             null
			);

			player_name_dailog.destroy();
			player_name_dailog = null;
			headerBar.onInit();
			headerBar.show();
			// Setting the state to open_in brings back the balloon that ended in step1, so
			// BalloonText can continue.
			balloon_dialog.AnimeState = CommonDialog.eStatus.open_in;
			// BalloonText only advances when the balloon reports isTapedEnd, so this line can run
			// again on later frames if that is not yet true.
			BalloonText(TextReplace(pot.MstData.LibraryTextData.GetTutorialText(44)), TutorialPhase.step3);
		}
	}

	private void FunctionStep3() {
		BalloonText(pot.MstData.LibraryTextData.GetTutorialText(45), TutorialPhase.step4);
	}

	private void FunctionStep4() {
		BalloonText(pot.MstData.LibraryTextData.GetTutorialText(46), TutorialPhase.step5);
	}

	private void FunctionStep5() {
		BalloonText(TextReplace(pot.MstData.LibraryTextData.GetTutorialText(47)), TutorialPhase.step6);
		// Guarded because step5 repeats every frame until tapped; the stone and the step-5
		// progress record happen once.
		if(stone_dialog == null){
			stone_dialog = CommonDialog.show(stoneObject);
			stone_dialog.transform.parent = this.transform;
			stone_dialog.transform.localPosition = new Vector3(0, -13, -2);
			pot.UsrData.tutolialStep(Status.tutorial_quest_enum.QUEST_5, 5);
			headerBar.refresh();
		}
		rateObject.SetActive(false);
	}

	private void FunctionStep6() {
		BalloonText(pot.MstData.LibraryTextData.GetTutorialText(48), TutorialPhase.step7, true);
	}

	private void FunctionStep7() {
		if (balloon_dialog.DialogClose) {
			stone_dialog.Close();
			balloon_dialog.DialogClose = false;
		}
		// fadeOut starts here, and step8 waits for the screen to be fully covered before swapping
		// content.
		if (balloon_dialog.isEnd) {
			balloon_dialog.destroy();
			stone_dialog.destroy();
			fader.fadeOut();
			Phase = TutorialPhase.step8;
		}
	}

	/// <summary>
	/// Content is swapped only while the fader fully covers the screen, so the header and picture
	/// change out of sight.
	/// </summary>
	private void FunctionStep8() {
		if (fader.isCoverd) {
			fader.fadeIn();
			headerBar.hide();
			tap_pictureObject[0].gameObject.SetActive(true);
			Phase = TutorialPhase.step9;
		}
	}

	private void FunctionStep9() {
		if (fader.isStay) {
			// The handler is reassigned each frame while the fader is in stay. Assignment replaces
			// the previous one, so a tap fades out and advances only once per picture.
			tap_pictureObject[0].onTapedEvent = delegate(Control c, int a, int b) {
				fader.fadeOut();
				Phase = TutorialPhase.step10;
			};
		}
	}

	private void FunctionStep10() {
		if (fader.isCoverd) {
			fader.fadeIn();
			tap_pictureObject[0].gameObject.SetActive(false);
			tap_pictureObject[1].gameObject.SetActive(true);
			Phase = TutorialPhase.step11;
		}
	}

	private void FunctionStep11() {
		if (fader.isStay) {
			// The last picture's tap records END with step 0 and leaves for ui_home.
			tap_pictureObject[1].onTapedEvent = delegate(Control c, int a, int b) {
				pot.UsrData.tutolialStep(Status.tutorial_quest_enum.END, 0);
				fadeToEnd("ui_home");
			};
		}
	}

	public void BalloonText(string str, TutorialPhase tp) {
		BalloonText(str, tp, false);
	}

	public void BalloonText(string str, TutorialPhase tp, bool last) {

		if (balloon_dialog == null) {
		} else if (balloon_dialog.isTapedEnd == true) {
			balloon_dialog.TextChange(str, last);
			Phase = tp;
		}
	}

	/// <summary>
	/// Replaces the placeholder with the stored name; "{プレイヤー名}さん" with name "Aki" becomes "Akiさん".
	/// </summary>
	public static string TextReplace(string str) {
		str = str.Replace("{プレイヤー名}", pot.UsrData.Status.PlayerName);
		return str;
	}
}
