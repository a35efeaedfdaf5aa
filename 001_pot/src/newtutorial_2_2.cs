/*
 * Runs a short tutorial overlay for the game-clear result screen as a phase machine over
 * TutorialPhase. Start caches the princess face sprites, hides the princess panel and the scene's
 * Background, spawns the message-pointer object, and, if the static ui_gameClear_result has been
 * set, registers itself there and resets to init. The owner calls doUpdate every frame; it
 * animates the finger marker and, per phase, installs tap handlers that call StepAdd. StepAdd and
 * StepBack move the phase by one, rebuild the arrow and finger markers, then report the new phase
 * to ui_gameClear_result. The public StepNInit routines are setup hooks that this class never
 * calls itself.
 */
using UnityEngine;

public class newtutorial_2_2 : MonoBehaviour
{
	[SerializeField]
	private GameObject arrowPrefab;
	[SerializeField]
	private GameObject fingerPrefab;
	[SerializeField]
	private Control[] tap_pictureObject;
	[SerializeField]
	private GameObject princessText;
	[SerializeField]
	private Control textArea;
	[SerializeField]
	private GameObject tutorialText;
	[SerializeField]
	private GameObject sankakuPrefab;
	/// <summary>
	/// Members are numbered from 0 in tutorial order, because NextStep and BackStep move between
	/// phases by adding or subtracting one from the integer value.
	/// </summary>
	public enum TutorialPhase
	{
		init = 0,
		step1,
		step2,
		step3,
		step4,
		step5,
		step6,
	};

	private CommonDialog arrow_dialog = null;
	private CommonDialog finger_dialog = null;

	/// <summary>
	/// Shared by every instance; Start only registers with the result screen when another part of
	/// the program has set this before Start runs.
	/// </summary>
	static ui_gameClear_result _main = null;
	public static ui_gameClear_result ui_gameClear_result {
		get { return _main; } set { _main = value; }
	}

	private GameObject background;
	private GameObject face_0;
	private GameObject face_1;
	private GameObject face_2;
	private GameObject face_3;
	private GameObject face_4;
	private GameObject sankakuObj;
	
	/// <summary>
	/// Off-screen sentinel meaning "no marker for this phase"; FingerDialog compares its x
	/// component to decide whether the finger should animate.
	/// </summary>
	static Vector3 NONE_ARROW_POS = new Vector3(-999, -999, -999);
	static Vector3 NONE_FINGER_POS = new Vector3(-999, -999, -999);

	/// <summary>
	/// Finger loop state: the flag enables the animation in doUpdate, the time runs from 0 to 2
	/// seconds, and the offset is the full travel from the start position.
	/// </summary>
	private bool finger_move_flag = false;
	private float finger_move_time = 0.0f;
	private Vector3 finger_move_add = new Vector3();

	[SerializeField]
	private TutorialPhase phase;
	public TutorialPhase Phase{
		get {return phase;}
		set {phase = value;}
	}

	void Start() {
		background = GameObject.Find("Background");
		background.SetActive(false);
		GameObject p = princessText.transform.FindChild("new_tutorial_princess").gameObject;
		face_0 = p.transform.FindChild("face_0").gameObject;
		face_1 = p.transform.FindChild("face_1").gameObject;
		face_2 = p.transform.FindChild("face_2").gameObject;
		face_3 = p.transform.FindChild("face_3").gameObject;
		face_4 = p.transform.FindChild("face_4").gameObject;
		princessOff();

		sankakuObj = Instantiate(sankakuPrefab) as GameObject;
		MessageSankaku ms = sankakuObj.GetComponent<MessageSankaku>();
		GameObject target = princessText.transform.FindChild("text_base").gameObject;
		ms.WindowPosSet(target);

		if(ui_gameClear_result != null) {
			ui_gameClear_result.tutorial_scene_2 = this;
			Phase = TutorialPhase.init;
		}
	}

	public void SelfDestroy(){
		Destroy(sankakuObj);
		Destroy(this.gameObject);
	}

	/// <summary>
	/// The phase is changed first so ArrowDialog and FingerDialog place their markers for the new
	/// phase before the result screen is notified.
	/// </summary>
	public void StepAdd(){

		Phase = NextStep(Phase);
		ArrowDialog(Phase);
		FingerDialog(Phase);
		if(ui_gameClear_result != null) {
			ui_gameClear_result.Tutorial2_FunctionChangeStep(Phase);
		}
	}

	/// <summary>
	/// There is no range check: from step6 this returns the value 7, which matches no member, so
	/// doUpdate's switch then runs no case.
	/// </summary>
	private TutorialPhase NextStep(TutorialPhase phase){
		int ph = (int)phase;
		ph++;
		return (TutorialPhase)ph;
	}

	public void StepBack(){
		Phase = BackStep(Phase);
		ArrowDialog(Phase);
		FingerDialog(Phase);
		if(ui_gameClear_result != null) {
			ui_gameClear_result.Tutorial2_FunctionChangeStep(Phase);
		}
	}
	
	private TutorialPhase BackStep(TutorialPhase phase){
		int ph = (int)phase;
		ph--;
		return (TutorialPhase)ph;
	}

	/// <summary>
	/// The finger cycle lasts 2 seconds: it holds at FingerPos for 0.5 s, slides across
	/// finger_move_add over the next second, then holds at the end. For example, at 1.0 s the
	/// position is FingerPos plus half the offset.
	/// </summary>
	public void doUpdate() {
		if(finger_move_flag){
			finger_move_time += Time.deltaTime;
			if(finger_move_time >= 2.0f){
				finger_move_time = 2.0f;
			}
			Vector3 finger_move_pos;
			if(finger_move_time < 0.5f){
				finger_move_pos = FingerPos(Phase);
			}else if(finger_move_time < 1.5f){
				finger_move_pos = FingerPos(Phase) + finger_move_add * (finger_move_time - 0.5f);
			}else{
				finger_move_pos = FingerPos(Phase) + finger_move_add;
			}
			finger_dialog.transform.localPosition = finger_move_pos;

			// An exact float comparison works here because the clamp above stores exactly 2.0f, so
			// the loop restarts from the base position.
			if(finger_move_time == 2.0f){
				finger_move_time = 0.0f;
			}
		}

		// This runs every frame, so the step functions below reinstall their handlers on each
		// call. The init case moves to step1 on the first update without calling StepAdd, so no
		// markers are rebuilt and no notification is sent.
		switch (phase) {
		case TutorialPhase.init:
			Phase = TutorialPhase.step1;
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

/************************************Function*************************************/
	private void FunctionStep1(){
		// タッチ抜け前のイベント防止に1ステップ入れている
	}

	private void FunctionStep2(){

	}

	private void FunctionStep3(){
		// The handler is assigned with "=", which replaces any earlier handler, so re-assigning it
		// every frame still advances only one phase per tap.
		textArea.onTapedEvent = ( ( c,sX,sY ) =>{
			StepAdd();
		} );
	}
	
	private void FunctionStep4(){
		textArea.onTapedEvent = ( ( c,sX,sY ) =>{
			StepAdd();
		} );
	}
	
	private void FunctionStep5(){
		// The picture at index 0 is made visible by Step5Init; tapping it moves the tutorial to
		// step6.
		tap_pictureObject[0].onTapedEvent = ( ( c,sX,sY ) =>{
			StepAdd();
		});
	}
	
	private void FunctionStep6(){

	}

/********************************* Step Initialize********************************/
	public void Step2Init(){
		
	}

	/// <summary>
	/// Sets the tutorial message from the tutorial text table (entry 46) and shows face 0;
	/// Step4Init follows the same pattern with entry 47 and face 4.
	/// </summary>
	public void Step3Init(){
		tutorialText.GetComponent<TextMesh>().text = global::pot.MstData.LibraryTextData.GetTutorialText(46);
		princessFaceChange(0);
	}

	public void Step4Init(){
		tutorialText.GetComponent<TextMesh>().text = global::pot.MstData.LibraryTextData.GetTutorialText(47);
		princessFaceChange(4);
	}

	public void Step5Init(){
		tap_pictureObject[0].gameObject.SetActive(true);
		princessOff();
	}
	
	public void Step6Init(){

	}

/************************************ Direction ************************************/
	public void ArrowDialog(TutorialPhase step){
		
		// If an arrow already sits at the target position, only its rotation is updated. Because
		// ArrowPos returns NONE_ARROW_POS for every phase, once the first arrow exists it is kept
		// and re-rotated rather than recreated.
		if (arrow_dialog != null) {
			if(ArrowPos(step) == arrow_dialog.transform.localPosition){
				arrow_dialog.transform.localRotation = ArrowRota(step);
				return;
			}
			arrow_dialog.destroy();
			arrow_dialog = null;
		}
		
		if( arrow_dialog == null ){
			arrow_dialog = CommonDialog.show(arrowPrefab);
			arrow_dialog.transform.parent = this.transform;
			arrow_dialog.transform.localPosition = ArrowPos(step);
			arrow_dialog.transform.localRotation = ArrowRota(step);
		}
		
	}

	public Vector3 ArrowPos(TutorialPhase step){
		switch(step){
		default:
			return NONE_ARROW_POS;
		}
	}

	public Quaternion ArrowRota(TutorialPhase step){
		switch(step){
		default:
			return Quaternion.identity;
		}
	}

/*********************************** Finger ***********************************/
	public void FingerDialog(TutorialPhase step){
		
		// An existing finger is reused only when it is already at the target position; otherwise
		// it is destroyed and recreated so the animation restarts from a new base.
		if (finger_dialog != null) {
			if(FingerPos(step) == finger_dialog.transform.localPosition){
				return;
			}
			finger_dialog.destroy();
			finger_dialog = null;
		}
		
		if( finger_dialog == null ){
			finger_dialog = CommonDialog.show(fingerPrefab);
			finger_dialog.transform.parent = this.transform;
			finger_dialog.transform.localPosition = FingerPos(step);
			// Only the x component is compared against the sentinel. FingerPos returns
			// NONE_FINGER_POS for every phase, so this takes the else branch and the finger stays
			// still.
			if(finger_dialog.transform.localPosition.x != NONE_FINGER_POS.x){
				finger_move_flag = true;
				finger_move_time = 0.0f;
				// The offset points from the finger to the arrow, flattened in z and lowered 5
				// units. For example, a finger at (0,0) and an arrow at (10,20) give an offset of
				// (10,15,0).
				finger_move_add = arrow_dialog.transform.localPosition - finger_dialog.transform.localPosition;
				finger_move_add.z = 0.0f;
				finger_move_add.y -= 5.0f;
			}else{
				finger_move_flag = false;
			}
		}
	}
	
	public Vector3 FingerPos(TutorialPhase step){
		switch(step){
		default:
			return NONE_FINGER_POS;
		}
	}

/********************************* Other *********************************/
	private void allOff() {
		princessText.SetActive(false);
		background.SetActive(false);
	}
	
	private void princessOn() {
		princessText.SetActive(true);
	}
	
	private void princessOff() {
		princessText.SetActive(false);
	}

	/// <summary>
	/// Shows exactly one of the five faces for values 0 through 4; any other value leaves the
	/// current faces unchanged.
	/// </summary>
	private void princessFaceChange(int num) {
		switch(num) {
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
	

}
