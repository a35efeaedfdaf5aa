/*
 * Runs a five-step tutorial overlay tied to a static ui_quest_difficulty_select reference, which
 * Start registers this instance with. StepAdd and StepBack shift the phase by one, place the
 * finger dialog, and report the new phase through Tutorial4_FunctionChangeStep. doUpdate is called
 * from outside: it turns init into step1 and arms the tap handler while in step3. The public
 * StepNInit methods set the message, face and mask for a phase.
 */
using UnityEngine;
using local = welrovio;
using Cryptography;


public class newtutorial_4_2 : MonoBehaviour
{
	[SerializeField] GameObject fingerPrefab;
	[SerializeField] GameObject princessText;
	/// <summary>
	/// FunctionStep3 is the only method in this class that assigns its tap handler.
	/// </summary>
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
	}
	
	private CommonDialog finger_dialog;

	//プリンセスの顔
	GameObject face_0, face_1, face_2, face_3, face_4;
	
	//QuestBG
	GameObject mask1_18;

	//感嘆符オブジェ
	GameObject sankakuObj;

	[SerializeField] TutorialPhase phase;
	/// <summary>
	/// Static and shared by all instances; StepAdd and StepBack skip the callback while it is null.
	/// </summary>
	private static ui_quest_difficulty_select _diff_select = null;
	public static ui_quest_difficulty_select ui_quest_difficulty_select {
		set {
			_diff_select = value;
		}
		get {
			return _diff_select;
		}
	}

	private static readonly Vector3 NONE_FINGER_POS		= new Vector3 (-999, -999, -999);
	/// <summary>
	/// Finger target in local space, used only for step4.
	/// </summary>
	private static readonly Vector3 UNIT_PUT_A_FINGER_POS	= new Vector3 (-19, 6, -41);

	/// <summary>
	/// Private here, so outside code changes the phase only through StepAdd and StepBack.
	/// </summary>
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

		// Only mask1_18 is looked up; its FindChild must succeed because .gameObject is read
		// directly.
		mask1_18		= mask.transform.FindChild("mask1_18").gameObject;

		//感嘆符オブジェ生成
		sankakuObj = Instantiate(sankakuPrefab) as GameObject;
		//あのテキストを取ってくる
		MessageSankaku sb = sankakuObj.GetComponent<MessageSankaku>();
		//表示位置を設定
		GameObject messageWindow = princessText.transform.FindChild("text_base").gameObject;
		sb.WindowPosSet(messageWindow);
		
		// The phase is reset to init only when the owner is set; otherwise the serialized value
		// stays.
		if( null != ui_quest_difficulty_select ){
			ui_quest_difficulty_select.tutorial_scene = this;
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
		if ( null != ui_quest_difficulty_select ) {
			ui_quest_difficulty_select.Tutorial4_FunctionChangeStep(Phase);
		}
	}
	
	/// <summary>
	/// Always increments; from step5 the result is 6, which names no phase and matches nothing in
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
		if ( null != ui_quest_difficulty_select ) {
			ui_quest_difficulty_select.Tutorial4_FunctionChangeStep(Phase);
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
	/// init moves to step1 directly, so no finger is placed and the owner is not told of that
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
		// A tap here moves step3 to step4 through StepAdd, which also puts the finger at
		// UNIT_PUT_A_FINGER_POS.
		textArea.onTapedEvent = (Control c, int a, int b) => {
			StepAdd();
		};
	}
	
	private void FunctionStep4()
	{
	}
	
	private void FunctionStep5()
	{
	}

	public void Step2Init() {
	}

	public void Step3Init() {
		// Shows tutorial text entry 79 with face 1 on the princess panel.
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(79);
		princessOn();
		princessFaceChange(1);
	}

	/// <summary>
	/// Hides the princess and shows the mask, matching the finger placed for this phase.
	/// </summary>
	public void Step4Init() {
		princessOff();
		maskEntry(18);
	}
	
	public void Step5Init() {
	}
	
	/// <summary>
	/// Keeps the existing finger when the target position matches within Unity's Vector3 tolerance;
	/// otherwise it destroys and recreates the finger. Going from step4 to step5 changes the
	/// position, so the finger is rebuilt at NONE_FINGER_POS.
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
		case TutorialPhase.step4:
			return UNIT_PUT_A_FINGER_POS;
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
	/// For 0 to 4, exactly one face is left active; any other number changes nothing.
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
	/// Only 18 selects a sub-mask; any other value just activates the mask root.
	/// </summary>
	private void maskEntry( int num ){
		mask.SetActive(true);
		
		switch(num) {
		case 18:
			mask1_18.SetActive(true);
			break;
		default:
			break;
		}
	}
	
	private void maskDelete(){
		mask.SetActive(false);
	}
	
}
