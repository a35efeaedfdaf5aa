/*
 * Runs a multi-step tutorial overlay as a phase machine over TutorialPhase. StepAdd and StepBack
 * move the phase, re-place the arrow and finger pointers for the new phase, and then notify the
 * shared static MainUpdate. doUpdate, driven from outside once per frame, animates the finger and,
 * for phases that wait on a tap, puts a handler on textArea or a picture control that calls
 * StepAdd. The StepNInit methods set the text, the character, the masks and the pictures; nothing
 * in this class calls them. Start must run first, because it caches child objects by name and
 * registers this instance with MainUpdate.
 */
using UnityEngine;

public class newtutorial_2_1 : MonoBehaviour {
	/// <summary>
	/// NextStep and BackStep move through this enum by adding or subtracting 1 from its integer
	/// value. The declaration order therefore is the tutorial order, and inserting or reordering
	/// members changes which step follows which.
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
  		step7,  //2人目
  		step8,
  		step9,
  		step10,
  		step11,
  		step12,
		step13,
		step14, //　ビッキ登場
		step15, //	初期ユニット「ティア」移動通知矢印出現
  		step16,  //2人目
  		step17,
  		step18,
  		step19,
  		step20,	//　ティア矢印１消滅　ティア矢印２出現
  		step21,
  		step22,
  		step23, //	ビッキがＤＧとステータスについて説明
  		step24,
  		step25,
  		step26,
  		step27, //　ジュエルとユニットのお説明画像
  		step28, //　ジュエル画像２
  		step29,
  		step30,
  		step31,
		step32,
  		step33,	//　ジュエル画像１
  		step34, //　ジュエル画像２
  		step35,
  		step36,
  		step37,
  		step38
	}

	/// <summary>
	/// This is static, so every instance shares it. Start stores this instance into it, and step
	/// changes report to it only when it is non-null.
	/// </summary>
	static public MainUpdate MainUpdate
	{
		get{ return _main; }set{ _main=value; }
	}
	static MainUpdate _main=null;
	
	/// <summary>
	/// Setting Phase only stores the value. It moves no arrow or finger and does not notify
	/// MainUpdate; StepAdd and StepBack do that.
	/// </summary>
	public TutorialPhase Phase { get { return phase;}set{ phase=value;}}

	//---------　インスペクタでの設定が必要　---------//
	[SerializeField] GameObject arrowPrefab;
	[SerializeField] GameObject fingerPrefab;

	/// <summary>
	/// Indices 0 and 1 are read, so at least two controls must be assigned in the inspector.
	/// </summary>
	[SerializeField] Control[]  tap_pictureObject;

	[SerializeField] GameObject princessText;
	[SerializeField] Control     textArea;
	[SerializeField] GameObject  tutorialText;

	//---------　定数  ----------//
	static Vector3 NONE_ARROW_POS = new Vector3 (-999, -999, -999);
	static Vector3 UNIT_WINDOW_ARROW_POS = new Vector3 (-29, -12, -9);
	static Vector3 ENEMY_POP_ARROW_POS = new Vector3 (-20, 14, -9);
	static Vector3 PRINCESS_ARROW_POS = new Vector3 (-29.8f, 5, -9);
	static Vector3 LIFE_ARROW_POS = new Vector3 (24, 20, -9);
	static Vector3 PAUSE_ARROW_POS = new Vector3 (24, 1, -9);
	static Vector3 COST_ARROW_POS = new Vector3 (12, -8, -9);
	static Vector3 POS1_ARROW_POS = new Vector3 (12.8f, 16f, -9);
	static Vector3 POS2_ARROW_POS = new Vector3 (8.4f, 11f, -9);

	static Vector3 NEW_LIFE_POS_ARROW = new Vector3 (-27, 13, -9);
	static Vector3 NEW_PAUSE_POS_ARROW = new Vector3 (28, 13, -9);
	static Vector3 NEW_ARROW_PRINCESS_POS = new Vector3 (-29.8f, 21, -9);
	static Vector3 NEW_ARROW_COST_POS = new Vector3 (-30, -8, -9);

	static Vector3 POS1_ARROW_UNIT_POS = new Vector3 (7, 0, -9);
	static Vector3 POS2_ARROW_UNIT_POS = new Vector3 (4, 4, -9);
	

	/// <summary>
	/// FingerDialog compares only the x component against this sentinel to decide whether the
	/// finger should animate.
	/// </summary>
	static Vector3 NONE_FINGER_POS = new Vector3 (-999, -999, -999);
	static Vector3 POS1_FINGER_POS = new Vector3 (-32, -16, -41);
	static Vector3 POS2_FINGER_POS = new Vector3 (-24.5f, -16, -41);
	
	static Vector3 POS1_SET_UNIT_POS = new Vector3 (8f, 5f, -9f);


	private CommonDialog arrow_dialog;
	private CommonDialog finger_dialog;
	private GameObject background;

    private GameObject face_0;
	private GameObject face_1;
	private GameObject face_2;
	private GameObject face_3;
	private GameObject face_4;
	private GameObject mask2_3;
	private GameObject mask2_7;
	private GameObject mask2_8;
	private GameObject mask2_9;
	private GameObject mask2_10;
	private GameObject mask2_11;
	private GameObject mask2_15;
	private GameObject mask2_19;
	private GameObject unit;
	private GameObject princessMask;
	private GameObject princessTextDialog;
	private GameObject sankakuObj;
	/// <summary>
	/// These three fields form the finger animation state. FingerDialog sets them and doUpdate
	/// reads and advances them.
	/// </summary>
	private bool finger_move_flag;
	private float finger_move_time;
	private Vector3 finger_move_add;

	/// <summary>
	/// The phase is serialized, so a starting phase can come from the inspector. Start overwrites
	/// it with init only when MainUpdate is set.
	/// </summary>
	[SerializeField] private TutorialPhase phase;
	[SerializeField] private GameObject[] battle_Mask;
	[SerializeField] GameObject sankakuPrefab;
	[SerializeField] GameObject mask;
	[SerializeField] GameObject characterSprite;


	// Use this for initialization
	void Start () {
		// GameObject.Find only returns active objects, so "Background" must be active in the scene
		// when Start runs or the next line throws.
		background = GameObject.Find ("Background");
		background.SetActive (false);

		// Each FindChild looks up an exact child name. If a child is renamed or missing, the
		// .gameObject access throws and caching stops at that point.
		var princess = princessText.transform.FindChild ("new_tutorial_princess").gameObject;
		face_0 = princess.transform.FindChild ("face_0").gameObject;
		face_1 = princess.transform.FindChild ("face_1").gameObject;
		face_2 = princess.transform.FindChild ("face_2").gameObject;
		face_3 = princess.transform.FindChild ("face_3").gameObject;
		face_4 = princess.transform.FindChild ("face_4").gameObject;

        mask2_3 = mask.transform.FindChild("mask2_3").gameObject;
		mask2_7 = mask.transform.FindChild ("mask2_7").gameObject;
		mask2_8 = mask.transform.FindChild ("mask2_8").gameObject;
 		mask2_9 = mask.transform.FindChild ("mask2_9").gameObject;
		mask2_10 = mask.transform.FindChild ("mask2_10").gameObject;
		mask2_11 = mask.transform.FindChild ("mask2_11").gameObject;
		mask2_15 = mask.transform.FindChild ("mask2_15").gameObject;
		mask2_19 = mask.transform.FindChild ("mask2_19").gameObject;

		unit = princessText.transform.FindChild ("unit").gameObject;
		unit.SetActive (false);
		princessMask = princessText.transform.FindChild ("princess_back").gameObject;
		princessOff ();

		// The triangle object is instantiated unparented, so destroying this component's
		// GameObject would not remove it. SelfDestroy destroys it explicitly for that reason.
		sankakuObj = Instantiate (sankakuPrefab) as GameObject;
		var _script = sankakuObj.GetComponent<MessageSankaku> ();
		var _target = princessText.transform.FindChild ("text_base").gameObject;
		_script.WindowPosSet (_target);
		princessTextDialog=princessText.transform.FindChild ("text_base").gameObject;

		// Without a MainUpdate, this instance is never registered and the phase keeps whatever the
		// inspector gave it.
		if (MainUpdate != null) {
			MainUpdate.tutorial_scene_2 = this;
			Phase = TutorialPhase.init;
		}
    }

	public void SelfDestroy() {
		Destroy(sankakuObj);
		Destroy (gameObject);
	}

	/// <summary>
	/// The new phase must be computed first so both pointer methods see it. ArrowDialog must run
	/// before FingerDialog, because the finger's travel vector is taken from the arrow's current
	/// position.
	/// </summary>
	public void StepAdd() {
		Phase = NextStep (Phase);
		ArrowDialog (Phase);
		FingerDialog (Phase);

        if (MainUpdate != null) {
			MainUpdate.Tutorial2_FunctionChangeStep (Phase);
		}
	}
	
	/// <summary>
	/// The next phase is the current value plus one, except at step34. There,
	/// LocalSettings.TutorialFirst == 1 leads to step35; any other value jumps to step37 and skips
	/// step35 and step36. For example, step14 gives 14+1 = step15.
	/// </summary>
	private TutorialPhase NextStep(TutorialPhase phase)
	{
		int num = (int)phase;
		
		switch (phase) {
		case TutorialPhase.step34:
			if (pot.UsrData.LocalSettings.TutorialFirst == 1) {
				num = (int)TutorialPhase.step35;
			} else {
				num = (int)TutorialPhase.step37;
			}
			break;

		default:
			num += 1;
			break;
		}
				
		return (TutorialPhase)num;
	}

	/// <summary>
	/// This mirrors StepAdd with a plain decrement. Because BackStep has no special case, going
	/// back from step37 lands on step36 even when step34 jumped over it.
	/// </summary>
	public void StepBack() {
		Phase = BackStep(Phase);
		ArrowDialog (Phase);
		FingerDialog (Phase);
		if (MainUpdate != null) {
			MainUpdate.Tutorial2_FunctionChangeStep (Phase);
		}
	}
	
	private TutorialPhase BackStep(TutorialPhase phase)
	{
		int num = (int)phase;
		
		switch (phase) {
		default:
			num -=1;
			break;
		}
		
		return (TutorialPhase)num;
	}
	//------------------
	public void doUpdate(){
		// The finger loops on a 2-second cycle. It rests at the start point until 0.5 s, slides
		// linearly until 1.5 s, then rests at the end point. The slide covers the whole of
		// finger_move_add in one second; at t = 1.0 the finger sits at start + 0.5 × add.
		if (finger_move_flag) {
			finger_move_time += Time.deltaTime;
			// Clamping to exactly 2 lets the equality test below hit, so the cycle restarts at 0
			// instead of drifting past 2.
			if(finger_move_time>2){
				finger_move_time=2;
			}

			Vector3 ans;
			if(finger_move_time<0.5){
				// The animation is re-based on FingerPos(Phase) every frame. This needs
				// finger_dialog to be non-null whenever finger_move_flag is true, which
				// FingerDialog keeps.
				ans=FingerPos(Phase);
			} else if(finger_move_time<1.5){
				ans=FingerPos(Phase)+(finger_move_add*(finger_move_time-0.5f));
			} else {
				ans=FingerPos(Phase)+finger_move_add;
			}
			finger_dialog.transform.localPosition=ans;

			if(finger_move_time==2){
				finger_move_time=0;
			}
		}

		// The switch runs every frame, so the same handler is re-assigned repeatedly. Each
		// assignment replaces the previous one instead of stacking, so one tap still advances one
		// step. Phases from step33 onward have no case, so doUpdate installs no handler for them.
		switch (phase) {
		case TutorialPhase.init:
			// init goes to step1 through the Phase property rather than StepAdd. Reaching step1
			// therefore places no arrow or finger and sends MainUpdate no step-change notice.
			Phase = TutorialPhase.step1;
			break;
		case TutorialPhase.step1: // next 会話操作
		case TutorialPhase.step2:
			nextFunctionStep ();
			break;
		case TutorialPhase.step3: // next 会話操作
		case TutorialPhase.step4:
			nextFunctionStep ();
			break;
		case TutorialPhase.step5:
			nextFunctionStep ();
			break;
		case TutorialPhase.step6:
		case TutorialPhase.step7:
		case TutorialPhase.step8:
		case TutorialPhase.step9:
		case TutorialPhase.step10:
		case TutorialPhase.step11:
		case TutorialPhase.step12:
		case TutorialPhase.step13:
		case TutorialPhase.step14:
			nextFunctionStep ();
			break;
		case TutorialPhase.step15:
		case TutorialPhase.step20:
			// In step15 and step20, FunctionStep15 does nothing, so doUpdate installs no new tap
			// handler. Advancing past the unit-move steps relies on an outside call to the public
			// StepAdd.
			FunctionStep15 ();
			break;
		case TutorialPhase.step16:
		case TutorialPhase.step17:
		case TutorialPhase.step18:
		case TutorialPhase.step19:
		case TutorialPhase.step21:
			nextFunctionStep ();
			break;
		case TutorialPhase.step22: // next 会話操作
		case TutorialPhase.step23:
		case TutorialPhase.step24:
		case TutorialPhase.step25:
		case TutorialPhase.step26:
		case TutorialPhase.step29:
		case TutorialPhase.step30:
			nextFunctionStep ();
			break;
		case TutorialPhase.step27:
			FunctionStep27 ();
			break;
		case TutorialPhase.step28:
			FunctionStep28 ();
			break;
		case TutorialPhase.step31:
			// In step31 and step32, no handler is installed here either, so these phases also need
			// an outside StepAdd to advance.
			FunctionStep31 ();
			break;
		case TutorialPhase.step32:
			FunctionStep32 ();
			break;
		}
	}

	public void nextFunctionStep ()
	{
		// The handler is assigned with =, which replaces any earlier handler on textArea. One tap
		// there advances exactly one phase through StepAdd.
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}	

	private void FunctionStep1 ()
	{
		// 処理無し
	}

	private void FunctionStep2 ()
	{
		// 処理無し
	}

	private void FunctionStep3 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}

	private void FunctionStep4 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}

	private void FunctionStep5 ()
	{
		// 処理無し
	}

	private void FunctionStep6 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}

	private void FunctionStep7 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}

	private void FunctionStep8 ()
	{
		// 処理無し
	}

	private void FunctionStep9 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}

	private void FunctionStep10 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep11 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep12 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep13 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep14 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}

	private void FunctionStep15 ()
	{
		// 処理無し　⇒ ユニット移動後
	}

	private void FunctionStep16 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep17 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep18 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep19 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep20 ()
	{
		// 処理無し　⇒ ユニット移動後
	}

	private void FunctionStep21 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}

	private void FunctionStep22 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}

	private void FunctionStep23 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}

	private void FunctionStep24 ()
	{
		// 処理無し
	}
	
	private void FunctionStep25 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep26 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep27 ()
	{
		// The first picture control becomes the tap target here, matching Step27Init, which shows
		// that picture.
		tap_pictureObject[0].onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep28 ()
	{
		// The second picture becomes the tap target; Step28Init has already hidden picture 0 and
		// shown picture 1.
		tap_pictureObject[1].onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep29 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep30 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}

	private void FunctionStep31 ()
	{
		// 処理無し
	}

	private void FunctionStep32 ()
	{
		// 処理無し ⇒ ユニット画像
	}

	private void FunctionStep33 ()
	{
		tap_pictureObject[0].onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep34 ()
	{
		tap_pictureObject[1].onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep35 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}
	
	private void FunctionStep36 ()
	{
		textArea.onTapedEvent = delegate( Control c, int a, int b ) {
			StepAdd();  
		};
	}

	private void FunctionStep37 ()
	{
		// チュートリアル終了
	}


	private void FunctionStep38 ()
	{
		// ガチャチュートリアル終了
	}
	
//-----------　各ステップでのカットイン処理  --------------//	
	public void Step2Init ()
	{
    }

	public void Step3Init ()
	{
		// The text comes from the tutorial text table by index. setTalkCharacter only toggles
		// characterSprite when one is assigned.
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (17); // city_18
		setTalkCharacter (true);
		princessOn ();
	}
	public void Step4Init ()
	{
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (18); // city_31
	}
	// 会話操作　　⇒　移動先ユニット矢印出現
	public void Step5Init ()
	{
		princessOff ();

		// maskEntry(3) enables the mask root and shows only child mask2_3.
		maskEntry (3);
	}
	// 移動先ユニット表示　会話操作　⇒　
	public void Step6Init ()
	{
		// The unit preview lives under princessText, so it becomes visible only together with
		// princessOn on the lines below.
		unit.SetActive (true);
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (19); // city_32
		princessOn ();
		maskDelete ();
	}
	public void Step7Init ()
	{
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (20); // city_33
	}
	public void Step8Init ()
	{
		princessOff ();
		unit.SetActive (false);
	}
	public void Step9Init ()
	{
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (21); // city_34
		princessOn ();
	}
	public void Step10Init ()
	{
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (22); // city_35
		// princess_back is a child of princessText. Hiding it here removes the backdrop while the
		// text stays visible for the arrow phases that follow.
		princessMask.SetActive (false);
		maskEntry (7);
	}
	public void Step11Init ()
	{
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (23); // city_36
	}
	public void Step12Init ()
	{
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (25); // city_37
		maskEntry (8);
	}
	public void Step13Init ()
	{
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (26); // city_38
		// The dialog moves up and its collider grows to 86×100, which sets the area that receives
		// the tap. Step14Init sets the lower position and the 86×50 size.
		princessTextDialog.transform.localPosition = new Vector3 (-3.0f,  5.45f, -1);
		princessTextDialog.GetComponent<BoxCollider2D> ().size = new Vector2 (86, 100);
		maskEntry (9);
	}
	public void Step14Init ()
	{
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (29); // city_39
		princessTextDialog.transform.localPosition = new Vector3 (  0.0f, -16.90f, -1);
		princessTextDialog.GetComponent<BoxCollider2D> ().size = new Vector2 (86, 50);
		maskDelete ();
	}
	// 矢印表示　タップ待ち
	public void Step15Init ()
	{
			// The text is hidden and mask 15 is shown while the arrow and the finger point at the
			// unit target.
			princessOff ();
			maskEntry (15);			// 会話操作
	}
	public void Step16Init ()
	{
			princessOn ();
			maskDelete ();
			tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (30); // city_40
	}
	public void Step17Init ()
	{
			// タップ待ち 次の会話操作へ移動する
			tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (31);// city_40
	}
	public void Step18Init ()
	{
			princessOff ();
	}
	public void Step19Init ()
	{
			princessOn ();
			maskDelete ();
			tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (32);// city_41
	}
	// 矢印表示　タップ待ち
	public void Step20Init ()
	{
			princessOff ();
			// Same pattern as Step15Init, using mask 19 for the second unit target.
			maskEntry (19);
	}
	public void Step21Init ()
	{
			princessOn ();
			maskDelete ();
			tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (33); // city_42
	}
	public void Step22Init ()
	{
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (34); // city_50
	}
	public void Step23Init ()
	{
		princessOff ();
	}
	public void Step24Init ()
	{
		princessOff ();
		maskDelete ();
	}
	public void Step25Init ()
	{
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (35); // city_51
		princessOn ();
	}
	public void Step26Init ()
	{
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (36); // city_52
	}
	// ジュエル画像
	public void Step27Init ()
	{
		princessOff ();
		// The picture appears while the text is hidden; FunctionStep27 makes a tap on it advance.
		tap_pictureObject [0].gameObject.SetActive (true);
	}
	// ユニット画像
	public void Step28Init ()
	{
		// Swapping the pictures in this order keeps only one of them visible at a time.
		tap_pictureObject [0].gameObject.SetActive (false);
		tap_pictureObject [1].gameObject.SetActive (true);
	}
	public void Step29Init ()
	{
		tap_pictureObject [1].gameObject.SetActive (false);
		princessOn ();
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (37); // city_53
	}
	public void Step30Init ()
	{
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (38); // city_54
	}
	public void Step31Init ()
	{
		princessOff ();
	}
	public void Step32Init ()
	{
		// 処理無し
	}
	public void Step33Init ()
	{
		tap_pictureObject [0].gameObject.SetActive (true);
		princessOff ();
	}
	public void Step34Init ()
	{
		tap_pictureObject [0].gameObject.SetActive (false);
		tap_pictureObject [1].gameObject.SetActive (true);
	}
	public void Step35Init ()
	{
		tap_pictureObject [1].gameObject.SetActive (false);
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (40); // city_57
		princessOn ();
		// princessFaceChange(1) makes face_1 the only face shown.
		princessFaceChange (1);
	}
	public void Step36Init ()
	{
		tutorialText.GetComponent<TextMesh>().text=pot.MstData.LibraryTextData.GetTutorialText (41); // city_58
		princessFaceChange (1);
	}
	public void Step37Init ()
	{
	}
	public void Step38Init ()
	{
		// 処理無し
	}
	
	//------------　矢印関係処理  -----------------------//
	
	// 矢印の表示
	public void ArrowDialog ( TutorialPhase step ){
		// The existing arrow is reused when the new phase's position equals its current one, and
		// only its rotation is updated. Unity's Vector3 == compares approximately. For example,
		// going from step10 to step11 keeps the same arrow at NEW_ARROW_PRINCESS_POS.
		if( arrow_dialog!=null ){
			if( ArrowPos(step )==arrow_dialog.transform.localPosition ){
				arrow_dialog.transform.localRotation=ArrowRota(step);
				return;
			} else {
				// When the position differs, the arrow is destroyed and rebuilt. Because ArrowPos
				// returns NONE_ARROW_POS for every other phase, an arrow object exists after any
				// call.
				arrow_dialog.destroy();		// dialog消去
				arrow_dialog=null;
			}
		}
		if(arrow_dialog==null){
			arrow_dialog = CommonDialog.show ( arrowPrefab );
			// Parenting to this transform makes the local positions below relative to the tutorial
			// object; the finger uses the same parent, so the two positions can be subtracted
			// directly.
			arrow_dialog.transform.parent = transform;
			arrow_dialog.transform.localPosition=ArrowPos(step);
			arrow_dialog.transform.localRotation=ArrowRota(step);
		}
	}

	//　Enum値から矢印位置を割り出す
	public Vector3 ArrowPos ( TutorialPhase step ){
		switch( step  ){
		case TutorialPhase.step5:
			return UNIT_WINDOW_ARROW_POS;
		case TutorialPhase.step10:
		case TutorialPhase.step11:
			return NEW_ARROW_PRINCESS_POS;
		case TutorialPhase.step12:
			return NEW_PAUSE_POS_ARROW;
		case TutorialPhase.step13:
			return NEW_ARROW_COST_POS;
		case TutorialPhase.step15:
			return POS1_ARROW_UNIT_POS;
		case TutorialPhase.step20:
			return POS2_ARROW_UNIT_POS;
		default:
			return NONE_ARROW_POS;
		}
	}

	public Quaternion ArrowRota ( TutorialPhase step ){
		switch( step  ){
		case TutorialPhase.step10:
		case TutorialPhase.step11:
			return Quaternion.AngleAxis (0,new Vector3(0,0,1));
		case TutorialPhase.step12:
			// Step12 turns the arrow 180° about z to flip it. The 0° cases equal identity, so they
			// match the default.
			return Quaternion.AngleAxis (180,new Vector3(0,0,1));
		case TutorialPhase.step13:
		case TutorialPhase.step15:
		case TutorialPhase.step20:
			return Quaternion.AngleAxis (0,new Vector3(0,0,1));
		default:
			return Quaternion.identity;
		}
	}

//--------  　指の表示  --------------//
	// 指の表示
	public void FingerDialog ( TutorialPhase step ){
		// The finger is reused only if its current local position equals the target. A finger
		// caught mid-animation differs from its base, so it is rebuilt.
		if( finger_dialog!=null ){
			if( FingerPos(step )==finger_dialog.transform.localPosition ){
				return;
			} else {
				finger_dialog.destroy();		// dialog消去
				finger_dialog=null;
			}
		}
		if(finger_dialog==null){
			finger_dialog = CommonDialog.show ( fingerPrefab );
			finger_dialog.transform.parent = transform;
			finger_dialog.transform.localPosition = FingerPos(step);
			if(finger_dialog.transform.localPosition.x!=NONE_FINGER_POS.x){
				finger_move_flag=true;
				finger_move_time=0;
				// The travel vector is arrow minus finger, with z zeroed and y lowered by 5, so
				// the finger stops 5 units below the arrow. For step15: (7,0,-9) − (-32,-16,-41) =
				// (39,16,32), which becomes (39,11,0) and ends the finger at (7,-5,-41).
				finger_move_add=arrow_dialog.transform.localPosition-finger_dialog.transform.localPosition;
				finger_move_add.z=0;
				finger_move_add.y-=5;
			}else{
				// The finger stays parked at the sentinel with animation off, so doUpdate leaves
				// it alone.
				finger_move_flag=false;
			}
		}
	}

	//　Enum値から指位置を割り出す
	public Vector3 FingerPos ( TutorialPhase step ){
		// Only step15 and step20 have a visible finger; every other phase returns the off-screen
		// sentinel.
		switch( step  ){
		case TutorialPhase.step15:
			return POS1_FINGER_POS;
		case TutorialPhase.step20:
			return POS2_FINGER_POS;
		default:
			return NONE_FINGER_POS;
		}
	}
//-------　その他サブ処理　---// 
	
	private void allOff () {
        // This hides the text panel and the background together.
        princessText.SetActive (false);
        background.SetActive (false);
	}

	private void princessOn () {
		princessText.SetActive (true);
	}

    private void setTalkCharacter (bool state)
    {
        // The null check makes characterSprite optional in the inspector.
        if (characterSprite != null) {
            characterSprite.gameObject.SetActive (state);
        }
    }
	
	private void princessOff () {
		princessText.SetActive (false);
	}

	/// <summary>
	/// Cases 0 to 4 leave exactly one face active. Any other number leaves the faces as they were.
	/// </summary>
	private void princessFaceChange (int num) {
		switch (num) {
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
	/// <summary>
	/// The mask root is always enabled first. For the listed numbers, all eight children are
	/// rewritten so exactly one is shown. Unlisted numbers leave the children in their earlier
	/// states under the now-active root.
	/// </summary>
	private void maskEntry (int num) {
		mask.SetActive (true);
		switch (num) {
		case 3:
            mask2_3.SetActive(true);
			mask2_7.SetActive (false);
			mask2_8.SetActive (false);
			mask2_9.SetActive (false);
			mask2_10.SetActive (false);
			mask2_11.SetActive (false);
			mask2_15.SetActive (false);
			mask2_19.SetActive (false);
			break;
		case 7:
            mask2_3.SetActive(false);
			mask2_7.SetActive (true);
			mask2_8.SetActive (false);
			mask2_9.SetActive (false);
			mask2_10.SetActive (false);
			mask2_11.SetActive (false);
			mask2_15.SetActive (false);
			mask2_19.SetActive (false);
			break;
		case 8:
            mask2_3.SetActive(false);
			mask2_7.SetActive (false);
			mask2_8.SetActive (true);
			mask2_9.SetActive (false);
			mask2_10.SetActive (false);
			mask2_11.SetActive (false);
			mask2_15.SetActive (false);
			mask2_19.SetActive (false);
			break;
		case 9:
            mask2_3.SetActive(false);
			mask2_7.SetActive (false);
			mask2_8.SetActive (false);
			mask2_9.SetActive (true);
			mask2_10.SetActive (false);
			mask2_11.SetActive (false);
			mask2_15.SetActive (false);
			mask2_19.SetActive (false);
			break;
		case 10:
            mask2_3.SetActive(false);
			mask2_7.SetActive (false);
			mask2_8.SetActive (false);
			mask2_9.SetActive (false);
			mask2_10.SetActive (true);
			mask2_11.SetActive (false);
			mask2_15.SetActive (false);
			mask2_19.SetActive (false);
			break;
		case 11:
            mask2_3.SetActive(false);
			mask2_7.SetActive (false);
			mask2_8.SetActive (false);
			mask2_9.SetActive (false);
			mask2_10.SetActive (false);
			mask2_11.SetActive (true);
			mask2_15.SetActive (false);
			mask2_19.SetActive (false);
			break;
		case 15:
            mask2_3.SetActive(false);
			mask2_7.SetActive (false);
			mask2_8.SetActive (false);
			mask2_9.SetActive (false);
			mask2_10.SetActive (false);
			mask2_11.SetActive (false);
			mask2_15.SetActive (true);
			mask2_19.SetActive (false);
			break;
		case 19:
            mask2_3.SetActive(false);
			mask2_7.SetActive (false);
			mask2_8.SetActive (false);
			mask2_9.SetActive (false);
			mask2_10.SetActive (false);
			mask2_11.SetActive (false);
			mask2_15.SetActive (false);
			mask2_19.SetActive (true);
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Only the root is disabled, so the children keep their states until the next maskEntry
	/// rewrites them.
	/// </summary>
	private void maskDelete () {
		mask.SetActive (false);
	}
}
