/*
 * Runs a step-by-step tutorial overlay for two host screens, the doll enhance result and the doll
 * rebirth result, each reached through a static property that must be set before Start. Start
 * caches the princess faces, hides the dialogue and the scene background, spawns the triangle
 * marker and registers with whichever host is set, choosing the first phase. A caller drives
 * doUpdate, which for some phases installs a tap handler on the text area; a tap calls StepAdd,
 * which advances the phase by one enum value, refreshes the arrow and finger dialogs and reports
 * the new phase to the host. The public StepNInit methods set the text and face for a phase and
 * are left for the caller to invoke.
 */
using UnityEngine;
public class newtutorial_3_6 : MonoBehaviour {
	//in Unity
	[SerializeField]
	GameObject arrowPrefab;	//矢印prefab
	[SerializeField]
	GameObject fingerPrefab;//指示	prefab
	[SerializeField]
	GameObject princessText;	//プリンセス
	[SerializeField]
	Control textArea;
	[SerializeField]
	GameObject sankakuPrefab;
	[SerializeField]
	GameObject tutorialText;
	/// <summary>
	/// Arrow and finger dialogs persist across steps; ArrowDialog and FingerDialog reuse them while
	/// the target position is unchanged and rebuild them otherwise.
	/// </summary>
	private CommonDialog arrow_dialog = null;	//矢印
	private CommonDialog finger_dialog = null;	//指	
	
	private GameObject background;
	/// <summary>
	/// The five faces are siblings under new_tutorial_princess; princessFaceChange keeps exactly
	/// one of them active.
	/// </summary>
	private GameObject face_0;	//デフォルト
	private GameObject face_1;	//笑い目口あけ
	private GameObject face_2;	//ぷんぷん
	private GameObject face_3;	//目閉じて笑顔
	private GameObject face_4;	//照れながら&汗
	
	private GameObject sankakuObj;
	
	[SerializeField]
	private TutorialPhase phase;	//表示tutorial会話文
	
	/// <summary>
	/// The numeric values drive stepping: init is 0, step1 to step7 are 1 to 7, _none is 8 and
	/// step100 to step107 are 9 to 16, so moving on from step7 lands on _none, which doUpdate
	/// handles like step100.
	/// </summary>
	public enum TutorialPhase
	{
		init,
		step1,
		step2,
		step3,
		step4,
		step5,
		step6,
		step7,
		_none,
		step100,	//人形限界突破tutorialに入った時点で最初のstep
		step101,
		step102,
		step103,
		step104,
		step105,
		step106,
		step107,
	}
	
	/// <summary>
	/// Static, so the host screen can hand itself over before this object's Start runs; Start only
	/// registers with a host whose property is already non-null.
	/// </summary>
	static DollEnhance_Result _result = null;
	public static DollEnhance_Result DollEnhance_Result
	{ 
		set { _result = value;} 
		get {return _result;}
	}
	static ui_rebirth_result _rebirth_result = null;
	public static ui_rebirth_result DollRebirth_Result
	{ 
		set { _rebirth_result = value;} 
		get {return _rebirth_result;}
	}


	/// <summary>
	/// ArrowPos returns this for every step, so once a dialog is placed here it keeps passing the
	/// position check and is reused.
	/// </summary>
	static Vector3 NONE_ARROW_POS = new Vector3(-999.0f,-999.0f,-999.0f);	//使われない座標
	static Vector3 NONE_FINGER_POS = new Vector3(-999.0f,-999.0f,-999.0f);	//使われない座標

	public TutorialPhase Phase
	{ 
		set { phase = value;} 
		get {return phase;}
	}

	/// <summary>
	/// Needs a scene object named "Background" and the child names below; GameObject.Find and
	/// FindChild return null when nothing matches, so the following SetActive or .gameObject access
	/// would throw.
	/// </summary>
	void Start () {
		background = GameObject.Find("Background");
		background.SetActive(false);
		
		UnityEngine.GameObject new_tutorial_princess = princessText.transform.FindChild ("new_tutorial_princess").gameObject;
		face_0 = new_tutorial_princess.transform.FindChild ("face_0").gameObject;
		face_1 = new_tutorial_princess.transform.FindChild ("face_1").gameObject;
		face_2 = new_tutorial_princess.transform.FindChild ("face_2").gameObject;
		face_3 = new_tutorial_princess.transform.FindChild ("face_3").gameObject;
		face_4 = new_tutorial_princess.transform.FindChild ("face_4").gameObject;
		
		// allOff touches background, so it has to come after the Find above.
		allOff();
		
		//三角マークをプロジェクトから割り込む
		sankakuObj = Instantiate (sankakuPrefab) as GameObject;
		MessageSankaku MessageSankakuCS = sankakuObj.GetComponent<MessageSankaku>();
		//プリント部分の表示座標自動設定
		UnityEngine.GameObject textBase = princessText.transform.FindChild ("text_base").gameObject;
		MessageSankakuCS.WindowPosSet (textBase);
	
		if (DollEnhance_Result != null) {
			DollEnhance_Result.tutorial_scene_3_6 = this;
			Phase = TutorialPhase.init;	
		}
		// Checked after the enhance host, so if both are set this branch wins and the phase starts
		// at step100; registration goes to the static member on the ui_rebirth_result type, not to
		// the instance.
		if (DollRebirth_Result != null) {
			ui_rebirth_result.tutorial_scene_3_6 = this;
			Phase = TutorialPhase.step100;
		}
	}
	

	public void SelfDestroy()
	{
		// The triangle marker was instantiated without a parent, so it sits at the scene root and
		// would outlive this object unless destroyed here.
		Destroy (sankakuObj);
		Destroy( this.gameObject );
	}
	
	//次のステップに行く
	public void StepAdd()
	{
		// Phase changes first so the dialogs and the host all see the new step.
		Phase = NextStep( Phase );
		
		ArrowDialog(Phase);
		FingerDialog(Phase);
		
		//Step管理をメインに戻す
		if( DollEnhance_Result != null )
		{
			DollEnhance_Result.Tutorial3_FunctionChangeStep(Phase);
		}
		if( DollRebirth_Result != null )
		{
			DollRebirth_Result.Tutorial3_FunctionChangeStep(Phase);
		}
	}

	//次のステップを取得	
	private TutorialPhase NextStep( TutorialPhase phase )
	{
		// Casting back never throws, even past the last member: step107 (16) plus one gives 17,
		// which no case in doUpdate matches, so nothing further runs.
		int sendStep = (int)phase;
		TutorialPhase sendnumber = phase;
		sendStep++;                              //１インクリメント 
		sendnumber = (TutorialPhase)sendStep;
		
		return sendnumber;
	}
	
	//チュートリアルステップを戻します
	public void StepBack()
	{
		// Unlike StepAdd, only the enhance host is told about the move back.
		Phase = BackStep( Phase );
		
		ArrowDialog(Phase);
		FingerDialog(Phase);
		
		//Step管理をメインに戻す
		if( DollEnhance_Result != null )
		{
			DollEnhance_Result.Tutorial3_FunctionChangeStep(Phase);
		}
	}

	//一つ前のステップを取得	
	private TutorialPhase BackStep( TutorialPhase phase )
	{
		// From init (0) the result is -1, which doUpdate has no case for.
		int sendStep = (int)phase;
		TutorialPhase sendnumber = phase;
		sendStep--;                              //１デクリメント 
		sendnumber = (TutorialPhase)sendStep;
		
		return sendnumber;
	}
	
	//定期更新internal
	public void doUpdate () {
		switch (phase) {
		
		case TutorialPhase.init:		//チュートリアル会話初期化
			// Jumps straight to step1 without StepAdd, so neither the host nor the dialogs are
			// updated for this move.
			Phase=TutorialPhase.step1;
			break;

		//------tutorial3.「人形を強化してみよう」開始------//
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
		
		//------tutorial5.「人形を再生してみよう」開始------//
		case TutorialPhase._none:		//ここに入るステップはありません
		case TutorialPhase.step100:		//人形限界突破tutorial画面に入った時
			FunctionStep100();
			break;
		case TutorialPhase.step101:		//丸まるの吹き出し表示
			FunctionStep101();
			break;
		case TutorialPhase.step102:		//再臨アイコンタップで再臨
			FunctionStep102();
			break;
		case TutorialPhase.step103:		//再臨完了画面でOKボタンタップ
			FunctionStep103();
			break;
		case TutorialPhase.step104:		//ガチャが引けるようになった事の説明
			FunctionStep104();
			break;
		case TutorialPhase.step105:		//100円ボタン指定
			FunctionStep105();
			break;
		case TutorialPhase.step106:		//戻るボタン指定
			FunctionStep106();
			break;
		}	
	}
	
	private void FunctionStep1() {
	}
	private void FunctionStep2() {
	}
	private void FunctionStep3() {
	}
	private void FunctionStep4() {
		// Plain assignment replaces any earlier handler, so calling this on every doUpdate still
		// leaves one handler and one tap advances one step.
		textArea.onTapedEvent = delegate(Control c, int a, int b) {
			StepAdd();	
		};
	}
	private void FunctionStep5() {
		textArea.onTapedEvent = delegate(Control c, int a, int b) {
			StepAdd();	
		};
	}
	private void FunctionStep6() {
		textArea.onTapedEvent = delegate(Control c, int a, int b) {
			StepAdd();	
		};
	}
	private void FunctionStep7() {
		
	}
	
	
	
	private void FunctionStep100() {
	}
	private void FunctionStep101() {
	}
	private void FunctionStep102() {
		textArea.onTapedEvent = delegate(Control c, int a, int b) {
			StepAdd();	
		};
	}
	private void FunctionStep103() {
		textArea.onTapedEvent = delegate(Control c, int a, int b) {
			StepAdd();	
		};
	}
	private void FunctionStep104() {
		textArea.onTapedEvent = delegate(Control c, int a, int b) {
			StepAdd();	
		};
	}
	private void FunctionStep105() {
	}
	private void FunctionStep106() {
	}
	private void FunctionStep107() {
		
	}
	
	public void Step2Init() {
	}
	public void Step3Init() {
	}
	public void Step4Init() {
		// The number picks a line from the tutorial text master data; the text is set before the
		// princess is shown.
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(70);
		princessOn();
		princessFaceChange(1);
	}
	public void Step5Init() {
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(71);
		princessFaceChange(1);
	}
	public void Step6Init() {
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(72);
		princessFaceChange(0);
	}
	/// <summary>
	/// Hides the princess and the background, closing the enhance tutorial's dialogue.
	/// </summary>
	public void Step7Init() {
		//終了
		allOff();
	}




	
	public void Step100Init() {
	}
	public void Step101Init() {
	}
	public void Step102Init() {
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(309);
		princessOn();
		princessFaceChange(1);
	}
	public void Step103Init() {
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(310);
		princessOn();
		princessFaceChange(1);
	}
	public void Step104Init() {
		// Shows the same tutorial text as Step6Init.
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(72);										  								  
		princessFaceChange(0);
	}	
	public void Step105Init() {
		// Clears the dialogue; the doUpdate handlers for step105 and step106 install no tap
		// handler.
		allOff();
	}	
	public void Step106Init() {
	}	
	public void Step107Init() {
		//終了
	}
	
//--------------------------------------------------------------
//矢印ダイアログの設定
//--------------------------------------------------------------
	public void ArrowDialog(TutorialPhase step){
		if(arrow_dialog != null){
			// Unity's Vector3 equality allows a tiny tolerance; on a match the dialog is kept and
			// only its rotation is refreshed.
			if(ArrowPos(step) == arrow_dialog.transform.localPosition){
				arrow_dialog.transform.localRotation = ArrowRota(step);
				return;
			}
			arrow_dialog.destroy();
			arrow_dialog = null;
		}
		if(arrow_dialog == null){
			arrow_dialog = CommonDialog.show(arrowPrefab);
			// Parent is set before localPosition so the position is taken relative to this object.
			arrow_dialog.transform.parent = this.transform;
			arrow_dialog.transform.localPosition = ArrowPos(step);
			arrow_dialog.transform.localRotation = ArrowRota(step);
		}
		return;
	}
	//矢印のポジションを返します
	public Vector3 ArrowPos(TutorialPhase step){
		return 		NONE_ARROW_POS;
	}
	//矢印の回転を返します
	public Quaternion ArrowRota(TutorialPhase step){
		return 		Quaternion.identity;
	}
	
//--------------------------------------------------------------
//指示ダイアログの設定
//--------------------------------------------------------------
	public void FingerDialog(TutorialPhase step){
		// Same reuse rule as ArrowDialog, but the finger dialog has no rotation to refresh.
		if(finger_dialog != null){
			if(FingerPos(step) == finger_dialog.transform.localPosition){
				return;
			}
			finger_dialog.destroy();
			finger_dialog = null;
		}
		if(finger_dialog == null){
			finger_dialog = CommonDialog.show(fingerPrefab);
			finger_dialog.transform.parent = this.transform;
			finger_dialog.transform.localPosition = FingerPos(step);
		}
		return;
	}
	//指示のポジションを返します
	public Vector3 FingerPos(TutorialPhase step){
		return 		NONE_FINGER_POS;
	}

//--------------------------------------------------------------
//会話関連のdevice
//--------------------------------------------------------------
	private void allOff(){
		princessText.SetActive(false);
		background.SetActive(false);
	}
	private void princessOn(){
		princessText.SetActive(true);
	}
	private void princessOff(){
		princessText.SetActive(false);
	}
	/// <summary>
	/// Values outside 0 to 4 fall to default and leave the faces as they were.
	/// </summary>
	private void princessFaceChange(int num){
		switch(num)
		{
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
