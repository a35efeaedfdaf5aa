/*
 * Runs a tap-driven tutorial as a phase state machine. StepAdd moves Phase forward with NextStep,
 * then rebuilds the princess speech or bubble text, the arrow and the finger marker for the new
 * phase. doUpdate runs on each call from outside. It calls StepAdd on a tap only if StepControl
 * allows the current phase, InputWaitCheck has cleared input_wait, and the speech dialog has
 * settled. Text comes from pot.MstData.LibraryTextData under keys built by TextLabel. Per-phase
 * positions and rotations come from switch tables.
 */
using UnityEngine;

public class tutorial_1_1 : MonoBehaviour {

	/// <summary>
	/// Sentinel values that PrincessTextLabels returns instead of real text. CreateTextDialog
	/// switches on them to hide the speech dialog or to show one of the two bubble layouts, so a
	/// library text equal to one of these strings would be treated as a command.
	/// </summary>
	private const string HIDE_TEXT = "非表示";
	private const string FUKIDASHI_TEXT_1 = "吹き出し1";
	private const string FUKIDASHI_TEXT_2 = "吹き出し2";

	[SerializeField]
	private GameObject tutorialSpeechDialogPrefab;

	[SerializeField]
	private GameObject arrowPrefab;

	[SerializeField]
	private GameObject fingerPrefab;

	[SerializeField]
	private GameObject backFukidasiPrefab;
	[SerializeField]
	private GameObject frontFukidasiPrefab;
	[SerializeField]
	private GameObject bottomFukidasiPrefab;

	/// <summary>
	/// speech_dialog is one princess dialog reused across phases. The two fukidasi dialogs hold
	/// only the bubble layouts of step26 and step28. Arrow and finger are rebuilt only when their
	/// position changes.
	/// </summary>
	private SpeechDialog speech_dialog;
	private CommonDialog arrow_dialog;
	private SpeechDialog fukidasi_dialog_1;
	private SpeechDialog fukidasi_dialog_2;
	private CommonDialog finger_dialog;



	// Use this for initialization
	void Start () {
		// Clears tutorial_scene_2 on the shared MainUpdate if one has been assigned; Start does
		// nothing else.
		if (MainUpdate != null) {
			MainUpdate.tutorial_scene_2 = null;
		}
	}
	#region Phase

	public TutorialPhase Phase {
		get {
			return _phase;
		}
		set {
			_phase = value;
		}
	}

	[SerializeField]
	private TutorialPhase _phase = TutorialPhase.init;

	/// <summary>
	/// True once the current speech is ready for a tap to advance. CreateTextDialog sets it false
	/// after showing normal text, and doUpdate sets it true again once the dialog is gone, in stay,
	/// or ended.
	/// </summary>
	private bool princess_text = false;

	/// <summary>
	/// True while a newly shown dialog may still be animating. doUpdate does nothing else until
	/// InputWaitCheck clears it.
	/// </summary>
	private bool input_wait = false;

	private string prifix = "ST-1-";

	/// <summary>
	/// Builds the library key from the prefix, e.g. step 7 gives "ST-1-7".
	/// </summary>
	private string TextLabel(int step)
	{
		return string.Format ("{0}{1}", prifix, step);
	}

	#endregion Phase

	#region Tap

	/// <summary>
	/// When false, doUpdate ignores taps entirely; it starts true.
	/// </summary>
	public bool Tap {
		get {
			return _tap;
		}
		set {
			_tap = value;
		}
	}

	private bool _tap = true;

	#endregion Tap
	
	/// <summary>
	/// NextStep advances by integer value, so member order is the tutorial order: inserting a
	/// member shifts every later phase. step19_former is reached between step18 and step19.
	/// </summary>
	public enum TutorialPhase{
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
		step11,
		step12,
		step13,
		step14,
		step15,
		step16,
		step17,
		step18,
		step19_former,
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
		end,
	};
	/// <summary>
	/// Static, so every instance shares the same MainUpdate.
	/// </summary>
	private static MainUpdate _main_update = null;

	/// <summary>
	/// Phases without an arrow or finger still get a marker, placed at this distant point. Because
	/// ArrowDialog and FingerDialog compare positions, consecutive phases that share a position
	/// keep the same object.
	/// </summary>
	private static Vector3 NONE_ARROW_POS = new Vector3 (-999.0f, -999.0f, -999.0f);
	private static Vector3 SOUL_CRYSTAL_ARROW_POS = new Vector3 (-29.8f, -5.7f, -1.0f);
	private static Vector3 UNIT_PUT_A_ARROW_POS = new Vector3 (8.2f, 2.4f, -1.0f);
	private static Vector3 COST_ARROW_POS = new Vector3 (16.0f, -8.9f, -1.0f);
	private static Vector3 UNIT_PUT_B_ARROW_POS = new Vector3 (13.75f, 7.6f, -1.0f);
	private static Vector3 SURPLUS_SORTIE_ARROW_POS = new Vector3 (-23.2f, -8.7f, -1.0f);
	private static Vector3 UNIT_PUT_C_ARROW_POS = new Vector3 (8.25f, -8.4f, -1.0f);
	private static Vector3 UNIT_PUT_D_ARROW_POS = new Vector3 (13.6f, -2.9f, -1.0f);
	private static Vector3 NEXT_ENEMY_NAME_ARROW_POS = new Vector3 (-17.7f, 15.6f, -1.0f);
	private static Vector3 NEXT_SORTIE_ARROW_POS = new Vector3 (13.6f, 13.6f, -1.0f);
	private static Vector3 ORB_ARROW_POS = new Vector3 (4.7f, 16.15f, -1.0f);

	private static Vector3 NONE_FINGER_POS = new Vector3 (-999.0f, -999.0f, -999.0f);
	private static Vector3 UNIT_PUT_A_FINGER_POS = new Vector3 (-31.9f, -17.1f, -1.0f);
	private static Vector3 UNIT_PUT_B_FINGER_POS = new Vector3 (-24.5f, -17.1f, -1.0f);
	private static Vector3 UNIT_PUT_C_FINGER_POS = new Vector3 (-16.3f, -17.1f, -1.0f);
	private static Vector3 UNIT_PUT_D_FINGER_POS = new Vector3 (-8.6f, -17.1f, -1.0f);
	private static Vector3 UNIT_TAP_B_FINGER_POS = new Vector3 (14.0f, 10.4f, -1.0f);
	private static Vector3 SKILL_TAP_B_FINGER_POS = new Vector3 (21.8f, 10.4f, -1.0f);

	public static MainUpdate MainUpdate {
		get {
			return _main_update;
		}
		set {
			_main_update = value;
		}
	}

	/// <summary>
	/// Resets the flags first. If library text is not loaded it returns with princess_text true and
	/// input_wait false, so the next tap still advances.
	/// </summary>
	private void CreateTextDialog (TutorialPhase step)
	{
		input_wait = false;
		princess_text = true;

		if(pot.MstData.LibraryTextData == null)
		{
			return;
		}

		// Bubbles left from step26 or step28 are destroyed if they have ended; otherwise they are
		// told to close and are destroyed on a later call once isEnd.
		if (fukidasi_dialog_1 != null) {
			if (fukidasi_dialog_1.isEnd) {
				fukidasi_dialog_1.destroy ();
				fukidasi_dialog_1 = null;
			} else {
				fukidasi_dialog_1.Close ();
			}

		}
		if (fukidasi_dialog_2 != null) {
			if (fukidasi_dialog_2.isEnd) {
				fukidasi_dialog_2.destroy ();
				fukidasi_dialog_2 = null;
			} else {
				fukidasi_dialog_2.Close ();
			}
		}
		// HIDE_TEXT only closes the speech dialog and keeps its reference. The early return leaves
		// princess_text true, so a hidden phase advances on the next tap.
		switch (PrincessTextLabels (step)) {
			case HIDE_TEXT:
			if (speech_dialog != null) {
					speech_dialog.Close ();
				}
				return;
			case FUKIDASHI_TEXT_1:
				// Replaces everything with two bubbles showing texts 15 and 16 at fixed spots.
				// input_wait holds taps until both finish appearing.
				AllDialogClear ();
				fukidasi_dialog_1 = SpeechDialog.showPrincess (frontFukidasiPrefab, pot.MstData.LibraryTextData[TextLabel(15)], false, false);
				fukidasi_dialog_1.transform.parent = this.transform;
				fukidasi_dialog_1.transform.localPosition = new Vector3 (-10.1f, 12.5f, -10.0f);
				fukidasi_dialog_2 = SpeechDialog.showPrincess (backFukidasiPrefab, pot.MstData.LibraryTextData[TextLabel(16)], false, false);
				fukidasi_dialog_2.transform.parent = this.transform;
				fukidasi_dialog_2.transform.localPosition = new Vector3 (-5.4f, -0.1f, -10.0f);
				input_wait = true;
				return;
			case FUKIDASHI_TEXT_2:
			// Single bottom bubble with text 18, handled the same way as the two-bubble layout.
			AllDialogClear();
			fukidasi_dialog_1 = SpeechDialog.showPrincess (bottomFukidasiPrefab, pot.MstData.LibraryTextData[TextLabel(18)], false, false);
			fukidasi_dialog_1.transform.parent = this.transform;
			fukidasi_dialog_1.transform.localPosition = new Vector3 (-16.9f, -2.4f, -10.0f);
			input_wait = true;
			return;
		default:
			break;
		}
		// A dialog that has ended or is closing out is discarded. So is one at a different
		// position: step18 uses (0,9,-10) and step19 uses (0,2.5,-1), so entering step19 rebuilds
		// it. Otherwise the text is swapped in place with TextChange.
		if (speech_dialog != null) {
			if(speech_dialog.isEnd || speech_dialog.AnimeState == CommonDialog.eStatus.close_out)
			{
				speech_dialog.destroy ();
				speech_dialog = null;
			}
		}
		if (speech_dialog != null && speech_dialog.transform.localPosition != PrincessTextPos (step)) {
			speech_dialog.destroy ();
			speech_dialog = null;
		}

		if (speech_dialog == null) {
			speech_dialog = SpeechDialog.showPrincess (tutorialSpeechDialogPrefab, PrincessTextLabels (step), false, false);
			speech_dialog.transform.parent = this.transform;
			speech_dialog.transform.localPosition = PrincessTextPos (step);
		} else {
			speech_dialog.TextChange (PrincessTextLabels (step), false);
		}
		// princess_text goes false here, so doUpdate waits for this dialog to reach stay or end
		// before a tap counts.
		princess_text = false;
		input_wait = true;
	}
	/// <summary>
	/// Phase must be updated before the three builders, which all read the new phase.
	/// </summary>
	public void StepAdd()
	{
		Phase = NextStep (Phase);
		CreateTextDialog (Phase);
		ArrowDialog (Phase);
		FingerDialog (Phase);

	}
	/// <summary>
	/// Adds one to the enum value, except that step22 jumps straight to step25, so step23 and
	/// step24 are never reached this way.
	/// </summary>
	public TutorialPhase NextStep(TutorialPhase phase)
	{
		int work = (int)phase;

		switch (phase) {
			case TutorialPhase.step22:
			{
				work = (int)TutorialPhase.step25;
				break;
			}
			default:
			{
				work += 1;
				break;
			}
		}
		return (TutorialPhase)work;
	}

	public void AllDialogClear()
	{
		if (speech_dialog != null) {
			speech_dialog.destroy ();
			speech_dialog = null;
		}
		if (fukidasi_dialog_1 != null) {
			fukidasi_dialog_1.destroy ();
			fukidasi_dialog_1 = null;
		}
		if (fukidasi_dialog_2 != null) {
			fukidasi_dialog_2.destroy ();
			fukidasi_dialog_2 = null;
		}
	}

	/// <summary>
	/// Library numbers do not follow step numbers: step5 reads 4, step19 reads 12, and 15, 16 and
	/// 18 are read by the bubble layouts in CreateTextDialog. Any phase not listed, including init,
	/// falls back to HIDE_TEXT.
	/// </summary>
	public string PrincessTextLabels(TutorialPhase step)
	{
		string text = string.Empty;
		switch (step) {
		case TutorialPhase.step1:
			text = pot.MstData.LibraryTextData[TextLabel(1)];
			break;
		case TutorialPhase.step2:
			text = pot.MstData.LibraryTextData[TextLabel(2)];
			break;
		case TutorialPhase.step3:
			text = pot.MstData.LibraryTextData[TextLabel(3)];
			break;
		case TutorialPhase.step4:
			text = HIDE_TEXT;
			break;
		case TutorialPhase.step5:
			text = pot.MstData.LibraryTextData[TextLabel(4)];
			break;
		case TutorialPhase.step6:
			text = pot.MstData.LibraryTextData[TextLabel(5)];
			break;
		case TutorialPhase.step7:
			text = HIDE_TEXT;
			break;
		case TutorialPhase.step8:
			text = pot.MstData.LibraryTextData[TextLabel(6)];
			break;
		case TutorialPhase.step9:
			text = HIDE_TEXT;
			break;
		case TutorialPhase.step10:
			text = HIDE_TEXT;
			break;
		case TutorialPhase.step11:
			text = pot.MstData.LibraryTextData[TextLabel(7)];
			break;
		case TutorialPhase.step12:
			text = HIDE_TEXT;
			break;
		case TutorialPhase.step13:
			text = pot.MstData.LibraryTextData[TextLabel(8)];
			break;
		case TutorialPhase.step14:
			text = pot.MstData.LibraryTextData[TextLabel(9)];
			break;
		case TutorialPhase.step15:
			text = HIDE_TEXT;
			break;
		case TutorialPhase.step16:
			text = pot.MstData.LibraryTextData[TextLabel(10)];
			break;
		case TutorialPhase.step17:
			text = HIDE_TEXT;
			break;
		case TutorialPhase.step18:
			text = pot.MstData.LibraryTextData[TextLabel(11)];
			break;
		case TutorialPhase.step19_former:
			text = HIDE_TEXT;
			break;
		case TutorialPhase.step19:
			text = pot.MstData.LibraryTextData[TextLabel(12)];
			break;
		case TutorialPhase.step20:
			text = HIDE_TEXT;
			break;
		case TutorialPhase.step21:
			text = pot.MstData.LibraryTextData[TextLabel(13)];
			break;
		case TutorialPhase.step22:
			text = HIDE_TEXT;
			break;
		case TutorialPhase.step23:
			text = HIDE_TEXT;
			break;
		case TutorialPhase.step24:
			text = HIDE_TEXT;
			break;
		case TutorialPhase.step25:
			text = pot.MstData.LibraryTextData[TextLabel(14)];
			break;
		case TutorialPhase.step26:
			text = FUKIDASHI_TEXT_1;
			break;
		case TutorialPhase.step27:
			text = pot.MstData.LibraryTextData[TextLabel(17)];
			break;
		case TutorialPhase.step28:
			text = FUKIDASHI_TEXT_2;
			break;
		case TutorialPhase.step29:
			text = pot.MstData.LibraryTextData[TextLabel(19)];
			break;
		case TutorialPhase.step30:
			text = pot.MstData.LibraryTextData[TextLabel(20)];
			break;
		case TutorialPhase.end:
			text = HIDE_TEXT;
			break;
		default:
			text = HIDE_TEXT;
			break;
		}
		return text;
	}

	/// <summary>
	/// step19 and step21 place the speech lower and further forward (z -1); every other phase uses
	/// (0,9,-10).
	/// </summary>
	public Vector3 PrincessTextPos(TutorialPhase step)
	{
		switch (step) {
		case TutorialPhase.step19:
		case TutorialPhase.step21:
			return new Vector3 (0.0f, 2.5f, -1.0f);
		default:
			return new Vector3 (0.0f, 9.0f, -10.0f);
		}
	}

	/// <summary>
	/// From step17 onward, and for init, the arrow sits at NONE_ARROW_POS.
	/// </summary>
	public Vector3 ArrowPos(TutorialPhase step)
	{
		switch (step) {
		case TutorialPhase.step1:
			return SOUL_CRYSTAL_ARROW_POS;
		case TutorialPhase.step2:
			return SOUL_CRYSTAL_ARROW_POS;
		case TutorialPhase.step3:
			return NONE_ARROW_POS;
		case TutorialPhase.step4:
			return UNIT_PUT_A_ARROW_POS;
		case TutorialPhase.step5:
			return COST_ARROW_POS;
		case TutorialPhase.step6:
			return NONE_ARROW_POS;
		case TutorialPhase.step7:
			return UNIT_PUT_B_ARROW_POS;
		case TutorialPhase.step8:
			return SURPLUS_SORTIE_ARROW_POS;
		case TutorialPhase.step9:
			return UNIT_PUT_C_ARROW_POS;
		case TutorialPhase.step10:
			return COST_ARROW_POS;
		case TutorialPhase.step11:
			return NONE_ARROW_POS;
		case TutorialPhase.step12:
			return UNIT_PUT_D_ARROW_POS;
		case TutorialPhase.step13:
			return NEXT_ENEMY_NAME_ARROW_POS;
		case TutorialPhase.step14:
			return NEXT_SORTIE_ARROW_POS;
		case TutorialPhase.step15:
			return NONE_ARROW_POS;
		case TutorialPhase.step16:
			return ORB_ARROW_POS;
		case TutorialPhase.step17:
			return NONE_ARROW_POS;
		case TutorialPhase.step18:
			return NONE_ARROW_POS;
		case TutorialPhase.step19_former:
			return NONE_ARROW_POS;
		case TutorialPhase.step19:
			return NONE_ARROW_POS;
		default:
			return NONE_ARROW_POS;
		}
	}

	/// <summary>
	/// Rotations are about the z axis: 180 degrees for step13 and step16, 90 for step14.
	/// ArrowDialog applies the rotation only when it creates a new arrow.
	/// </summary>
	public Quaternion ArrowRota(TutorialPhase step)
	{
		switch (step) {
		case TutorialPhase.step13:
		case TutorialPhase.step16:
			return Quaternion.AngleAxis (180.0f, new Vector3 (0.0f, 0.0f, 1.0f));
		case TutorialPhase.step14:
			return Quaternion.AngleAxis (90.0f, new Vector3 (0.0f, 0.0f, 1.0f));
		default:
			return Quaternion.identity;
		}
	}

	/// <summary>
	/// A finger is placed only for the four unit placement steps and the step19 and step21 taps.
	/// </summary>
	public Vector3 FingerPos(TutorialPhase step)
	{
		switch (step) {
		case TutorialPhase.step4:
			return UNIT_PUT_A_FINGER_POS;
		case TutorialPhase.step7:
			return UNIT_PUT_B_FINGER_POS;
		case TutorialPhase.step9:
			return UNIT_PUT_C_FINGER_POS;
		case TutorialPhase.step12:
			return UNIT_PUT_D_FINGER_POS;
		case TutorialPhase.step19:
			return UNIT_TAP_B_FINGER_POS;
		case TutorialPhase.step21:
			return SKILL_TAP_B_FINGER_POS;
		default:
			return NONE_FINGER_POS;
		}
	}

	/// <summary>
	/// Keeps the current arrow when its position already equals the target, using Unity's
	/// approximate Vector3 equality. Otherwise it destroys the arrow and creates a new one with
	/// position and rotation.
	/// </summary>
	public void ArrowDialog(TutorialPhase step)
	{
		if (arrow_dialog != null) {
			if (ArrowPos (step) == arrow_dialog.transform.localPosition) {
				return;
			} else {
				arrow_dialog.destroy ();
				arrow_dialog = null;
			}

		}
		if (arrow_dialog == null) {
			arrow_dialog = CommonDialog.show (arrowPrefab);
			arrow_dialog.transform.parent = this.transform;
			arrow_dialog.transform.localPosition = ArrowPos (step);
			arrow_dialog.transform.localRotation = ArrowRota (step);

		}
	}

	/// <summary>
	/// Same reuse rule as ArrowDialog, with position only.
	/// </summary>
	public void FingerDialog(TutorialPhase step)
	{
		if (finger_dialog != null) {
			if (FingerPos (step) == finger_dialog.transform.localPosition) {
				return;
			} else {
				finger_dialog.destroy ();
				finger_dialog = null;
			}

		}
		if (finger_dialog == null) {
			finger_dialog = CommonDialog.show (fingerPrefab);
			finger_dialog.transform.parent = this.transform;
			finger_dialog.transform.localPosition = FingerPos (step);

		}
	}

	/// <summary>
	/// In the listed phases doUpdate returns at once, so taps never advance them; leaving them
	/// takes a direct StepAdd call.
	/// </summary>
	public bool StepControl()
	{
		switch (Phase) {
		case TutorialPhase.step4:
		case TutorialPhase.step7:
		case TutorialPhase.step9:
		case TutorialPhase.step10:
		case TutorialPhase.step12:
		case TutorialPhase.step15:
		case TutorialPhase.step17:
		case TutorialPhase.step19_former:
		case TutorialPhase.step19:
		case TutorialPhase.step20:
		case TutorialPhase.step21:
		case TutorialPhase.step22:
		case TutorialPhase.step23:
		case TutorialPhase.step24:
			return false;
		default:
			return true;
		}
	}

	public void Init()
	{

	}

	/// <summary>
	/// The order of checks matters: a blocked phase ends the call, then a pending input wait takes
	/// the whole frame, and only then does the settled-speech check decide whether a tap may
	/// advance.
	/// </summary>
	public void doUpdate ()
	{
		if (!StepControl ()) {
			return;
		}
		if (input_wait) {
			InputWaitCheck ();
			return;
		}
		// The speech counts as settled when there is none, it is in stay, or it has ended.
		if (!princess_text) {
			if (speech_dialog == null) {
				princess_text = true;
			} else {
				if (speech_dialog.AnimeState == CommonDialog.eStatus.stay) {
					princess_text = true;
				} else {
					if (speech_dialog.isEnd) {
						princess_text = true;
					}
				}
			}
		}
		// Each qualifying tap advances exactly one phase through StepAdd.
		if (Tap && princess_text) {
			var touch = Calrivio.peripheral.Touch.Instance;

			if (touch.isTaped (0)) {
				StepAdd ();
			}
		}
	}

	/// <summary>
	/// Every dialog that exists must be in stay or ended before input_wait clears; a null dialog is
	/// skipped. For example, one bubble still animating keeps the wait on for this frame.
	/// </summary>
	public void InputWaitCheck ()
	{
		if ((speech_dialog != null)) {
			if (!(speech_dialog.isStay || speech_dialog.isEnd)) {
				return;
			}
		}
		if ((fukidasi_dialog_1 != null)) {
			if (!(fukidasi_dialog_1.isStay || fukidasi_dialog_1.isEnd)) {
				return;
			}
		}
		if ((fukidasi_dialog_2 != null)) {
			if (!(fukidasi_dialog_2.isStay || fukidasi_dialog_2.isEnd)) {
				return;
			}
		}

		input_wait = false;	
	}

	public void Step2Init ()
	{
	}

	public void Step3Init ()
	{
	}

	public void Step4Init ()
	{
	}

	public void Step5Init ()
	{
	}

	public void Step6Init ()
	{
	}

	public void Step7Init ()
	{
	}

	public void Step8Init ()
	{
	}

	public void Step9Init ()
	{
	}

	public void Step10Init ()
	{
	}
}
