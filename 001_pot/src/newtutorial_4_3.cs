/*
 * Runs a six-step tutorial overlay linked to the static ui_quest reference, which Start registers
 * this instance with as tutorial_scene_4_3. StepAdd and StepBack shift the phase by one, move the
 * finger dialog, and report the phase through Tutorial4_FunctionChangeStep. doUpdate is called
 * from outside; in step3 and step4 it arms the text area so that a tap advances the phase. The
 * public StepNInit methods show two messages in turn, then hide the princess behind a mask for
 * step5, where the finger points at STAGE_BUTTON_FINGER_POS.
 */
using UnityEngine;
using local = welrovio;
using Cryptography;


public class newtutorial_4_3 : MonoBehaviour
{
	[SerializeField] GameObject fingerPrefab;
	[SerializeField] GameObject princessText;
	[SerializeField] Control textArea;
	[SerializeField] GameObject tutorialText;
	[SerializeField] GameObject sankakuPrefab;
	[SerializeField] GameObject mask;

	public enum TutorialPhase {
		init,
		step1,
		step2,
		step3,
		step4,
		step5,
		step6,
	}
	
	private CommonDialog finger_dialog;

	//プリンセスの顔
	GameObject face_0, face_1, face_2, face_3, face_4;

	//QuestBG
	GameObject mask1_22;

	//感嘆符オブジェ
	GameObject sankakuObj;

	[SerializeField] TutorialPhase phase;	
	/// <summary>
	/// Static and shared by all instances; StepAdd and StepBack skip the callback while it is null.
	/// </summary>
	private static ui_quest _quest = null;
	public static ui_quest ui_quest {
		set {
			_quest = value;
		}
		get {
			return _quest;
		}
	}

	private static readonly Vector3 NONE_FINGER_POS		= new Vector3 (-999, -999, -999);
	/// <summary>
	/// Finger target in local space, used only in step5.
	/// </summary>
	private static readonly Vector3 STAGE_BUTTON_FINGER_POS	= new Vector3 (22, -3, -41);

	private TutorialPhase Phase {
		get {
			return phase;
		}
		set {
			phase = value;
		}
	}

	void Start()
	{
		GameObject newPrincess = princessText.transform.FindChild("new_tutorial_princess").gameObject;

		face_0			= newPrincess.transform.FindChild("face_0").gameObject;
		face_1			= newPrincess.transform.FindChild("face_1").gameObject;
		face_2			= newPrincess.transform.FindChild("face_2").gameObject;
		face_3			= newPrincess.transform.FindChild("face_3").gameObject;
		face_4			= newPrincess.transform.FindChild("face_4").gameObject;

		// mask must have this child, because .gameObject is read straight off the FindChild
		// result.
		mask1_22		= mask.transform.FindChild("mask1_22").gameObject;

		//感嘆符オブジェ生成
		sankakuObj = Instantiate(sankakuPrefab) as GameObject;
		//あのテキストを取ってくる
		MessageSankaku sb = sankakuObj.GetComponent<MessageSankaku>();
		//表示位置を設定
		GameObject messageWindow = princessText.transform.FindChild("text_base").gameObject;
		sb.WindowPosSet(messageWindow);
		
		// The phase is reset to init only when ui_quest is set; otherwise the serialized value
		// stays.
		if( null != ui_quest ){
			ui_quest.tutorial_scene_4_3 = this;
			Phase = TutorialPhase.init;
		}
	}

	public void SelfDestroy(){
		//感嘆符オブジェも消す
		Destroy(sankakuObj);
		
		Destroy (gameObject);
	}

	public void StepAdd() {
		Phase = NextStep(Phase);
		FingerDialog(Phase);
		if ( null != ui_quest ) {
			ui_quest.Tutorial4_FunctionChangeStep(Phase);
		}
	}
	
	/// <summary>
	/// Always increments; from step6 the result is 7, which names no phase and matches nothing in
	/// doUpdate.
	/// </summary>
	private TutorialPhase NextStep(TutorialPhase phase) {
		int result = (int)phase;

		switch (phase) {
		default:
			result++;
			break;
		}
		
		return (TutorialPhase)result;
	}

	public void StepBack() {
		Phase = BackStep(Phase);
		FingerDialog(Phase);
		if ( null != ui_quest ) {
			ui_quest.Tutorial4_FunctionChangeStep(Phase);
		}
	}

	/// <summary>
	/// From init the decrement yields -1, which names no phase.
	/// </summary>
	private TutorialPhase BackStep(TutorialPhase phase) {
		int result = (int)phase;

		switch (phase) {
		default:
			result--;
			break;
		}

		return (TutorialPhase)result;
	}

	/// <summary>
	/// init moves to step1 directly, so no finger is placed and ui_quest is not told of that
	/// change.
	/// </summary>
	public void doUpdate()
	{
		switch(phase){
		case TutorialPhase.init:
			this.Phase = TutorialPhase.step1;
			break;
		case TutorialPhase.step1:
			FunctionStep1();
			break;
		case TutorialPhase.step2:
			FunctionStep2();
			break;
		case TutorialPhase.step3:
			FunctionStep3();
			break;
		case TutorialPhase.step4:
			FunctionStep4();
			break;
		case TutorialPhase.step5:
			FunctionStep5();
			break;
		case TutorialPhase.step6:
			FunctionStep6();
			break;
		}
	}

	private void FunctionStep1()
	{
	}
	
	private void FunctionStep2()
	{
	}
	
	private void FunctionStep3()
	{
		// A tap in step3 advances to step4, whose own handler advances to step5, so two taps walk
		// through both messages.
		textArea.onTapedEvent = (Control c, int a, int b) => {
			StepAdd();
		};
	}
	
	private void FunctionStep4()
	{
		textArea.onTapedEvent = (Control c, int a, int b) => {
			StepAdd();
		};
	}
	
	private void FunctionStep5()
	{
	}

	private void FunctionStep6()
	{
	}


	public void Step2Init() {
	}

	/// <summary>
	/// Text entry 80 with face 0; Step4Init follows with entry 81 and face 1, and both show the
	/// panel.
	/// </summary>
	public void Step3Init() {
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(80);
		princessOn();
		princessFaceChange(0);
	}

	public void Step4Init() {
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(81);
		princessOn();
		princessFaceChange(1);
	}

	/// <summary>
	/// Hides the princess and shows mask1_22, while StepAdd places the finger at
	/// STAGE_BUTTON_FINGER_POS for this same phase.
	/// </summary>
	public void Step5Init() {
		princessOff();
		maskEntry(22);
	}
	
	public void Step6Init() {
	}
	
	/// <summary>
	/// Keeps the finger when its position already matches the target; otherwise it destroys and
	/// recreates it. Going from step4 to step5 and from step5 to step6 both rebuild the finger.
	/// </summary>
	public void FingerDialog(TutorialPhase step)
	{
		if(null != finger_dialog) {
			if(FingerPos(step) == finger_dialog.transform.localPosition) {
				//同じだったら
				return;
			}
			
			finger_dialog.destroy();
			finger_dialog = null;
		}
		
		if(null == finger_dialog) {
			finger_dialog = CommonDialog.show(fingerPrefab);
			finger_dialog.transform.parent = this.transform;
			finger_dialog.transform.localPosition = FingerPos(step);
		}
	}
	
	public Vector3 FingerPos(TutorialPhase step)
	{
		switch(step) {
		case TutorialPhase.step5:
			return STAGE_BUTTON_FINGER_POS;
		default:
			return NONE_FINGER_POS;
		}
	}

	private void allOff(){
		//プリンセスを消す
		princessText.SetActive(false);
	}

	private void princessOn(){
		//プリンセスを出す
		princessText.SetActive(true);
	}
	
	private void princessOff(){
		princessText.SetActive(false);
	}

	/// <summary>
	/// For 0 to 4, exactly one of the five faces is left active; any other number changes nothing.
	/// </summary>
	private void princessFaceChange( int num ){
		switch(num){
		case 0:
			face_0.SetActive(true);
			face_1.SetActive(false);
			face_2.SetActive(false);
			face_3.SetActive(false);
			face_4.SetActive(false);
			break;
		case 1:
			face_0.SetActive(false);
			face_1.SetActive(true);
			face_2.SetActive(false);
			face_3.SetActive(false);
			face_4.SetActive(false);
			break;
		case 2:
			face_0.SetActive(false);
			face_1.SetActive(false);
			face_2.SetActive(true);
			face_3.SetActive(false);
			face_4.SetActive(false);
			break;
		case 3:
			face_0.SetActive(false);
			face_1.SetActive(false);
			face_2.SetActive(false);
			face_3.SetActive(true);
			face_4.SetActive(false);
			break;
		case 4:
			face_0.SetActive(false);
			face_1.SetActive(false);
			face_2.SetActive(false);
			face_3.SetActive(false);
			face_4.SetActive(true);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Only 22 selects a sub-mask; any other value just activates the mask root.
	/// </summary>
	private void maskEntry( int num ){
		mask.SetActive(true);
		
		switch(num) {
		case 22:
			mask1_22.SetActive(true);
			break;
		default:
			break;
		}
	}
	
	private void maskDelete(){
		mask.SetActive(false);
	}
	
}
