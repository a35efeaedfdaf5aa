/*
 * Runs a scripted tutorial over the party menu: a speech dialog voiced by the leader character's
 * sprite, finger pointers at set positions, and tap masks that switch between the upper and lower
 * screen. TutorialLoad must run before TutorialInit, which needs the leader id it loads.
 * TutorialUpdate then does the work of the current step on each call. Step 4 waits until the first
 * doll party's event sets a later step, and the Phase setter reacts to steps 5 to 7 by closing or
 * swapping dialogs. Step 8 starts the tutorial game and fades to friend selection.
 */
using UnityEngine;
using System.Collections.Generic;
using pot;

public class ui_tutorial_party : ui_dollmenu_party
{
    #region [SerializeField]
    // チュートリアルメッセージのプレハブ
    [SerializeField]
    private GameObject speechDialogPrefab;
    [SerializeField]
    private GameObject tap_control_upper;
    [SerializeField]
    private GameObject tap_control_lower;
    // 指のプレハブ
    [SerializeField]
    private GameObject upFingerPrefab;
    [SerializeField]
    private GameObject downFingerPrefab;
    // 指を出す座標
    [SerializeField]
    private List<Transform> finger_pos;
    // メッセージを出すバトラーやハロルドがいるオブジェクトの子オブジェクト
    [SerializeField]
    private Transform speech_daialog_parent;

    // 会話するキャラクター
    [SerializeField]
    private CharaSprite dami_chara_sprite;
    #endregion

    private SpeechDialog speech_dialog;
    private CommonDialog finger_dialog;
    private TutorialPhase phase;
    private int supportMstId;

    #region [チュートリアルのフレーズ]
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
    };

    public delegate void TutorialEvent(TutorialPhase phase);

    /// <summary>
    /// Every step change goes through this setter, which applies that step's side effects once, at
    /// the moment of change, not on each frame.
    /// </summary>
    private TutorialPhase Phase
    {
        set
        {
            phase = value;
            switch (phase)
            {
                case TutorialPhase.step1:
                    tap_control_upper.SetActive(true);
                    tap_control_lower.SetActive(false);
                    break;
                case TutorialPhase.step4:
                    tap_control_upper.SetActive(false);
                    tap_control_lower.SetActive(true);
                    break;
                case TutorialPhase.step5:
                case TutorialPhase.step6:
                    if (finger_dialog == null)
                        break;
                    // Starts the pointer's closing animation; FunctionStep5 and FunctionStep6 wait
                    // for it to end before showing the next pointer.
                    finger_dialog.AnimeState = CommonDialog.eStatus.close_out;
                    break;
                case TutorialPhase.step7:
                    if (finger_dialog != null)
                        finger_dialog.AnimeState = CommonDialog.eStatus.close_out;
                    tap_control_upper.SetActive(true);
                    tap_control_lower.SetActive(false);
                    // (ここで初期のメッセージ以外を表示する)
                    speech_dialog = SpeechDialog.show(speechDialogPrefab, dami_chara_sprite,
                    MstData.LibraryTextData.GetTutorialText(12), true);
                    speech_dialog.transform.parent = speech_daialog_parent;
                    speech_dialog.transform.localPosition = Vector3.zero;
                    break;
            }
        }
    }
    #endregion

    protected void TutorialLoad()
    {
        // Sets supportMstId, which TutorialInit needs to pick the speaker's sprites.
        supportMstId = CommonFunction.LeaderCharaLoad();
    }

    protected bool TutorialInit()
    {
        #region [speek_dialogの表示]
        dami_chara_sprite.sprite =
            RuntimeData.GetUnitSprite(this.supportMstId).Sprites[3];
        dami_chara_sprite.ResSprite =
            RuntimeData.GetUnitSprite(this.supportMstId);
        dami_chara_sprite.AnimId = ResUnitSprite.EAnim.STAND_R_ANIM;
        speech_dialog = SpeechDialog.show(speechDialogPrefab, dami_chara_sprite,
            MstData.LibraryTextData.GetTutorialText(9), true);
        speech_dialog.transform.parent = speech_daialog_parent;
        speech_dialog.transform.localPosition = Vector3.zero;
        tap_control_upper.SetActive(true);
        tap_control_lower.SetActive(false);
        #endregion

        #region [イベントの設定]
        //  アニメーションが始まるタイミング
        doll_party_0 doll = this.dollParty[0];

        // The first doll party reports its events through onTutorialEvent, which is what moves the
        // tutorial on from step 4.
        doll.setTutorialEvent(onTutorialEvent);
        #endregion
        return true;
    }

    protected bool TutorialUpdate()
    {
        switch (phase)
        {
            // init goes to step1 on the first update, so the setter's tap-mask setup runs.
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
                break;
            default:
                break;
        }
        return true;
    }

    private void FunctionStep1()
    {
        SpeechText(pot.MstData.LibraryTextData.GetTutorialText(10), TutorialPhase.step2);
    }

    private void FunctionStep2()
    {
        SpeechText(pot.MstData.LibraryTextData.GetTutorialText(11), TutorialPhase.step3, true);
    }

    /// <summary>
    /// Waits for the last text of the opening run to finish, then swaps the speech dialog for a
    /// downward finger at the first position.
    /// </summary>
    private void FunctionStep3()
    {
        if (speech_dialog == null)
            return;
        if (speech_dialog.isEnd)
        {
            finger_dialog = CommonDialog.show(downFingerPrefab);
            finger_dialog.transform.parent = this.transform;
            finger_dialog.transform.localPosition = finger_pos[0].localPosition;

            speech_dialog.destroy();
            speech_dialog = null;

            Phase = TutorialPhase.step4;
        }
    }

    private void FunctionStep4()
    {
    }

    private void FunctionStep5()
    {

        if (finger_dialog == null)
            return;
        // The setter has already started closing this pointer; once it reports isEnd it is
        // destroyed and an upward finger at the second position replaces it.
        if (finger_dialog.isEnd)
        {
            finger_dialog.destroy();
            finger_dialog = null;

            finger_dialog = CommonDialog.show(upFingerPrefab);
            finger_dialog.transform.parent = this.transform;
            finger_dialog.transform.localPosition = finger_pos[1].localPosition;
        }
    }

    private void FunctionStep6()
    {
        if (finger_dialog == null)
            return;
        // Same swap as step 5, with a downward finger at the third position.
        if (finger_dialog.isEnd)
        {
            finger_dialog.destroy();
            finger_dialog = null;

            finger_dialog = CommonDialog.show(downFingerPrefab);
            finger_dialog.transform.parent = this.transform;
            finger_dialog.transform.localPosition = finger_pos[2].localPosition;
        }
    }

    private void FunctionStep7()
    {
        // Any finished pointer is cleared first; the text then switches only once the step-7
        // dialog has been tapped through.
        if (finger_dialog == null)
        { }
        else if (finger_dialog.isEnd)
        {
            finger_dialog.destroy();
            finger_dialog = null;
        }

        SpeechText(pot.MstData.LibraryTextData.GetTutorialText(13), TutorialPhase.step8, true);
    }

    private void FunctionStep8()
    {
        if (speech_dialog == null)
            return;
        // Once the final text ends, a tutorial game is created and the step set to 1 before the
        // fade; step9 does nothing, so this block runs once.
        if (speech_dialog.isEnd)
        {
            pot.UsrData.createTutorialGame();
            pot.UsrData.LocalSettings.TutorialStep = 1;

            fadeToEnd("ui_quest_friend_select");

            speech_dialog.destroy();
            speech_dialog = null;
            
            Phase = TutorialPhase.step9;
            
        }
    }

    /// <summary>
    /// セリフ切り替え
    /// </summary>
    /// <param name="str">変更する文章</param>
    /// <param name="tp">切り替えた後のチュートリアルフェーズ</param>
    public void SpeechText(string str, TutorialPhase tp)
    {
        SpeechText(str, tp, false);
    }

    public void SpeechText(string str, TutorialPhase tp, bool last)
    {
        // Does nothing until the current dialog has been tapped to its end, so callers can call it
        // on every frame; last is passed on to TextChange.
        if (speech_dialog == null)
            return;
        if (speech_dialog.isTapedEnd)
        {
            speech_dialog.TextChange(str, last);
            Phase = tp;
        }
    }

    /// <summary>
    /// スクロール時は何もしない
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="pos"></param>
    /// <param name="dif"></param>
    protected override void deck_onMoved(Control sender, Vector2 pos, Vector2 dif)
    {
    }

    #region[ イベント ]
    private void onTutorialEvent(TutorialPhase tp)
    {
        // Routes the doll party's event into the Phase setter so that step's side effects run.
        Phase = tp;
    }
    #endregion
}
