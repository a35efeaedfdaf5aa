/*
 * Runs a tutorial as a per-frame phase machine. onLoad caches the leader unit id and starts
 * loading resources, onLoading waits for the load, and onInit shows the first speech dialog using
 * that unit's sprite. onUpdate calls the step function for the current phase; each step waits on
 * its dialog and then advances Phase, whose setter opens a new speech dialog on entering step3.
 * The flow shows a first line, asks for a player name and saves it, shows three more lines, then
 * fades to ui_home.
 */
using UnityEngine;

public class ui_tutorial_beta : SceneBase {
    [SerializeField] private GameObject speechDialogPrefab;
    [SerializeField] private GameObject playerNameDialogPrefab;
    [SerializeField] private GameObject tap_control_upper;
    [SerializeField] private GameObject tap_control_lower;
    [SerializeField] private CharaSprite dami_chara_sprite;
    private SpeechDialog speech_dialog;
    private PlayerNameDialog player_name_dailog;

    // チュートリアル管理用
    public enum TutorialPhase {
        init,
        step1, step2, step3, step4, step5, step6, step7, step8, step9, step10
    };
    private TutorialPhase phase;
    /// <summary>
    /// Assign through Phase rather than phase, so that entering step3 opens its speech dialog
    /// parented to this scene.
    /// </summary>
    private TutorialPhase Phase {
        set {
            phase = value;
            switch (phase) {
            case TutorialPhase.step3:
                speech_dialog = SpeechDialog.show(speechDialogPrefab,
                                                  dami_chara_sprite,
                                                  TextReplace(pot.MstData.LibraryTextData.GetTutorialText(32)),
                                                  true, false);
                speech_dialog.transform.parent = this.transform;
            break;
            default:
                break;
            }
        }
    }
    private int supportMstId;
    private CharaSprite supportSprite;

    protected override bool onLoad() {
        // 協力中のハンターのIdをキャッシュ
        this.supportMstId = CommonFunction.LeaderCharaLoad();
        // Resources load in a coroutine; onLoading keeps returning false until RuntimeData reports
        // the load finished.
        StartCoroutine(RuntimeData.loadResource());
        return true;
    }
    protected override bool onLoading() {
        return RuntimeData.isLoading ? false : true;
    }
    protected override bool onInit() {
        SceneBase.BGM("62_Stage_Select");
        root.enableAll();
        this.headerBar.onInit();
        // 初期表示
        this.dami_chara_sprite.sprite = RuntimeData.GetUnitSprite(this.supportMstId).Sprites[3];
        this.dami_chara_sprite.ResSprite = RuntimeData.GetUnitSprite(this.supportMstId);
        this.dami_chara_sprite.AnimId = ResUnitSprite.EAnim.STAND_R_ANIM;
        // This first text is filled in before any name is entered, so the placeholder gets the
        // name already stored.
        this.speech_dialog = SpeechDialog.show(speechDialogPrefab,
                                               dami_chara_sprite,
                                               TextReplace(pot.MstData.LibraryTextData.GetTutorialText(31)),
                                               true, true);
        this.speech_dialog.transform.parent = this.transform;

        tap_control_upper.SetActive(true);
        tap_control_lower.SetActive(false);

        return base.onInit();
    }
    protected override bool onUpdate() {
        switch (this.phase) {
        case TutorialPhase.init:
            // init only moves to step1, so the step functions start on the next frame.
            this.Phase = TutorialPhase.step1;
            break;
        case TutorialPhase.step1:
            this.FunctionStep1();
            break;
        case TutorialPhase.step2:
            this.FunctionStep2();
            break;
        case TutorialPhase.step3:
            this.FunctionStep3();
            break;
        case TutorialPhase.step4:
            this.FunctionStep4();
            break;
        case TutorialPhase.step5:
            this.FunctionStep5();
            break;
        case TutorialPhase.step6:
            this.FunctionStep6();
            break;
        case TutorialPhase.step7:
            this.FunctionStep7();
            break;
        case TutorialPhase.step8:
            this.FunctionStep8();
            break;
        case TutorialPhase.step9:
            this.FunctionStep9();
            break;
        case TutorialPhase.step10:
            this.FunctionStep10();
            break;
        default:
            break;
        }
        return base.onUpdate();
    }
    // ステップ別の動き
    // ステップ1：初回ハローダイアログ
    void FunctionStep1() {
        // Waits until the opening dialog finishes, then swaps it for the name dialog.
        if (this.speech_dialog == null) {
            return;
        }
        if (!this.speech_dialog.isEnd) {
            return;
        }
        this.player_name_dailog = PlayerNameDialog.createDialog(this.playerNameDialogPrefab);
        this.player_name_dailog.transform.parent = this.transform;
        this.speech_dialog.destroy();
        this.speech_dialog = null;
        this.Phase = TutorialPhase.step2;
    }
    // ステップ2：プレイヤー名入力
    void FunctionStep2() {
        if (this.player_name_dailog == null) {
            return;
        }
        if (!this.player_name_dailog.isEnd) {
            return;
        }
        // プレイヤー名を変更
        pot.UsrData.Status.PlayerName = this.player_name_dailog.InputtedStr;
        headerBar.PlayerName = pot.UsrData.Status.PlayerName;
        // The name is sent with the stored Zokusei and an empty callback, so the flow moves on
        // without waiting for a reply.
        pot.UsrData.playerName(pot.UsrData.Status.PlayerName, pot.UsrData.Status.Zokusei, (_status, _result, _usr_data) => { }, null);

        this.player_name_dailog.destroy();
        this.player_name_dailog = null;
        // Entering step3 opens a new speech dialog through the Phase setter.
        this.Phase = TutorialPhase.step3;
    }
    // ステップ3：最初のレクチャー
    void FunctionStep3() {
        // Each lecture step waits for the current dialog's tap to end, then swaps its text and
        // advances.
        this.SpeechText(TextReplace(pot.MstData.LibraryTextData.GetTutorialText(33)),
                        TutorialPhase.step4);
    }
    // ステップ4：最後のレクチャー
    void FunctionStep4() {
        // The final line is passed with last set; step5 then waits for isEnd before leaving.
        this.SpeechText(TextReplace(pot.MstData.LibraryTextData.GetTutorialText(34)),
                        TutorialPhase.step5, true);
    }

    // ステップ5：ホームへ移動
    void FunctionStep5() {
        if (this.speech_dialog == null) {
            return;
        }
        if (!this.speech_dialog.isEnd) {
            return;
        }
        this.speech_dialog.destroy();
        this.speech_dialog = null;
        this.Phase = TutorialPhase.step6;

        // The dialog is destroyed and the phase moved on before the fade to ui_home starts.
        this.fadeToEnd("ui_home");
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

    public void status_onBackTaped( Control sender, int id, int status ) {
    }

    // 共通処理
    public void SpeechText(string str, TutorialPhase tp) {
        this.SpeechText(str, tp, false);
    }
    /// <summary>
    /// Does nothing until the dialog exists and reports isTapedEnd, so it can be called every frame
    /// and acts only once the tap has ended.
    /// </summary>
    public void SpeechText(string str, TutorialPhase tp, bool last) {
        if (this.speech_dialog == null) {
            return;
        }
        if (!this.speech_dialog.isTapedEnd) {
            return;
        }
        this.speech_dialog.TextChange(str, last);
        this.Phase = tp;
    }
    /// <summary>
    /// The name is read at call time, so texts built after step2 show the entered name.
    /// </summary>
    public static string TextReplace(string str) {
        // ◆画面説明、プレイヤー名
        //     画面内文章中の「{プレイヤー名}」はプレイヤー名に変換
        return str.Replace("{プレイヤー名}", pot.UsrData.Status.PlayerName);
    }


}
