/*
 * Runs a scene tutorial that records QUEST_3 step 1, then shows library texts 33 to 38 in one
 * balloon, one text per tap. onUpdate dispatches on phase each frame. Each step method calls
 * BalloonText, which changes the text and moves the phase only after the balloon reports a
 * finished tap, so every step simply polls. The fifth text also shows a ticket, and closing the
 * balloon removes both before the final step enables the shortcut and gacha colliders and the
 * finger.
 */
using UnityEngine;

public class tutorial_3_1 : SceneBase {
	[SerializeField]private GameObject balloonDialogPrefab;
	[SerializeField]private GameObject rateObject;
	[SerializeField]private GameObject ticketObject;
	[SerializeField]private GameObject fingerObject;
	[SerializeField]private GameObject shortcutCollider;
	[SerializeField]private GameObject gatshaCollider;
	private BalloonDialog balloon_dialog;
	private CommonDialog ticket_dialog;
	public enum TutorialPhase {
		init,
		step1,
		step2,
		step3,
		step4,
		step5,
		step6,
		step7,
	}

	/// <summary>
	/// Starts at init, the enum's zero value, so the first onUpdate moves to step1.
	/// </summary>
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
		pot.UsrData.tutolialStep(Status.tutorial_quest_enum.QUEST_3, 1);
		balloon_dialog = BalloonDialog.show(balloonDialogPrefab,pot.MstData.LibraryTextData.GetTutorialText(33),false);
		balloon_dialog.transform.parent = gameObject.transform;
		balloon_dialog.transform.localPosition = new Vector3(0, 0, -3);
		rateObject.SetActive(true);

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
		default: break;
		}

		return true;
	}

	private void FunctionStep1() {
		BalloonText(pot.MstData.LibraryTextData.GetTutorialText(34), TutorialPhase.step2);
	}

	private void FunctionStep2() {
		BalloonText(pot.MstData.LibraryTextData.GetTutorialText(35), TutorialPhase.step3);
	}

	private void FunctionStep3() {
		BalloonText(pot.MstData.LibraryTextData.GetTutorialText(36), TutorialPhase.step4);
	}

	private void FunctionStep4() {
		BalloonText(pot.MstData.LibraryTextData.GetTutorialText(37), TutorialPhase.step5);
	}

	private void FunctionStep5() {
		// Passing true marks the last text for the balloon, after which step6 watches DialogClose
		// and isEnd.
		BalloonText(pot.MstData.LibraryTextData.GetTutorialText(38), TutorialPhase.step6, true);

		// Step5 repeats every frame until the tap lands, so the null check keeps the ticket from
		// being created more than once.
		if(ticket_dialog == null){
			ticket_dialog = CommonDialog.show(ticketObject);
			ticket_dialog.transform.parent = this.transform;
			ticket_dialog.transform.localPosition = new Vector3(0, -13, -2);
		}
	}

	private void FunctionStep6() {
		shortcutBar.show();
		shortcutCollider.SetActive(true);
		// The flag is cleared after handling, so the ticket's Close runs only once per balloon
		// close.
		if(balloon_dialog.DialogClose){
			ticket_dialog.Close();
			balloon_dialog.DialogClose = false;
		}

		if (balloon_dialog.isEnd){
			balloon_dialog.destroy();
			ticket_dialog.destroy();
			Phase = TutorialPhase.step7;
		}
	}

	/// <summary>
	/// No phase follows step7, so these activations repeat every frame from then on.
	/// </summary>
	private void FunctionStep7() {
		shortcutCollider.SetActive(false);
		gatshaCollider.SetActive(true);
		fingerObject.SetActive(true);
	}

	public void BalloonText(string str, TutorialPhase tp) {
		BalloonText(str, tp, false);
	}

	/// <summary>
	/// Does nothing while the balloon is missing or has not finished its tap. The text changes and
	/// the phase moves only in the frame where isTapedEnd is true.
	/// </summary>
	public void BalloonText(string str, TutorialPhase tp, bool last) {

		if (balloon_dialog == null) {
		} else if (balloon_dialog.isTapedEnd == true) {
			balloon_dialog.TextChange(str, last);
			Phase = tp;
		}

	}
}
