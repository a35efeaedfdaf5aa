/*
 * Runs a tap-through tutorial overlay as a numbered phase machine tied to a friend-select screen
 * held in a static reference. Start looks up the princess faces and masks, spawns a message marker
 * beside the text window, and registers itself on the screen when one is set. An outside caller
 * pumps doUpdate. During steps 3 to 5 a tap on the text area calls StepAdd, which moves the finger
 * pointer and reports the new phase back to the screen.
 */
using UnityEngine;

public class newtutorial_4_4 : MonoBehaviour {
	[SerializeField] GameObject fingerPrefab;
	[SerializeField] GameObject princessText;
	[SerializeField] Control textArea;
	[SerializeField] GameObject tutorialText;
	[SerializeField] GameObject sankakuPrefab;
	[SerializeField] GameObject mask;

	/// <summary>
	/// The pointer currently shown. It is kept while its position still matches the phase, and
	/// replaced otherwise.
	/// </summary>
	private CommonDialog finger_dialog;

	private GameObject face_0;
	private GameObject face_1;
	private GameObject face_2;
	private GameObject face_3;
	private GameObject face_4;

	private GameObject mask4_14;
	private GameObject mask4_16;
	
	/// <summary>
	/// Created in Start without a parent, so SelfDestroy has to destroy it separately from this
	/// object.
	/// </summary>
	private GameObject sankakuObj;

	[SerializeField] private TutorialPhase phase;
	/// <summary>
	/// Static, so every instance shares it. It must be assigned before Start for registration and
	/// step notifications to happen.
	/// </summary>
	private static ui_quest_friend_select _quest = null;

	public enum TutorialPhase {
		init = 0,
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

	/// <summary>
	/// FingerPos returns this for every phase without a target. The pointer is still created, just
	/// placed at this far-off point.
	/// </summary>
	private static readonly Vector3 NONE_FINGER_POS = new Vector3(-999, -999, -999);
	private static readonly Vector3 FRIEND_FINGER_POS = new Vector3(-2, 15, -41);
	private static readonly Vector3 DECIDE_FINGER_POS = new Vector3(28, -7, -41);

	public static ui_quest_friend_select ui_quest_friend_select{
		get{
			return _quest;
		}
		set{
			_quest = value;
		}
	}

	private TutorialPhase Phase{
		get{
			return this.phase;
		}
		set{
			this.phase = value;
		}
	}

	void Start () {
		GameObject face = princessText.transform.FindChild("new_tutorial_princess").gameObject;
		face_0 = face.transform.FindChild("face_0").gameObject;
		face_1 = face.transform.FindChild("face_1").gameObject;
		face_2 = face.transform.FindChild("face_2").gameObject;
		face_3 = face.transform.FindChild("face_3").gameObject;
		face_4 = face.transform.FindChild("face_4").gameObject;

		mask4_14 = mask.transform.FindChild("mask4_14").gameObject;
		mask4_16 = mask.transform.FindChild("mask4_16").gameObject;

		sankakuObj = Instantiate(sankakuPrefab) as GameObject;
		MessageSankaku messageSankaku = sankakuObj.GetComponent<MessageSankaku>();
		GameObject back = princessText.transform.FindChild ("text_base").gameObject;
		messageSankaku.WindowPosSet (back);

		// With no screen assigned, the phase keeps its serialized value and no step changes are
		// reported.
		if (ui_quest_friend_select != null) {
			ui_quest_friend_select.tutorial_scene = this;
			this.Phase = TutorialPhase.init;
		}
	}

	public void SelfDestroy(){
		Destroy (sankakuObj);
		Destroy (gameObject);
	}

	/// <summary>
	/// Example: from step4 (4) the phase becomes step5 (5), FingerPos yields FRIEND_FINGER_POS, the
	/// pointer moves there, and the screen is told step5.
	/// </summary>
	public void StepAdd(){
		this.Phase = NextStep(this.Phase);

		this.FingerDialog(this.Phase);
		
		if (ui_quest_friend_select != null) {
			ui_quest_friend_select.Tutorial4_FunctionChangeStep(this.Phase);
		}
	}

	private TutorialPhase NextStep(TutorialPhase phase){
		int temp = (int)phase;
		return (TutorialPhase)(++temp);
	}
	
	public void StepBack(){
		this.Phase = BackStep(this.Phase);
		
		this.FingerDialog(this.Phase);
		
		if (ui_quest_friend_select != null) {
			ui_quest_friend_select.Tutorial4_FunctionChangeStep(this.Phase);
		}
	}
	
	private TutorialPhase BackStep(TutorialPhase phase){
		int temp = (int)phase;
		
		return (TutorialPhase)(--temp);
	}

	/// <summary>
	/// This is not a Unity message, so it runs only when called from outside. The init case jumps
	/// to step1 without StepAdd, so no pointer appears and the screen is not notified of that move.
	/// </summary>
	public void doUpdate () {
		switch (this.phase) {
		case TutorialPhase.init:
			this.Phase = TutorialPhase.step1;
			break;
		case TutorialPhase.step1:
			this.FunctionStep1 ();
			break;
		case TutorialPhase.step2:
			this.FunctionStep2 ();
			break;
		case TutorialPhase.step3:
			this.FunctionStep3 ();
			break;
		case TutorialPhase.step4:
			this.FunctionStep4 ();
			break;
		case TutorialPhase.step5:
			this.FunctionStep5 ();
			break;
		case TutorialPhase.step6:
			this.FunctionStep6 ();
			break;
		case TutorialPhase.step7:
			this.FunctionStep7 ();
			break;
		case TutorialPhase.step8:
			this.FunctionStep8 ();
			break;
		case TutorialPhase.step9:
			this.FunctionStep9 ();
			break;
		default:
			break;
		}
	}

	private void FunctionStep1 () {
		return;
	}

	private void FunctionStep2 () {
		return;
	}

	/// <summary>
	/// The handler is reassigned on every doUpdate in this phase, so the text area holds one
	/// handler, not a growing list. Phases that assign nothing leave the last handler attached.
	/// </summary>
	private void FunctionStep3 () {
		textArea.onTapedEvent = (c, x, y) => {
			StepAdd ();
		};
		return;
	}


	private void FunctionStep4 () {
		textArea.onTapedEvent = (c, x, y) => {
			StepAdd ();
		};
		return;
	}

	private void FunctionStep5 () {
		textArea.onTapedEvent = (c, x, y) => {
			StepAdd ();
		};
		return;
	}

	private void FunctionStep6 () {
		return;
	}

	private void FunctionStep7 () {
		return;
	}

	private void FunctionStep8 () {
		return;
	}

	private void FunctionStep9 () {
		return;
	}

//-- ステップごとの処理

	public void Step2Init(){
		return;
	}
	
	public void Step3Init(){
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText (315);
		princessOn();
		princessFaceChange(0);
		return;
	}
	
	public void Step4Init(){
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText (316);
		princessFaceChange(1);
		return;
	}



	/// <summary>
	/// The text window is hidden before the face switch, so the new face shows only when princessOn
	/// runs again.
	/// </summary>
	public void Step5Init(){
		princessOff();
		maskEntry(14);
		princessFaceChange(4);
		return;
	}

	public void Step6Init(){
		maskDelete();
		return;
	}

	/// <summary>
	/// maskEntry re-enables the mask root, so the net effect is the 16 child shown and the 14 child
	/// hidden.
	/// </summary>
	public void Step7Init(){
		maskDelete();
		maskEntry(16);
		return;
	}
	
	public void Step8Init(){
		maskDelete();
		return;
	}
	
	public void Step9Init(){
		return;
	}
	
//-- ダイアログを表示するもの
	public void FingerDialog (TutorialPhase step) {

		// Unity's Vector3 equality is approximate. From step5 to step6 the target changes from
		// FRIEND_FINGER_POS to NONE_FINGER_POS, so the pointer is rebuilt. From step8 to step9
		// both are NONE_FINGER_POS, so it is kept.
		if (finger_dialog != null) {
			if(FingerPos(step) == finger_dialog.transform.localPosition) {
				return;
			}

			finger_dialog.destroy ();
			finger_dialog = null;
		}
		
		if (finger_dialog == null) {
			finger_dialog = CommonDialog.show (fingerPrefab);
			finger_dialog.transform.parent = this.transform;
			finger_dialog.transform.localPosition = FingerPos(step);
		}
		return;
	}

	public Vector3 FingerPos (TutorialPhase step) {
		switch (step) {
		case TutorialPhase.step5:
			return FRIEND_FINGER_POS;
		case TutorialPhase.step7:
			return DECIDE_FINGER_POS;
		default:
			return NONE_FINGER_POS;
		}
	}

//-- プリンセスの表情の変更	
	private void allOff () {
		princessText.SetActive (false);
		return;
	}
	
	private void princessOn () {
		princessText.SetActive (true);
		return;
	}

	private void princessOff () {
		princessText.SetActive (false);
		return;
	}

	/// <summary>
	/// Exactly one face ends active for 0 to 4. Any other number leaves every face as it was.
	/// </summary>
	private void princessFaceChange(int num) {
		switch(num) {
		case 0:
			face_0.SetActive (true);
			face_1.SetActive (false);
			face_2.SetActive (false);
			face_3.SetActive (false);
			face_4.SetActive (false);
			break;
		case 1:
			face_0.SetActive (false);
			face_1.SetActive (true);
			face_2.SetActive (false);
			face_3.SetActive (false);
			face_4.SetActive (false);
			break;
		case 2:
			face_0.SetActive (false);
			face_1.SetActive (false);
			face_2.SetActive (true);
			face_3.SetActive (false);
			face_4.SetActive (false);
			break;
		case 3:
			face_0.SetActive (false);
			face_1.SetActive (false);
			face_2.SetActive (false);
			face_3.SetActive (true);
			face_4.SetActive (false);
			break;
		case 4:
			face_0.SetActive (false);
			face_1.SetActive (false);
			face_2.SetActive (false);
			face_3.SetActive (false);
			face_4.SetActive (true);
			break;
		default:
			break;
		}
	}

//-- マスクの表示
	private void maskEntry (int num) {
		mask.SetActive (true);
		switch (num) {
		case 14:
			mask4_14.SetActive(true);
			mask4_16.SetActive(false);
			break;
		case 16:
			mask4_14.SetActive(false);
			mask4_16.SetActive(true);
			break;
		default:
			break;
		}
	}

	private void maskDelete () {
		mask.SetActive (false);
	}
}
