/*
 * Runs a ten-step tutorial overlay on the home screen. A phase value advances by taps or by
 * outside calls, and each phase decides the princess message, face, mask and pointing finger.
 * Start caches child objects, hides the overlay, and registers this instance with the static home
 * object. doUpdate is called from outside and re-arms the text area's tap handler for phases that
 * advance on tap. StepAdd and StepBack move the phase, reposition the arrow and finger dialogs,
 * and report the new phase to home through Tutorial4_FunctionChangeStep.
 */
using UnityEngine;
using local = welrovio;
using Cryptography;


public class newtutorial_4_1 : MonoBehaviour
{
	[SerializeField] GameObject arrowPrefab;
	[SerializeField] GameObject fingerPrefab;
	[SerializeField] GameObject princessText;
	/// <summary>
	/// Tap target whose onTapedEvent is reassigned by the FunctionStep methods; every tap-driven
	/// phase shares it, so only the handler assigned last runs.
	/// </summary>
	[SerializeField] Control textArea;
	[SerializeField] GameObject tutorialText;
	[SerializeField] GameObject sankakuPrefab;
	[SerializeField] GameObject mask;

	/// <summary>
	/// NextStep and BackStep move by adding or subtracting one on the cast integer, so the
	/// declaration order here is the walking order.
	/// </summary>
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
	}

	/// <summary>
	/// Created lazily by ArrowDialog and FingerDialog, parented to this object, and replaced
	/// whenever the target position changes.
	/// </summary>
	private CommonDialog arrow_dialog;
	private CommonDialog finger_dialog;
	
	//背景
	GameObject background;

	//プリンセスの顔
	GameObject face_0, face_1, face_2, face_3, face_4;
	
	//selectBG
	GameObject mask1_12;

	//QuestBG
	GameObject mask1_15;

	//感嘆符オブジェ
	GameObject sankakuObj;

	/// <summary>
	/// Serialized, so it can be set in the Inspector; Start resets it to init only when home is
	/// already assigned.
	/// </summary>
	[SerializeField] TutorialPhase phase;
	/// <summary>
	/// Static, so one home reference is shared by every instance; StepAdd and StepBack skip the
	/// callback while it is null.
	/// </summary>
	private static home _home = null;
	public static home home {
		set {
			_home = value;
		}
		get {
			return _home;
		}
	}

	/// <summary>
	/// Position returned for phases with no arrow or finger target; the dialogs are still created,
	/// but placed here.
	/// </summary>
	private static readonly Vector3 NONE_ARROW_POS		= new Vector3 (-999, -999, -999);
	private static readonly Vector3 NONE_FINGER_POS		= new Vector3 (-999, -999, -999);
	/// <summary>
	/// Finger targets in this object's local space, used for step7 and step10 respectively.
	/// </summary>
	private static readonly Vector3 UNIT_PUT_A_FINGER_POS	= new Vector3 (-20, -18, -41);
	private static readonly Vector3 QUEST_FINGER_POS	= new Vector3 (2, -4, -41);

	public TutorialPhase Phase {
		get {
			return phase;
		}
		set {
			phase = value;
		}
	}

	void Start()
	{
		//ここを通ったら初期状態が決まるようにすべて初期化
		background = GameObject.Find("Background");
		background.SetActive(false);

		// Each FindChild below must find its child, because .gameObject is read straight off the
		// result.
		GameObject newPrincess = princessText.transform.FindChild("new_tutorial_princess").gameObject;

		face_0			= newPrincess.transform.FindChild("face_0").gameObject;
		face_1			= newPrincess.transform.FindChild("face_1").gameObject;
		face_2			= newPrincess.transform.FindChild("face_2").gameObject;
		face_3			= newPrincess.transform.FindChild("face_3").gameObject;
		face_4			= newPrincess.transform.FindChild("face_4").gameObject;

		mask1_12		= mask.transform.FindChild("mask1_12").gameObject;

		mask1_15		= mask.transform.FindChild("mask1_15").gameObject;

		// Hides the princess panel before any phase runs; Step2Init and Step9Init are the calls
		// that show it again.
		allOff();


		//感嘆符オブジェ生成
		sankakuObj = Instantiate(sankakuPrefab) as GameObject;
		//あのテキストを取ってくる
		MessageSankaku sb = sankakuObj.GetComponent<MessageSankaku>();
		//表示位置を設定
		GameObject messageWindow = princessText.transform.FindChild("text_base").gameObject;
		sb.WindowPosSet(messageWindow);

		// Registering lets home call back into this instance; without home the phase is not reset
		// and the serialized value stands.
		if( null != home ){
			home.tutorial_scene_4_1 = this;
			Phase = TutorialPhase.init;
		}
	}

	public void SelfDestroy(){
		//感嘆符オブジェも消す
		Destroy(sankakuObj);
		
		Destroy (gameObject);
	}



	/// <summary>
	/// Advances one phase, moves both pointers for the new phase, then passes that phase to home,
	/// in that order.
	/// </summary>
	public void StepAdd() {
		Phase = NextStep(Phase);
		ArrowDialog(Phase);
		FingerDialog(Phase);
		if ( null != home ) {
			home.Tutorial4_FunctionChangeStep(Phase);
		}
	}

	/// <summary>
	/// Example: from step3 with TutorialFirst equal to 1 the result is step4; any other value jumps
	/// to step6, skipping step4 and step5. From step10 the plain increment yields 11, which names
	/// no phase and matches no case in doUpdate.
	/// </summary>
	private TutorialPhase NextStep(TutorialPhase phase) {
		int result = (int)phase;

		switch (phase) {
			case TutorialPhase.step3:
				if(pot.UsrData.LocalSettings.TutorialFirst == 1) {
					result = (int)TutorialPhase.step4;
				} else {
					result = (int)TutorialPhase.step6;
				}
				break;
			default:
				result++;
				break;
		}
		
		return (TutorialPhase)result;
	}

	/// <summary>
	/// BackStep has no counterpart to NextStep's step3 branch, so from step6 it always returns
	/// step5.
	/// </summary>
	public void StepBack() {
		Phase = BackStep(Phase);
		ArrowDialog(Phase);
		FingerDialog(Phase);
		if ( null != home ) {
			home.Tutorial4_FunctionChangeStep(Phase);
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
	/// The init case switches to step1 without going through StepAdd, so no pointer is placed and
	/// home is not told of that change. In tap phases each call overwrites the handler with an
	/// identical lambda.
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
		case TutorialPhase.step7:
			FunctionStep7();
			break;
		case TutorialPhase.step8:
			FunctionStep8();
			break;
		case TutorialPhase.step9:
			FunctionStep9();
			break;
		case TutorialPhase.step10:
			FunctionStep10();
			break;
		}
	}

	/// <summary>
	/// Phases with an empty FunctionStep leave in place whatever tap handler an earlier phase
	/// assigned.
	/// </summary>
	private void FunctionStep1()
	{
	}
	
	private void FunctionStep2()
	{
		// The handler ignores its arguments; each tap advances exactly one phase through StepAdd.
		textArea.onTapedEvent = (Control c, int a, int b) => {
			StepAdd();
		};
	}
	
	private void FunctionStep3()
	{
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
		textArea.onTapedEvent = (Control c, int a, int b) => {
			StepAdd();
		};
	}

	private void FunctionStep6()
	{
		textArea.onTapedEvent = (Control c, int a, int b) => {
			StepAdd();
		};
	}
	
	private void FunctionStep7()
	{
	}
	
	private void FunctionStep8()
	{
	}

	private void FunctionStep9()
	{
		textArea.onTapedEvent = (Control c, int a, int b) => {
			StepAdd();
		};
	}

	private void FunctionStep10()
	{
	}


	/// <summary>
	/// Each StepNInit sets the message from the numbered tutorial text entry and picks a face; this
	/// one also shows the princess panel that Start hid.
	/// </summary>
	public void Step2Init() {
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(73);
		princessOn();
		princessFaceChange(2);
	}

	public void Step3Init() {
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(74);
		princessFaceChange(2);
	}

	public void Step4Init() {
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(75);
		princessFaceChange(1);
	}

	public void Step5Init() {
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(76);
		princessFaceChange(1);
	}

	public void Step6Init() {
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(77);
		princessFaceChange(1);
	}

	/// <summary>
	/// Hides the princess and shows mask1_12, while StepAdd places the finger at
	/// UNIT_PUT_A_FINGER_POS for this same phase.
	/// </summary>
	public void Step7Init() {
		princessOff();
		maskEntry(12);
	}

	/// <summary>
	/// Hides only the mask root; mask1_12 stays active inside it and reappears if maskEntry runs
	/// again with any value other than 15.
	/// </summary>
	public void Step8Init() {
		maskDelete();
	}

	public void Step9Init() {
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(78);
		princessOn();
		princessFaceChange(2);
	}

	/// <summary>
	/// Pairs mask1_15 with the finger that StepAdd places at QUEST_FINGER_POS for step10.
	/// </summary>
	public void Step10Init() {
		princessOff();
		maskEntry(15);
	}
	
	/// <summary>
	/// If the arrow already sits at the target position, only its rotation is refreshed; otherwise
	/// it is destroyed and rebuilt. ArrowPos returns the same position for every phase, so after
	/// the first call the arrow is kept and only rotated.
	/// </summary>
	public void ArrowDialog(TutorialPhase step)
	{
		if(null != arrow_dialog) {
			// Unity's Vector3 == compares with a small tolerance, so near-equal positions count as
			// the same.
			if(ArrowPos(step) == arrow_dialog.transform.localPosition) {
				arrow_dialog.transform.localRotation = ArrowRota(step);
				return;
			}

			arrow_dialog.destroy();
			arrow_dialog = null;
		}
		
		if(null == arrow_dialog) {
			arrow_dialog = CommonDialog.show(arrowPrefab);
			arrow_dialog.transform.parent = this.transform;
			arrow_dialog.transform.localPosition = ArrowPos(step);
			arrow_dialog.transform.localRotation = ArrowRota(step);
		}
	}

	/// <summary>
	/// Every phase falls to default, so the arrow always goes to NONE_ARROW_POS.
	/// </summary>
	public Vector3 ArrowPos(TutorialPhase step)
	{
		switch(step) {
		default:
			return NONE_ARROW_POS;
		}
	}

	public Quaternion ArrowRota(TutorialPhase step) {
		switch(step) {
		default:
			return Quaternion.identity;
		}
	}

	/// <summary>
	/// Same reuse rule as ArrowDialog, without rotation. Going from step6 to step7 changes the
	/// position, so the finger is destroyed and recreated at UNIT_PUT_A_FINGER_POS.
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
		case TutorialPhase.step7:
			return UNIT_PUT_A_FINGER_POS;
		case TutorialPhase.step10:
			return QUEST_FINGER_POS;
		default:
			return NONE_FINGER_POS;
		}
	}

	private void allOff(){
		//プリンセスを消す
		princessText.SetActive(false);

		//後ろの背景を消す
		background.SetActive(false);
	}

	private void princessOn(){
		//プリンセスを出す
		princessText.SetActive(true);
	}
	
	private void princessOff(){
		princessText.SetActive(false);
	}

	/// <summary>
	/// For 0 to 4, exactly one of the five faces is left active; any other number leaves the faces
	/// as they were.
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
	/// Activates the mask root, then selects one sub-mask for 12 or 15; any other number leaves
	/// both sub-masks unchanged.
	/// </summary>
	private void maskEntry( int num ){
		mask.SetActive(true);

		switch(num) {
		case 12:
			mask1_12.SetActive(true);
			mask1_15.SetActive(false);
			break;
		case 15:
			mask1_12.SetActive(false);
			mask1_15.SetActive(true);
			break;
		default:
			break;
		}
	}

	private void maskDelete(){
		mask.SetActive(false);
	}
	
}
