/*
 * Runs a numbered tutorial sequence on the summon screen, stored as a TutorialPhase. Start looks
 * up the princess face objects and the mask child, hides the princess panel and background, and
 * creates the message marker. If a ui_summon is registered in the static property, Start links
 * itself back to it and resets the phase to init. StepAdd and StepBack move the phase by one,
 * place the arrow and finger overlays for the new phase, and then tell ui_summon the new step.
 * doUpdate dispatches on the phase to per-step functions, and the public StepNInit hooks switch
 * the black frame mask on and off.
 */
using UnityEngine;

public class newtutorial_6_4 : MonoBehaviour {

    [SerializeField]
    private GameObject arrowPrefab;             // 矢印

    [SerializeField]
    private GameObject fingerPrefab;             // 指

	[SerializeField]
	private Control[] tap_pictureObject;		// タップできるオブジェクト

	[SerializeField]
	private GameObject princessText;			// 表情があるプリンセス使用オブジェクト

	[SerializeField]
	private Control textArea;					// メッセージの押すとページ送りのできるコライダー

	[SerializeField]
	private GameObject tutorialText;			// メッセージ

	[SerializeField]
	private	GameObject sankakuPrefab;			// もんぜんぷれふぁぶ

	[SerializeField]
	private	GameObject mask;                    // 黒枠マスク

	private CommonDialog arrow_dialog;          // 矢印
    private CommonDialog finger_dialog;         // 指

    /// <summary>
    /// Static, so it is shared by every instance. Start can only link back to the summon screen if
    /// this is set before Start runs.
    /// </summary>
    private static ui_summon _summon = null;


	private GameObject background;				// 背景
    private GameObject face_0;					// 表情0
    private GameObject face_1;					// 表情1
    private GameObject face_2;					// 表情2
    private GameObject face_3;					// 表情3
    private GameObject face_4;					// 表情4

	private GameObject mask6_7;                 // マスク

	private GameObject sankakuObj;				// もんぜん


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
    }

    [SerializeField]
    private TutorialPhase phase;

    /// <summary>
    /// Off-screen sentinel position. ArrowPos returns it for every phase in this class.
    /// </summary>
    private static Vector3 NONE_ARROW_POS = new Vector3(-999, -999, -999);          // 矢印 none 座標
    private static Vector3 NONE_FINGER_POS = new Vector3(-999, -999, -999);         // 指 none 座標
    /// <summary>
    /// Used only for step3, where FingerPos returns it instead of the sentinel.
    /// </summary>
    private static Vector3 SUMMON_FINGER_POS = new Vector3(7, -8, -41);


	public static ui_summon ui_summon {
        get {
            return _summon;
        }

        set {
            _summon = value;
        }
    }

	public TutorialPhase Phase {
        get {
            return phase;
        }
        set {
            phase = value;
        }
    }

	#region Public 

	void Start () {
        // GameObject.Find only returns active objects. If "Background" is missing or already
        // inactive, the result is null and SetActive throws.
        background = GameObject.Find("Background");
        background.SetActive(false);

		// These lookups depend on the exact child names in the hierarchy. A renamed child gives
		// null, and the following .gameObject access throws.
		GameObject princess = princessText.transform.FindChild ("new_tutorial_princess").gameObject;

		face_0 = princess.transform.FindChild ("face_0").gameObject;
		face_1 = princess.transform.FindChild ("face_1").gameObject;
		face_2 = princess.transform.FindChild ("face_2").gameObject;
		face_3 = princess.transform.FindChild ("face_3").gameObject;
		face_4 = princess.transform.FindChild ("face_4").gameObject;

		mask6_7 = mask.transform.FindChild ("mask6_7").gameObject;

		// Must run after background is assigned above, because allOff also hides background.
		allOff();

		// The marker is instantiated without a parent. SelfDestroy therefore destroys it
		// explicitly, since destroying this object would not remove it.
		sankakuObj = Instantiate (sankakuPrefab) as GameObject;
		MessageSankaku ms = sankakuObj.GetComponent<MessageSankaku> ();
		GameObject textBase = princessText.transform.FindChild ("text_base").gameObject;
		ms.WindowPosSet (textBase);

		// With no summon screen registered, phase keeps whatever value was serialized in the
		// inspector.
		if (ui_summon != null) {
			ui_summon.tutorial_scene_6_4 = this;
			Phase = TutorialPhase.init;
		}
	}

	public void SelfDestroy(){
		Destroy (sankakuObj);
		Destroy (this.gameObject);
	}

	// ステップを次に
	public void StepAdd() {
		// The phase is updated before the overlays are placed and before ui_summon is notified.
		// That way both the overlays and ui_summon see the new step.
		Phase = NextStep(Phase);

		// ArrowDialog
		ArrowDialog(Phase);
		// FingerDialog
		FingerDialog(Phase);

		if (ui_summon != null) {
			ui_summon.Tutorial6_4_FunctionChangeStep (Phase);
		}

	}

    /// <summary>
    /// Plain +1 with no upper bound. From step10 it yields 11, which matches no case in doUpdate,
    /// ArrowPos or FingerPos.
    /// </summary>
    private TutorialPhase NextStep(TutorialPhase phase) {
        int nextPhaseNum = (int)phase;
		nextPhaseNum += 1;


        return (TutorialPhase)nextPhaseNum;
    }

	// ステップを前に
	public void StepBack() {
		Phase = BackStep(Phase);

		// ArrowDialog
		ArrowDialog(Phase);
		// FingerDialog
		FingerDialog(Phase);

		if (ui_summon != null) {
			ui_summon.Tutorial6_4_FunctionChangeStep (Phase);
		}
	}

	/// <summary>
	/// Plain -1. From init it yields -1, which, like any unnamed value, falls to the defaults
	/// everywhere.
	/// </summary>
	private TutorialPhase BackStep(TutorialPhase phase) {
		int nextPhaseNum = (int)phase;
		nextPhaseNum -= 1;


		return (TutorialPhase)nextPhaseNum;
	}


    /// <summary>
    /// The init case moves to step1 directly instead of through StepAdd. So that transition places
    /// no overlays and sends no notification to ui_summon.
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
    /// The per-step functions in this class have empty bodies. As a result doUpdate has no effect
    /// beyond the init-to-step1 transition.
    /// </summary>
    void FunctionStep1() {
    }


    void FunctionStep2() {
    }


    void FunctionStep3() {
    }

    void FunctionStep4() {
    }

    void FunctionStep5() {
    }

    void FunctionStep6() {
    }

    void FunctionStep7() {
    }

    void FunctionStep8() {
    }

    void FunctionStep9() {
        
    }

    void FunctionStep10() {
        
    }

	#endregion



	#region Public ステップ処理

	// Step2
	public void Step2Init() {

    }

	// Step3
	public void Step3Init() {
		// Turns on the mask root and, because 7 is passed, the mask6_7 child.
		maskEntry (7);
    }

	// Step4
	public void Step4Init() {
		// Only the mask root is hidden. mask6_7 keeps its active flag but is hidden along with its
		// parent.
		maskDelete ();
    }


	// Step5
	public void Step5Init() {

    }

	// Step6
	public void Step6Init() {

    }

	// Step7
	public void Step7Init() {

    }


	// Step8
	public void Step8Init() {
        

    }

	// Step9
	public void Step9Init() {
        

    }

	// Step10
	public void Step10Init() {

    }

    #endregion


    #region Private Dialog

    // ArrowDialogの開閉
    // step 無音で変えちゃダメだよ？
    public void ArrowDialog(TutorialPhase step) {
        // An existing arrow is reused when it already sits at the target position, and only its
        // rotation is updated.
        if (arrow_dialog != null) {
            // すでにあるやつの位置が指定したものと同じなので、
            // それをそのまま使う

            if (ArrowPos(step) == arrow_dialog.transform.localPosition)
            {
                arrow_dialog.transform.localRotation = ArrowRota(step);
                return;
            }

            // すでに別の場所で開いてるのでそれを削除して
            // 新しいのを開く
            arrow_dialog.destroy();
            arrow_dialog = null;
        }

        if (arrow_dialog == null) {
			arrow_dialog = CommonDialog.show ( arrowPrefab);
			// Parenting comes first because assigning transform.parent keeps the world position.
			// The localPosition and rotation set afterwards then apply relative to this tutorial.
			arrow_dialog.transform.parent = this.transform;
            arrow_dialog.transform.localPosition = ArrowPos(step);
            arrow_dialog.transform.localRotation = ArrowRota(step);
        }
    }

    // ArrowPos 矢印の位置を決める
    public Vector3 ArrowPos(TutorialPhase step) {
        // The switch has only a default, so every phase maps to the sentinel. The arrow is created
        // once and then reused.
        switch (step) {
            

            default:
                return NONE_ARROW_POS;
        }
    }

    public Quaternion ArrowRota(TutorialPhase step) {
        switch (step) {
            
            default:
                return Quaternion.identity;
        }
    }


    // FingerDialogの開閉
    // step 無音で変えちゃダメだよ？
    public void FingerDialog(TutorialPhase step) {
        // Same reuse-or-recreate logic as ArrowDialog, but without rotation. For example, step2 to
        // step3 moves from the sentinel to (7,-8,-41), so the finger is destroyed and recreated.
        // Step3 to step4 recreates it again at the sentinel.
        if (finger_dialog != null) {
            // すでにあるやつの位置が指定したものと同じなので、
            // それをそのまま使う

            if (FingerPos(step) == finger_dialog.transform.localPosition)
            {
                return;
            }

            // すでに別の場所で開いてるのでそれを削除して
            // 新しいのを開く
            finger_dialog.destroy();
            finger_dialog = null;
        }

        if (finger_dialog == null) {
			finger_dialog = CommonDialog.show ( fingerPrefab);
			finger_dialog.transform.parent = this.transform;
            finger_dialog.transform.localPosition = FingerPos(step);
        }
    }

    // FingerPos 位置を決める
    public Vector3 FingerPos(TutorialPhase step) {
        switch (step) {
            case TutorialPhase.step3:
                return SUMMON_FINGER_POS;

            default:
                return NONE_FINGER_POS;
        }
    }

    #endregion


    #region 見た目調整

	/// <summary>
	/// プリンセス表示オフ
	/// </summary>
	private void allOff(){
		// Called from Start to hide both the princess panel and the background before the tutorial
		// begins.
		princessText.SetActive (false);
		background.SetActive (false);
	}

	/// <summary>
	/// プリンセスオン
	/// </summary>
	private void princessOn(){
		princessText.SetActive(true);
	}

	/// <summary>
	/// プリンセスオフ
	/// </summary>
	private void princessOff(){
		princessText.SetActive(false);
	}

	/// <summary>
	/// プリンセスの表情を変える
	/// </summary>
	/// <param name="num">Number.</param>
	private void princessFaceChange(int num){
		// For 0 through 4, exactly one face ends up active and the other four are hidden. Any
		// other number leaves the faces unchanged.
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
	/// 黒枠マスク
	/// </summary>
	/// <param name="num">Number.</param>
	private void maskEntry(int num){
		// The mask root is activated for any num, but only 7 also turns on a specific child.
		mask.SetActive (true);

		switch (num) {

		case 7:
			mask6_7.SetActive (true);
			break;

		default:
			break;
		}
	}

	/// <summary>
	/// 黒枠マスク削除
	/// </summary>
	private void maskDelete(){
		mask.SetActive (false);
	}

	#endregion

}
