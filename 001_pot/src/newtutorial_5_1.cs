/*
 * Runs a numbered tutorial as a linear state machine over TutorialPhase. Each doUpdate call
 * advances a looping finger animation by Time.deltaTime, then runs the per-phase FunctionStep
 * method; several of those attach a tap handler to textArea that calls StepAdd. StepAdd and
 * StepBack move the phase by one and rebuild the arrow before the finger, because the finger's
 * slide is aimed at the arrow. They then report the new phase to the shared MainUpdate object. The
 * public StepNInit methods change what a step shows (princess text and face, tap masks), and
 * Step49Init writes the persistent end-of-tutorial state.
 */
using UnityEngine;

/// <summary>
/// Holds one current phase and two dialogs, an arrow and a finger, which are rebuilt as the phase
/// changes. Every child reference is resolved once in Start, so the other methods assume Start has
/// already run.
/// </summary>
public class newtutorial_5_1 : MonoBehaviour {

	//----------------------------------------
	// public enum
	//----------------------------------------

	public enum TutorialPhase
	{
		/// <summary>
		/// Values run without gaps from init = 0 to step72 = 72, which is what lets NextStep and
		/// BackStep move between phases with plain integer arithmetic. Inserting a member would
		/// renumber every later step.
		/// </summary>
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
		step31,
		step32,
		step33,
		step34,
		step35,
		step36,
		step37,
		step38,
		step39,
		step40,
		step41,
		step42,
		step43,
		step44,
		step45,
		step46,
		step47,
		step48,
		step49,
		step50,
		step51,
		step52,
		step53,
		step54,
		step55,
		step56,
		step57,
		step58,
		step59,
		step60,
		step61,
		step62,
		step63,
		step64,
		step65,
		step66,
		step67,
		step68,
		step69,
		step70,
		step71,
		step72,
	};

	//----------------------------------------
	// public static
	//----------------------------------------
	private static MainUpdate _main = null;
	/// <summary>
	/// Static, so every instance shares it. Start registers this component with it, and StepAdd and
	/// StepBack report to it only when it is set; otherwise the phase still changes but nothing
	/// outside is told.
	/// </summary>
	public static MainUpdate MainUpdate {
		get { return _main; }
		set { _main = value; }
	}

	// チュートリアル終了を通知するイベントID
	private const long TUTORIAL_END_EVENT_ID = 0L;

	// 矢印の座標
	private static Vector3 NONE_ARROW_POS = new Vector3( -999, -999, -999 );
	/// <summary>
	/// The -999 vector above is what ArrowPos returns for steps without an arrow; an arrow is still
	/// created at that point rather than removed. All arrow positions are local, because
	/// ArrowDialog parents the arrow to this transform before setting localPosition.
	/// </summary>
	private static Vector3 UNIT1_ARROW_POS = new Vector3( 13.6f, 0f, -41 );
	private static Vector3 UNIT2_ARROW_POS = new Vector3( -13.5f, 11f, -41 );
	private static Vector3 UNIT3_ARROW_POS = new Vector3(  2.8f, 5f, -41 );
	private static Vector3 UNIT4_ARROW_POS = new Vector3(  -18.6f, 11f, -41 );
	// フレンド矢印座標
	private static Vector3 FRIEND_ARROW_POS 
		= new Vector3( 2.8f, 16, -41 );
	// マホステージ矢印座標
	private static Vector3 ORB_ARROW_POS 
		= new Vector3( 17f, 21, -41 );
	// ユニット1解除矢印座標
	private static Vector3 DELETE1_ARROW_POS = new Vector3(21f, -19, -41);
	// ユニット2解除矢印座標
	private static Vector3 DELETE2_ARROW_POS = new Vector3(10f, -19, -41);
	// INC1矢印座標
	private static Vector3 INC1_ARROW_POS = new Vector3(-32.5f, -12, -41);

	// ITEM1矢印座標
	private static Vector3 ITEM1_ARROW_POS = new Vector3(32f, 20, -41);
	// ITEM2矢印座標
	private static Vector3 ITEM2_ARROW_POS = new Vector3(3f, 20.5f, -41);
	// ITEM3矢印座標
	private static Vector3 ITEM3_ARROW_POS = new Vector3(-0.5f, -12, -41);

	// ソウルクリスタル矢印座標
	private static Vector3 SOUL_CRYSTAL_ARROW_POS = new Vector3(-24.5f, 8, -41);

	// 移動矢印座標
	private static Vector3 MOVE_ARROW_POS = new Vector3(-24.4f, 5, -41 );
	/// <summary>
	/// Steps 8 and 13 use these two as arrow targets, and FingerDialog aims the finger's slide at
	/// whichever arrow is current.
	/// </summary>
	private static Vector3 MOVE_UNIT1_1_POS = new Vector3( 2.5f, 9, -41 );
	private static Vector3 MOVE_UNIT1_2_POS = new Vector3( -13f, 5, -41 );
	private static Vector3 MOVE_UNIT_FRIEND_POS 
		= new Vector3( -1.1f, -3.4f, -41 );

	// アイテムを使うボタン
	private static Vector3 ITEM_USE_POS = new Vector3( -13.3f, 9.4f, -41 );
	// 攻撃ステップの矢印座標
	private static Vector3 STEP_26_ARROW = new Vector3( -2.0f, 0.0f, -41 );
	// 交換ステップの矢印座標
	private static Vector3 STEP_38_ARROW = new Vector3( -32.0f, -12.0f, -41 );
	// ユニットのHPと攻撃回復大きさ説明用の矢印
	private static Vector3 UNIT_HP_CHECK = new Vector3(-35.0f, -27.7f, -41);

	// 指の座標
	private static Vector3 NONE_FINGER_POS 
		= new Vector3( -999, -999, -999 );
	/// <summary>
	/// Finger positions are local to this object as well. FingerDialog treats an x of -999, from
	/// the vector above, as "no finger" and skips the slide animation.
	/// </summary>
	private static Vector3 UNIT1_FINGER_POS 
		= new Vector3( -32, -16, -41.1f );
	private static Vector3 UNIT2_FINGER_POS 
		= new Vector3( -24, -16, -41.1f );
	private static Vector3 UNIT3_FINGER_POS 
		= new Vector3( -16, -16, -41.1f );
	private static Vector3 UNIT4_FINGER_POS 
		= new Vector3( -8, -16, -41.1f );
	private static Vector3 FRIEND_FINGER_POS 
		= new Vector3( 0, -16, -41.1f );
	private static Vector3 PRE_SKILL_FINGER_POS 
		= new Vector3( 3, 17, -41.1f );
	// スキルボタン追加後の座標
	private static Vector3 SKILL_FINGER_POS 
		= new Vector3( 12f, 16, -41.1f );
	// 解除ボタン座標
	private static Vector3 DELETE1_FINGER_POS 
		= new Vector3( 14.0f, 2.0f, -41.1f );
	private static Vector3 DELETE2_FINGER_POS 
		= new Vector3( 3, 6, -41.1f );
	// アイテム使用ボタンの座標
	private static Vector3 ITEM_FINGER_POS 
		= new Vector3( 32.5f, 15.5f, -41.1f );
	// 移動開始地点
	private static Vector3 MOVE_FINGER_POS
		= new Vector3( 3, 15.5f, -41.1f );
	/// <summary>
	/// These are the finger start points for steps 8 and 13. For step 8 the slide ends at the arrow
	/// (2.5, 9) moved 5 lower, at (2.5, 4, -41).
	/// </summary>
	private static Vector3 MOVE_UNIT1_1_START_POS 
		= new Vector3( 14, -5, -41 );
	private static Vector3 MOVE_UNIT1_2_START_POS 
		= new Vector3( 2.5f, 9f, -41 );
	private static Vector3 MOVE_UNIT1_3_START_POS 
		= new Vector3( -0.6f, -0.7f, -41 );
	// 敵攻撃ステップ用の指の座標
	private static Vector3 STEP_26_FINGER = new Vector3(8f, -15.0f, -41);
	// 交換ステップ用の指の座標
	private static Vector3 STEP_38_FINGER = new Vector3(-13f, 5.0f, -41);
	// 使用タップ用の指の座標
	private static Vector3 UNIT1_USE_ITEM_FINGER = new Vector3(-2.6f, 21.7f, -41);

//-------------------------------------------------------------------
	//[SerializeField]から引き出される変数達
	[SerializeField]
	private GameObject arrowPrefab = null;

	/// <summary>
	/// FingerDialog uses fingerPrefab only for step29, which never slides, and fingerPrefab2 for
	/// every other step.
	/// </summary>
	[SerializeField]
	private GameObject fingerPrefab = null;
	[SerializeField]
	private GameObject fingerPrefab2 = null;

	[SerializeField]
	private GameObject princessText=null;

	/// <summary>
	/// The FunctionStep methods assign its onTapedEvent so that a tap advances the tutorial.
	/// </summary>
	[SerializeField]
	private Control textArea=null;

	[SerializeField]
	private GameObject tutorialText=null;

	/// <summary>
	/// Instantiated once in Start and placed against the text_base child of princessText; the
	/// instance is destroyed by Step49Init or SelfDestroy.
	/// </summary>
	[SerializeField]
	private GameObject sankakuPrefab=null;

	// マスク
	[SerializeField]
	private GameObject mask=null;

	//矢印ダイアログ
	CommonDialog arrow_dialog = null;
	//指ダイアログ
	CommonDialog finger_dialog = null;

	// 王女の絵
	[SerializeField]
	private GameObject princessPicture=null;

	// 王女のダイアログ
	[SerializeField]
	private GameObject princessDialog=null;

	// 王女の背景
	[SerializeField]
	private GameObject princessBack=null;

	//----------------------------------------
	//Backgroundにスプライト付けたやつFindでひっぱる

	private GameObject background = null;

	// personal
	private GameObject face_0=null;
	/// <summary>
	/// face_0 to face_4 sit under princessText, so princessOff hides whichever face is active, and
	/// princessFaceChange selects one of them.
	/// </summary>
	private GameObject face_1=null;
	private GameObject face_2=null;
	private GameObject face_3=null;
	private GameObject face_4=null;

	// マスク
	private GameObject mask5_3=null;
	/// <summary>
	/// The mask5_* objects are children of mask. For each recognised number, maskEntry shows
	/// exactly one of them, and maskDelete hides them all by deactivating the parent.
	/// </summary>
	private GameObject mask5_4=null;
	private GameObject mask5_10=null;
	private GameObject mask5_16=null;
	private GameObject mask5_20=null;
	private GameObject mask5_21=null;
	private GameObject mask5_24=null;
	private GameObject mask5_31=null;
	private GameObject mask5_32=null;
	private GameObject mask5_34=null;
	private GameObject mask5_35=null;
	private GameObject mask5_39=null;
	private GameObject mask5_40=null;
	private GameObject mask5_41=null;
	private GameObject mask5_42=null;
	private GameObject mask5_47=null;

	/// <summary>
	/// The princess_back child of princessText; the code touches it only in Step46Init, which hides
	/// it.
	/// </summary>
	private GameObject princessMask=null;

	/// <summary>
	/// Step5Init through Step14Init index entries 0, 1 and 2, so the array must hold at least three
	/// objects or those steps throw.
	/// </summary>
	public GameObject[] new_tutorial_mask=null;

	private GameObject sankakuObj=null;


	//----------------------------------------

	// 指の移動制御
	private bool finger_move_flag;
	/// <summary>
	/// finger_move_time counts from 0 to 2 seconds in a repeating cycle. finger_move_add is the
	/// full offset the finger slides from its start point, and finger_move_flag turns the cycle on
	/// in doUpdate.
	/// </summary>
	private float finger_move_time;
	private Vector3 finger_move_add;

	/// <summary>
	/// Serialized, so the inspector value is the starting phase; Start resets it to init only when
	/// MainUpdate is already set.
	/// </summary>
	[SerializeField]
	private TutorialPhase phase = TutorialPhase.init;

	/// <summary>
	/// Shown by Step49Init only while ui_root's checkTutorial_quest_2_clear flag is still false.
	/// </summary>
	[SerializeField]
	private GameObject clearHolyStoneDialog = null;
	/// <summary>
	/// Looks up every child by name. FindChild returns null for a missing child and the following
	/// .gameObject then throws, so the hierarchy names must match exactly. The princess panel
	/// starts hidden and the message marker is created and placed before the component is handed to
	/// MainUpdate.
	/// </summary>
	void Start() {
		background = GameObject.Find("Background");
	
		// personal
		face_0 = princessText.transform.FindChild("new_tutorial_princess").gameObject.transform.FindChild("face_0").gameObject;
		face_1 = princessText.transform.FindChild("new_tutorial_princess").gameObject.transform.FindChild("face_1").gameObject;
		face_2 = princessText.transform.FindChild("new_tutorial_princess").gameObject.transform.FindChild("face_2").gameObject;
		face_3 = princessText.transform.FindChild("new_tutorial_princess").gameObject.transform.FindChild("face_3").gameObject;
		face_4 = princessText.transform.FindChild("new_tutorial_princess").gameObject.transform.FindChild("face_4").gameObject;
	
		// mask
		mask5_3 = mask.transform.FindChild("mask5_3").gameObject;
		mask5_4 = mask.transform.FindChild("mask5_4").gameObject;
		mask5_10 = mask.transform.FindChild("mask5_10").gameObject;
		mask5_16 = mask.transform.FindChild("mask5_16").gameObject;
		mask5_20 = mask.transform.FindChild("mask5_20").gameObject;
		mask5_21 = mask.transform.FindChild("mask5_21").gameObject;
		mask5_24 = mask.transform.FindChild("mask5_24").gameObject;
		mask5_31 = mask.transform.FindChild("mask5_31").gameObject;
		mask5_32 = mask.transform.FindChild("mask5_32").gameObject;
		mask5_34 = mask.transform.FindChild("mask5_34").gameObject;
		mask5_35 = mask.transform.FindChild("mask5_35").gameObject;
		mask5_39 = mask.transform.FindChild("mask5_39").gameObject;
		mask5_40 = mask.transform.FindChild("mask5_40").gameObject;
		mask5_41 = mask.transform.FindChild("mask5_41").gameObject;
		mask5_42 = mask.transform.FindChild("mask5_42").gameObject;
		mask5_47 = mask.transform.FindChild("mask5_47").gameObject;

		princessMask = princessText.transform.FindChild("princess_back").gameObject;

		princessOff();

		sankakuObj = Instantiate(sankakuPrefab) as GameObject;

		MessageSankaku tutorialSankaku = sankakuObj.GetComponent<MessageSankaku>();

		GameObject basePos = princessText.transform.FindChild("text_base").gameObject;
		tutorialSankaku.WindowPosSet(basePos);
		

		// Both the registration and the reset to init depend on MainUpdate having been set before
		// Start runs.
		if(MainUpdate != null){
			MainUpdate.tutorial_scene_5=this;
			Phase = TutorialPhase.init;
		}
	}

	/// <summary>
	/// The marker was instantiated on its own and is not parented here, so it is destroyed
	/// explicitly along with this GameObject.
	/// </summary>
	public void SelfDestroy() {
		Destroy(this.sankakuObj);
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Order matters here. ArrowDialog runs before FingerDialog because the finger's slide offset
	/// is read from arrow_dialog's position, and MainUpdate hears the new phase last. From step72
	/// the phase becomes 73, which no switch case handles.
	/// </summary>
	public void StepAdd() {
		Phase = NextStep(Phase);
		ArrowDialog(Phase);
		FingerDialog(Phase);
		if(MainUpdate != null){
			MainUpdate.Tutorial5_FunctionChangeStep(Phase);
		}
	}

	// インクリメント
	private TutorialPhase NextStep(TutorialPhase phase){
		// There is no bounds check. step72 yields the unnamed value 73, for which doUpdate does
		// nothing and ArrowPos and FingerPos return their -999 defaults.
		int nextNum = (int)phase;
		nextNum++;
		return (TutorialPhase)nextNum;
	}
	
	/// <summary>
	/// Mirrors StepAdd, with the same arrow-then-finger order and the same notification.
	/// </summary>
	public void StepBack() {
		Phase = BackStep(Phase);
		ArrowDialog(Phase);
		FingerDialog(Phase);
		if(MainUpdate != null){
			MainUpdate.Tutorial5_FunctionChangeStep(Phase);
		}
	}

	// デクリメント
	private TutorialPhase BackStep(TutorialPhase phase){
		// Example: step6 (6) becomes step5 (5), while init (0) becomes -1, outside the enum.
		int nextNum = (int)phase;
		nextNum--;
		return (TutorialPhase)nextNum;
	}

	/// <summary>
	/// The setter only stores the value. Arrow and finger rebuilding and the MainUpdate
	/// notification happen only through StepAdd and StepBack.
	/// </summary>
	public TutorialPhase Phase
	{
		set { phase = value; }
		get { return phase; }
	}
	
	/// <summary>
	/// Runs the finger animation first, then the current phase's handler. Each call moves the
	/// animation on by Time.deltaTime, so its speed depends on how often this is called.
	/// </summary>
	public void doUpdate() {
		// One cycle lasts 2 s: the finger holds at the start for 0.5 s, slides linearly for 1 s,
		// holds at the end for 0.5 s, then restarts. For step5, with finger_move_add (45.6, 11,
		// 0), at t = 1.0 the finger is at start + 0.5·add = (-9.2, -10.5, -41.1).
		if ( finger_move_flag ) {
			// 経過時間を進める
			finger_move_time += Time.deltaTime;
			// Clamping to exactly 2.0 lets the equality test below fire, so a long frame cannot
			// overshoot and skip the reset.
			if ( finger_move_time >= 2.0f ) {
				finger_move_time = 2.0f;
			}
			Vector3 pos;
			if ( finger_move_time < 0.5f ) {
				// 初期位置で待つ
				pos = FingerPos(Phase);
			} else if ( finger_move_time < 1.5f ) {
				// 移動中
				pos = FingerPos(Phase)
					+ finger_move_add * (finger_move_time - 0.5f);
			} else {
				// 移動後
				pos = FingerPos(Phase) + finger_move_add;
			}
			// finger_dialog is non-null here, because finger_move_flag becomes true only just
			// after FingerDialog creates it.
			finger_dialog.transform.localPosition = pos;
			
			// 経過時間のリセット
			if ( finger_move_time == 2.0f ) {
				finger_move_time = 0;
			}
		}
		
		switch(phase)
		{
		// init moves to step1 through the setter alone, so this change builds no arrow or finger
		// and sends no MainUpdate notification.
		case TutorialPhase.init:
			Phase = TutorialPhase.step1;
			break;

		// Each case forwards to the FunctionStep method with the same number. Values outside init
		// to step72 match no case and do nothing.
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

		case TutorialPhase.step11:
			FunctionStep11();
			break;

		case TutorialPhase.step12:
			FunctionStep12();
			break;

		case TutorialPhase.step13:
			FunctionStep13();
			break;

		case TutorialPhase.step14:
			FunctionStep14();
			break;

		case TutorialPhase.step15:
			FunctionStep15();
			break;

		case TutorialPhase.step16:
			FunctionStep16();
			break;

		case TutorialPhase.step17:
			FunctionStep17();
			break;

		case TutorialPhase.step18:
			FunctionStep18();
			break;

		case TutorialPhase.step19:
			FunctionStep19();
			break;

		case TutorialPhase.step20:
			FunctionStep20();
			break;

		case TutorialPhase.step21:
			FunctionStep21();
			break;

		case TutorialPhase.step22:
			FunctionStep22();
			break;

		case TutorialPhase.step23:
			FunctionStep23();
			break;

		case TutorialPhase.step24:
			FunctionStep24();
			break;

		case TutorialPhase.step25:
			FunctionStep25();
			break;

		case TutorialPhase.step26:
			FunctionStep26();
			break;

		case TutorialPhase.step27:
			FunctionStep27();
			break;

		case TutorialPhase.step28:
			FunctionStep28();
			break;

		case TutorialPhase.step29:
			FunctionStep29();
			break;

		case TutorialPhase.step30:
			FunctionStep30();
			break;

		case TutorialPhase.step31:
			FunctionStep31();
			break;

		case TutorialPhase.step32:
			FunctionStep32();
			break;

		case TutorialPhase.step33:
			FunctionStep33();
			break;
			
		case TutorialPhase.step34:
			FunctionStep34();
			break;

		case TutorialPhase.step35:
			FunctionStep35();
			break;

		case TutorialPhase.step36:
			FunctionStep36();
			break;

		case TutorialPhase.step37:
			FunctionStep37();
			break;

		case TutorialPhase.step38:
			FunctionStep38();
			break;

		case TutorialPhase.step39:
			FunctionStep39();
			break;

		case TutorialPhase.step40:
			FunctionStep40();
			break;

		case TutorialPhase.step41:
			FunctionStep41();
			break;

		case TutorialPhase.step42:
			FunctionStep42();
			break;

		case TutorialPhase.step43:
			FunctionStep43();
			break;

		case TutorialPhase.step44:
			FunctionStep44();
			break;

		case TutorialPhase.step45:
			FunctionStep45();
			break;

		case TutorialPhase.step46:
			FunctionStep46();
			break;

		case TutorialPhase.step47:
			FunctionStep47();
			break;

		case TutorialPhase.step48:
			FunctionStep48();
			break;

		case TutorialPhase.step49:
			FunctionStep49();
			break;

		case TutorialPhase.step50:
			FunctionStep50();
			break;

		case TutorialPhase.step51:
			FunctionStep51();
			break;

		case TutorialPhase.step52:
			FunctionStep52();
			break;

		case TutorialPhase.step53:
			FunctionStep53();
			break;
			
		case TutorialPhase.step54:
			FunctionStep54();
			break;
			
		case TutorialPhase.step55:
			FunctionStep55();
			break;
			
		case TutorialPhase.step56:
			FunctionStep56();
			break;
			
		case TutorialPhase.step57:
			FunctionStep57();
			break;
			
		case TutorialPhase.step58:
			FunctionStep58();
			break;
			
		case TutorialPhase.step59:
			FunctionStep59();
			break;
			
		case TutorialPhase.step60:
			FunctionStep60();
			break;
			
		case TutorialPhase.step61:
			FunctionStep61();
			break;
			
		case TutorialPhase.step62:
			FunctionStep62();
			break;
			
		case TutorialPhase.step63:
			FunctionStep63();
			break;
			
		case TutorialPhase.step64:
			FunctionStep64();
			break;
			
		case TutorialPhase.step65:
			FunctionStep65();
			break;
			
		case TutorialPhase.step66:
			FunctionStep66();
			break;
			
		case TutorialPhase.step67:
			FunctionStep67();
			break;
			
		case TutorialPhase.step68:
			FunctionStep68();
			break;
			
		case TutorialPhase.step69:
			FunctionStep69();
			break;
			
		case TutorialPhase.step70:
			FunctionStep70();
			break;
			
		case TutorialPhase.step71:
			FunctionStep71();
			break;
			
		case TutorialPhase.step72:
			FunctionStep72();
			break;
		}
	}
		/// <summary>
		/// An empty handler leaves the phase unchanged. Such a phase moves on only when other code
		/// calls the public StepAdd or StepBack.
		/// </summary>
		void FunctionStep1(){

		}

		void FunctionStep2(){
		}

		/// <summary>
		/// Runs every frame while in this phase and assigns a fresh handler each time; a tap on
		/// textArea then calls StepAdd. Nothing removes the handler when the phase moves on, so it
		/// stays attached until another step assigns one. The tapped control and the two ints are
		/// ignored.
		/// </summary>
		void FunctionStep3(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep4(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		/// <summary>
		/// Step 5 is the first phase with both an arrow and a sliding finger, and Step5Init shows
		/// new_tutorial_mask[0] for it.
		/// </summary>
		void FunctionStep5(){
		}

		void FunctionStep6(){
		}

		void FunctionStep7(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep8(){
		}

		void FunctionStep9(){
		}

		void FunctionStep10(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep11(){
		}

		void FunctionStep12(){
		}

		void FunctionStep13(){
		}

		void FunctionStep14(){
		}

		void FunctionStep15(){
		}

		void FunctionStep16(){
		}

		void FunctionStep17(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep18(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		/// <summary>
		/// Step 19 also shows an arrow (ITEM_USE_POS) and a sliding finger (UNIT1_USE_ITEM_FINGER),
		/// so a tap on textArea advances the phase while the pointer is visible.
		/// </summary>
		void FunctionStep19(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep20(){
		}

		/// <summary>
		/// Advances at once: on the first frame in step21 it calls StepAdd, which moves to step22,
		/// rebuilds the pointers and notifies MainUpdate. The phase is never held at step21.
		/// </summary>
		void FunctionStep21(){
			StepAdd();
		}

		void FunctionStep22(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep23(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep24(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep25(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		/// <summary>
		/// Steps 26 and 38 show an arrow and a sliding finger but attach no tap handler here.
		/// </summary>
		void FunctionStep26(){
		}

		void FunctionStep27(){
		}

		void FunctionStep28(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep29(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep30(){
		}

		void FunctionStep31(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep32(){
		}

		void FunctionStep33(){
		}

		void FunctionStep34(){ 
		}

		void FunctionStep35(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep36(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep37(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep38(){
		}

		void FunctionStep39(){
		}

		void FunctionStep40(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep41(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep42(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep43(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}
	
		void FunctionStep44(){
		}

		void FunctionStep45(){
		}

		void FunctionStep46(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep47(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}

		void FunctionStep48(){ 
		}

		/// <summary>
		/// Step 49 is where Step49Init writes the end-of-tutorial state; a tap here moves on to
		/// step50.
		/// </summary>
		void FunctionStep49(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
			
		}

		void FunctionStep50(){
		}

		void FunctionStep51(){
		}

		void FunctionStep52(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}
		
		void FunctionStep53(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}
		
		void FunctionStep54(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}
		
		void FunctionStep55(){
			textArea.onTapedEvent = delegate(Control c, int a, int b) {
				StepAdd();
			};
		}
		
		void FunctionStep56(){
		}
		
		void FunctionStep57(){
		}
		
		void FunctionStep58(){
		}
		
		void FunctionStep59(){
		}
		
		void FunctionStep60(){
		}
		
		void FunctionStep61(){
		}

		/// <summary>
		/// Steps 56 to 72 have no per-frame work, and ArrowPos and FingerPos give them no arrow or
		/// finger.
		/// </summary>
		void FunctionStep62(){
		}
		
		void FunctionStep63(){
		}

		void FunctionStep64(){
		}
		
		void FunctionStep65(){
		}
		
		void FunctionStep66(){
		}
		
		void FunctionStep67(){
		}

		void FunctionStep68(){
		}

		void FunctionStep69(){
		}

		void FunctionStep70(){
		}

		void FunctionStep71(){
		}

		void FunctionStep72(){
		}

	//----------------------------------------
	// 任意の関数群
	//----------------------------------------
	//-----------------------
	// ステップの初期化→表示に関わることが主
	//-----------------------
	public void Step2Init() {
	}

	/// <summary>
	/// Every Init that sets text fetches the string by its numeric ID from the master text library
	/// and writes it straight into tutorialText's TextMesh. princessOn then shows the panel and
	/// princessFaceChange picks the expression.
	/// </summary>
	public void Step3Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(320);
		princessOn();
		princessFaceChange(0);
	}
	
	/// <summary>
	/// Leaves the panel's visibility unchanged, so it relies on an earlier step having shown it.
	/// </summary>
	public void Step4Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(321);
		princessFaceChange(0);

	}

	/// <summary>
	/// Hides the princess and shows the first new_tutorial_mask entry, and Step6Init hides it
	/// again. Steps 8/9 and 13/14 repeat this with entries 1 and 2.
	/// </summary>
	public void Step5Init() {
		princessOff();
		new_tutorial_mask[0].SetActive(true);
	}

	public void Step6Init() {
		new_tutorial_mask[0].SetActive(false);
	}

	/// <summary>
	/// Step5Init hid the panel, so it is turned on again here, with face 1.
	/// </summary>
	public void Step7Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(322);
		princessOn();
		princessFaceChange(1);
	}

	public void Step8Init() {
		princessOff();
		new_tutorial_mask[1].SetActive(true);
	}

	public void Step9Init() {
		new_tutorial_mask[1].SetActive(false);
	}

	public void Step10Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(323);
		princessOn();
		princessFaceChange(0);
	}

	public void Step11Init() {
		princessOff();
	}

	public void Step12Init() {
	}

	public void Step13Init() {
		new_tutorial_mask[2].SetActive(true);
	}

	public void Step14Init() {
		new_tutorial_mask[2].SetActive(false);
	}

	public void Step15Init() {
	}

	public void Step16Init() {
	}

	public void Step17Init() {
		princessOn();
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(324);
		princessFaceChange(1);
	}

	public void Step18Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(325);
		princessFaceChange(0);
	}

	/// <summary>
	/// maskEntry(20) activates the mask parent and only its mask5_20 child. It stays up through
	/// steps 20 and 21 until Step22Init calls maskDelete.
	/// </summary>
	public void Step19Init() {
		princessOff();
		maskEntry(20);
	}

	public void Step20Init() {
		princessOff();
	}

	public void Step21Init() {
	}

	/// <summary>
	/// The mask is removed before the princess panel appears with face 2, which steps 23 to 25
	/// keep.
	/// </summary>
	public void Step22Init() {
		maskDelete();
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(326);
		princessOn();
		princessFaceChange(2);
	}

	public void Step23Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(327);
		princessFaceChange(2);
	}

	public void Step24Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(328);
		princessFaceChange(2);
	}

	public void Step25Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(329);
		princessFaceChange(2);
	}

	/// <summary>
	/// mask5_21 is shown here, removed in Step27Init, shown again with the princess in Step28Init,
	/// and removed in Step30Init.
	/// </summary>
	public void Step26Init() {
		princessOff();
		maskEntry(21);
	}

	public void Step27Init() {
		maskDelete();
	}

	public void Step28Init() {
		maskEntry(21);
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(330);
		princessOn();
		princessFaceChange(2);
	}

	public void Step29Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(331);
	}

	/// <summary>
	/// Clears both the princess panel and the mask in one step.
	/// </summary>
	public void Step30Init() {
		princessOff();
		maskDelete();
	}

	public void Step31Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(332);
		princessOn();
		princessFaceChange(2);
	}

	public void Step32Init() {
		princessOff();
	}

	public void Step33Init() {
		princessOff();
	}

	public void Step34Init() { 
	}

	/// <summary>
	/// Sets the text without choosing a face, so whichever face was last selected stays visible.
	/// </summary>
	public void Step35Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(333);
		princessOn();
	}

	public void Step36Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(334);
		princessFaceChange(0);
	}

	public void Step37Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(335);
	}

	public void Step38Init() {
		princessOff();
	}

	public void Step39Init() {
	}

	/// <summary>
	/// Shows the panel again after Step38Init hid it. Steps 41 to 43 change only the text.
	/// </summary>
	public void Step40Init() {
		princessOn();
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(336);
	}

	public void Step41Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(337);
	}

	public void Step42Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(338);
	}

	public void Step43Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(339);
	}

	/// <summary>
	/// Hides the panel and calls maskDelete, which has no effect on new_tutorial_mask entries.
	/// </summary>
	public void Step44Init() {
		princessOff();
		maskDelete();
	}

	public void Step45Init() {
	}

	/// <summary>
	/// Also hides princess_back, which nothing in this code turns back on.
	/// </summary>
	public void Step46Init() {
		princessOn();
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(340);
		princessMask.SetActive(false);
	}

	/// <summary>
	/// Clears three ui_root tutorial flags along with the text change.
	/// </summary>
	public void Step47Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(341);
		ui_root.instance.checkIsTutorial					= false;
		ui_root.instance.checkTutorial_quest_2				= false;
		ui_root.instance.checkTutorial_quest_2_now			= false;
	}

	public void Step48Init() {
		princessOff();
	}

	/// <summary>
	/// Ends the tutorial. The princess panel is turned on, but its picture, dialog sprite,
	/// background and text are blanked. The marker is destroyed, local settings leave tutorial
	/// mode, and progress is recorded through tutolialStep(8,0).
	/// </summary>
	public void Step49Init() {
		maskDelete();

		princessOn();
		princessPicture.SetActive(false);
		princessDialog.GetComponent<SpriteRenderer>().enabled = false;
		princessBack.SetActive(false);

		// Empties the dialog's text child so no old message stays on screen.
		GameObject nextMessage=princessDialog.transform.FindChild("text").gameObject;
		nextMessage.GetComponent<TextMesh>().text=string.Empty;

		Destroy(sankakuObj);
		pot.UsrData.LocalSettings.isTutorial			= false;
		pot.UsrData.LocalSettings.TutorialFirst			= 0;
		pot.UsrData.tutolialStep(8,0);

		// The PlayerPrefs key limits the end event to one send. The first pass reads the default
		// 0, sends the event and stores 1, and later passes skip it.
		if (PlayerPrefs.GetInt ("TutolialEndEvent", 0) == 0) {
			SmaadAdvertiser.SendEvent (TUTORIAL_END_EVENT_ID);
			PlayerPrefs.SetInt ("TutolialEndEvent", 1);
		}

		// Guarded by the in-memory ui_root flag. The flag is set here along with a PlayerPrefs key
		// of the same name, and PlayerPrefs.Save writes that key out at once.
		if (!ui_root.instance.checkTutorial_quest_2_clear) {
			clearHolyStoneDialog.SetActive (true);
			ui_root.instance.checkTutorial_quest_2_clear		= true;
			PlayerPrefs.SetInt ("checkTutorial_quest_2_clear", 1);
			PlayerPrefs.Save ();
			pot.UsrData.LocalSettings.TutorialStep2			= 8;
		}
	}

	public void Step50Init() {
	}

	public void Step51Init() {
		princessOff();
	}

	/// <summary>
	/// Steps 52 to 55 fetch text IDs 116 to 119, while the earlier steps use IDs 320 to 341.
	/// </summary>
	public void Step52Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(116);
		princessOn();
		princessFaceChange(3);
	}

	public void Step53Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(117);
		princessFaceChange(3);
	}
	
	public void Step54Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(118);
		princessFaceChange(0);
	}
	
	public void Step55Init() {
		tutorialText.GetComponent<TextMesh>().text 
			= pot.MstData.LibraryTextData.GetTutorialText(119);
		princessFaceChange(0);
	}
	
	/// <summary>
	/// Shows mask5_47 alone under the mask parent; Step57Init removes it.
	/// </summary>
	public void Step56Init() {
		princessOff();
		maskEntry(47);
	}
	
	public void Step57Init() {
		maskDelete();
	}
	
	public void Step58Init() {
	}
	
	public void Step59Init() {
	}
	
	public void Step60Init() {
	}
	
	public void Step61Init() {
	}
	
	public void Step62Init() {
	}
	
	public void Step63Init() {
	}
	
	public void Step64Init() {
	}
	
	public void Step65Init() {
	}
	
	public void Step66Init() {
	}
	
	public void Step67Init() {
	}
	
	public void Step68Init() {
	}
	
	public void Step69Init() {
	}
	
	public void Step70Init() {
	}
	
	public void Step71Init() {
	}
	
	public void Step72Init() {
	}

	//-----------------------
	// 矢印の表示を行う
	//-----------------------
	// 指定したステップの矢印を表示する
	public void ArrowDialog(newtutorial_5_1.TutorialPhase step) {
		// An existing arrow is kept only if it already sits at the step's position. Rotation is
		// not compared, so a kept arrow keeps its old rotation. Example: step6 to step7 both map
		// to -999, so the arrow stays; step5 to step6 moves from UNIT1_ARROW_POS to -999, so it is
		// rebuilt.
		if ( arrow_dialog != null ) {
			// 座標が異なっているならば、取り消して作り直す。
			if ( ArrowPos(step) == arrow_dialog.transform.localPosition) return;
			
			arrow_dialog.destroy();
			arrow_dialog = null;
		}
		
		// After the branch above, arrow_dialog is always null here. The new arrow is parented to
		// this transform first, so its localPosition is in this object's space.
		if ( arrow_dialog == null ) {
			// 表示用ダイアログの作成
			arrow_dialog = CommonDialog.show(arrowPrefab);
			arrow_dialog.transform.parent = this.transform;
			arrow_dialog.transform.localPosition = ArrowPos(step);
			arrow_dialog.transform.localRotation = ArrowRota(step);
		}
	}
	
	// ステップに対応する矢印の座標を取得する
	public Vector3 ArrowPos(newtutorial_5_1.TutorialPhase step) {
		// Steps 5, 8, 13, 19, 20, 26 and 38 have an arrow. Every other value, including
		// out-of-range ones from NextStep or BackStep, gets the -999 marker.
		switch(step){
		case TutorialPhase.step5:
			return UNIT1_ARROW_POS;
		case TutorialPhase.step8:
			return MOVE_UNIT1_1_POS;
		case TutorialPhase.step13:
			return MOVE_UNIT1_2_POS;
		case TutorialPhase.step19:
			return ITEM_USE_POS;
		case TutorialPhase.step20:
			return UNIT_HP_CHECK;
		case TutorialPhase.step26:
			return STEP_26_ARROW;
		case TutorialPhase.step38:
			return STEP_38_ARROW;
		default:
			return NONE_ARROW_POS;
		}
	}
	
	// ステップに対応する矢印の回転値を取得する
	public Quaternion ArrowRota(newtutorial_5_1.TutorialPhase step) {
		// Rotates about the z axis: 270° for steps 35 and 36, 180° for 47 and 48, none otherwise.
		// ArrowPos gives those four steps the -999 marker, so their rotated arrow sits at that
		// position.
		switch(step){
		case TutorialPhase.step35:
		case TutorialPhase.step36:
			return Quaternion.AngleAxis(270.0f, new Vector3(0, 0, 1.0f) );
		case TutorialPhase.step47:
		case TutorialPhase.step48:
			return Quaternion.AngleAxis(180.0f, new Vector3(0, 0, 1.0f) );
		default:
			return Quaternion.identity;
		}
	}
	
	// 指定したステップの指を表示する
	public void FingerDialog(newtutorial_5_1.TutorialPhase step) {
		// The comparison uses the finger's current, possibly animated, position. A sliding finger
		// past its 0.5 s hold no longer matches its start point and is rebuilt.
		if ( finger_dialog != null ) {
			// 座標が異なっているならば、取り消す。
			if ( FingerPos(step) == finger_dialog.transform.localPosition) return;
			
			finger_dialog.destroy();
			finger_dialog = null;
		}
		
		if ( finger_dialog == null ) {
			bool move_flag = false;
			// FingerPos gives step29 the -999 marker, so its static finger is created at that
			// position.
			if ( step == TutorialPhase.step29 ) {
				// 表示用ダイアログの作成
				finger_dialog = CommonDialog.show(fingerPrefab);
			} else {
				move_flag = true;
				// 表示用ダイアログの作成
				finger_dialog = CommonDialog.show(fingerPrefab2);
			}
			finger_dialog.transform.parent = this.transform;
			finger_dialog.transform.localPosition = FingerPos(step);

			// Sliding starts only for a real position (x not -999) on the sliding prefab. The
			// offset runs from finger to arrow, with z flattened and y lowered by 5, so the arrow
			// must already exist. Step5 example: (13.6, 0, -41) minus (-32, -16, -41.1) gives
			// (45.6, 16, 0.1), which becomes (45.6, 11, 0), so the slide ends at (13.6, -5,
			// -41.1).
			if ( finger_dialog.transform.localPosition.x != -999 && move_flag ) {
				finger_move_flag = true;
				finger_move_time = 0;
				finger_move_add
					= arrow_dialog.transform.localPosition 
					- finger_dialog.transform.localPosition;
				finger_move_add.z = 0.0f;
				finger_move_add.y -= 5.0f;
				if ( step == TutorialPhase.step35 || step == TutorialPhase.step36 ) {
					finger_move_add.x = 0.0f;
				}
			} else {
				// Stops the cycle in doUpdate, so the finger stays where it was created.
				finger_move_flag = false;
			}
		}
	}
	
	// ステップに対応する指の座標を取得する
	public Vector3 FingerPos(newtutorial_5_1.TutorialPhase step) {
		// The same seven steps as in ArrowPos get a finger, and all others get -999, which
		// FingerDialog treats as no slide.
		switch(step){
		case TutorialPhase.step5:
			return UNIT1_FINGER_POS;
		case TutorialPhase.step8:
			return MOVE_UNIT1_1_START_POS;
		case TutorialPhase.step13:
			return MOVE_UNIT1_2_START_POS;
		case TutorialPhase.step19:
			return UNIT1_USE_ITEM_FINGER;
		case TutorialPhase.step20:
			return FRIEND_FINGER_POS;
		case TutorialPhase.step26:
			return STEP_26_FINGER;
		case TutorialPhase.step38:
			return STEP_38_FINGER;
		default:
			return NONE_FINGER_POS;
		}
	}

	//-----------------------
	// シーン上の表示制御
	//-----------------------
	private void allOff() {
		// Hides the princess panel and the scene's Background object found in Start.
		princessText.SetActive(false);
		background.SetActive(false);
	}

	private void princessOn() {
		princessText.SetActive(true);
	}

	/// <summary>
	/// Hiding princessText also hides the faces and princess_back, which are its descendants.
	/// </summary>
	private void princessOff() {
		princessText.SetActive(false);
	}

	// 王女の表情変化
	private void princessFaceChange(int num) {
		// Shows exactly one of the five faces for 0 to 4; any other number leaves every face as it
		// was.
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

	// マスク出現
	private void maskEntry(int num) {
		// Activates the parent for any num. Only 3, 4, 10, 16, 20, 21, 24, 31, 32, 34, 35, 39, 40,
		// 41, 42 and 47 select a child, showing it and hiding the other fifteen. An unlisted num
		// leaves the children in their previous states.
		mask.SetActive(true);
		switch(num){
		case 3:
			mask5_3.SetActive(true);
			mask5_4.SetActive(false);
			mask5_10.SetActive(false);
			mask5_16.SetActive(false);
			mask5_20.SetActive(false);
			mask5_21.SetActive(false);
			mask5_24.SetActive(false);
			mask5_31.SetActive(false);
			mask5_32.SetActive(false);
			mask5_34.SetActive(false);
			mask5_35.SetActive(false);
			mask5_39.SetActive(false);
			mask5_40.SetActive(false);
			mask5_41.SetActive(false);
			mask5_42.SetActive(false);
			mask5_47.SetActive(false);
			break;
		case 4:
			mask5_3.SetActive(false);
			mask5_4.SetActive(true);
			mask5_10.SetActive(false);
			mask5_16.SetActive(false);
			mask5_20.SetActive(false);
			mask5_21.SetActive(false);
			mask5_24.SetActive(false);
			mask5_31.SetActive(false);
			mask5_32.SetActive(false);
			mask5_34.SetActive(false);
			mask5_35.SetActive(false);
			mask5_39.SetActive(false);
			mask5_40.SetActive(false);
			mask5_41.SetActive(false);
			mask5_42.SetActive(false);
			mask5_47.SetActive(false);
			break;
		case 10:
			mask5_3.SetActive(false);
			mask5_4.SetActive(false);
			mask5_10.SetActive(true);
			mask5_16.SetActive(false);
			mask5_20.SetActive(false);
			mask5_21.SetActive(false);
			mask5_24.SetActive(false);
			mask5_31.SetActive(false);
			mask5_32.SetActive(false);
			mask5_34.SetActive(false);
			mask5_35.SetActive(false);
			mask5_39.SetActive(false);
			mask5_40.SetActive(false);
			mask5_41.SetActive(false);
			mask5_42.SetActive(false);
			mask5_47.SetActive(false);
			break;
		case 16:
			mask5_3.SetActive(false);
			mask5_4.SetActive(false);
			mask5_10.SetActive(false);
			mask5_16.SetActive(true);
			mask5_20.SetActive(false);
			mask5_21.SetActive(false);
			mask5_24.SetActive(false);
			mask5_31.SetActive(false);
			mask5_32.SetActive(false);
			mask5_34.SetActive(false);
			mask5_35.SetActive(false);
			mask5_39.SetActive(false);
			mask5_40.SetActive(false);
			mask5_41.SetActive(false);
			mask5_42.SetActive(false);
			mask5_47.SetActive(false);
			break;
		case 20:
			mask5_3.SetActive(false);
			mask5_4.SetActive(false);
			mask5_10.SetActive(false);
			mask5_16.SetActive(false);
			mask5_20.SetActive(true);
			mask5_21.SetActive(false);
			mask5_24.SetActive(false);
			mask5_31.SetActive(false);
			mask5_32.SetActive(false);
			mask5_34.SetActive(false);
			mask5_35.SetActive(false);
			mask5_39.SetActive(false);
			mask5_40.SetActive(false);
			mask5_41.SetActive(false);
			mask5_42.SetActive(false);
			mask5_47.SetActive(false);
			break;
		case 21:
			mask5_3.SetActive(false);
			mask5_4.SetActive(false);
			mask5_10.SetActive(false);
			mask5_16.SetActive(false);
			mask5_20.SetActive(false);
			mask5_21.SetActive(true);
			mask5_24.SetActive(false);
			mask5_31.SetActive(false);
			mask5_32.SetActive(false);
			mask5_34.SetActive(false);
			mask5_35.SetActive(false);
			mask5_39.SetActive(false);
			mask5_40.SetActive(false);
			mask5_41.SetActive(false);
			mask5_42.SetActive(false);
			mask5_47.SetActive(false);
			break;
		case 24:
			mask5_3.SetActive(false);
			mask5_4.SetActive(false);
			mask5_10.SetActive(false);
			mask5_16.SetActive(false);
			mask5_20.SetActive(false);
			mask5_21.SetActive(false);
			mask5_24.SetActive(true);
			mask5_31.SetActive(false);
			mask5_32.SetActive(false);
			mask5_34.SetActive(false);
			mask5_35.SetActive(false);
			mask5_39.SetActive(false);
			mask5_40.SetActive(false);
			mask5_41.SetActive(false);
			mask5_42.SetActive(false);
			mask5_47.SetActive(false);
			break;
		case 31:
			mask5_3.SetActive(false);
			mask5_4.SetActive(false);
			mask5_10.SetActive(false);
			mask5_16.SetActive(false);
			mask5_20.SetActive(false);
			mask5_21.SetActive(false);
			mask5_24.SetActive(false);
			mask5_31.SetActive(true);
			mask5_32.SetActive(false);
			mask5_34.SetActive(false);
			mask5_35.SetActive(false);
			mask5_39.SetActive(false);
			mask5_40.SetActive(false);
			mask5_41.SetActive(false);
			mask5_42.SetActive(false);
			mask5_47.SetActive(false);
			break;
		case 32:
			mask5_3.SetActive(false);
			mask5_4.SetActive(false);
			mask5_10.SetActive(false);
			mask5_16.SetActive(false);
			mask5_20.SetActive(false);
			mask5_21.SetActive(false);
			mask5_24.SetActive(false);
			mask5_31.SetActive(false);
			mask5_32.SetActive(true);
			mask5_34.SetActive(false);
			mask5_35.SetActive(false);
			mask5_39.SetActive(false);
			mask5_40.SetActive(false);
			mask5_41.SetActive(false);
			mask5_42.SetActive(false);
			mask5_47.SetActive(false);
			break;
		case 34:
			mask5_3.SetActive(false);
			mask5_4.SetActive(false);
			mask5_10.SetActive(false);
			mask5_16.SetActive(false);
			mask5_20.SetActive(false);
			mask5_21.SetActive(false);
			mask5_24.SetActive(false);
			mask5_31.SetActive(false);
			mask5_32.SetActive(false);
			mask5_34.SetActive(true);
			mask5_35.SetActive(false);
			mask5_39.SetActive(false);
			mask5_40.SetActive(false);
			mask5_41.SetActive(false);
			mask5_42.SetActive(false);
			mask5_47.SetActive(false);
			break;
		case 35:
			mask5_3.SetActive(false);
			mask5_4.SetActive(false);
			mask5_10.SetActive(false);
			mask5_16.SetActive(false);
			mask5_20.SetActive(false);
			mask5_21.SetActive(false);
			mask5_24.SetActive(false);
			mask5_31.SetActive(false);
			mask5_32.SetActive(false);
			mask5_34.SetActive(false);
			mask5_35.SetActive(true);
			mask5_39.SetActive(false);
			mask5_40.SetActive(false);
			mask5_41.SetActive(false);
			mask5_42.SetActive(false);
			mask5_47.SetActive(false);
			break;
		case 39:
			mask5_3.SetActive(false);
			mask5_4.SetActive(false);
			mask5_10.SetActive(false);
			mask5_16.SetActive(false);
			mask5_20.SetActive(false);
			mask5_21.SetActive(false);
			mask5_24.SetActive(false);
			mask5_31.SetActive(false);
			mask5_32.SetActive(false);
			mask5_34.SetActive(false);
			mask5_35.SetActive(false);
			mask5_39.SetActive(true);
			mask5_40.SetActive(false);
			mask5_41.SetActive(false);
			mask5_42.SetActive(false);
			mask5_47.SetActive(false);
			break;
		case 40:
			mask5_3.SetActive(false);
			mask5_4.SetActive(false);
			mask5_10.SetActive(false);
			mask5_16.SetActive(false);
			mask5_20.SetActive(false);
			mask5_21.SetActive(false);
			mask5_24.SetActive(false);
			mask5_31.SetActive(false);
			mask5_32.SetActive(false);
			mask5_34.SetActive(false);
			mask5_35.SetActive(false);
			mask5_39.SetActive(false);
			mask5_40.SetActive(true);
			mask5_41.SetActive(false);
			mask5_42.SetActive(false);
			mask5_47.SetActive(false);
			break;
		case 41:
			mask5_3.SetActive(false);
			mask5_4.SetActive(false);
			mask5_10.SetActive(false);
			mask5_16.SetActive(false);
			mask5_20.SetActive(false);
			mask5_21.SetActive(false);
			mask5_24.SetActive(false);
			mask5_31.SetActive(false);
			mask5_32.SetActive(false);
			mask5_34.SetActive(false);
			mask5_35.SetActive(false);
			mask5_39.SetActive(false);
			mask5_40.SetActive(false);
			mask5_41.SetActive(true);
			mask5_42.SetActive(false);
			mask5_47.SetActive(false);
			break;
		case 42:
			mask5_3.SetActive(false);
			mask5_4.SetActive(false);
			mask5_10.SetActive(false);
			mask5_16.SetActive(false);
			mask5_20.SetActive(false);
			mask5_21.SetActive(false);
			mask5_24.SetActive(false);
			mask5_31.SetActive(false);
			mask5_32.SetActive(false);
			mask5_34.SetActive(false);
			mask5_35.SetActive(false);
			mask5_39.SetActive(false);
			mask5_40.SetActive(false);
			mask5_41.SetActive(false);
			mask5_42.SetActive(true);
			mask5_47.SetActive(false);
			break;
		case 47:
			mask5_3.SetActive(false);
			mask5_4.SetActive(false);
			mask5_10.SetActive(false);
			mask5_16.SetActive(false);
			mask5_20.SetActive(false);
			mask5_21.SetActive(false);
			mask5_24.SetActive(false);
			mask5_31.SetActive(false);
			mask5_32.SetActive(false);
			mask5_34.SetActive(false);
			mask5_35.SetActive(false);
			mask5_39.SetActive(false);
			mask5_40.SetActive(false);
			mask5_41.SetActive(false);
			mask5_42.SetActive(false);
			mask5_47.SetActive(true);
			break;
		default:
			break;
		}
	}

	// マスク削除
	private void maskDelete() {
		// Only the parent is deactivated and the children keep their own active flags. The next
		// maskEntry with a listed number sets all sixteen again.
		mask.SetActive(false);
	}
}
