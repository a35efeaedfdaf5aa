/*
 * Runs a summon-screen tutorial overlay. StepAdd and StepBack move a phase enum by one, refresh
 * the arrow and finger pointers, and then report the new phase to the shared static ui_summon
 * object. doUpdate is public and not called here; during step3 and step4 each call makes a
 * text-area tap advance the phase. The public StepNInit methods set up each step's visuals: two
 * princess messages, then the gacha ticket, then a mask with the first gacha mask object while the
 * finger points at it. Start must run first, since it caches the princess faces and registers this
 * instance with ui_summon when that is set.
 */
using UnityEngine;

public class newtutorial_6_2 : MonoBehaviour {

    [SerializeField]
    private GameObject arrowPrefab;
    [SerializeField]
    private GameObject fingerPrefab;
    [SerializeField]
    private Control[] tap_pictureObject;
    [SerializeField]
    private GameObject princessText;
    [SerializeField]
    private Control textArea;
    [SerializeField]
    private GameObject tutorialText;
    [SerializeField]
    private GameObject sankakuPrefab;
    [SerializeField]
    private GameObject mask;
    [SerializeField]
    private GameObject gacha_ticket;
    [SerializeField]
    private Control gacha_ticket_control;

    /// <summary>
    /// Step6Init enables index 0, so the array needs at least one element.
    /// </summary>
    [SerializeField]
    private GameObject[] tutorialMask_gacha;

    /// <summary>
    /// Current pointer instances: null until the first ArrowDialog or FingerDialog call, then
    /// replaced when the target position changes.
    /// </summary>
    private CommonDialog arrow_dialog = null;
    private CommonDialog finger_dialog = null;

    private GameObject background;
    private GameObject face_0, face_1, face_2, face_3, face_4;
    private GameObject mask6_7;

    /// <summary>
    /// Out-of-the-way local position for steps without an arrow; the pointer is still created
    /// there, not deactivated.
    /// </summary>
    private static Vector3 NONE_ARROW_POS = new Vector3(-999, -999, -999);

    private static Vector3 NONE_FINGER_POS = new Vector3(-999, -999, -999);

    /// <summary>
    /// Finger target for step6, in this object's local space, because FingerDialog parents the
    /// finger here.
    /// </summary>
    private static Vector3 SUMMON_FINGER_POS = new Vector3(16, -8.5f, -41);

    private GameObject sankakuObj = null;

    [SerializeField]
    private TutorialPhase phase;

    /// <summary>
    /// Static and shared by every instance; it must be set before Start for the instance to
    /// register and reset its phase.
    /// </summary>
    private static ui_summon _summon = null;
    public static ui_summon ui_summon
    {
        get { return _summon; }
        set { _summon = value; }
    }

    public TutorialPhase Phase
    {
        get { return phase; }
        set { phase = value; }
    }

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
        step8,
        step9,
        step10,
    }

    // Use this for initialization
    void Start()
    {
        // Requires an active object named Background in the scene, since GameObject.Find skips
        // inactive objects.
        background = GameObject.Find("Background");
        background.SetActive(false);

        GameObject text = princessText.transform.FindChild("new_tutorial_princess").gameObject;
        face_0 = text.transform.FindChild("face_0").gameObject;
        face_1 = text.transform.FindChild("face_1").gameObject;
        face_2 = text.transform.FindChild("face_2").gameObject;
        face_3 = text.transform.FindChild("face_3").gameObject;
        face_4 = text.transform.FindChild("face_4").gameObject;

        // Hides the princess window until Step3Init shows it, and deactivates background again.
        allOff();

        // The triangle marker is created without a parent and positioned against the princess
        // window's text_base child.
        sankakuObj = Instantiate(sankakuPrefab) as GameObject;
        MessageSankaku sankaku = sankakuObj.GetComponent<MessageSankaku>();
        GameObject posObj = princessText.transform.FindChild("text_base").gameObject;
        sankaku.WindowPosSet(posObj);

        // Registers with ui_summon and restarts from init, so the next doUpdate moves to step1.
        if (ui_summon != null)
        {
            ui_summon.tutorial_scene_6_2 = this;
            Phase = TutorialPhase.init;
        }
    }

    public void SelfDestroy()
    {
        // The marker is unparented, so it is destroyed on its own; the pointers are children of
        // this transform and go with this object.
        Destroy(sankakuObj);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// The phase changes before the pointers are refreshed so they match the new step, and
    /// ui_summon is notified only afterwards.
    /// </summary>
    public void StepAdd()
    {
        Phase = NextStep(Phase);
        ArrowDialog(Phase);
        FingerDialog(Phase);

        if (ui_summon != null)
        {
            ui_summon.Tutorial6_2_FunctionChangeStep(Phase);
        }
    }

    /// <summary>
    /// Integer increment of the enum: step5 (5) gives step6 (6), which FingerPos maps to
    /// SUMMON_FINGER_POS. From step10 the result is 11, which matches no named member or case.
    /// </summary>
    TutorialPhase NextStep(TutorialPhase phase)
    {
        int step_num = (int)phase;

        step_num = step_num + 1;
        return (TutorialPhase)step_num;
    }

    public void StepBack()
    {
        Phase = BackStep(Phase);
        ArrowDialog(Phase);
        FingerDialog(Phase);

        if (ui_summon != null)
        {
            ui_summon.Tutorial6_2_FunctionChangeStep(Phase);
        }
    }

    /// <summary>
    /// The inverse of NextStep; from init (0) the result is -1.
    /// </summary>
    TutorialPhase BackStep(TutorialPhase phase)
    {
        int step_num = (int)phase;

        step_num = step_num - 1;
        return (TutorialPhase)step_num;
    }

    /// <summary>
    /// チュートリアルのステップ管理
    /// </summary>
    public void doUpdate()
    {
        // The init case goes to step1 without refreshing the pointers or notifying ui_summon,
        // unlike StepAdd.
        switch (phase)
        {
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

    private void FunctionStep1()
    {
        
    }

    private void FunctionStep2()
    {
        
    }

    private void FunctionStep3()
    {
        // Assignment replaces the previous handler rather than adding one. A tap during step3
        // reaches step4, where FunctionStep4 installs the same handler again, so a second tap
        // reaches step5.
        textArea.onTapedEvent = delegate (Control c, int a, int b)
        {
            StepAdd();
        };
    }

    private void FunctionStep4()
    {
        textArea.onTapedEvent = delegate (Control c, int a, int b)
        {
            StepAdd();
        };
    }

    private void FunctionStep5()
    {
    }

    private void FunctionStep6()
    {
    }

    private void FunctionStep7()
    {
    }

    private void FunctionStep8()
    {
    }

    private void FunctionStep9()
    {
    }

    private void FunctionStep10()
    {
    }

    public void Step2Init()
    {
        
    }

    public void Step3Init()
    {
        // Text id 128 from the master tutorial text library; the princess is shown with face 0.
        tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(128);
        princessOn();
        princessFaceChange(0);
    }
    public void Step4Init()
    {
        // The princess window stays visible from Step3Init; only the text, now id 129, and the
        // face are set.
        tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(129);
        princessFaceChange(0);
    }
    public void Step5Init()
    {
        // The princess window is hidden and the gacha ticket is shown in its place.
        princessOff();

        gacha_ticket.SetActive(true);
    }

    public void Step6Init()
    {
        // The ticket is hidden again and the mask root plus the first gacha mask are enabled; the
        // finger for this step is placed by FingerDialog, not here.
        gacha_ticket.SetActive(false);

        tutorialMask_gacha[0].SetActive(true);
        mask.SetActive(true);
    }

    public void Step7Init()
    {

    }
    public void Step8Init()
    {

    }
    public void Step9Init()
    {

    }
    public void Step10Init()
    {

    }

	#region ステップごとの矢印

	public void ArrowDialog(TutorialPhase step)
	{
        // Relies on Unity's approximate Vector3 ==. An arrow already at the target keeps its
        // instance and only gets a new rotation; otherwise it is destroyed and rebuilt.
        if (arrow_dialog != null)
        {
            if (ArrowPos(step) == arrow_dialog.transform.localPosition)
            {
                arrow_dialog.transform.localRotation = ArrowRota(step);

                return;

            }

            arrow_dialog.destroy();
            arrow_dialog = null;

        }

        if (arrow_dialog == null)
        {
            arrow_dialog = CommonDialog.show(arrowPrefab);
            this.arrow_dialog.transform.parent = this.transform;
            this.arrow_dialog.transform.localPosition = ArrowPos(step);
            this.arrow_dialog.transform.localRotation = ArrowRota(step);
        }
	}

	/// <summary>
	/// Both branches return NONE_ARROW_POS, so after the first call ArrowDialog never recreates the
	/// arrow and only refreshes its rotation.
	/// </summary>
	public Vector3 ArrowPos(TutorialPhase step)
	{
        switch (step)
        {
            case TutorialPhase.step1:

                return NONE_ARROW_POS;

            default:

                return NONE_ARROW_POS;

        }
	}

	public Quaternion ArrowRota(TutorialPhase step)
	{
        switch (step)
        {
            case TutorialPhase.step1:

                return Quaternion.identity;

            default:

                return Quaternion.identity;

        }
	}

	#endregion

	#region ステップごとの指

	/// <summary>
	/// Same reuse rule without rotation. Step5→step6 moves the target from NONE_FINGER_POS to
	/// (16,-8.5,-41), so the finger is recreated there; step6→step7 recreates it at the hidden
	/// spot; later steps keep that instance.
	/// </summary>
	public void FingerDialog(TutorialPhase step)
	{
        if (finger_dialog != null)
        {
            if (FingerPos(step) == finger_dialog.transform.localPosition)
            {
                return;
            }

            finger_dialog.destroy();
            finger_dialog = null;

        }

        if (finger_dialog == null)
        {
            finger_dialog = CommonDialog.show(fingerPrefab);
            this.finger_dialog.transform.parent = this.transform;
            this.finger_dialog.transform.localPosition = FingerPos(step);
        }
	}

	public Vector3 FingerPos(TutorialPhase step)
	{
		switch (step)
		{
            case TutorialPhase.step6:

                return SUMMON_FINGER_POS;

			default:	

				return NONE_FINGER_POS;

		}
	}
	#endregion

    //-----------------------------

    private void allOff()
    {
        princessText.SetActive(false);

        background.SetActive(false);
    }

    private void princessOn()
    {
        princessText.SetActive(true);
    }

    private void princessOff()
    {
        princessText.SetActive(false);
    }

    private void princessFaceChange(int num)
    {
        // Values 0 to 4 leave exactly one face active; any other number changes nothing.
        switch (num)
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

    private void maskEntry(int num)
    {
        mask.SetActive(true);

        switch (num)
        {
            case 7:

                mask6_7.SetActive(true);
                break;

            default:
                break;
        }

    }

    private void maskDelete()
    {
        // Only the mask root is deactivated; objects enabled separately, such as
        // tutorialMask_gacha[0], keep their own active state.
        mask.SetActive(false);
    }
}
