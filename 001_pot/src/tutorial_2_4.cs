/*
 * Drives a tap-through tutorial sequence whose phases run from init through step_22 to end; an
 * outside caller is expected to call doUpdate every frame. Each tap while taps are allowed calls
 * StepAdd, which advances the phase and then rebuilds the princess speech text, the arrow and the
 * finger for the new phase from lookup switches. StepControl blocks taps for phases that wait on
 * something else, and princess_text holds taps back until the current speech dialog has settled.
 * Text comes from pot.MstData.LibraryTextData under keys built by TextLabel.
 */
using UnityEngine;

public class tutorial_2_4 : MonoBehaviour {
	/// <summary>
	/// Sentinel labels compared against PrincessTextLabels' result in CreateTextDialog; HIDE_TEXT
	/// closes the speech dialog instead of showing text.
	/// </summary>
	private const string HIDE_TEXT        = "非表示";
	private const string FUKIDASHI_TEXT_1 = "吹き出し1";
	private const string FUKIDASHI_TEXT_2 = "吹き出し2";
	[SerializeField] private GameObject   tutorialSpeechDialogPrefab;
	[SerializeField] private GameObject   arrowPrefab;
	[SerializeField] private GameObject   fingerPrefab;
	[SerializeField] private GameObject   backFukidasiPrefab;
	[SerializeField] private GameObject   frontFukidasiPrefab;
	[SerializeField] private GameObject   bottomFukidasiPrefab;
	private SpeechDialog                  speech_dialog;
	private CommonDialog                  arrow_dialog;
	private SpeechDialog                  fukidasi_dialog_1;
	private SpeechDialog                  fukidasi_dialog_2;
	private CommonDialog                  finger_dialog;
	/// <summary>
	/// Key prefix for library text; TextLabel(25) gives "ST-1-25".
	/// </summary>
	private string                        prifix = "ST-1-";

	[SerializeField] private ePhase       _phase;
	private bool                          tap    = true;
	/// <summary>
	/// True once the current speech has finished or settled, which lets a tap advance the step.
	/// CreateTextDialog clears it after showing text, and doUpdate sets it again.
	/// </summary>
	private bool                          princess_text;


	private static MainUpdate	_main_update = null;

	public enum ePhase {
		init,
		step_4,
		step_5,
		step_6,
		step_7,
		step_8,
		step_9,
		step_10,
		step_11,
		step_12,
		step_13,
		step_14,
		step_15,
		step_16,
		step_17,
		step_18,
		step_19,
		step_20,
		step_21,
		step_22,
		end,
	};

	/// <summary>
	/// Positions returned for steps with no arrow or finger. ArrowDialog and FingerDialog still
	/// create the object and simply place it at this point.
	/// </summary>
	private static Vector3 NONE_ARROW_POS            = new Vector3(-999.0f, -999.0f, -999.0f);
	private static Vector3 UNIT_PUT_A_ARROW_POS      = new Vector3(   3.0f,   -3.5f,   -1.0f);
	private static Vector3 UNIT_PUT_B_ARROW_POS      = new Vector3(   8.3f,   12.4f,   -1.0f);
	private static Vector3 UNIT_PUT_C_ARROW_POS      = new Vector3( -18.8f,    7.0f,   -1.0f);
	private static Vector3 UNIT_PUT_D_ARROW_POS      = new Vector3( -13.5f,   12.5f,   -1.0f);
	private static Vector3 HAND_CARD_ARROW_POS       = new Vector3(  -4.2f,  -14.5f,   -1.0f);
	private static Vector3 ITEM_TAP_ARROW_POS        = new Vector3(  25.5f,   11.5f,   -1.0f);
	private static Vector3 UNIT_TAP_C_ARROW_POS      = new Vector3( -18.5f,   14.1f,   -1.0f);
	private static Vector3 UNIT_MOVE_B_ARROW_POS     = new Vector3( -13.4f,    2.2f,   -1.0f);
	private static Vector3 NONE_FINGER_POS           = new Vector3(-999.0f, -999.0f, -999.0f);
	private static Vector3 UNIT_PUT_A_FINGER_POS     = new Vector3( -31.9f,  -17.1f,   -1.0f);
	private static Vector3 UNIT_PUT_B_FINGER_POS     = new Vector3( -24.5f,  -17.1f,   -1.0f);
	private static Vector3 UNIT_PUT_C_FINGER_POS     = new Vector3( -16.3f,  -17.1f,   -1.0f);
	private static Vector3 UNIT_PUT_D_FINGER_POS     = new Vector3(  -8.6f,  -17.1f,   -1.0f);
	private static Vector3 UNIT_TAP_A_FINGER_POS     = new Vector3(   2.9f,   -0.5f,   -1.0f);
	private static Vector3 ITEM_TAP_FINGER_POS       = new Vector3(  32.6f,   10.4f,   -1.0f);
	private static Vector3 UNIT_TAP_B_FINGER_POS     = new Vector3(   8.2f,   15.8f,   -1.0f);

	public static MainUpdate MainUpdate {get {return _main_update;} set{_main_update=value;} }

	void Start () {
	}

	public ePhase Phase {
		get { return _phase; }
		set { _phase = value; }
	}

	string TextLabel(int step) {
		return string.Format("{0}{1}", prifix, step);
	}

	public bool Tap {get {return tap;} set {tap = value;}}

	/// <summary>
	/// The phase must change first, because all three refresh calls look up their content from the
	/// new Phase.
	/// </summary>
	public void StepAdd() {
		Phase = NextStep(Phase);

		CreateTextDialog(Phase);
		ArrowDialog(Phase);
		FingerDialog(Phase);
	}

	/// <summary>
	/// Works on the enum's integer value, so init (0) becomes step_4 (1). Advancing past end gives
	/// 21, which has no named member; every lookup here maps it to its default.
	/// </summary>
	public ePhase NextStep(ePhase phase) {
		int step = (int)phase;
		step++;
		return (ePhase)step;
	}

	/// <summary>
	/// Arrow and finger dialogs are left alone; they are replaced only by ArrowDialog and
	/// FingerDialog.
	/// </summary>
	public void AllDialogClear() {
		if (speech_dialog != null) {
			speech_dialog.destroy();
			speech_dialog = null;
		}
		if (fukidasi_dialog_1 != null) {
			fukidasi_dialog_1.destroy();
			fukidasi_dialog_1 = null;
		}
		if (fukidasi_dialog_2 != null) {
			fukidasi_dialog_2.destroy();
			fukidasi_dialog_2 = null;
		}
	}


	/// <summary>
	/// Setting princess_text first means the early returns (no library data, hidden text, balloon
	/// texts) leave taps enabled. Only a shown or changed speech text clears it at the end.
	/// </summary>
	private void CreateTextDialog(ePhase step) {
		princess_text = true;
		if (pot.MstData.LibraryTextData == null) {
			return;
		}

		// Finished balloons are destroyed and live ones are closed so their close animation plays.
		// The references are kept and are only nulled by AllDialogClear.
		if (fukidasi_dialog_1 == null) {
		} else if (fukidasi_dialog_1.isEnd) {
			fukidasi_dialog_1.destroy();
		} else {
			fukidasi_dialog_1.Close();
		}
		if (fukidasi_dialog_2 == null) {
		} else if (fukidasi_dialog_2.isEnd) {
			fukidasi_dialog_2.destroy();
		} else {
			fukidasi_dialog_2.Close();
		}

		switch (PrincessTextLabels(step)) {
		case HIDE_TEXT:
			if (speech_dialog != null) {
				speech_dialog.Close();
			}
			return;
		case FUKIDASHI_TEXT_1:
			AllDialogClear();
			// Shows two balloons at once, library texts 15 and 16, using the front and back
			// prefabs at fixed local offsets.
			fukidasi_dialog_1 = SpeechDialog.showPrincess(frontFukidasiPrefab, pot.MstData.LibraryTextData[TextLabel(15)], false, false);
			fukidasi_dialog_1.transform.parent = this.transform;
			fukidasi_dialog_1.transform.localPosition = new Vector3(-10.1f, 12.5f, -10.0f);
			fukidasi_dialog_2 = SpeechDialog.showPrincess(backFukidasiPrefab,  pot.MstData.LibraryTextData[TextLabel(16)], false, false);
			fukidasi_dialog_2.transform.parent = this.transform;
			fukidasi_dialog_2.transform.localPosition = new Vector3( -5.4f, -0.1f, -10.0f);
			return;
		case FUKIDASHI_TEXT_2:
			AllDialogClear();
			fukidasi_dialog_1 = SpeechDialog.showPrincess(bottomFukidasiPrefab, pot.MstData.LibraryTextData[TextLabel(18)], false, false);
			fukidasi_dialog_1.transform.parent = this.transform;
			fukidasi_dialog_1.transform.localPosition = new Vector3(-16.9f, -2.4f, -10.0f);
			return;
		default:
			break;
		}

		// A dialog that has ended or is closing cannot take new text, so it is dropped and a fresh
		// one is opened below.
		if (speech_dialog != null) {
			if (speech_dialog.isEnd || speech_dialog.AnimeState == CommonDialog.eStatus.close_out) {
				speech_dialog.destroy();
				speech_dialog = null;
			}
		}
		// PrincessTextPos is the same for every step, so this only rebuilds a dialog whose
		// position differs from (0, 9, -10).
		if (speech_dialog != null && speech_dialog.transform.localPosition != PrincessTextPos(step)) {
			speech_dialog.destroy();
			speech_dialog = null;
		}

		// An existing, still-open dialog is reused and has only its text swapped, which avoids
		// replaying its open animation.
		if (speech_dialog == null) {
			speech_dialog = SpeechDialog.showPrincess(tutorialSpeechDialogPrefab, PrincessTextLabels(step), false, false);
			speech_dialog.transform.parent = this.transform;
			speech_dialog.transform.localPosition = PrincessTextPos(step);
		} else {
			speech_dialog.TextChange(PrincessTextLabels(step), false);
		}
		princess_text = false;
	}

	/// <summary>
	/// The arrow is kept when the new step's position matches. For example, step_14 to step_15 both
	/// use ITEM_TAP_ARROW_POS and keep the arrow, while step_15 to step_16 destroys it and
	/// recreates it at UNIT_TAP_C_ARROW_POS. Only the position is compared, not the rotation.
	/// </summary>
	public void ArrowDialog(ePhase step) {

		if (arrow_dialog != null) {
			if (ArrowPos(step) == arrow_dialog.transform.localPosition) {
				return;
			} else {
				arrow_dialog.destroy();
				arrow_dialog = null;
			}
		}

		if (arrow_dialog == null) {
			arrow_dialog = CommonDialog.show(arrowPrefab);
			arrow_dialog.transform.parent = this.transform;
			arrow_dialog.transform.localPosition = ArrowPos(step);
			arrow_dialog.transform.localRotation = ArrowRota(step);
		}
	}

	/// <summary>
	/// Follows the same keep-or-recreate rule as ArrowDialog, keyed on FingerPos and using
	/// FingerRota for the new instance.
	/// </summary>
	public void FingerDialog(ePhase step) {

		if (finger_dialog != null) {
			if (FingerPos(step) == finger_dialog.transform.localPosition) {
				return;
			} else {
				finger_dialog.destroy();
				finger_dialog = null;
			}
		}

		if (finger_dialog == null) {
			finger_dialog = CommonDialog.show(fingerPrefab);
			finger_dialog.transform.parent = this.transform;
			finger_dialog.transform.localPosition = FingerPos(step);
			finger_dialog.transform.localRotation = FingerRota(step);
		}
	}

	/// <summary>
	/// Eight steps have text (library keys 25 to 32). Every other phase, including end and values
	/// past it, returns HIDE_TEXT.
	/// </summary>
	public string PrincessTextLabels(ePhase step) {
		string retStr = string.Empty;

		switch (step) {
			case ePhase.step_4:  retStr = pot.MstData.LibraryTextData[TextLabel(25)];break;
			case ePhase.step_10: retStr = pot.MstData.LibraryTextData[TextLabel(26)];break;
			case ePhase.step_12: retStr = pot.MstData.LibraryTextData[TextLabel(27)];break;
			case ePhase.step_14: retStr = pot.MstData.LibraryTextData[TextLabel(28)];break;
			case ePhase.step_15: retStr = pot.MstData.LibraryTextData[TextLabel(29)];break;
			case ePhase.step_17: retStr = pot.MstData.LibraryTextData[TextLabel(30)];break;
			case ePhase.step_19: retStr = pot.MstData.LibraryTextData[TextLabel(31)];break;
			case ePhase.step_22: retStr = pot.MstData.LibraryTextData[TextLabel(32)];break;
			case ePhase.end:	 retStr = HIDE_TEXT	;break;
			default:			 retStr = HIDE_TEXT	;break;
		}
		return retStr;
	}

	public Vector3 PrincessTextPos(ePhase step) {
		switch (step) {
		default:
			return new Vector3(0.0f, 9.0f, -10.0f);
		}
	}
	public Vector3 ArrowPos(ePhase step) {
		switch (step) {
		case ePhase.step_5:  return UNIT_PUT_A_ARROW_POS;
		case ePhase.step_6:  return UNIT_PUT_B_ARROW_POS;
		case ePhase.step_7:  return UNIT_PUT_C_ARROW_POS;
		case ePhase.step_8:  return UNIT_PUT_D_ARROW_POS;
		case ePhase.step_11: return HAND_CARD_ARROW_POS;
		case ePhase.step_14: return ITEM_TAP_ARROW_POS;
		case ePhase.step_15: return ITEM_TAP_ARROW_POS;
		case ePhase.step_16: return UNIT_TAP_C_ARROW_POS;
		case ePhase.step_20: return UNIT_MOVE_B_ARROW_POS;
		default:             return NONE_ARROW_POS;
		}
	}

	/// <summary>
	/// Steps 14 and 15 turn the arrow 90 degrees about the z axis; all other steps leave it
	/// unrotated.
	/// </summary>
	public Quaternion ArrowRota(ePhase step) {
		switch (step) {
		case ePhase.step_14:
		case ePhase.step_15: return Quaternion.AngleAxis(90, new Vector3(0.0f, 0.0f, 1.0f));
		default:             return Quaternion.identity;
		}
	}

	public Vector3 FingerPos(ePhase step) {
		switch (step) {
		case ePhase.step_5:  return UNIT_PUT_A_FINGER_POS;
		case ePhase.step_6:  return UNIT_PUT_B_FINGER_POS;
		case ePhase.step_7:  return UNIT_PUT_C_FINGER_POS;
		case ePhase.step_8:  return UNIT_PUT_D_FINGER_POS;
		case ePhase.step_11: return UNIT_TAP_A_FINGER_POS;
		case ePhase.step_16: return ITEM_TAP_FINGER_POS;
		case ePhase.step_20: return UNIT_TAP_B_FINGER_POS;
		default:             return NONE_FINGER_POS;
		}
	}

	/// <summary>
	/// Step 16 flips the finger 180 degrees about the z axis.
	/// </summary>
	public Quaternion FingerRota(ePhase step) {
		switch (step) {
		case ePhase.step_16: return Quaternion.AngleAxis(180, new Vector3(0.0f, 0.0f, 1.0f));
		default:             return Quaternion.identity;
		}
	}

	/// <summary>
	/// Returns false for phases that a screen tap must not advance; doUpdate then does nothing for
	/// that frame.
	/// </summary>
	public bool StepControl() {
		switch (Phase) {
		case ePhase.step_5:
		case ePhase.step_6:
		case ePhase.step_7:
		case ePhase.step_8:
		case ePhase.step_9:
		case ePhase.step_11:
		case ePhase.step_13:
		case ePhase.step_16:
		case ePhase.step_18:
		case ePhase.step_20:
		case ePhase.step_21:
			return false;
		default:
			return true;
		}
	}

	public void Init() {
	}

	/// <summary>
	/// princess_text is rechecked every frame. A null dialog, a dialog in its stay state, or an
	/// ended dialog all count as settled.
	/// </summary>
	public void doUpdate() {
		if (StepControl() == false) {
			return;
		}

		if (princess_text == false) {
			if (speech_dialog == null) {
				princess_text = true;
			} else if (speech_dialog.AnimeState == CommonDialog.eStatus.stay) {
				princess_text = true;
			} else if (speech_dialog.isEnd == true) {
				princess_text = true;
			}
		}

		// Both conditions are required, so a tap during the speech's open animation is ignored.
		if (Tap == true && princess_text == true) {
			Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;

			Debug.Log("TapUpdate");
			if (touch.isTaped(0)) {
				StepAdd();
			}
		}
	}
}
