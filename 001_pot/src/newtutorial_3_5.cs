/*
 * Runs a phase-by-phase tutorial overlay with two flows: a stat-enhancement flow (step1 to step23)
 * and a rebirth flow (step100 to step123). Start finds the princess faces and mask children and
 * builds the message marker. It then binds itself to whichever static menu reference (enhance or
 * rebirth) has been set, and picks that flow's first phase. doUpdate runs the handler for the
 * current phase; several handlers hook the text area's tap so that a tap calls StepAdd. StepAdd
 * and StepBack move the phase by one enum value, reposition the arrow and finger dialogs, and pass
 * the new phase to the bound menus. The public StepNInit methods set the princess text, face and
 * mask for a step, but nothing in this class calls them.
 */
using UnityEngine;

public class newtutorial_3_5 : MonoBehaviour {

	/// <summary>
	/// Prefabs and scene objects wired in the inspector; Start dereferences princessText, mask and
	/// sankakuPrefab without checks, so they must be assigned.
	/// </summary>
	[SerializeField] private GameObject arrowPrefab;
	[SerializeField] private GameObject fingerPrefab;
	[SerializeField] private GameObject princessText;
	[SerializeField] private Control    textArea;
	[SerializeField] private GameObject tutorialText;
	[SerializeField] private GameObject sankakuPrefab;

	/// <summary>
	/// Root of every mask overlay; setMask, deleteMask, maskDelete and maskEntry all switch this
	/// root on or off.
	/// </summary>
	[SerializeField] private GameObject mask;

	/// <summary>
	/// Each of these holds at most one live dialog; ArrowDialog and FingerDialog destroy it and
	/// create a replacement whenever the target position changes.
	/// </summary>
	private CommonDialog arrow_dialog = null;
	private CommonDialog finger_dialog = null;

	private GameObject background;

	private GameObject face_0;
	private GameObject face_1;
	private GameObject face_2;
	private GameObject face_3;
	private GameObject face_4;

	/// <summary>
	/// Children of mask that only maskEntry switches, one per accepted number (30, 33, 36, 37, 38,
	/// 39, 42).
	/// </summary>
	private GameObject mask3_30;
	private GameObject mask3_33;
	private GameObject mask3_36;
	private GameObject mask3_37;
	private GameObject mask3_38;
	private GameObject mask3_39;
	private GameObject mask3_42;

	private GameObject sankakuObj;

	/// <summary>
	/// Phases are numbered implicitly: init is 0, step1 to step23 are 1 to 23, _none is 24, and
	/// step100 to step123 are 25 to 48, so stepping moves through this order.
	/// </summary>
	public enum TutorialPhase
	{
		init = 0,					//初期化
		step1,						//タイルが縦横にタップされましたよ
		step2,						//先生がステータス変更の説明をします
		step3,						//それだけでこんなに弱くなる…
		step4,						//ステータスを回復・強化しないと戦えません。…
		step5,						//ステータスの回復・強化を実際に行ってみましょう
		step6,						//回復・強化したい敵をタップしましょう
		step7,						//敵が強くなってるよ
		step8,						//遺伝子を手に入れて戻ってきました
		step9,						//その遺伝子で敵を強化してみましょう
		step10,						//赤い吸収ボタンを押して強化したい配置を決める
		step11,						//強化先が青色に変更されているかの確認
		step12,						//強化したい吸収元（青色にしたい元）を選択中
		step13,						//1番目の吸収元を選択しました
		step14,						//2番目の吸収元を選択しました
		step15,						//3番目の吸収元を選択しました
		step16,						//4番目の吸収元を選択しました
		step17,						//ウィンドウを使う理由を説明
		step18,						//これでステータスＵＰ！
		step19,						//レベルＵＰしてみましょう
		step20,						//レベルＵＰしてみましょう→押した状態
		step21,						//パラメーターだけでなくレベルもUP
		step22,						//素体を変身させる
		step23,						//変身後の見た目
		/// <summary>
		/// Sits between step23 and step100, so NextStep from step23 yields _none, and doUpdate has
		/// no case for it.
		/// </summary>
		_none,						// 無効値

		/// <summary>
		/// BackStep from step100 gives _none rather than anything in the enhance flow.
		/// </summary>
		step100,					//それなら次は素体の竜化に挑戦してみよう！
		step101,					//左下にある再鍛錬（竜化）ボタンを押してみて
		step102,					//これはガンモドキとうちのパートナーの竜化ウィンドウよ
		step103,					//この竜化ウィンドウではステータスを上げていくの
		step104,					//通常ステータスより先に未解放であるリミットを突破を試すわよ
		step105,					//空いてるマスに、ガンモドキを移動させましょう
		step106,					//今回は竜化素材を４つ以上置いてみましょう
		step107,					//あとは残り３つ以上持ってきて
		step108,					//このパネルで突破には竜破片が必要だってわかるわね
		step109,					//竜破片を集めれば素体が竜化した上位種に育てられるわ
		step110,					//竜破片はこうやって携帯獣（G）を赤くしてウィンドウの
		step111,					//またこのウィンドウから竜破片化の方法を確認できるわ
		step112,					//いまの状態じゃ竜化できないらしい。つまり１以上の値が入っている携帯獣（G）を竜破片化が条件と理解しなさい
		step113,					//ちゃんと携帯獣（G)を上のマスにもってこないと竜化できないわよ
		step114,					//上のマスに置いた携帯獣（Ｇ）を赤くしましょう
		step115,					//パラメーター突破に必要な個数に達成したら、竜化ボタンを押して
		step116,					//このウィンドウで倒し方を確認しておいてね
		step117,					//ステータス成長パネルを参考にステータスを合わせて素体を鍛えましょう
		step118,					//そしてエンハンスというのはこっちの吸収のことよ
		step119,					//このサンカクパネルの際娘を倒するとガンモドキも強化されます。竜と遊んで自分自身も強くなりましょう
		step120,					//今回は、素体機能に説明を置いてしまったので竜化ボタンを押して竜化ウィンドウ
		step121,					//残りのチュートリアルは竜化ウィンドウで説明しましょうかね
		step122,					//その時のペナルティーがこっちの赤色の竜破片よ
		step123,					//特別ボーナスを付けて頑張りましょう
	}

	// newtutorial_enhance.csにてインスタンスを取得しています
	private static ui_dollmenu_enhance _enhance = null;
	/// <summary>
	/// These are static, so a value set here stays for every instance until something assigns null
	/// again; Start checks both to decide which flow to run.
	/// </summary>
	public static ui_dollmenu_enhance ui_dollmenu_enhance
	{
		get { return _enhance; }
		set { _enhance = value; }
	}
	
	// newtutorial_enhance.csにてインスタンスを取得しています
	private static ui_dollmenu_rebirth _rebirth = null;
	public static ui_dollmenu_rebirth ui_dollmenu_rebirth
	{
		get { return _rebirth; }
		set { _rebirth = value; }
	}
	
	/// <summary>
	/// Indexed directly by setMask; the Init methods pass indices 0 to 8, so the array needs at
	/// least nine non-null elements.
	/// </summary>
	[SerializeField]
	private GameObject[] tutorial_setMask;

	/// <summary>
	/// Serialized, so the starting phase can be set in the inspector, but Start overwrites it
	/// whenever either menu reference is set.
	/// </summary>
	[SerializeField]
	private TutorialPhase phase;

	// タイル初期値
	private static Vector3 NONE_ARROW_POS  = new Vector3(-999,-999,-999);
	/// <summary>
	/// Both NONE positions share the same sentinel value; ArrowPos and FingerPos return them for
	/// any step without a target.
	/// </summary>
	private static Vector3 NONE_FINGER_POS = new Vector3(-999,-999,-999);

	/// <summary>
	/// Finger positions are local to this object's transform, because FingerDialog parents the
	/// finger dialog here before applying them.
	/// </summary>
	private static Vector3 UNIT_FINGER_POS     = new Vector3(-20f, 9f, -41f);	// 部隊１を指す位置
	private static Vector3 UNIT_SET_FINGER_POS = new Vector3( 22f, 8f, -41f);	// 編成ボタンを指す位置

	private static Vector3 SELECT1_FINGER_POS = new Vector3(-11f, 10f, -41f);	// 能力値変更選択枠1を指す位置
	private static Vector3 SELECT2_FINGER_POS = new Vector3( -2f, 10f, -41f);	// 能力値変更選択枠2を指す位置
	private static Vector3 SELECT3_FINGER_POS = new Vector3(  7f, 10f, -41f);	// 能力値変更選択枠3を指す位置
	private static Vector3 SELECT4_FINGER_POS = new Vector3(-29f,  1f, -41f);	// 能力値変更選択枠4を指す位置
	private static Vector3 SET_FINGER_POS     = new Vector3( 26f, -9f, -41f);	// 能力値変更左下ボタンを指す位置
	/// <summary>
	/// Holds the same coordinates as UNIT_FINGER_POS; FingerPos uses it for step106.
	/// </summary>
	private static Vector3 SET_FINGER_BASE_UNIT= new Vector3(-20f,  9f, -41f);


	// Use this for initialization
	void Start () 
	{
		// 背景を黒に

		background = GameObject.Find("Background");
		// GameObject.Find returns null when no active object is called Background, and this line
		// would then throw, so that object must exist and be active when Start runs.
		background.SetActive(false);

		// 変数取ってくるよ
		GameObject princessText2 = princessText.transform.FindChild("new_tutorial_princess").gameObject;

		// Each face must be a direct child of new_tutorial_princess; princessFaceChange keeps
		// exactly one of these five active.
		face_0 = princessText2.transform.FindChild("face_0").gameObject;
		face_1 = princessText2.transform.FindChild("face_1").gameObject;
		face_2 = princessText2.transform.FindChild("face_2").gameObject;
		face_3 = princessText2.transform.FindChild("face_3").gameObject;
		face_4 = princessText2.transform.FindChild("face_4").gameObject;


		// All seven children must exist under mask, or FindChild returns null and .gameObject
		// throws.
		mask3_30 = mask.transform.FindChild("mask3_30").gameObject;
		mask3_33 = mask.transform.FindChild("mask3_33").gameObject;
		mask3_36 = mask.transform.FindChild("mask3_36").gameObject;
		mask3_37 = mask.transform.FindChild("mask3_37").gameObject;
		mask3_38 = mask.transform.FindChild("mask3_38").gameObject;
		mask3_39 = mask.transform.FindChild("mask3_39").gameObject;
		mask3_42 = mask.transform.FindChild("mask3_42").gameObject;
		
		// Must run after background is found, because allOff switches background off too.
		allOff();

		// Instantiate without a parent places the marker at the scene root rather than under this
		// object, which is why SelfDestroy destroys it separately.
		sankakuObj = Instantiate(sankakuPrefab)as GameObject;
		var sankaku = sankakuObj.GetComponent<MessageSankaku>();
		
		// The marker is positioned against the princess panel's text_base child, so that child
		// must exist.
		var obj = princessText.transform.FindChild("text_base").gameObject;
		sankaku.WindowPosSet(obj);

		// The enhance flow starts at init; doUpdate then moves it to step1 on its first call.
		if(ui_dollmenu_enhance != null)
		{
			// スクリプトを持たせて起動
			ui_dollmenu_enhance.tutorial_scene_3_5 = this;
			
			Phase = TutorialPhase.init;
		}
		// This check runs after the enhance one, so if both references are set, the rebirth flow
		// and step100 win.
		if(ui_dollmenu_rebirth != null)
		{
			// スクリプトを持たせて起動
			ui_dollmenu_rebirth.tutorial_scene_3_5 = this;
			
			// The phase is set directly, without StepAdd, so no arrow or finger dialog is created
			// and neither menu is told of step100 here.
			phase = TutorialPhase.step100;
		}

	}
	/// <summary>
	/// The marker must be destroyed separately, since it is not a child of this object.
	/// </summary>
	public void SelfDestroy()
	{
		Destroy(sankakuObj);
		Destroy(this.gameObject);
	}

	/// <summary>
	/// Plain wrapper over the serialized phase field, with no side effects; setting it does not
	/// move the dialogs or notify the menus.
	/// </summary>
	public newtutorial_3_5.TutorialPhase Phase
	{
		get { return this.phase; }
		set { this.phase = value; }
	}

	/// <summary>
	/// Order matters here: the phase is advanced first, so both dialogs and the menus see the new
	/// phase. For example, from step13 the finger moves from SELECT1 to SELECT2 and both menus
	/// receive step14.
	/// </summary>
	public void StepAdd()
	{
		Phase = NextStep(Phase);
		ArrowDialog(Phase);
		FingerDialog(Phase);

		// 吸収関係

		if(ui_dollmenu_enhance != null)
		{
			// Each bound menu is notified; a null reference is simply skipped.
			ui_dollmenu_enhance.Tutorial3_FunctionChangeStep(Phase);
		}

		if(ui_dollmenu_rebirth != null)
		{
			ui_dollmenu_rebirth.Tutorial3_FunctionChangeStep(Phase);
		}

	}
	
	/// <summary>
	/// Adds one to the numeric value without bounds checks; step23 becomes _none (24), and step123
	/// becomes 49, which has no named member.
	/// </summary>
	TutorialPhase NextStep(TutorialPhase phase)
	{
		int _phase = (int)phase;
		++_phase;
		return (TutorialPhase)_phase;
	}

	/// <summary>
	/// Mirrors StepAdd but notifies only the enhance menu; the rebirth menu is not passed the
	/// earlier phase.
	/// </summary>
	public void StepBack()
	{
		Phase = BackStep(Phase);
		ArrowDialog(Phase);
		FingerDialog(Phase);
		
		// 吸収関係
		
		if(ui_dollmenu_enhance != null)
		{
			ui_dollmenu_enhance.Tutorial3_FunctionChangeStep(Phase);
		}
		
	}

	/// <summary>
	/// Subtracts one with no lower bound, so stepping back from init gives -1, which matches no
	/// case in doUpdate.
	/// </summary>
	TutorialPhase BackStep(TutorialPhase phase)
	{
		int _phase = (int)phase;
		--_phase;
		return (TutorialPhase)_phase;
	}

	/// <summary>
	/// フェーズの管理用関数
	/// </summary>
	public void doUpdate()
	{
		// Dispatches on the current phase each time it is called; phases with no case, such as
		// _none, do nothing.
		switch( phase )
		{
		// Sets step1 directly rather than through StepAdd, so dialogs and menus are not updated
		// for step1.
		case TutorialPhase.init:
			Phase = TutorialPhase.step1;
			break;
		case TutorialPhase.step1:
			FunctionStep1 ();
			break;
		case TutorialPhase.step2:
			FunctionStep2 ();
			break;
		case TutorialPhase.step3:
			FunctionStep3 ();
			break;
		case TutorialPhase.step4:
			FunctionStep4 ();
			break;
		case TutorialPhase.step5:
			FunctionStep5 ();
			break;
		case TutorialPhase.step6:
			FunctionStep6 ();
			break;
		case TutorialPhase.step7:
			FunctionStep7 ();
			break;
		case TutorialPhase.step8:
			FunctionStep8 ();
			break;
		case TutorialPhase.step9:
			FunctionStep9 ();
			break;
		case TutorialPhase.step10:
			FunctionStep10 ();
			break;
		case TutorialPhase.step11:
			FunctionStep11 ();
			break;
		case TutorialPhase.step12:
			FunctionStep12 ();
			break;
		case TutorialPhase.step13:
			FunctionStep13 ();
			break;
		case TutorialPhase.step14:
			FunctionStep14 ();
			break;
		case TutorialPhase.step15:
			FunctionStep15 ();
			break;
		case TutorialPhase.step16:
			FunctionStep16 ();
			break;
		case TutorialPhase.step17:
			FunctionStep17 ();
			break;
		case TutorialPhase.step18:
			FunctionStep18 ();
			break;
		case TutorialPhase.step19:
			FunctionStep19 ();
			break;
		case TutorialPhase.step20:
			FunctionStep20 ();
			break;
		case TutorialPhase.step21:
			FunctionStep21 ();
			break;
		case TutorialPhase.step22:
			FunctionStep22 ();
			break;
		case TutorialPhase.step23:
			FunctionStep23 ();
			break;
			
		// Rebirth flow handlers; as in the enhance flow, most only install a tap handler or wait
		// for outside code to call StepAdd.
		case TutorialPhase.step100:
			FunctionStep100 ();
			break;
		case TutorialPhase.step101:
			FunctionStep101 ();
			break;
		case TutorialPhase.step102:
			FunctionStep102 ();
			break;
		case TutorialPhase.step103:
			FunctionStep103 ();
			break;
		case TutorialPhase.step104:
			FunctionStep104 ();
			break;
		case TutorialPhase.step105:
			FunctionStep105 ();
			break;
		case TutorialPhase.step106:
			FunctionStep106 ();
			break;
		case TutorialPhase.step107:
			FunctionStep107 ();
			break;
		case TutorialPhase.step108:
			FunctionStep108 ();
			break;
		case TutorialPhase.step109:
			FunctionStep109 ();
			break;
		case TutorialPhase.step110:
			FunctionStep110 ();
			break;
		case TutorialPhase.step111:
			FunctionStep111 ();
			break;
		case TutorialPhase.step112:
			FunctionStep112 ();
			break;
		case TutorialPhase.step113:
			FunctionStep113 ();
			break;
		case TutorialPhase.step114:
			FunctionStep114 ();
			break;
		case TutorialPhase.step115:
			FunctionStep115 ();
			break;
		case TutorialPhase.step116:
			FunctionStep116 ();
			break;
		case TutorialPhase.step117:
			FunctionStep117 ();
			break;
		case TutorialPhase.step118:
			FunctionStep118 ();
			break;
		case TutorialPhase.step119:
			FunctionStep119 ();
			break;
		case TutorialPhase.step120:
			FunctionStep120 ();
			break;
		case TutorialPhase.step121:
			FunctionStep121 ();
			break;
		case TutorialPhase.step122:
			FunctionStep122 ();
			break;
		case TutorialPhase.step123:
			FunctionStep123 ();
			break;
		}
	}

	/// <summary>
	/// マスク
	/// </summary>
	public void setMask(int setMask){
		
		// Turns the root on, then activates element setMask and deactivates every other element,
		// so exactly one overlay shows. For example, setMask(2) leaves element 2 on and all others
		// off. An index outside the array throws.
		if( !mask.activeSelf )
		{
			mask.SetActive(true);
		}
		
		// 配列番号に準じたオブジェクトをさがす
		tutorial_setMask[setMask].SetActive(true);
		
		// 配列全ての要素を回し、該当するデータのみを残す
		for( int j = 0; j < tutorial_setMask.Length; j++ )
		{
			// 指定の位置だった場合、スキップ
			if( j == setMask )
			{
				continue;
			}
			
			tutorial_setMask[j].SetActive(false);
		}
	}

	/// <summary>
	/// Unlike maskDelete, this also turns off every active element, so a later maskEntry that only
	/// switches the root on shows none of them.
	/// </summary>
	public void deleteMask()
	{
		mask.SetActive(false);

		// Only the elements are touched, never the mask3 children, which keep whatever state
		// maskEntry left.
		for( int j = 0; j < tutorial_setMask.Length; j++ )
		{
			if( tutorial_setMask[j].activeSelf )
			{
				tutorial_setMask[j].SetActive(false);
			}

		}
	}

	#region タイル処理

	/// <summary>
	/// タイル１
	/// </summary>
	void FunctionStep1()
	{
		// 何かをタップされのでstep２へ進む
	}


	/// <summary>
	/// タイル２
	/// </summary>
	void FunctionStep2()
	{
		// 自動型
	}

	/// <summary>
	/// タイル３（読み飛ばしでタイル12へ進む）
	/// </summary>
	void FunctionStep3()
	{
		// タップされたらなにか決めて数値を返さないといけない
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			// The handler is reassigned on every doUpdate call while in this phase. A tap advances
			// one phase, and the handler stays installed until some later step assigns another.
			this.StepAdd();
		};
	}
	
	/// <summary>
	/// タイル４（読み飛ばしでタイル12へ進む）
	/// </summary>
	void FunctionStep4()
	{
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			this.StepAdd();
		};
	}
	
	/// <summary>
	/// タイル５
	/// </summary>
	void FunctionStep5()
	{
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			this.StepAdd();
		};
	}
	
	/// <summary>
	/// タイル６
	/// </summary>
	void FunctionStep6()
	{
		// 部隊１タップ or step1でもいいぜえ
	}
	
	/// <summary>
	/// タイル７
	/// </summary>
	void FunctionStep7()
	{
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			this.StepAdd();
		};
	}
	
	/// <summary>
	/// タイル８
	/// </summary>
	void FunctionStep8()
	{
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			this.StepAdd();
		};
	}
	
	/// <summary>
	/// タイル９
	/// </summary>
	void FunctionStep9()
	{
		// 素体を編成タップ
	}
	
	/// <summary>
	/// タイル１０
	/// </summary>
	void FunctionStep10()
	{
		// 赤色のエンハンスボタンが押されたらstep⑪
	}
	
	/// <summary>
	/// タイル１１
	/// </summary>
	void FunctionStep11()
	{
		// Tapping here moves to step12, whose handler calls StepAdd at once, so step12 lasts only
		// a single doUpdate call before reaching step13.
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			this.StepAdd();
		};
	}
	
	/// <summary>
	/// タイル１２
	/// </summary>
	void FunctionStep12()
	{
		// 選択できる状態になったので
		// フェーズを進も
		this.StepAdd();
	}
	
	/// <summary>
	/// タイル１３
	/// </summary>
	void FunctionStep13()
	{
		// 能力値変更選択枠の順番守れ
		// 読み飛ばしの場合も15へ進んでよし
	}
	
	/// <summary>
	/// タイル１４
	/// </summary>
	void FunctionStep14()
	{
		// 能力値変更選択枠の順番守れ
		// 読み飛ばしの場合も15へ進んでよし
	}
	
	/// <summary>
	/// タイル１５
	/// </summary>
	void FunctionStep15()
	{
		// 能力値変更選択枠の順番守れ
		// 読み飛ばしの場合も15へ進んでよし
	}
	
	/// <summary>
	/// タイル１６
	/// </summary>
	void FunctionStep16()
	{
		// 能力値変更選択枠の順番守れ
		// 読み飛ばしの場合も15へ進んでよし
	}
	
	/// <summary>
	/// タイル１７
	/// </summary>
	void FunctionStep17()
	{
		// ウィンドウ出てるから吸収が呼ばれたら
	}
	
	/// <summary>
	/// タイル１８
	/// </summary>
	void FunctionStep18()
	{
		// タップで終わりのはず
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			this.StepAdd();
		};
	}
	
	/// <summary>
	/// タイル１９
	/// </summary>
	void FunctionStep19()
	{
		// レベルアップボタンどうにかしろ
	}
	
	/// <summary>
	/// タイル２０
	/// </summary>
	void FunctionStep20()
	{
		// レベルアップの判定たたかれるかも
	}
	
	/// <summary>
	/// タイル２１
	/// </summary>
	void FunctionStep21()
	{
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			this.StepAdd();
		};
	}
	
	/// <summary>
	/// タイル２２
	/// </summary>
	void FunctionStep22()
	{
		// 変身ボタンおすの
	}
	
	/// <summary>
	/// タイル２３
	/// </summary>
	void FunctionStep23()
	{
		// 何かしらくるんで
	}


	/// <summary>
	/// タイル１００
	/// </summary>
	void FunctionStep100()
	{
		// 再鍛錬ボタン押される待ち
	}

	/// <summary>
	/// タイル１０１
	/// </summary>
	void FunctionStep101()
	{
		// 再鍛錬ボタン押される待ち（べん）
	}

	/// <summary>
	/// タイル１０２
	/// </summary>
	void FunctionStep102()
	{
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			this.StepAdd();
		};
	}

	/// <summary>
	/// タイル１０３
	/// </summary>
	void FunctionStep103()
	{
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			this.StepAdd();
		};
	}

	/// <summary>
	/// タイル１０４
	/// </summary>
	void FunctionStep104()
	{
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			this.StepAdd();
		};
	}

	/// <summary>
	/// タイル１０5
	/// </summary>
	void FunctionStep105()
	{
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			this.StepAdd();
		};
	}

	/// <summary>
	/// タイル１０6
	/// </summary>
	void FunctionStep106()
	{
		// 今回は竜化素材を４つ以上置いてみましょう
	}

	/// <summary>
	/// タイル１０7
	/// </summary>
	void FunctionStep107()
	{
		// 竜化素材を一つでも上に置いたかな
	}

	/// <summary>
	/// タイル１０8
	/// </summary>
	void FunctionStep108()
	{
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			this.StepAdd();
		};
	}

	/// <summary>
	/// タイル１０９
	/// </summary>
	void FunctionStep109()
	{
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			this.StepAdd();
		};
	}

	/// <summary>
	/// タイル１１０
	/// </summary>
	void FunctionStep110()
	{
		// 竜破片化するとどれだけふえるのでしょうね
	}

	/// <summary>
	/// タイル１１１
	/// </summary>
	void FunctionStep111()
	{
		// 赤くなった携帯獣（G)をクリックしてでてきた吸収エフェクトが消えたら
	}

	/// <summary>
	/// タイル１１２
	/// </summary>
	void FunctionStep112()
	{
		// わかった感じしているので台詞を言ったら
	}

	/// <summary>
	/// タイル１１３
	/// </summary>
	void FunctionStep113()
	{
		// 同じく
	}

	/// <summary>
	/// タイル１１４
	/// </summary>
	void FunctionStep114()
	{
		// 赤くして（ｒｙ
	}

	/// <summary>
	/// タイル１１５
	/// </summary>
	void FunctionStep115()
	{
		// あれです。集まったら死にタップ
	}

	/// <summary>
	/// タイル１１６
	/// </summary>
	void FunctionStep116()
	{
		this.textArea.onTapedEvent = delegate(Control c, int tap, int index){
			this.StepAdd();
		};
	}

	/// <summary>
	/// タイル１１７
	/// </summary>
	void FunctionStep117()
	{
		// 竜化した素材を育てるっていったら

	}

	/// <summary>
	/// タイル１１８
	/// </summary>
	void FunctionStep118()
	{
		// 左下ボタン押したら
	}

	/// <summary>
	/// タイル１１９
	/// </summary>
	void FunctionStep119()
	{
		// Advances immediately, so step119 lasts only one doUpdate call, and the next call handles
		// step120.
		this.StepAdd();
	}


	/// <summary>
	/// タイル１２０
	/// </summary>
	void FunctionStep120()
	{
		// 強化ボタンが押されたから（クローズ＞）かな

	
	}

	/// <summary>
	/// タイル１２１
	/// </summary>
	void FunctionStep121()
	{
		// 竜化ボタンまでおして竜化が表示されたら（クローズ＞）
	}

	/// <summary>
	/// タイル１２２
	/// </summary>
	void FunctionStep122()
	{
		// 竜化きたら放置でいいっしょ
	}
	
	/// <summary>
	/// タイル１２３
	/// </summary>
	void FunctionStep123()
	{
		// タップされたら終了
	}



	#endregion

	/// <summary>
	/// 各タイルの最初に呼び出す処理
	/// </summary>
	#region ステップ開始時処理



	/// <summary>
	/// タイル２初期設定
	/// </summary>
	public void Step2Init()
	{

	}

	/// <summary>
	/// タイル３初期設定
	/// </summary>
	public void Step3Init()
	{
		// 話せ
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(61);

		// Shows the princess panel and selects face 1; Step4Init and Step5Init only change the
		// text and face, relying on the panel already being visible.
		princessOn();
		princessFaceChange(1);
	}
	
	/// <summary>
	/// タイル４初期設定
	/// </summary>
	public void Step4Init()
	{
		// 話せ
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(62);
		princessFaceChange(1);
	}
	
	/// <summary>
	/// タイル５初期設定
	/// </summary>
	public void Step5Init()
	{
		// 話せ
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(63);
		princessFaceChange(1);
	}
	
	/// <summary>
	/// タイル６初期設定
	/// </summary>
	public void Step6Init()
	{

		princessOff();
		// Hides the princess and shows mask element 0, while FingerPos points the finger at
		// UNIT_FINGER_POS for step6.
		setMask(0);
	}
	
	/// <summary>
	/// タイル７初期設定
	/// </summary>
	public void Step7Init()
	{
		// 話せ
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(64);

		princessOn();
		princessFaceChange(0);
		// Clears both the root and every element, so the previous step's overlay does not stay
		// visible under the princess.
		deleteMask();
	}
	
	/// <summary>
	/// タイル８初期設定
	/// </summary>
	public void Step8Init()
	{
		// 話せ
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(65);
	}

	/// <summary>
	/// タイル９初期設定
	/// </summary>
	public void Step9Init()
	{
		princessOff();
		setMask(1);
	}
	
	/// <summary>
	/// タイル１０初期設定
	/// </summary>
	public void Step10Init()
	{
		deleteMask();
	}
	
	/// <summary>
	/// タイル１１初期設定
	/// </summary>
	public void Step11Init()
	{
		// 話せ
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(66);

		princessOn();
		princessFaceChange(0);
	}
	
	/// <summary>
	/// タイル１２初期設定
	/// </summary>
	public void Step12Init()
	{
		// 設定なし
	}
	
	/// <summary>
	/// タイル１３初期設定
	/// </summary>
	public void Step13Init()
	{
		princessOff();
		setMask(2);
	}
	
	/// <summary>
	/// タイル１４初期設定
	/// </summary>
	public void Step14Init()
	{
		setMask(3);
	}
	
	/// <summary>
	/// タイル１５初期設定
	/// </summary>
	public void Step15Init()
	{
		setMask(4);
	}
	
	/// <summary>
	/// タイル１６初期設定
	/// </summary>
	public void Step16Init()
	{
		setMask(5);
	}
	
	/// <summary>
	/// タイル１７初期設定
	/// </summary>
	public void Step17Init()
	{
		// Only the root is switched off here; the element left on by Step16Init stays active and
		// reappears if the root is turned on again.
		maskDelete();
	}
	
	/// <summary>
	/// タイル１８初期設定
	/// </summary>
	public void Step18Init()
	{
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(68);
		
		princessOn();
		princessFaceChange(1);
	}
	
	/// <summary>
	/// タイル１９初期設定
	/// </summary>
	public void Step19Init()
	{
		princessOff();
		// Step19 and Step22 both use mask element 6, and FingerPos sends both steps to
		// SET_FINGER_POS.
		setMask(6);
	}
	
	/// <summary>
	/// タイル２０初期設定
	/// </summary>
	public void Step20Init()
	{
		deleteMask();
	}
	
	/// <summary>
	/// タイル２１初期設定
	/// </summary>
	public void Step21Init()
	{
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(69);
		
		princessOn();
		princessFaceChange(4);
	}
	
	/// <summary>
	/// タイル２２初期設定
	/// </summary>
	public void Step22Init()
	{
		princessOff();
		// Reuses the step19 overlay and finger position for the second press of the same button.
		setMask(6);
	}
	
	/// <summary>
	/// タイル２３初期設定
	/// </summary>
	public void Step23Init()
	{
		// 設定なし
	}

	/// <summary>
	/// タイル１００初期設定
	/// </summary>
	public void Step100Init()
	{
		// 設定なし
	}

	/// <summary>
	/// タイル１０１初期設定
	/// </summary>
	public void Step101Init()
	{
		// 説明
	}

	/// <summary>
	/// タイル１０２初期設定
	/// </summary>
	public void Step102Init()
	{
		// 話せ
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(300);
		
		princessOn();
		princessFaceChange(1);
	}

	/// <summary>
	/// タイル１０３初期設定
	/// </summary>
	public void Step103Init()
	{
		// 話せ
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(301);
		princessFaceChange(1);
	}

	/// <summary>
	/// タイル１０４初期設定
	/// </summary>
	public void Step104Init()
	{
		// 話せ
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(302);
		princessFaceChange(1);
	}

	/// <summary>
	/// タイル１０５初期設定
	/// </summary>
	public void Step105Init()
	{
		// 話せ
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(303);
		princessFaceChange(1);
	}

	/// <summary>
	/// タイル１０６初期設定
	/// </summary>
	public void Step106Init()
	{
		princessOff();
		// Rebirth setup reuses element 0 from the enhance flow, with the finger at
		// SET_FINGER_BASE_UNIT.
		setMask(0);
	}

	/// <summary>
	/// タイル１０７初期設定
	/// </summary>
	public void Step107Init()
	{
		// Only the root is switched off, leaving element 0 active underneath.
		maskDelete();
	}

	/// <summary>
	/// タイル１０８初期設定
	/// </summary>
	public void Step108Init()
	{
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(304);
		
		princessOn();
		princessFaceChange(1);
	}

	/// <summary>
	/// タイル１０９初期設定
	/// </summary>
	public void Step109Init()
	{
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(305);
		princessFaceChange(1);
	}

	/// <summary>
	/// タイル１１０初期設定
	/// </summary>
	public void Step110Init()
	{
		princessOff();
		setMask(1);
	}

	/// <summary>
	/// タイル１１１初期設定
	/// </summary>
	public void Step111Init()
	{
		maskDelete();
	}

	/// <summary>
	/// タイル１１２初期設定
	/// </summary>
	public void Step112Init()
	{
		// 何もしない
	}

	/// <summary>
	/// タイル１１３初期設定
	/// </summary>
	public void Step113Init()
	{
		// 何もしない
	}

	/// <summary>
	/// タイル１１４初期設定
	/// </summary>
	public void Step114Init()
	{

		princessOff();
		// Element 7 is used only here, together with the finger at SELECT1_FINGER_POS for step114.
		setMask(7);
	}

	/// <summary>
	/// タイル１１５初期設定
	/// </summary>
	public void Step115Init()
	{
		maskDelete();
	}

	/// <summary>
	/// タイル１１６初期設定
	/// </summary>
	public void Step116Init()
	{
		tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(308);
		
		princessOn();
		princessFaceChange(1);
	}

	/// <summary>
	/// タイル１１７初期設定
	/// </summary>
	public void Step117Init()
	{
		princessOff();
		setMask(8);
	}

	/// <summary>
	/// タイル１１８初期設定
	/// </summary>
	public void Step118Init()
	{
		maskDelete();
	}
	
	/// <summary>
	/// タイル１１９初期設定
	/// </summary>
	public void Step119Init()
	{
	}


	/// <summary>
	/// タイル１２０初期設定
	/// </summary>
	public void Step120Init()
	{

		princessOff();
		// Step117 and Step120 share mask element 8 and the SET_FINGER_POS finger.
		setMask(8);

	}

	/// <summary>
	/// タイル１２１初期設定
	/// </summary>
	public void Step121Init()
	{
		maskDelete();
	}

	/// <summary>
	/// タイル１２２初期設定
	/// </summary>
	public void Step122Init()
	{
		// 設定なし
	}

	/// <summary>
	/// タイル１２３初期設定
	/// </summary>
	public void Step123Init()
	{
		// 設定なし
	}


	#endregion

			/// <summary>
	/// 矢印のダイアログ処理
	/// </summary>
	/// <param name="step">Step.</param>
	public void ArrowDialog(TutorialPhase step)
	{
		// Reuses the existing arrow when its position already matches and only updates its
		// rotation. Otherwise it destroys the arrow and creates a fresh one.
		if( arrow_dialog != null ){

			// Unity's Vector3 equality is approximate, so tiny float differences still count as
			// the same position.
			if( ArrowPos(step) == arrow_dialog.transform.localPosition ){

				// 向き更新
				arrow_dialog.transform.localRotation = ArrowRota(step);

				return;

			}else{

				// The reference is cleared so the creation block below runs.
				arrow_dialog.destroy();
				arrow_dialog = null;

			}
		}

		if( arrow_dialog == null ){
			// The dialog is parented before its position is set, so ArrowPos values are treated as
			// local coordinates under this object.
			arrow_dialog = CommonDialog.show( arrowPrefab );
			arrow_dialog.transform.parent        = this.transform;
			arrow_dialog.transform.localPosition = ArrowPos(step);
			arrow_dialog.transform.localRotation = ArrowRota(step);
		}
	}
	
	/// <summary>
	/// 矢印の位置データ
	/// </summary>
	/// <returns>The position.</returns>
	/// <param name="step">Step.</param>
	public Vector3 ArrowPos(TutorialPhase step)
	{
		// 触らせない
		switch(step){
		// ArrowPos has no case except default, so every step gets NONE_ARROW_POS; after the first
		// call, the arrow is only rotated, never recreated.
		default:
			return NONE_ARROW_POS;
		}
	}

	/// <summary>
	/// 矢印の向き
	/// </summary>
	/// <returns>The position.</returns>
	/// <param name="step">Step.</param>
	public Quaternion ArrowRota(TutorialPhase step)
	{
		// Every step currently maps to the identity rotation.
		switch(step){
		default:
			return Quaternion.identity;
		}
		
	}


		/// <summary>
	/// 指ダイアログ処理
	/// </summary>
	/// <param name="step">Step.</param>
	public void FingerDialog(TutorialPhase step)
	{
		// Same reuse rule as ArrowDialog but without rotation, so the finger is only recreated
		// when the target position changes. For example, step16 to step17 moves from SELECT4 to
		// NONE, so the finger is destroyed and recreated at NONE_FINGER_POS.
		if( finger_dialog != null ){
			if( FingerPos(step) == finger_dialog.transform.localPosition ){
				return;
			}else{
				// The reference is cleared so the block below creates a replacement.
				finger_dialog.destroy();
				finger_dialog = null;
			}
		}
		
		if( finger_dialog == null ){
			// A finger dialog exists after every call, even for steps with no target; those steps
			// simply place it at the NONE sentinel.
			finger_dialog = CommonDialog.show( fingerPrefab );
			finger_dialog.transform.parent        = this.transform;
			finger_dialog.transform.localPosition = FingerPos(step);
		}
	}
	
	/// <summary>
	/// 指ダイアログの位置データ
	/// </summary>
	/// <returns>The position.</returns>
	/// <param name="step">Step.</param>
	public Vector3 FingerPos(TutorialPhase step)
	{
		switch(step){
		// Steps 13 to 16 walk the four select positions in order, matching mask elements 2 to 5
		// set by Step13Init to Step16Init.
		case TutorialPhase.step6:
			// 部隊部分タップ
			return UNIT_FINGER_POS;
		case TutorialPhase.step9:
			// 素体を編成タップ
			return UNIT_SET_FINGER_POS;
		case TutorialPhase.step13:
			// select1
			return SELECT1_FINGER_POS;
		case TutorialPhase.step14:
			// select2
			return SELECT2_FINGER_POS;
		case TutorialPhase.step15:
			// select3
			return SELECT3_FINGER_POS;
		case TutorialPhase.step16:
			// select4
			return SELECT4_FINGER_POS;
		// Both steps point at the same button, so moving straight between them would keep the same
		// finger; the NONE steps in between cause it to be recreated.
		case TutorialPhase.step19:
		case TutorialPhase.step22:
			// lvup
			return SET_FINGER_POS;

		// The rebirth flow reuses the enhance-flow coordinates rather than defining its own.
		case TutorialPhase.step106:
			return SET_FINGER_BASE_UNIT;
		case TutorialPhase.step110:
			return UNIT_SET_FINGER_POS;

		case TutorialPhase.step114:
			return SELECT1_FINGER_POS;
		case TutorialPhase.step117:
		case TutorialPhase.step120:
			return SET_FINGER_POS;

		// Any step not listed, including init, _none and every tap-only step, parks the finger at
		// the sentinel.
		default:
			return NONE_FINGER_POS;
		}
	}

	#region お姫様処理

	/// <summary>
	/// 初期化状態
	/// </summary>
	void allOff()
	{
		// Hides the princess panel; background was already switched off in Start, so this repeats
		// that.
		princessText.SetActive(false);
		
		// Relies on background being found before allOff is called.
		background.SetActive(false);
	}
	
	/// <summary>
	/// お姫様を有効化する
	/// </summary>
	void princessOn()
	{
		princessText.SetActive(true);
	}
	
	/// <summary>
	/// お姫様を無効化する
	/// </summary>
	void princessOff()
	{
		princessText.SetActive(false);
	}

	/// <summary>
	/// お姫様フェイスチェンジ
	/// </summary>
	/// <param name="num">Number.</param>
	void princessFaceChange(int num)
	{
		// Cases 0 to 4 leave exactly one face visible; the Init methods use faces 0, 1 and 4.
		switch( num)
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
		// Any other number changes nothing, so the previously shown face stays.
		default:
			break;
		}
	}
	#endregion

	#region 各種マスク処理

	/// <summary>
	/// マスクの活性化
	/// </summary>
	/// <param name="num">何階層のマスクか</param>
	void maskEntry(int num)
	{
		// マスクを有効化
		mask.SetActive(true);
		// Turns the root on and then leaves exactly one mask3 child active for an accepted number,
		// such as 37 showing mask3_37 only. Other numbers still turn the root on but leave every
		// child as it was.
		switch(num){
		case 30:
			mask3_30.SetActive(true);
			mask3_33.SetActive(false);
			mask3_36.SetActive(false);
			mask3_37.SetActive(false);
			mask3_38.SetActive(false);
			mask3_39.SetActive(false);
			mask3_42.SetActive(false);
			break;
		case 33:
			mask3_30.SetActive(false);
			mask3_33.SetActive(true);
			mask3_36.SetActive(false);
			mask3_37.SetActive(false);
			mask3_38.SetActive(false);
			mask3_39.SetActive(false);
			mask3_42.SetActive(false);
			break;
		case 36:
			mask3_30.SetActive(false);
			mask3_33.SetActive(false);
			mask3_36.SetActive(true);
			mask3_37.SetActive(false);
			mask3_38.SetActive(false);
			mask3_39.SetActive(false);
			mask3_42.SetActive(false);
			break;
		case 37:
			mask3_30.SetActive(false);
			mask3_33.SetActive(false);
			mask3_36.SetActive(false);
			mask3_37.SetActive(true);
			mask3_38.SetActive(false);
			mask3_39.SetActive(false);
			mask3_42.SetActive(false);
			break;
		case 38:
			mask3_30.SetActive(false);
			mask3_33.SetActive(false);
			mask3_36.SetActive(false);
			mask3_37.SetActive(false);
			mask3_38.SetActive(true);
			mask3_39.SetActive(false);
			mask3_42.SetActive(false);
			break;
		case 39:
			mask3_30.SetActive(false);
			mask3_33.SetActive(false);
			mask3_36.SetActive(false);
			mask3_37.SetActive(false);
			mask3_38.SetActive(false);
			mask3_39.SetActive(true);
			mask3_42.SetActive(false);
			break;
		case 42:
			mask3_30.SetActive(false);
			mask3_33.SetActive(false);
			mask3_36.SetActive(false);
			mask3_37.SetActive(false);
			mask3_38.SetActive(false);
			mask3_39.SetActive(false);
			mask3_42.SetActive(true);
			break;
		// An unmatched number still leaves the root active, as set above the switch.
		default:
			break;
		}

	}

	/// <summary>
	/// マスクの無効化
	/// </summary>
	void maskDelete()
	{
		// マスクを無効化
		mask.SetActive(false);
	}

	#endregion
}
