/*
 * Runs the home screen tutorial, which includes entering a player name. Start prepares the
 * princess panel, hides the tap target and background, creates the message marker, and links
 * itself to the static home if one is set. StepAdd advances the phase (step1 branches to step2 or
 * step6 depending on TutorialFirst), places the overlays, and notifies home through
 * Tutorial7_1_FunctionChangeStep. doUpdate dispatches on the phase. Most step functions install
 * tap handlers that call StepAdd, while step5 polls the name dialog, sends the name, and advances
 * in the server callback. The public StepNInit hooks set the message text and the princess layout
 * for each step.
 */
using UnityEngine;

public class newtutorial_7_1 : MonoBehaviour {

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
	private GameObject playerNameDialogPrefab;	// プレイヤー名入力ダイアログ



    private CommonDialog arrow_dialog;          // 矢印
    private CommonDialog finger_dialog;         // 指

	/// <summary>
	/// Created in Step5Init, polled in FunctionStep5, then destroyed and cleared there once the
	/// dialog reports isEnd.
	/// </summary>
	private PlayerNameDialog player_name_dailog;// プレイヤー名

    /// <summary>
    /// Static and shared by every instance. It must be set before Start for the link back to the
    /// home screen to happen.
    /// </summary>
    private static home _home = null;


	private GameObject background;				// 背景
    private GameObject face_0;					// 表情0
    private GameObject face_1;					// 表情1
    private GameObject face_2;					// 表情2
    private GameObject face_3;					// 表情3
    private GameObject face_4;					// 表情4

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

    private static Vector3 NONE_ARROW_POS = new Vector3(-999, -999, -999);          // 矢印 none 座標
    private static Vector3 NONE_FINGER_POS = new Vector3(-999, -999, -999);         // 指 none 座標


	[SerializeField]
	private GameObject princessTalkDialog;						// プリンセスがお話するウィンドウ

	[SerializeField]
	private GameObject princessPicture;							// プリンセスピクチャ

	/// <summary>
	/// The next six values come in pairs. princessOnDialog picks one set for the dialog's position
	/// and collider depending on whether the princess picture is shown.
	/// </summary>
	private Vector3 DIALOG_POS = new Vector3(0,0,0);			// プリンセスがでないときのダイアログ位置
	private Vector3 DIALOG_PRINCESS_TALK_POS = new Vector3(0,-16.9f,-41);	// プリンセスがお話したときのダイアログの位置

	private Vector2 DIALOG_CENTER_POS = new Vector2(0,0);		// プリンセスがでないときのダイアログ中央値
	private Vector2 DIALOG_PRINCESS_TALK_CENTER = new Vector2(0,15);   // プリンセスがお話したときのダイアログ中央値

	private Vector2 DIALOG_SIZE = new Vector2(68,75);			// プリンセスがでないときのダイアログサイズ
	private Vector2 DIALOG_PRINCESS_TALK_SIZE = new Vector2(68,50);   // プリンセスがお話したときのダイアログサイズ


    public static home home
    {
        get
        {
            return _home;
        }

        set
        {
            _home = value;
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
        background = GameObject.Find("Background");
        background.SetActive(false);

		GameObject princess = princessText.transform.FindChild ("new_tutorial_princess").gameObject;

		face_0 = princess.transform.FindChild ("face_0").gameObject;
		face_1 = princess.transform.FindChild ("face_1").gameObject;
		face_2 = princess.transform.FindChild ("face_2").gameObject;
		face_3 = princess.transform.FindChild ("face_3").gameObject;
		face_4 = princess.transform.FindChild ("face_4").gameObject;

        // The tap target stays hidden until Step8Init shows it. This requires tap_pictureObject to
        // have at least one element.
        tap_pictureObject[0].gameObject.SetActive(false);
		allOff();

		sankakuObj = Instantiate (sankakuPrefab) as GameObject;
		MessageSankaku ms = sankakuObj.GetComponent<MessageSankaku> ();
		GameObject textBase = princessText.transform.FindChild ("text_base").gameObject;
		ms.WindowPosSet (textBase);

        if (home != null)
        {
            home.tutorial_scene_7_1 = this;
            Phase = TutorialPhase.init;
        }

	}

	public void SelfDestroy(){
		Destroy (sankakuObj);
		Destroy (this.gameObject);
	}

    // ステップを次に
    public void StepAdd() {
        Phase = NextStep(Phase);

		// ArrowDialog
		ArrowDialog(Phase);
		// FingerDialog
		FingerDialog(Phase);

        if (home != null) {
			home.Tutorial7_1_FunctionChangeStep (Phase);
        }

    }

    /// <summary>
    /// From step1 the phase jumps instead of adding one. If TutorialFirst is 1 the result is step2,
    /// which enters the name steps. Any other value gives step6, skipping steps 2 to 5. Every other
    /// phase simply adds one.
    /// </summary>
    private TutorialPhase NextStep(TutorialPhase phase) {
        int nextPhaseNum = (int)phase;
        TutorialPhase nextPhase = phase;

        if (nextPhase == TutorialPhase.step1) {
            // step1 の時だけは特別な処理で分岐
            if (pot.UsrData.LocalSettings.TutorialFirst == 1) {
                // 初回
                nextPhaseNum = 2;
            } else {
                // 2回目以降
                nextPhaseNum = 6;
            }
        } else {
            nextPhaseNum += 1;
        }

        return (TutorialPhase)nextPhaseNum;
    }

	// ステップを前に
	public void StepBack() {
		Phase = BackStep(Phase);

		// ArrowDialog
		ArrowDialog(Phase);
		// FingerDialog
		FingerDialog(Phase);

        if (home != null) {
			home.Tutorial7_1_FunctionChangeStep (Phase);
        }
    }

	/// <summary>
	/// Does not mirror the step1 jump. Going back from step6 lands on step5, not on step1.
	/// </summary>
	private TutorialPhase BackStep(TutorialPhase phase) {
		int nextPhaseNum = (int)phase;
		nextPhaseNum -= 1;


		return (TutorialPhase)nextPhaseNum;
	}


    /// <summary>
    /// Whoever calls doUpdate drives the tutorial: each call runs the function for the current
    /// phase. The init case moves to step1 without overlays or notifying home.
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


    void FunctionStep1() {
    }


    void FunctionStep2() {
		// Assignment with = replaces any earlier handler. Repeated doUpdate calls therefore keep a
		// single handler, and one tap advances one step.
		textArea.onTapedEvent = (Control c, int a, int b) => {
			StepAdd ();
		};
    }


    void FunctionStep3() {
		textArea.onTapedEvent = (Control c, int a, int b) => {
			StepAdd ();
		};
    }

    void FunctionStep4() {
		textArea.onTapedEvent = (Control c, int a, int b) => {
			StepAdd ();
		};

    }

    void FunctionStep5() {
		// Until Step5Init has created the dialog, there is nothing to poll and the step simply
		// waits.
		if (player_name_dailog == null) {
			return;
		} else if (player_name_dailog.isEnd) {
			// The name is stored locally first, so the request below and TextReplace in Step7Init
			// both read it from Status.
			pot.UsrData.Status.PlayerName = player_name_dailog.InputtedStr;

			// The phase advances only when this callback runs, so step5 stays current while the
			// request is pending.
			pot.UsrData.playerName (pot.UsrData.Status.PlayerName, pot.UsrData.Status.Zokusei, (status, result, usrData) => {
				StepAdd();
			}, null);

			// The dialog is dropped right away rather than in the callback. Later polls during the
			// request hit the null branch and do nothing.
			player_name_dailog.destroy ();
			player_name_dailog = null;
		}

    }

    void FunctionStep6() {

	
    }

    void FunctionStep7() {
		textArea.onTapedEvent = (Control c, int a, int b) => {
			StepAdd ();
		};


    }

    void FunctionStep8() {
		// tap_pictureObject[0] was made visible in Step8Init, and tapping it advances past step8.
		tap_pictureObject [0].onTapedEvent = (Control c, int a, int b) => {
			StepAdd ();
		};

    }

    void FunctionStep9() {
        
    }

    void FunctionStep10() {
        
    }


    #endregion



    #region Public ステップ処理

	/// <summary>
	/// true shows the princess picture and moves the talk dialog down to (0,-16.9,-41), with a
	/// shorter 68x50 collider centred at (0,15). false hides the picture and uses the origin
	/// position with a 68x75 collider centred at (0,0). Either way the princess panel itself is
	/// turned on.
	/// </summary>
	public void princessOnDialog(bool check){
		princessOn ();
		princessPicture.SetActive (check);
		if (check == false) {
			princessTalkDialog.transform.localPosition = DIALOG_POS;
			princessTalkDialog.GetComponent<BoxCollider2D> ().center = DIALOG_CENTER_POS;
			princessTalkDialog.GetComponent<BoxCollider2D> ().size = DIALOG_SIZE;
		} else {
			princessTalkDialog.transform.localPosition = DIALOG_PRINCESS_TALK_POS;
			princessTalkDialog.GetComponent<BoxCollider2D> ().center = DIALOG_PRINCESS_TALK_CENTER;
			princessTalkDialog.GetComponent<BoxCollider2D> ().size = DIALOG_PRINCESS_TALK_SIZE;
		}

	}

    // Step2
    public void Step2Init() {
		// The number is a key into the tutorial text master data. This step shows the message
		// without the princess picture.
		tutorialText.GetComponent<TextMesh> ().text = pot.MstData.LibraryTextData.GetTutorialText (342);
		princessOnDialog (false);
    }

    // Step3
    public void Step3Init() {
		tutorialText.GetComponent<TextMesh> ().text = pot.MstData.LibraryTextData.GetTutorialText (312);
    }

    // Step4
    public void Step4Init() {
		princessOnDialog (true);
		tutorialText.GetComponent<TextMesh> ().text = pot.MstData.LibraryTextData.GetTutorialText (313);
		
    }


    // Step5
    public void Step5Init() {
		// Parented to this tutorial, so it is destroyed along with it. The princess panel is
		// hidden while the name is entered.
		player_name_dailog = PlayerNameDialog.createDialog(playerNameDialogPrefab);
		player_name_dailog.transform.parent = this.transform;
		princessOff();
    }

    // Step6
    public void Step6Init() {


    }

    // Step7
    public void Step7Init() {
		// On the path that jumps from step1 to step6, no name is entered in this run, so the
		// placeholder is filled from whatever PlayerName already holds.
		tutorialText.GetComponent<TextMesh> ().text = TextReplace(pot.MstData.LibraryTextData.GetTutorialText (314));
			
		princessOn ();
		// Face 4 becomes the only visible expression.
		princessFaceChange (4);
    }


    // Step8
    public void Step8Init() {
		princessOff ();
		// Shows the tap target that FunctionStep8 attaches its handler to.
		tap_pictureObject[0].gameObject.SetActive(true);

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
			arrow_dialog.transform.parent = this.transform;
            arrow_dialog.transform.localPosition = ArrowPos(step);
            arrow_dialog.transform.localRotation = ArrowRota(step);
        }
    }

    // ArrowPos 矢印の位置を決める
    public Vector3 ArrowPos(TutorialPhase step) {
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
        // Only the default exists, so the finger always sits at the sentinel and, once created, is
        // reused on every step change.
        switch (step) {

            default:
                return NONE_FINGER_POS;
        }
    }

    #endregion


    #region その他

	/// <summary>
	/// プリンセス表示オフ
	/// </summary>
	private void allOff(){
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
	/// テキストの文字列変更
	/// </summary>
	public static string TextReplace(string str) {

		// Replaces every occurrence of the placeholder. If PlayerName is null, .NET's Replace
		// removes the placeholder instead.
		str = str.Replace("[プレイヤー名]", pot.UsrData.Status.PlayerName);

		return str;
	}

    #endregion


}
