/*
 * Runs the home-screen tutorial as a 30-phase state machine driven by doUpdate, which the home
 * screen calls every frame. Start hides the princess panel and Background, spawns the message
 * pointer, and, when the static home reference is set, registers itself and starts at init. If
 * ui_root.instance.checkTutorial_quest is already true, it starts at step8 instead. Phases 3–18
 * step through three picture/text animations, each advanced by tapping its Control; phases 20–23
 * and 26–27 advance by tapping the text area. Phases 19, 24–25 and 28–29 install no handler here.
 * Each StepAdd or StepBack rebuilds the arrow and finger markers and reports the phase to
 * home.Tutorial3_1_FunctionChangeStep. The public StepNInit methods swap pictures, texts, masks
 * and princess messages, but this class never calls them itself.
 */
using UnityEngine;

public class newtutorial_3_1 : MonoBehaviour
{
	[SerializeField]
	private GameObject arrowPrefab;
	[SerializeField]
	private GameObject fingerPrefab;
	[SerializeField]
	private GameObject princessText;
	[SerializeField]
	private Control textArea;
	[SerializeField]
	private GameObject tutorialText;
	[SerializeField]
	private GameObject sankakuPrefab;
	[SerializeField]
	private GameObject mask;
	/// <summary>
	/// Members are numbered from 0 in tutorial order, because NextStep and BackStep move between
	/// phases by integer arithmetic.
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
		step7,
		step8,
		step9,
		step10,
		step11,
		step12,
		step13,
		step14,
		step15,
		step16,
		step17,
		step18,
		step19,
		step20,
		step21,
		step22,
		step23,
		step24,
		step25,
		step26,
		step27,
		step28,
		step29,
		step30,
	};
    public enum PICTURE_NUM
    {
        PICTURE_1,
        PICTURE_2,
        PICTURE_3,
    }
	
	private CommonDialog arrow_dialog = null;
	private CommonDialog finger_dialog = null;

	/// <summary>
	/// Shared across instances; Start registers with it only if another part of the program has set
	/// it first.
	/// </summary>
	static home _home = null;
	public static home home {
		get { return _home; } set { _home = value; }
	}

	private GameObject background;
	private GameObject face_0;
	private GameObject face_1;
	private GameObject face_2;
	private GameObject face_3;
	private GameObject face_4;
	private GameObject mask3_4;
	private GameObject mask3_7;
	[SerializeField]
	public GameObject[] tutorial_Mask;
	[SerializeField]
	public GameObject tutorial_quest_pic;
    [SerializeField]
    private GameObject[] Animation_text;
    [SerializeField]
    private GameObject[] Animation_picture;
    [SerializeField]
    private Control animation_1;
    [SerializeField]
    private Control animation_2;
    [SerializeField]
    private Control animation_3;
    [SerializeField] 
    public GameObject mask_Object;
	[SerializeField] 
	private GameObject fadeOutSprite;
	

	private GameObject sankakuObj;
	
	/// <summary>
	/// Finger targets are local positions, because FingerDialog parents the finger to this
	/// transform. FingerPos maps step21, step23, step24 and step28 to these points.
	/// </summary>
	static Vector3 NONE_ARROW_POS = new Vector3(-999, -999, -999);
	static Vector3 NONE_FINGER_POS = new Vector3(-999, -999, -999);
	static Vector3 BUTTON_FINGER_POS = new Vector3(10, 12, -41);
	static Vector3 BATTLE_BUTTON_POS = new Vector3(-20, -18, -41);
	static Vector3 UNIT_WINDOW_FINGER_POS = new Vector3(0, -16, -41);
	static Vector3 BATTLE_QUEST_BUTTON = new Vector3(2.5f, -3.5f, -41f);
	static Vector3 HOME_BUTTON = new Vector3(-30, -17, -41);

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
		allOff();

		sankakuObj = Instantiate(sankakuPrefab) as GameObject;
		MessageSankaku ms = sankakuObj.GetComponent<MessageSankaku>();
		GameObject target = princessText.transform.FindChild("text_base").gameObject;
		ms.WindowPosSet(target);
		// Both branches register the same way; they differ only in the starting phase. Step8Init
		// is not run when starting directly at step8.
		if(home != null) {
			if(ui_root.instance.checkTutorial_quest == false){
				home.tutorial_scene_3_1 = this;
				Phase = TutorialPhase.init;
			}
			else{
				home.tutorial_scene_3_1 = this;
				Phase = TutorialPhase.step8;
			}
		}
	}

	public void SelfDestroy(){
		Destroy(sankakuObj);
		Destroy(this.gameObject);
	}

	/// <summary>
	/// The phase changes first so the markers are placed for the new phase before home is told
	/// about it.
	/// </summary>
	public void StepAdd(){

		Phase = NextStep(Phase);
		ArrowDialog(Phase);
		FingerDialog(Phase);
		if(home != null) {
			home.Tutorial3_1_FunctionChangeStep(Phase);
		}

	}

	/// <summary>
	/// There is no range check: from step30 this yields 31, which matches no member and no doUpdate
	/// case.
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
		if(home != null) {
			home.Tutorial3_1_FunctionChangeStep(Phase);
		}
	}
	
	private TutorialPhase BackStep(TutorialPhase phase){
		int ph = (int)phase;
		ph--;
		return (TutorialPhase)ph;
	}

	/// <summary>
	/// Called every frame, so each group's handler is reassigned with "=" continuously. This
	/// replaces the handler rather than adding another, so each tap advances exactly one phase.
	/// </summary>
	public void doUpdate() {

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
        case TutorialPhase.step4:
        case TutorialPhase.step5:
                animation1StepNext();
			break;
		case TutorialPhase.step6:
		case TutorialPhase.step7:
		case TutorialPhase.step8:
		case TutorialPhase.step9:
		case TutorialPhase.step10:
		case TutorialPhase.step11:
		case TutorialPhase.step12:
                animation2StepNext();
            break;
		case TutorialPhase.step13:
		case TutorialPhase.step14:
		case TutorialPhase.step15:
		case TutorialPhase.step16:
		case TutorialPhase.step17:
		case TutorialPhase.step18:
                animation3StepNext();
			break;
		// No handler is installed in step19, so this phase only ends when some other part of the
		// program calls StepAdd. Step19Init shows the fade-out sprite during this phase.
		case TutorialPhase.step19:
                FunctionStep19();
			break;
		case TutorialPhase.step20:
		case TutorialPhase.step21:
		case TutorialPhase.step22:
		case TutorialPhase.step23:
			MessageNextStep();
			break;
		case TutorialPhase.step24:
		case TutorialPhase.step25:
			// Phases 24–25 and 28–29 wait here without any handler of their own.
			stepFree();
			break;
		case TutorialPhase.step26:
		case TutorialPhase.step27:
			MessageNextStep();
			break;
		case TutorialPhase.step28:
		case TutorialPhase.step29:
			stepFree();
			break;
		}
    }
    /// <summary>
    /// Hides every currently active picture, then sets only pic_num to state; passing false
    /// therefore leaves all pictures hidden.
    /// </summary>
    public void tapPictureSetActive(int pic_num,bool state)
    {
        for (int i = 0; i < Animation_picture.Length; i++) {
            if (Animation_picture[i].activeSelf) {
                Animation_picture[i].SetActive(false);
            }
        }
        Animation_picture[pic_num].SetActive(state);
    }
    /// <summary>
    /// Always activates Animation_text[i] regardless of state. Texts accumulate until
    /// messageTextClear: for example, steps 3–5 show texts 0, 1 and 2 together, and step 6 clears
    /// them before showing text 3.
    /// </summary>
    public void messageTextState(int i,bool state)
    {
        Animation_text[i].SetActive(true);
    }
    /// <summary>
    /// Hides every active animation text, leaving the pictures unchanged.
    /// </summary>
    public void messageTextClear()
    {
        for (int i = 0; i < Animation_text.Length; i++) {
            if (Animation_text[i].activeSelf) {
                Animation_text[i].SetActive(false);
            }
        }
    }
    /************************************Function*************************************/
    public void MessageNextStep()
	{
		// Advances the tutorial when the princess text area is tapped.
		textArea.onTapedEvent = ( ( c,sX,sY ) =>{
			StepAdd();
		});
	}

	public void stepFree()
	{

	}
	private void FunctionStep1(){
		// タッチ抜け前のイベント防止に1ステップ入れている
	}

	private void FunctionStep2(){

	}

	private void FunctionStep19(){

	}

    /// <summary>
    /// Each animation Control advances its own group of phases: animation_1 for 3–5, animation_2
    /// for 6–12, and animation_3 for 13–18.
    /// </summary>
    public void animation1StepNext()
    {
          animation_1.onTapedEvent = ( ( c,sX,sY ) =>{
                StepAdd();
                });
    }
	public void animation2StepNext()
	{
		animation_2.onTapedEvent = ( ( c,sX,sY ) =>{
			StepAdd();
		});
	}
	
	public void animation3StepNext()
	{
		animation_3.onTapedEvent = ( ( c,sX,sY ) =>{
			StepAdd();
		});
	}


	/// <summary>
	/// Makes sure the mask root is active, then leaves exactly one highlight mask on. Step21 uses
	/// index 0, step23 uses 1 and step28 uses 2, matching the finger targets for those phases.
	/// </summary>
	public void setSpriteMaskObjectEntry(int maskNum)
	{
		if(!mask.activeSelf){
			mask.SetActive(true);
		}
		tutorial_Mask[maskNum].SetActive(true);
		for(int i=0;i<tutorial_Mask.Length;i++){
			if(i ==maskNum)continue;
			tutorial_Mask[i].SetActive(false);
		}
	}

	/// <summary>
	/// Turns off every highlight mask but leaves the mask root active; only maskDelete hides the
	/// root.
	/// </summary>
	public void setSpriteMaskObjectEnable()
	{
		for(int i=0;i<tutorial_Mask.Length;i++){
			if(tutorial_Mask[i].activeSelf){
				tutorial_Mask[i].SetActive(false);
			}
		}
	}

/********************************* Step Initialize********************************/
	public void Step2Init(){

	}

	/// <summary>
	/// Clears the tutorial flag on ui_root. After these two lines the saved PlayerPrefs key is
	/// removed, so later reads get their default value. This method then shows the first picture
	/// and its first text.
	/// </summary>
	public void Step3Init(){
		ui_root.instance.checkIsTutorial = false;
		PlayerPrefs.SetInt("checkIsTutorial",0);
		PlayerPrefs.DeleteKey("checkIsTutorial");
        tapPictureSetActive(0,true);
        messageTextState(0,true);
		
	}

	public void Step4Init(){

        messageTextState(1, true);
	}

	public void Step5Init(){

        messageTextState(2, true);

	}
	
	/// <summary>
	/// Switches from the first animation picture to the second and starts a fresh text page.
	/// Step13Init makes the same switch from the second picture to the third.
	/// </summary>
	public void Step6Init(){
        Animation_picture[0].SetActive(false);
        Animation_picture[1].SetActive(true);
        messageTextClear();
        messageTextState(3, true);
	}

	public void Step7Init(){
		messageTextState(4, true);

	}
	
	public void Step8Init(){
		messageTextState(5, true);

	}
	
	public void Step9Init(){
        messageTextClear();
		messageTextState(6, true);

	}

	public void Step10Init(){
		messageTextState(7, true);
	}
	
	public void Step11Init(){
        messageTextClear();
		messageTextState(8, true);

	}

	public void Step12Init(){
		messageTextState(9, true);

	}
	
	public void Step13Init(){
        Animation_picture[1].SetActive(false);
        Animation_picture[2].SetActive(true);
        messageTextClear();
		messageTextState(10, true);

	}

	public void Step14Init(){
		messageTextState(11, true);

	}
	
	public void Step15Init(){
		messageTextClear();
		messageTextState(12, true);

	}
	
	public void Step16Init(){
		messageTextState(13, true);

	}
	
	public void Step17Init(){
		messageTextClear();
		messageTextState(14, true);

	}
	
	public void Step18Init(){

		messageTextState(15, true);

    }

	public void Step19Init(){
		fadeOutSprite.SetActive(true);
	}
	
	/// <summary>
	/// Ends the animation section: it hides the fade and last picture, restores the home header,
	/// shortcut and telop bars and the common buttons, then shows the princess with tutorial text
	/// 48.
	/// </summary>
	public void Step20Init(){
		fadeOutSprite.SetActive(false);
		Animation_picture[2].SetActive(false);
		ui_root.instance.headerBar.show();
		ui_root.instance.shortcutBar.show();
		ui_root.instance.telopBar.show();
		ui_root.instance.commonButtons.showState();
		tutorialText.GetComponent<TextMesh>().text = global::pot.MstData.LibraryTextData.GetTutorialText(48);
        princessOn();
		princessFaceChange(0);
	}

	/// <summary>
	/// The princess panel is hidden while the highlight mask and the finger (at BATTLE_BUTTON_POS
	/// for step21) point at a button.
	/// </summary>
	public void Step21Init(){
		princessOff();
		setSpriteMaskObjectEntry(0);
	}

	public void Step22Init(){

		princessOn();
		setSpriteMaskObjectEnable();
		tutorialText.GetComponent<TextMesh>().text = global::pot.MstData.LibraryTextData.GetTutorialText(49);
	}

	public void Step23Init(){
		setSpriteMaskObjectEntry(1);
		princessOff();
	}
	
	public void Step24Init(){
		setSpriteMaskObjectEnable();
	}
	
	public void Step25Init(){

	}

	/// <summary>
	/// Shows tutorial text 50 and hides the whole mask root rather than just the individual masks.
	/// </summary>
	public void Step26Init(){
		princessOn();
		tutorialText.GetComponent<TextMesh>().text = global::pot.MstData.LibraryTextData.GetTutorialText(50);
		maskDelete();
	}

	public void Step27Init(){
		tutorialText.GetComponent<TextMesh>().text = global::pot.MstData.LibraryTextData.GetTutorialText(51);
	}

	public void Step28Init(){
		princessOff();
		setSpriteMaskObjectEntry(2);
	}
	
	public void Step29Init(){
		setSpriteMaskObjectEnable();
	}
	
	public void Step30Init(){

	}

	public void Step31Init(){

	}

	public void Step32Init(){

	}

/************************************ Direction ************************************/
	public void ArrowDialog(TutorialPhase step){
		
		// An arrow already at the target position is only re-rotated. Because ArrowPos returns
		// NONE_ARROW_POS for every phase, the first arrow created is kept from then on.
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
		
		// Whenever the target position changes, the finger is recreated. For example, going from
		// step21 to step22 destroys the button finger and creates a new one at the off-screen
		// sentinel. Unlike the ArrowDialog logic, no movement animation is set up here.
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

		}
	}
	
	/// <summary>
	/// Phases not listed here get the off-screen sentinel, which effectively hides the finger.
	/// </summary>
	public Vector3 FingerPos(TutorialPhase step){
		switch(step){
		case TutorialPhase.step21:
			return BATTLE_BUTTON_POS;
		case TutorialPhase.step23:
			return BATTLE_QUEST_BUTTON;
		case TutorialPhase.step24:
			return HOME_BUTTON;
		case TutorialPhase.step28:
			return UNIT_WINDOW_FINGER_POS;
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

	private void maskEntry(int num) {
		mask.SetActive(true);
		switch(num) {
		case 4:
			mask3_4.SetActive(true);
			mask3_7.SetActive(false);
			break;
		case 7:
			mask3_4.SetActive(false);
			mask3_7.SetActive(true);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Hides the mask root, which hides all highlight masks at once; a later
	/// setSpriteMaskObjectEntry call shows it again.
	/// </summary>
	private void maskDelete() {
		mask.SetActive(false);
	}
}
