/*
 * Drives a short tutorial overlay on the home screen, which it reaches through the static home
 * property. Start caches the princess faces and the princess_back mask, hides the dialogue and the
 * scene background, spawns the triangle marker and registers with home, starting at init. A caller
 * drives doUpdate; at step103 it puts a tap handler on the first tap picture, and a tap calls
 * StepAdd, which moves to the next enum value, refreshes the arrow and finger dialogs and reports
 * the phase to home through Tutorial3_7_FunctionChangeStep. Step103Init swaps the dialogue for the
 * mask and the tap picture.
 */
using UnityEngine;
public class newtutorial_3_7 : MonoBehaviour {
	//in Unity
	[SerializeField]
	GameObject arrowPrefab;	//矢印prefab
	[SerializeField]
	GameObject fingerPrefab;//指示	prefab
	[SerializeField]
	GameObject princessText;	//プリンセス
	[SerializeField]
	private Control[] tap_pictureObject = new Control[1];
	[SerializeField]
	Control textArea;
	[SerializeField]
	GameObject sankakuPrefab;
	[SerializeField]
	GameObject tutorialText;
	private CommonDialog arrow_dialog = null;	//矢印
	private CommonDialog finger_dialog = null;	//指	
	
	private GameObject background;
	private GameObject face_0;	//デフォルト
	private GameObject face_1;	//笑い目口あけ
	private GameObject face_2;	//ぷんぷん
	private GameObject face_3;	//目閉じて笑顔
	private GameObject face_4;	//照れながら&汗
	/// <summary>
	/// Shown by Step103Init in place of the princess figure and text box.
	/// </summary>
	private GameObject princessMask;	//プリンセスマスク
	
	private GameObject sankakuObj;
	
	[SerializeField]
	private TutorialPhase phase;	//表示tutorial会話文
	
	/// <summary>
	/// Values run from init 0 to step104 4; NextStep and BackStep add or subtract one, so stepping
	/// past step104 or before init yields a value doUpdate ignores.
	/// </summary>
	public enum TutorialPhase
	{
		init,
		step101,	//限界突破説明会話（プリンセス）
		step102,	//プリンセスに。機能を増やそう
		step103,	//限界画面に。プリンセス隠す
		step104,
	}
	
	
	/// <summary>
	/// Static so the home screen can register before Start; Start links to home only when this is
	/// already non-null.
	/// </summary>
	static home _home = null;
	public static home home
	{ 
		set { _home = value;} 
		get {return _home;}
	}

	/// <summary>
	/// ArrowPos and FingerPos return these for every phase, so the dialogs are built on the first
	/// StepAdd and reused afterwards.
	/// </summary>
	static Vector3 NONE_ARROW_POS = new Vector3(-999.0f,-999.0f,-999.0f);	//使われない座標
	static Vector3 NONE_FINGER_POS = new Vector3(-999.0f,-999.0f,-999.0f);	//使われない座標


	public TutorialPhase Phase
	{ 
		set { phase = value;} 
		get {return phase;}
	}

	void Start () {
		background = GameObject.Find("Background");
		background.SetActive(false);
		
		UnityEngine.GameObject new_tutorial_princess = princessText.transform.FindChild ("new_tutorial_princess").gameObject;
		face_0 = new_tutorial_princess.transform.FindChild ("face_0").gameObject;
		face_1 = new_tutorial_princess.transform.FindChild ("face_1").gameObject;
		face_2 = new_tutorial_princess.transform.FindChild ("face_2").gameObject;
		face_3 = new_tutorial_princess.transform.FindChild ("face_3").gameObject;
		face_4 = new_tutorial_princess.transform.FindChild ("face_4").gameObject;
		// Looked up directly under princessText, not under new_tutorial_princess like the faces.
		princessMask = princessText.transform.FindChild ("princess_back").gameObject;
		
		allOff();
		
		//三角マークをプロジェクトから割り込む
		sankakuObj = Instantiate (sankakuPrefab) as GameObject;
		MessageSankaku MessageSankakuCS = sankakuObj.GetComponent<MessageSankaku>();
		//プリント部分の表示座標自動設定
		UnityEngine.GameObject textBase = princessText.transform.FindChild ("text_base").gameObject;
		MessageSankakuCS.WindowPosSet (textBase);
	
		if (home != null) {
			home.tutorial_scene_3_7 = this;
			Phase = TutorialPhase.init;
		}
	}
	

	public void SelfDestroy()
	{
		// The marker was instantiated without a parent, so it sits at the scene root and must be
		// destroyed on its own.
		Destroy (sankakuObj);
		Destroy( this.gameObject );
	}
	
	//次のステップに行く
	public void StepAdd()
	{
		// Phase is updated first so the dialogs and home all see the new step.
		Phase = NextStep( Phase );
		
		ArrowDialog(Phase);
		FingerDialog(Phase);
		
		//Step管理をメインに戻す
		if( home != null )
		{
			home.Tutorial3_7_FunctionChangeStep(Phase);
		}
	}

	//次のステップを取得	
	private TutorialPhase NextStep( TutorialPhase phase )
	{
		int sendStep = (int)phase;
		TutorialPhase sendnumber = phase;
		sendStep++;                              //１インクリメント 
		sendnumber = (TutorialPhase)sendStep;
		
		return sendnumber;
	}
	
	//チュートリアルステップを戻します
	public void StepBack()
	{
		// Here home is notified on the way back as well.
		Phase = BackStep( Phase );
		
		ArrowDialog(Phase);
		FingerDialog(Phase);
		
		//Step管理をメインに戻す
		if( home != null )
		{
			home.Tutorial3_7_FunctionChangeStep(Phase);
		}
	}

	//一つ前のステップを取得	
	private TutorialPhase BackStep( TutorialPhase phase )
	{
		int sendStep = (int)phase;
		TutorialPhase sendnumber = phase;
		sendStep--;                              //１デクリメント 
		sendnumber = (TutorialPhase)sendStep;
		
		return sendnumber;
	}
	
	//定期更新internal
	public void doUpdate () {
		switch (phase) {
		
		//------tutorial7.「人形限界突破をしよう」開始------//
		case TutorialPhase.init:		//チュートリアル会話初期化
			// Moves to step101 without StepAdd, so home is not told about this first step.
			Phase = TutorialPhase.step101;
			break;
		case TutorialPhase.step101:		//限界突破説明会話（プリンセス）
			FunctionStep101();
			break;
		case TutorialPhase.step102:		//プリンセスに。機能を増やそう
			FunctionStep102();
			break;
		case TutorialPhase.step103:		//限界画面に。プリンセス隠す
			FunctionStep103();
			break;
		case TutorialPhase.step104:
			FunctionStep104();
			break;
		}	
	}
	private void FunctionStep101() {
	}
	private void FunctionStep102() {
	}
	private void FunctionStep103() {
		// Assignment replaces the previous handler, so repeated doUpdate calls during step103
		// still advance one step per tap.
		tap_pictureObject[0].onTapedEvent = delegate(Control c, int a, int b) {
			
			StepAdd();	
		};
	}
	private void FunctionStep104() {
	}
	
	
	//init処理
	public void Step102Init() {
	}	
	
	public void Step103Init() {
		// Activates the dialogue root but hides the princess figure and text box under it, so only
		// the mask and the tap picture remain visible.
		princessText.SetActive(true);
		GameObject new_tutorial_princess = princessText.transform.FindChild ("new_tutorial_princess").gameObject;
		new_tutorial_princess.SetActive(false);
		GameObject cv = princessText.transform.FindChild ("text_base").gameObject;
		cv.SetActive(false);
		princessMask.SetActive(true);
		
		tap_pictureObject[0].gameObject.SetActive(true);
	}
	
	public void Step104Init() {
	}
	
//--------------------------------------------------------------
//矢印ダイアログの設定
//--------------------------------------------------------------
	public void ArrowDialog(TutorialPhase step){
		if(arrow_dialog != null){
			// Unity's Vector3 equality tolerates tiny differences; on a match the dialog is kept
			// and only its rotation is updated.
			if(ArrowPos(step) == arrow_dialog.transform.localPosition){
				arrow_dialog.transform.localRotation = ArrowRota(step);
				return;
			}
			arrow_dialog.destroy();
			arrow_dialog = null;
		}
		if(arrow_dialog == null){
			arrow_dialog = CommonDialog.show(arrowPrefab);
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
		if(finger_dialog != null){
			// Same reuse test as ArrowDialog, without a rotation to update.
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
	/// Only 0 to 4 change the faces; other values leave them unchanged.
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
