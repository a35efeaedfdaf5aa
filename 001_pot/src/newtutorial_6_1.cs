/*
 * Drives a step-numbered tutorial overlay. StepAdd and StepBack move a phase enum by one,
 * reposition the arrow and finger pointers for the new phase, and then report the phase to the
 * shared static home object. doUpdate is public and not called here; on each call it runs that
 * phase's logic, which only wires a text-area tap to advance during step2. The public StepNInit
 * methods set up a step's visuals: princess window, face, tutorial text and mask. Start must run
 * before the helpers, since it caches the child objects they toggle and registers this instance
 * with home when home is set.
 */
using UnityEngine;

public class newtutorial_6_1 : MonoBehaviour {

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

    /// <summary>
    /// Current pointer instances: null until the first ArrowDialog or FingerDialog call, then
    /// replaced whenever the target position for the phase changes.
    /// </summary>
    private CommonDialog arrow_dialog = null;
    private CommonDialog finger_dialog = null;

    private GameObject background;
    private GameObject face_0, face_1, face_2, face_3, face_4;
    private GameObject mask6_3;

    /// <summary>
    /// Out-of-the-way local position for steps with no arrow; the pointer is still created there
    /// rather than deactivated.
    /// </summary>
    private static Vector3 NONE_ARROW_POS = new Vector3(-999, -999, -999);

    private static Vector3 NONE_FINGER_POS = new Vector3(-999, -999, -999);

    /// <summary>
    /// Finger target for step3, in this object's local space, because FingerDialog parents the
    /// finger to this transform.
    /// </summary>
    private static Vector3 SUMMON_FINGER_POS = new Vector3(0, -18, -41);

    private GameObject sankakuObj = null;

    [SerializeField]
    private TutorialPhase phase;

    /// <summary>
    /// Static, so every instance of this class shares one home reference; it must be assigned
    /// before Start for the instance to register itself and reset its phase.
    /// </summary>
    private static home _home = null;
    public static home home
    {
        get { return _home; }
        set { _home = value; }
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

        mask6_3 = mask.transform.FindChild("mask6_3").gameObject;

        // Hides the princess window until a step init shows it, and deactivates background a
        // second time.
        allOff();

        // The triangle marker is created without a parent and positioned against the princess
        // window's text_base child.
        sankakuObj = Instantiate(sankakuPrefab) as GameObject;
        MessageSankaku sankaku = sankakuObj.GetComponent<MessageSankaku>();
        GameObject posObj = princessText.transform.FindChild("text_base").gameObject;
        sankaku.WindowPosSet(posObj);

        // Registers with home and restarts from init, so the next doUpdate moves to step1.
        if (home != null)
        {
            home.tutorial_scene_6_1 = this;
            Phase = TutorialPhase.init;
        }
    }

    public void SelfDestroy()
    {
        // The triangle marker has no parent, so destroying this object would not remove it and it
        // is destroyed separately; the pointers are children of this transform and go with it.
        Destroy(sankakuObj);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// The phase is updated first so the pointers are placed for the new step, and home is told of
    /// the change only after that.
    /// </summary>
    public void StepAdd()
    {
        Phase = NextStep(Phase);
        ArrowDialog(Phase);
        FingerDialog(Phase);
        
        if (home != null)
        {
            home.Tutorial6_1_FunctionChangeStep(Phase);
        }
    }

    /// <summary>
    /// Works on the enum's integer value: step2 (2) gives step3 (3). From step10 the result is 11,
    /// which has no named member and matches no case in doUpdate or the position switches, so the
    /// pointers get their default positions.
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

        if (home != null)
        {
            home.Tutorial6_1_FunctionChangeStep(Phase);
        }
    }

    /// <summary>
    /// The inverse of NextStep; from init (0) the result is -1, outside the named members.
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
        // The init case moves to step1 without moving the pointers or notifying home, unlike
        // StepAdd.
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
        // Plain assignment replaces any earlier handler, so calling doUpdate repeatedly during
        // step2 leaves a single handler instead of stacking them; a tap then advances to step3.
        textArea.onTapedEvent = delegate (Control c, int a, int b)
        {
            StepAdd();
        };
    }

    private void FunctionStep3()
    {
    }

    private void FunctionStep4()
    {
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
        // Text id 311 comes from the master tutorial text library; the princess window is shown
        // with face 1 and the mask is hidden.
        tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(311);
        princessOn();
        princessFaceChange(1);
        maskDelete();

    }
    public void Step3Init()
    {
        princessOff();
        // Hides the portrait and shows the mask root with its mask6_3 child, in the same step
        // where FingerPos puts the finger at SUMMON_FINGER_POS.
        maskEntry(3);
    }

    public void Step4Init()
    {

    }
    public void Step5Init()
    {

    }
    public void Step6Init()
    {

    }
    public void Step7Init()
    {
        // Hides the mask shown since Step3Init.
        maskDelete();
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
        // Uses Unity's Vector3 ==, which tolerates tiny float differences. An arrow already at the
        // target is kept and only its rotation is refreshed; otherwise it is destroyed and rebuilt
        // below.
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

        // Always true here, because the branch above either returned or cleared the field.
        if (arrow_dialog == null)
        {
            arrow_dialog = CommonDialog.show(arrowPrefab);
            this.arrow_dialog.transform.parent = this.transform;
            this.arrow_dialog.transform.localPosition = ArrowPos(step);
            this.arrow_dialog.transform.localRotation = ArrowRota(step);
        }
	}

	/// <summary>
	/// Both branches return NONE_ARROW_POS, so every step places the arrow at the hidden spot, and
	/// after the first call ArrowDialog only updates rotation.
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
	/// Same reuse rule as ArrowDialog, without rotation. Step2→step3 changes the target from
	/// NONE_FINGER_POS to (0,-18,-41), so the finger is recreated there; step3→step4 recreates it
	/// at the hidden spot; step4→step5 keeps it because both targets are NONE_FINGER_POS.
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
            case TutorialPhase.step3:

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
        // For 0 to 4 exactly one of the five faces is left active; any other number leaves the
        // faces as they are.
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
        // The mask root is activated for any number; only 3 also enables mask6_3.
        mask.SetActive(true);

        switch (num)
        {
            case 3:

                mask6_3.SetActive(true);
                break;

            default:
                break;
        }

    }

    private void maskDelete()
    {
        // Only the root is deactivated; mask6_3 keeps its own active flag, so it reappears
        // whenever the root is activated again.
        mask.SetActive(false);
    }
}
