/*
 * Runs a tap-through tutorial overlay as a phase machine from init to step6, tied to a
 * party-select screen held in a static reference. Start finds the princess faces and the mask
 * child, spawns a message marker beside the text window, and registers on the screen as
 * tutorial_scene_4_5 when one is set. An outside caller pumps doUpdate. Taps on the text area
 * during steps 3 to 5 call StepAdd, which repositions the pointer and reports the phase to the
 * screen.
 */
using UnityEngine;

public class newtutorial_4_5 : MonoBehaviour {
	[SerializeField] GameObject fingerPrefab;
	[SerializeField] GameObject princessText;
	[SerializeField] Control textArea;
	[SerializeField] GameObject tutorialText;
	[SerializeField] GameObject sankakuPrefab;
	[SerializeField] GameObject mask;

	private CommonDialog finger_dialog;

	private GameObject face_0;
	private GameObject face_1;
	private GameObject face_2;
	private GameObject face_3;
	private GameObject face_4;

	/// <summary>
	/// The only mask child this tutorial switches. It is found under mask in Start, so that child
	/// must exist when Start runs.
	/// </summary>
	private GameObject mask1_26;

	private GameObject sankakuObj;

	[SerializeField] private TutorialPhase phase;
	/// <summary>
	/// Static and shared by every instance. If it is null at Start, nothing registers and StepAdd
	/// and StepBack send no notification.
	/// </summary>
	private static ui_quest_party_select _quest = null;

	public enum TutorialPhase {
		init = 0,
		step1,
		step2,
		step3,
		step4,
		step5,
		step6
	}

	private static readonly Vector3 NONE_FINGER_POS = new Vector3(-999, -999, -999);
	/// <summary>
	/// Used only for step6. Every other phase gets NONE_FINGER_POS, which still creates a pointer
	/// at that far-off point.
	/// </summary>
	private static readonly Vector3 UNIT_PUT_A_FINGER_POS = new Vector3(30, 0, -41);

	public static ui_quest_party_select ui_quest_party_select{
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

		mask1_26 = mask.transform.FindChild("mask1_26").gameObject;

		sankakuObj = Instantiate(sankakuPrefab) as GameObject;
		MessageSankaku messageSankaku = sankakuObj.GetComponent<MessageSankaku>();
		GameObject back = princessText.transform.FindChild ("text_base").gameObject;
		messageSankaku.WindowPosSet (back);

		if (ui_quest_party_select != null) {
			ui_quest_party_select.tutorial_scene_4_5 = this;
			this.Phase = TutorialPhase.init;
		}
	}

	public void SelfDestroy(){
		Destroy (sankakuObj);
		Destroy (gameObject);
	}

	/// <summary>
	/// Example: from step5 (5) the phase becomes step6 (6), FingerPos yields UNIT_PUT_A_FINGER_POS,
	/// the pointer is rebuilt there, and the screen receives step6.
	/// </summary>
	public void StepAdd(){
		this.Phase = NextStep(this.Phase);

		this.FingerDialog(this.Phase);
		
		if (ui_quest_party_select != null) {
			ui_quest_party_select.Tutorial4_FunctionChangeStep(this.Phase);
		}
	}

	private TutorialPhase NextStep(TutorialPhase phase){
		int temp = (int)phase;
		return (TutorialPhase)(++temp);
	}
	
	public void StepBack(){
		this.Phase = BackStep(this.Phase);
		
		this.FingerDialog(this.Phase);
		
		if (ui_quest_party_select != null) {
			ui_quest_party_select.Tutorial4_FunctionChangeStep(this.Phase);
		}
	}
	
	private TutorialPhase BackStep(TutorialPhase phase){
		int temp = (int)phase;
		
		return (TutorialPhase)(--temp);
	}

	/// <summary>
	/// This must be called from outside. The init case sets step1 directly, so that first move
	/// shows no pointer and is not reported to the screen.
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
	/// The same handler is reassigned on each doUpdate in this phase. step6 assigns none, so the
	/// handler from step5 stays attached.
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
	
//-- ステップごとの処理
	
	public void Step2Init(){
		princessOff();		
		return;
	}
	
	public void Step3Init(){
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText (317);
		princessOn();
		princessFaceChange(0);
		return;
	}
	
	public void Step4Init(){
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText (318);
		return;
	}

	/// <summary>
	/// This re-selects face 0, which Step3Init already chose, so the face is correct even if step 5
	/// is reached another way.
	/// </summary>
	public void Step5Init(){
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText (319);
		princessFaceChange(0);
		return;
	}
	
	/// <summary>
	/// The text window is hidden and the mask root comes on with the 26 child, while FingerDialog
	/// places the pointer at UNIT_PUT_A_FINGER_POS for this phase.
	/// </summary>
	public void Step6Init(){
		princessOff();
		maskEntry(26);
		return;
	}
	
//-- ダイアログを表示するもの
	public void FingerDialog (TutorialPhase step) {
		
		// Vector3 equality in Unity is approximate. Moving between two phases that both map to
		// NONE_FINGER_POS keeps the existing pointer, while entering or leaving step6 rebuilds it.
		if (finger_dialog != null) {
			if(FingerPos(step) == finger_dialog.transform.localPosition) {
				return;
			}
			
			finger_dialog.destroy ();
			finger_dialog = null;
		}
		
		if (finger_dialog == null) {
			finger_dialog = CommonDialog.show (fingerPrefab);
			// The parent is set before localPosition so the position is relative to this tutorial
			// object.
			finger_dialog.transform.parent = this.transform;
			finger_dialog.transform.localPosition = FingerPos(step);
		}
		return;
	}
	
	public Vector3 FingerPos (TutorialPhase step) {
		switch (step) {
		case TutorialPhase.step6:
			return UNIT_PUT_A_FINGER_POS;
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
	/// For 0 to 4 exactly one face is left active. Other numbers change nothing.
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
		case 26:
			mask1_26.SetActive(true);
			break;
		default:
			break;
		}
	}
	
	private void maskDelete () {
		mask.SetActive (false);
	}
}
