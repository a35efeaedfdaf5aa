using UnityEngine;

/// <summary>
/// Drives a tap-through tutorial: the phase field selects which tap picture gets a tap handler in
/// doUpdate, and each tap advances the phase through StepAdd. The static ui_quest reference, when
/// set, is told of every new phase through Tutorial1_FunctionChangeStep.
/// </summary>
public class newtutorial_1_1 : MonoBehaviour {
	/// <summary>
	/// Members are consecutive integers from init = 0, so stepN has the value N. NextStep and
	/// BackStep rely on this by adding or subtracting 1; for example, step17 + 1 gives step18.
	/// </summary>
	public enum TutorialPhase{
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
		step33
	}

	[SerializeField] GameObject fingerPrefab;
	/// <summary>
	/// Start looks up children under indices 0 to 3, which are the four pages shown in turn. Index
	/// 4 only ever receives the gacha handler, so the array needs at least five elements.
	/// </summary>
	[SerializeField] private Control[] tap_pictureObject;
	
	[SerializeField] GameObject princessText;
	
	[SerializeField] Control textArea;
	
	[SerializeField] private GameObject tutorialText;
	
	[SerializeField] private GameObject sankakuPrefab;

	[SerializeField] private GameObject mask;

	/// <summary>
	/// Holds the finger dialog currently shown, or null. FingerDialog replaces it only when the
	/// target position differs from its current localPosition.
	/// </summary>
	private CommonDialog finger_dialog;

	private GameObject princessmask;

	//デフォルトの指のポジション
	private static Vector3 NONE_FINGER_POS = new Vector3(-999.0f, -999.0f, -999.0f);
	//最初のウインドウの指のポジション
	private static Vector3 NEXT_STAGE_FINGER_POS = new Vector3(22.0f, -4.0f, -41.0f);

	/// <summary>
	/// Static and backed by _home_update, so every instance sees whatever was assigned. When it is
	/// null, Start skips registration and phase changes are not forwarded anywhere.
	/// </summary>
	public static ui_quest ui_quest{
		get{ return _home_update; }
		set{ _home_update = value; }
	}

	[SerializeField]
	GameObject[] text1;

	[SerializeField]
	GameObject[] text2;

	[SerializeField]
	GameObject[] text3;

	/// <summary>
	/// Balloon objects for the fourth page. Step17Init and Step21Init hide them all, and Step18Init
	/// to Step24Init reveal indices 0 to 6, so it needs at least seven elements.
	/// </summary>
	[SerializeField]
	GameObject[] text4;

	private GameObject background;

	private GameObject face_0;
	private GameObject face_1;
	private GameObject face_2;
	private GameObject face_3;
	private GameObject face_4;

	private GameObject mask1_22;
	private GameObject text1_1;
	private GameObject text1_2;
	private GameObject text1_3;
	private GameObject text1_4;

	private GameObject text2_1;
	private GameObject text2_2;
	private GameObject text2_3;

	private GameObject text3_1;
	private GameObject text3_2;
	private GameObject text3_3;
	private GameObject text3_4;
	private GameObject text3_5;
	private GameObject animation1_3_1;
	private GameObject animation1_3_2;

	private GameObject animation1_4_1;
	private GameObject animation1_4_2;

	private GameObject plate;
	private GameObject info;

	private GameObject sankakuObj;

	private static ui_quest _home_update = null;

	/// <summary>
	/// Serialized so the starting phase can be set on the component; the Phase property reads and
	/// writes this same field.
	/// </summary>
	[SerializeField]
	private TutorialPhase phase;

	private TutorialPhase Phase
	{
		get { return phase; }
		set { phase = value; }
	}

	/// <summary>
	/// Resolves every child object by name once, and the Step and face methods below depend on
	/// these references. FindChild returns null for a missing child, so the following .gameObject
	/// access would throw.
	/// </summary>
	private void Start()
	{
		// Resets the SkipTutorial preference to 0 each time this component starts.
		PlayerPrefs.SetInt("SkipTutorial",0);
		// GameObject.Find only returns active objects, so Background must be active when Start
		// runs; it is hidden a few lines below.
		background = GameObject.Find ("Background");

		GameObject princess_defo_object = princessText.transform.FindChild("new_tutorial_princess").gameObject;

		face_0 = princess_defo_object.transform.FindChild("face_0").gameObject;
		face_1 = princess_defo_object.transform.FindChild("face_1").gameObject;
		face_2 = princess_defo_object.transform.FindChild("face_2").gameObject;
		face_3 = princess_defo_object.transform.FindChild("face_3").gameObject;
		face_4 = princess_defo_object.transform.FindChild("face_4").gameObject;
		mask1_22 = mask.transform.FindChild ("mask1_22").gameObject;

		princessmask = princessText.transform.FindChild("princess_back").gameObject;
		princessmask.SetActive (false);

		plate = gameObject.transform.FindChild("plate").gameObject;
		info = gameObject.transform.FindChild("info").gameObject;

		text1_1 = tap_pictureObject[0].gameObject.transform.FindChild("text1").gameObject;
		text1_2 = tap_pictureObject[0].gameObject.transform.FindChild("text2").gameObject;
		text1_3 = tap_pictureObject[0].gameObject.transform.FindChild("text3").gameObject;
		text1_4 = tap_pictureObject[0].gameObject.transform.FindChild("text4").gameObject;

		text2_1 = tap_pictureObject[1].gameObject.transform.FindChild("text1").gameObject;
		text2_2 = tap_pictureObject[1].gameObject.transform.FindChild("text2").gameObject;
		text2_3 = tap_pictureObject[1].gameObject.transform.FindChild("text3").gameObject;

		text3_1 = tap_pictureObject[2].gameObject.transform.FindChild("text1").gameObject;
		text3_2 = tap_pictureObject[2].gameObject.transform.FindChild("text2").gameObject;
		text3_3 = tap_pictureObject[2].gameObject.transform.FindChild("text3").gameObject;
		text3_4 = tap_pictureObject[2].gameObject.transform.FindChild("text4").gameObject;
		text3_5 = tap_pictureObject[2].gameObject.transform.FindChild("text5").gameObject;
		animation1_3_1 = tap_pictureObject[2].gameObject.transform.FindChild("unit_state1").gameObject;
		animation1_3_2 = tap_pictureObject[2].gameObject.transform.FindChild("unit_state2").gameObject;

		animation1_4_1 = tap_pictureObject[3].gameObject.transform.FindChild("unit_state1").gameObject;
		animation1_4_2 = tap_pictureObject[3].gameObject.transform.FindChild("unit_state2").gameObject;

		princessOff ();
		background.SetActive (false);

		// The arrow instance is not parented to this object, which is why SelfDestroy destroys it
		// separately.
		sankakuObj = Instantiate(sankakuPrefab) as GameObject;
		MessageSankaku ms = sankakuObj.GetComponent<MessageSankaku>();
		GameObject newPos = princessText.transform.FindChild("text_base").gameObject;
		ms.WindowPosSet(newPos);

		//インスタンスが存在するならストーリー部分から開始
		if(ui_quest != null){
			// Registers this instance with ui_quest and resets the phase to init; the next
			// doUpdate call moves it to step1.
			ui_quest.tutorial_scene_1_1 = this;
			Phase = TutorialPhase.init;
		}
	}

	public void SelfDestroy()
	{
		GameObject.Destroy(sankakuObj);
		GameObject.Destroy(gameObject);
	}

	///stepを読み進める
	public void StepAdd()
	{
		// The phase is advanced first, so both the finger dialog and ui_quest receive the new
		// phase. Every tap handler installed in this class calls this method, so one tap moves
		// exactly one step.
		Phase = NextStep(Phase);
		FingerDialog(Phase);
		if(ui_quest != null){
			ui_quest.Tutorial1_FunctionChangeStep(Phase);
		}
	}

	/// <summary>
	/// フェイズの変更
	/// </summary>
	/// <param name="phase">変更するフェイズ</param>
	/// <returns></returns>
	private TutorialPhase NextStep(TutorialPhase phase)
	{
		// This is plain enum arithmetic. step33 + 1 yields 34, which has no named member and
		// matches no case in doUpdate or FingerPos.
		return phase + 1;
	}

	///戻るボタン用
	public void StepBack()
	{
		// Mirrors StepAdd in the opposite direction. Going back from init yields -1, which matches
		// no case in doUpdate.
		Phase = BackStep(Phase);
		FingerDialog(Phase);
		if(ui_quest != null){
			ui_quest.Tutorial1_FunctionChangeStep(Phase);
		}
	}

	/// <summary>
	/// Advances one step from the current Phase and notifies ui_quest, but unlike StepAdd it does
	/// not refresh the finger dialog.
	/// </summary>
	public void StepChange(TutorialPhase phase)
	{
		Phase = NextStep(Phase);
		if(ui_quest != null){
			ui_quest.Tutorial1_FunctionChangeStep(Phase);
		}
	}

	/// <summary>
	/// フェイズの変更
	/// </summary>
	/// <param name="phase">変更するフェイズ</param>
	/// <returns></returns>
	private TutorialPhase BackStep(TutorialPhase phase)
	{
		//マイナス1
		return phase - 1;
	}

	#region ステップ毎のイベント処理
	///メイン処理
	public void doUpdate()
	{
		// Steps 1 to 6 arm picture 0, steps 7 to 10 arm picture 1, steps 11 to 16 arm picture 2,
		// and steps 17 to 25 arm picture 3. Because the handlers are assigned rather than added,
		// repeated calls leave a single handler per picture.
		switch(phase){
			case TutorialPhase.init:
				// init only switches the phase; handlers are armed on the following call.
				Phase = TutorialPhase.step1;
			break;
			
			case TutorialPhase.step1:
				eventFunctionStep(0);
			break;
			
			case TutorialPhase.step2:
				eventFunctionStep(0);
			break;
			
			case TutorialPhase.step3:
				eventFunctionStep(0);
			break;
			
			case TutorialPhase.step4:
				eventFunctionStep(0);
			break;
			
			case TutorialPhase.step5:
				eventFunctionStep(0);
			break;
			
			case TutorialPhase.step6:
				eventFunctionStep(0);
			break;
			
			case TutorialPhase.step7:
				eventFunctionStep(1);
			break;
			
			
			case TutorialPhase.step8:
				eventFunctionStep(1);
			break;
			
			case TutorialPhase.step9:
				eventFunctionStep(1);
			break;
			
			case TutorialPhase.step10:
				eventFunctionStep(1);
			break;
			
			case TutorialPhase.step11:
				eventFunctionStep(2);
			break;
			
			case TutorialPhase.step12:
				eventFunctionStep(2);
			break;
			
			case TutorialPhase.step13:
				eventFunctionStep(2);
			break;
			
			case TutorialPhase.step14:
				eventFunctionStep(2);
			break;
			
			case TutorialPhase.step15:
				eventFunctionStep(2);
			break;
			
			case TutorialPhase.step16:
				eventFunctionStep(2);
			break;
			
			case TutorialPhase.step17:
				eventFunctionStep(3);
			break;
			
			case TutorialPhase.step18:
				eventFunctionStep(3);
			break;
			
			case TutorialPhase.step19:
				eventFunctionStep(3);
			break;
			
			case TutorialPhase.step20:
				eventFunctionStep(3);
			break;
			
			case TutorialPhase.step21:
				eventFunctionStep(3);
			break;
			
			case TutorialPhase.step22:
				eventFunctionStep(3);
			break;
			
			case TutorialPhase.step23:
				eventFunctionStep(3);
			break;
			
			case TutorialPhase.step24:
				eventFunctionStep(3);
			break;
			
			case TutorialPhase.step25:
				eventFunctionStep(3);
			break;
			
			case TutorialPhase.step26: // 最終ステップ
				// Phases after step26 match no case, so doUpdate then does nothing.
				FunctionStep25();	
			break;
		}
	}

	///最初の処理内容
	private void FunctionStep1()
	{
	}

	/// <summary>
	/// Arms picture 4 to jump to the gacha tutorial and picture 3 to advance, which is the same
	/// effect as eventFunctionStep(3).
	/// </summary>
	private void FunctionStep17()
	{
		// ガチャチュートリアルに遷移
		tap_pictureObject[4].onTapedEvent = (c, a, b) => {
			ui_quest.Tutorial1_gotoGacha();
		};
		
		tap_pictureObject[3].onTapedEvent = (c, a, b) => {
			StepAdd();
		};
	}

	/// <summary>
	/// Either a tap on the text area or on picture 3 advances one step.
	/// </summary>
	private void FunctionStep18()
	{
		textArea.onTapedEvent = (c, a, b) => {
			StepAdd();
		};
		
		tap_pictureObject[3].onTapedEvent = (c, a, b) => {
			StepAdd();
		};
	}

	private void FunctionStep19()
	{
		textArea.onTapedEvent = (c, a, b) => {
			StepAdd();
		};
		
		tap_pictureObject[3].onTapedEvent = (c, a, b) => {
			StepAdd();
		};
	}

	private void FunctionStep20()
	{
		textArea.onTapedEvent = (c, a, b) => {
			StepAdd();
		};
		
		tap_pictureObject[3].onTapedEvent = (c, a, b) => {
			StepAdd();
		};
	}

	private void FunctionStep21()
	{
		textArea.onTapedEvent = (c, a, b) => {
			StepAdd();
		};
		
		tap_pictureObject[3].onTapedEvent = (c, a, b) => {
			StepAdd();
		};
	}

	/// <summary>
	/// Only the text area advances the step here, since picture 3's handler is not reassigned.
	/// </summary>
	private void FunctionStep22()
	{
		textArea.onTapedEvent = (c, a, b) => {
			StepAdd();
		};
	}

	private void FunctionStep23()
	{
		textArea.onTapedEvent = (c, a, b) => {
			StepAdd();
		};
	}

	private void FunctionStep24()
	{
		textArea.onTapedEvent = (c, a, b) => {
			StepAdd();
		};
	}

	private void FunctionStep25()
	{
		// Hides the princess, the background, page four, the plate and the info panel. It then
		// records tutorial progress in user data and local settings and flags the tutorial in
		// ui_root and PlayerPrefs.
		allOff ();
		tap_pictureObject[3].gameObject.SetActive (false);
		
		plate.SetActive(false);
		info.SetActive(false);
		pot.UsrData.tutolialStep(2, 1);
		pot.UsrData.LocalSettings.TutorialStep2 = 1;
		ui_root.instance.checkIsTutorial = true;
		PlayerPrefs.SetInt("checkIsTutorial", 1);
		// ゲーム作成
		pot.UsrData.createTutorialGame(pot.MstData.CreateReferenceMapId(99, 1, 1), 99, 9901);
		// ゲーム送信
		pot.UsrData.gameRequestSend(null, null);
		// Fades to the "main" scene with an empty argument array.
		ui_root.instance.fadeToEnd ("main", new string[]{});
	}

	private void FunctionStep26()
	{
		textArea.onTapedEvent = (c, a, b) => {
			StepAdd();
		};
	}

	private void FunctionStep27()
	{
	}

	private void FunctionStep28()
	{
		textArea.onTapedEvent = (c, a, b) => {
			StepAdd();
		};
	}

	private void FunctionStep29()
	{
		textArea.onTapedEvent = (c, a, b) => {
			StepAdd();
		};
	}

	private void FunctionStep30()
	{
		textArea.onTapedEvent = (c, a, b) => {
			StepAdd();
		};
	}

	private void FunctionStep31()
	{
		textArea.onTapedEvent = (c, a, b) => {
			StepAdd();
		};
	}

	private void FunctionStep32()
	{
	}

	private void FunctionStep33()
	{
	}
	#endregion

	#region 個別関数
	
	/// <summary>
	/// 次に読み進めるステップ
	/// </summary>
	/// <param name="setNum">呼ばれたステップ画像のID</param>
	public void eventFunctionStep(int setNum)
	{
		// The order matters: picture 4 gets the gacha handler first and then picture setNum gets
		// StepAdd. With setNum = 4, the second assignment would replace the gacha handler.
		tapEventPictureSkip ();
		
		tapEventPicture (setNum);
	}

	/// <summary>
	/// 画像タップイベント
	/// </summary>
	public void tapEventPicture(int setNum)
	{
		// The handler's three parameters are ignored; any tap advances exactly one step.
		tap_pictureObject[setNum].onTapedEvent = (c, a, b) => {
			StepAdd();
		};
	}

	/// <summary>
	/// 画像タップ時にガチャへ飛ぶ処理
	/// </summary>
	public void tapEventPictureSkip()
	{
		tap_pictureObject[4].onTapedEvent = (c, a, b) => {
			ui_quest.Tutorial1_gotoGacha();
		};
	}

	/// <summary>
	/// 2ステップの初期化処理
	/// </summary>
	public void Step2Init(int flag)
	{
		// Shows only page 0 with all four of its texts hidden. Only flag == 0 also hides the
		// plate; any other value leaves it as it was.
		tap_pictureObject[0].gameObject.SetActive(true);
		tap_pictureObject[1].gameObject.SetActive(false);
		tap_pictureObject[2].gameObject.SetActive(false);
		tap_pictureObject[3].gameObject.SetActive(false);
		
		text1_1.SetActive (false);
		text1_2.SetActive (false);
		text1_3.SetActive (false);
		text1_4.SetActive (false);
		
		if(flag == 0){
			plate.SetActive(false);
		}
	}

	public void Step3Init()
	{
		text1_1.SetActive (true);
	}

	public void Step4Init()
	{
		text1_2.SetActive (true);
	}

	public void Step5Init()
	{
		// Replaces texts 1, 2 and 4 with text 3, and Step6Init then adds text 4 alongside it.
		text1_1.SetActive (false);
		text1_2.SetActive (false);
		text1_4.SetActive (false);
		text1_3.SetActive (true);
	}

	public void Step6Init()
	{
		text1_4.SetActive (true);
	}


	public void Step7Init()
	{
		// Switches from page 0 to page 1, with page 1's texts hidden so that Step8Init to
		// Step10Init can reveal them one by one.
		tap_pictureObject[0].gameObject.SetActive(false);
		tap_pictureObject[1].gameObject.SetActive(true);
		text2_1.SetActive (false);
		text2_2.SetActive (false);
		text2_3.SetActive (false);
	}

	public void Step8Init()
	{
		text2_1.SetActive (true);
	}

	public void Step9Init()
	{
		text2_2.SetActive (true);
	}

	public void Step10Init()
	{
		text2_3.SetActive (true);
	}

	public void Step11Init()
	{
		// Switches to page 2 in its first animation state with all five texts hidden.
		tap_pictureObject[1].gameObject.SetActive(false);
		tap_pictureObject[2].gameObject.SetActive(true);
		animation1_3_1.SetActive (true);
		animation1_3_2.SetActive (false);
		text3_1.SetActive (false);
		text3_2.SetActive (false);
		text3_3.SetActive (false);
		text3_4.SetActive (false);
		text3_5.SetActive (false);
	}

	public void Step12Init()
	{
		text3_1.SetActive (true);
	}

	public void Step13Init()
	{
		text3_2.SetActive (true);
	}

	public void Step14Init()
	{
		text3_3.SetActive (true);
	}

	public void Step15Init()
	{
		// Swaps to the second animation state and replaces texts 1 to 3 with text 4.
		animation1_3_1.SetActive (false);
		animation1_3_2.SetActive (true);
		text3_1.SetActive (false);
		text3_2.SetActive (false);
		text3_3.SetActive (false);
		text3_4.SetActive (true);
	}

	public void Step16Init()
	{
		text3_5.SetActive (true);
	}

	public void Step17Init()
	{
		// Switches to page 3 and clears all text4 balloons before Step18Init to Step20Init reveal
		// indices 0 to 2.
		tap_pictureObject[2].gameObject.SetActive(false);
		tap_pictureObject[3].gameObject.SetActive(true);
		animation1_4_1.SetActive (true);
		animation1_4_2.SetActive (false);
		
		textSpriteSetEnable (text4);
	}

	public void Step18Init()
	{
		text4[0].SetActive(true);
	}

	public void Step19Init()
	{
		text4[1].SetActive(true);
	}

	public void Step20Init()
	{
		text4[2].SetActive(true);
	}

	public void Step21Init()
	{
		// Swaps to the second animation state, clears every balloon and shows only index 3.
		// Step22Init then swaps index 3 for index 4.
		animation1_4_1.SetActive (false);
		animation1_4_2.SetActive (true);
		textSpriteSetEnable (text4);
		text4[3].SetActive(true);
	}

	public void Step22Init()
	{
		text4[3].SetActive(false);
		text4[4].SetActive(true);
	}

	public void Step23Init()
	{
		text4[5].SetActive(true);
	}

	public void Step24Init()
	{
		text4[6].SetActive(true);
	}

	public void Step25Init()
	{
		// Hides the plate and the info panel, which are the same panels FunctionStep25 hides.
		plate.SetActive(false);
		info.SetActive(false);
	}

	#endregion
	#region 共通関数

	/// <summary>
	/// BalloonText一括消去
	/// </summary>
	public void textSpriteSetEnable(GameObject[] obj)
	{
		// Deactivates each element in turn; an empty array does nothing.
		for(int i = 0; i < obj.Length; i++){
			obj[i].SetActive(false);
		}
	}

	/// <summary>
	/// 指移動ダイアログ
	/// </summary>
	/// <param name="step"></param>
	public void FingerDialog(TutorialPhase step)
	{
		// Unity's Vector3 == compares approximately, so an unchanged target keeps the existing
		// dialog. For example, going from step31 to step32 changes the target to
		// NEXT_STAGE_FINGER_POS, so the old dialog is destroyed and a new one is created.
		if (finger_dialog != null) {
			if (FingerPos(step) == finger_dialog.transform.localPosition) {
				return;
			}
			finger_dialog.destroy();
			finger_dialog = null;
		}
		// Reached with no dialog at all or after a stale one was destroyed. Parenting to this
		// transform makes the localPosition relative to this object.
		if (finger_dialog == null) {
			finger_dialog = CommonDialog.show (fingerPrefab);
			finger_dialog.transform.parent = this.transform;
			finger_dialog.transform.localPosition = FingerPos(step);
		}
	}

	/// <summary>
	/// 指のポジション変更
	/// </summary>
	public Vector3 FingerPos(TutorialPhase step)
	{
		// Only step32 has its own position; every other phase, including unnamed values, returns
		// NONE_FINGER_POS.
		switch(step) {
		case TutorialPhase.step32:
			return NEXT_STAGE_FINGER_POS;
		}
		return NONE_FINGER_POS;
	}

	/// <summary>
	/// プリンセス及びBG全部消すときに使う
	/// </summary>
	private void allOff()
	{
		// Unlike princessOff, this also hides the background.
		princessText.SetActive (false);
		background.SetActive (false);
	}

	private void princessOn()
	{
		princessText.SetActive (true);
	}

	private void princessOff()
	{
		princessText.SetActive (false);
	}

	/// <summary>
	/// プリンセスの表情変更パターン
	/// 表情が増えたらパターンを増やしていく
	/// </summary>
	private void princessFaceChange(int num)
	{
		// Shows exactly one of the five faces for num 0 to 4. Any other num leaves every face as
		// it was.
		switch (num) {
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
	/// プリンセス以外のレイヤーを暗くする
	/// ステップ毎に適したものを使ってください
	/// 統合する場合はデザインに合ったものを使ってください
	/// </summary>
	private void maskEntry(int num)
	{
		// Always activates the parent mask, but only num 22 activates mask1_22. maskDelete hides
		// the parent only, so mask1_22 stays active underneath and reappears on the next
		// maskEntry.
		mask.SetActive (true);

		switch (num) {
		case 22:
			mask1_22.SetActive (true);
			break;
		
		default:
			break;
		}
	}

	private void maskDelete()
	{
		mask.SetActive (false);
	}

	/// <summary>
	/// 画像のボタンを押せる状態にする
	/// </summary>
	public void touchOn()
	{
		// Covers indices 0 to 3 only, so picture 4's collider is never changed here. A picture
		// without a BoxCollider2D makes GetComponent return null and the assignment throw.
		tap_pictureObject[0].gameObject.GetComponent<BoxCollider2D>().enabled = true;
		tap_pictureObject[1].gameObject.GetComponent<BoxCollider2D>().enabled = true;
		tap_pictureObject[2].gameObject.GetComponent<BoxCollider2D>().enabled = true;
		tap_pictureObject[3].gameObject.GetComponent<BoxCollider2D>().enabled = true;
	}

	/// <summary>
	/// 全てのタッチを押せない状態にする
	/// </summary>
	public void touchOff()
	{
		// Same four colliders as touchOn, disabled instead.
		tap_pictureObject[0].gameObject.GetComponent<BoxCollider2D>().enabled = false;
		tap_pictureObject[1].gameObject.GetComponent<BoxCollider2D>().enabled = false;
		tap_pictureObject[2].gameObject.GetComponent<BoxCollider2D>().enabled = false;
		tap_pictureObject[3].gameObject.GetComponent<BoxCollider2D>().enabled = false;
	}

	public void plateOff()
	{
		plate.SetActive(false);
	}

	/// <summary>
	/// PicturObjectステート管理用　条件に合わせて画像を絞るため
	/// </summary>
	public void objectStateChange(int setNum)
	{
		// Only pictures that are already active are considered, and an inactive picture stays
		// inactive even when i == setNum. Example: with pictures 0 and 2 active and setNum = 2,
		// picture 0 is hidden and picture 2 stays shown.
		for(int i = 0; tap_pictureObject.Length > i; i++){

			if(!tap_pictureObject[i].gameObject.activeSelf){ continue; }

			if(i == setNum){
				tap_pictureObject[i].gameObject.SetActive(true);
			}else{
				tap_pictureObject[i].gameObject.SetActive(false);
			}
		}
	}
	#endregion
}
