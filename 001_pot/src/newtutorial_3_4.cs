/*
 * Runs a numbered, step-by-step tutorial overlay for the doll party menu, with the phase value
 * starting at 100 and moving one step at a time. doUpdate turns init into step101 without any
 * other effect. For later phases it runs the matching FunctionStep method, and several of these
 * bind the text area's tap to StepAdd. StepAdd and StepBack shift the phase by one, reposition the
 * arrow and finger dialogs for the new phase, and pass it to the party menu through
 * Tutorial3_4_FunctionChangeStep. The public StepNNNInit methods change the tutorial text, the
 * princess window and face, and the tutorial masks. Start links this instance into the party menu
 * only when the static party reference has already been set.
 */
using System;
using Elements;
using UnityEngine;

public class newtutorial_3_4 : MonoBehaviour
{
	/// <summary>
	/// Values run without gaps from 100 to 116, so step101 is 101 and so on. NextStep and BackStep
	/// depend on this, because they move between phases with plain integer arithmetic.
	/// </summary>
	public enum TutorialPhase
	{
		init = 100,
		step101,
		step102,
		step103,
		step104,
		step105,
		step106,
		step107,
		step108,
		step109,
		step110,
		step111,
		step112,
		step113,
		step114,
		step115,
		step116
	}

	/// <summary>
	/// Serialized, so a value set in the inspector replaces the init default.
	/// </summary>
	[SerializeField]
	private newtutorial_3_4.TutorialPhase phase = newtutorial_3_4.TutorialPhase.init;

	[SerializeField]
	private GameObject arrowPrefab;

	[SerializeField]
	private GameObject fingerPrefab;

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
	/// Indexed 0 to 3 by the StepNNNInit methods through setMask, so the array needs at least four
	/// entries.
	/// </summary>
	[SerializeField]
	private GameObject[] tutorial_mask;

	/// <summary>
	/// Static, so every instance shares it. Start only registers with the party menu when this is
	/// already non-null.
	/// </summary>
	private static ui_dollmenu_party _party = null;

	/// <summary>
	/// Both NONE positions are -999 on every axis. ArrowPos and FingerPos return them for steps
	/// that have no target.
	/// </summary>
	private static Vector3 NONE_ARROW_POS = new Vector3(-999f, -999f, -999f);

	private static Vector3 NONE_FINGER_POS = new Vector3(-999f, -999f, -999f);

	private static Vector3 SHORTCUT_FINGER_POS = new Vector3(-10f, -18f, -41f);

	private static Vector3 BUTTON_FINGER_POS = new Vector3(26f, 12f, -41f);

	/// <summary>
	/// Finger position for step106, in local coordinates under this transform.
	/// </summary>
	private static Vector3 BUTTON_PARTY_SET_BUTTON = new Vector3(30f, -1.5f, -41f);

	/// <summary>
	/// Finger position for step113.
	/// </summary>
	private static Vector3 BUTTON_PARTY_SET_END_BUTTON = new Vector3(26f, 12f, -41f);

	private CommonDialog arrow_dialog;

	private CommonDialog finger_dialog;

	private GameObject background;

	private GameObject face_0;

	private GameObject face_1;

	private GameObject face_2;

	private GameObject face_3;

	private GameObject face_4;

	private GameObject mask3_4;

	private GameObject mask3_27;

	private GameObject sankakuObj;

	/// <summary>
	/// The property has the same name as the ui_dollmenu_party type, which is why Start uses
	/// global:: to reach the type's static field.
	/// </summary>
	public static ui_dollmenu_party ui_dollmenu_party
	{
		get
		{
			return newtutorial_3_4._party;
		}
		set
		{
			newtutorial_3_4._party = value;
		}
	}

	public newtutorial_3_4.TutorialPhase Phase
	{
		get
		{
			return this.phase;
		}
		set
		{
			this.phase = value;
		}
	}

	/// <summary>
	/// background must be assigned before allOff, because allOff deactivates it. If any named child
	/// is missing, FindChild returns null and the following .gameObject throws.
	/// </summary>
	private void Start()
	{
		this.background = GameObject.Find("Background");
		this.background.SetActive(false);
		GameObject gameObject = this.princessText.transform.FindChild("new_tutorial_princess").gameObject;
		this.face_0 = gameObject.transform.FindChild("face_0").gameObject;
		this.face_1 = gameObject.transform.FindChild("face_1").gameObject;
		this.face_2 = gameObject.transform.FindChild("face_2").gameObject;
		this.face_3 = gameObject.transform.FindChild("face_3").gameObject;
		this.face_4 = gameObject.transform.FindChild("face_4").gameObject;
		this.mask3_4 = this.mask.transform.FindChild("mask3_4").gameObject;
		this.mask3_27 = this.mask.transform.FindChild("mask3_27").gameObject;
		this.allOff();
		// The sankaku instance is not parented under this object, so SelfDestroy has to destroy it
		// separately.
		this.sankakuObj = (UnityEngine.Object.Instantiate(this.sankakuPrefab) as GameObject);
		MessageSankaku component = this.sankakuObj.GetComponent<MessageSankaku>();
		GameObject gameObject2 = this.princessText.transform.FindChild("text_base").gameObject;
		component.WindowPosSet(gameObject2);
		// With no party menu set, the party menu never receives this instance. StepAdd and
		// StepBack then skip their notification.
		if (newtutorial_3_4.ui_dollmenu_party != null)
		{
			global::ui_dollmenu_party.tutorial_scene_3_4 = this;
			this.Phase = newtutorial_3_4.TutorialPhase.init;
		}
	}

	public void SelfDestroy()
	{
		UnityEngine.Object.Destroy(this.sankakuObj);
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// The phase is updated first, so both dialogs and the party menu see the new step. For
	/// example, going from step105 to step106 moves the finger to BUTTON_PARTY_SET_BUTTON.
	/// </summary>
	public void StepAdd()
	{
		this.Phase = this.NextStep(this.Phase);
		this.ArrowDialog(this.Phase);
		this.FingerDialog(this.Phase);
		if (newtutorial_3_4.ui_dollmenu_party != null)
		{
			newtutorial_3_4.ui_dollmenu_party.Tutorial3_4_FunctionChangeStep(this.Phase);
		}
	}

	/// <summary>
	/// There is no upper bound: step116 plus one gives 117, which matches no named phase. doUpdate
	/// then does nothing and FingerPos returns NONE_FINGER_POS.
	/// </summary>
	private newtutorial_3_4.TutorialPhase NextStep(newtutorial_3_4.TutorialPhase phase)
	{
		int num = (int)phase;
		num++;
		return (newtutorial_3_4.TutorialPhase)num;
	}

	public void StepBack()
	{
		this.Phase = this.BackStep(this.Phase);
		this.ArrowDialog(this.Phase);
		this.FingerDialog(this.Phase);
		if (newtutorial_3_4.ui_dollmenu_party != null)
		{
			newtutorial_3_4.ui_dollmenu_party.Tutorial3_4_FunctionChangeStep(this.Phase);
		}
	}

	/// <summary>
	/// There is no lower bound: init minus one gives 99, which falls into the same default
	/// branches.
	/// </summary>
	private newtutorial_3_4.TutorialPhase BackStep(newtutorial_3_4.TutorialPhase phase)
	{
		int num = (int)phase;
		num--;
		return (newtutorial_3_4.TutorialPhase)num;
	}

	/// <summary>
	/// The init case sets the phase directly instead of calling StepAdd, so that move produces no
	/// dialogs and no party notification. step115 runs its handler and step116 does nothing.
	/// </summary>
	public void doUpdate()
	{
		switch (this.phase)
		{
		case newtutorial_3_4.TutorialPhase.init:
			this.Phase = newtutorial_3_4.TutorialPhase.step101;
			return;
		case newtutorial_3_4.TutorialPhase.step101:
			this.FunctionStep101();
			return;
		case newtutorial_3_4.TutorialPhase.step102:
			this.FunctionStep102();
			return;
		case newtutorial_3_4.TutorialPhase.step103:
			this.FunctionStep103();
			return;
		case newtutorial_3_4.TutorialPhase.step104:
			this.FunctionStep104();
			return;
		case newtutorial_3_4.TutorialPhase.step105:
			this.FunctionStep105();
			return;
		case newtutorial_3_4.TutorialPhase.step106:
			this.FunctionStep106();
			return;
		case newtutorial_3_4.TutorialPhase.step107:
			this.FunctionStep107();
			return;
		case newtutorial_3_4.TutorialPhase.step108:
			this.FunctionStep108();
			return;
		case newtutorial_3_4.TutorialPhase.step109:
			this.FunctionStep109();
			return;
		case newtutorial_3_4.TutorialPhase.step110:
			this.FunctionStep110();
			return;
		case newtutorial_3_4.TutorialPhase.step111:
			this.FunctionStep111();
			return;
		case newtutorial_3_4.TutorialPhase.step112:
			this.FunctionStep112();
			return;
		case newtutorial_3_4.TutorialPhase.step113:
			this.FunctionStep113();
			return;
		case newtutorial_3_4.TutorialPhase.step114:
			this.FunctionStep114();
			return;
		case newtutorial_3_4.TutorialPhase.step115:
			this.FunctionStep115();
			break;
		case newtutorial_3_4.TutorialPhase.step116:
			break;
		default:
			return;
		}
	}

	private void FunctionStep101()
	{
	}

	private void FunctionStep102()
	{
	}

	/// <summary>
	/// The handler is set again on every doUpdate in this phase. Assigning it with = instead of +=
	/// keeps a single handler, so one tap calls StepAdd once. Steps whose FunctionStep is empty
	/// leave the last assigned handler in place, since nothing here clears it.
	/// </summary>
	private void FunctionStep103()
	{
		this.textArea.onTapedEvent = delegate(Control c, int x, int y)
		{
			this.StepAdd();
		};
	}

	private void FunctionStep104()
	{
		this.textArea.onTapedEvent = delegate(Control c, int x, int y)
		{
			this.StepAdd();
		};
	}

	private void FunctionStep105()
	{
		this.textArea.onTapedEvent = delegate(Control c, int x, int y)
		{
			this.StepAdd();
		};
	}

	private void FunctionStep106()
	{
	}

	private void FunctionStep107()
	{
	}

	private void FunctionStep108()
	{
	}

	private void FunctionStep109()
	{
		this.textArea.onTapedEvent = delegate(Control c, int x, int y)
		{
			this.StepAdd();
		};
	}

	private void FunctionStep110()
	{
	}

	private void FunctionStep111()
	{
		this.textArea.onTapedEvent = delegate(Control c, int x, int y)
		{
			this.StepAdd();
		};
	}

	private void FunctionStep112()
	{
		this.textArea.onTapedEvent = delegate(Control c, int x, int y)
		{
			this.StepAdd();
		};
	}

	private void FunctionStep113()
	{
	}

	private void FunctionStep114()
	{
		this.textArea.onTapedEvent = delegate(Control c, int x, int y)
		{
			this.StepAdd();
		};
	}

	private void FunctionStep115()
	{
	}

	public void Step102Init()
	{
	}

	public void Step103Init()
	{
		// The tutorial text entries 53 to 59 are read in order by steps 103, 104, 105, 108, 111,
		// 112 and 114.
		this.tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(53);
		this.princessOn();
		this.princessFaceChange(0);
	}

	public void Step104Init()
	{
		this.tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(54);
		this.princessFaceChange(0);
	}

	public void Step105Init()
	{
		this.tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(55);
	}

	/// <summary>
	/// Each mask shown here is hidden by a later Init: mask 0 in Step108Init, 1 in Step110Init, 2
	/// in Step111Init and 3 in Step114Init.
	/// </summary>
	public void Step106Init()
	{
		this.princessOff();
		this.setMask(0, true);
	}

	public void Step107Init()
	{
	}

	public void Step108Init()
	{
		this.setMask(0, false);
		this.tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(56);
		this.princessOn();
		this.princessFaceChange(0);
	}

	public void Step109Init()
	{
		this.princessOff();
		this.setMask(1, true);
	}

	public void Step110Init()
	{
		this.setMask(1, false);
		this.setMask(2, true);
	}

	public void Step111Init()
	{
		this.setMask(2, false);
		this.tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(57);
		this.princessOn();
		this.princessFaceChange(1);
	}

	public void Step112Init()
	{
		this.tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(58);
		this.princessOn();
	}

	public void Step113Init()
	{
		this.princessOff();
		this.setMask(3, true);
	}

	public void Step114Init()
	{
		this.setMask(3, false);
		this.princessOn();
		this.tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(59);
		this.princessFaceChange(1);
	}

	public void Step115Init()
	{
	}

	/// <summary>
	/// There is no bounds check, so a num outside tutorial_mask throws IndexOutOfRangeException.
	/// </summary>
	public void setMask(int num, bool state)
	{
		this.tutorial_mask[num].SetActive(state);
	}

	/// <summary>
	/// An existing arrow is kept if it already sits at the target position, and only its rotation
	/// is reset. Otherwise it is destroyed and shown again. ArrowPos returns the same position for
	/// every step, so after the first call the arrow is reused. Unity's Vector3 == compares within
	/// a small tolerance.
	/// </summary>
	public void ArrowDialog(newtutorial_3_4.TutorialPhase step)
	{
		if (this.arrow_dialog != null)
		{
			if (this.ArrowPos(step) == this.arrow_dialog.transform.localPosition)
			{
				this.arrow_dialog.transform.localRotation = this.ArrowRota(step);
				return;
			}
			this.arrow_dialog.destroy();
			this.arrow_dialog = null;
		}
		// This is true whenever the block above did not return: either no dialog existed, or it
		// has just been destroyed.
		if (this.arrow_dialog == null)
		{
			this.arrow_dialog = CommonDialog.show(this.arrowPrefab);
			this.arrow_dialog.transform.parent = base.transform;
			this.arrow_dialog.transform.localPosition = this.ArrowPos(step);
			this.arrow_dialog.transform.localRotation = this.ArrowRota(step);
		}
	}

	public Vector3 ArrowPos(newtutorial_3_4.TutorialPhase step)
	{
		return newtutorial_3_4.NONE_ARROW_POS;
	}

	public Quaternion ArrowRota(newtutorial_3_4.TutorialPhase step)
	{
		return Quaternion.identity;
	}

	/// <summary>
	/// Same reuse rule as ArrowDialog, without rotation. For example, going from step105 (NONE) to
	/// step106 (30, -1.5, -41) replaces the finger. Going on to step107 replaces it again at
	/// NONE_FINGER_POS.
	/// </summary>
	public void FingerDialog(newtutorial_3_4.TutorialPhase step)
	{
		if (this.finger_dialog != null)
		{
			if (this.FingerPos(step) == this.finger_dialog.transform.localPosition)
			{
				return;
			}
			this.finger_dialog.destroy();
			this.finger_dialog = null;
		}
		if (this.finger_dialog == null)
		{
			this.finger_dialog = CommonDialog.show(this.fingerPrefab);
			this.finger_dialog.transform.parent = base.transform;
			this.finger_dialog.transform.localPosition = this.FingerPos(step);
		}
	}

	/// <summary>
	/// Only step106 and step113 have a real target. Every other phase, including values outside the
	/// enum, gets NONE_FINGER_POS.
	/// </summary>
	public Vector3 FingerPos(newtutorial_3_4.TutorialPhase step)
	{
		switch (step)
		{
		case newtutorial_3_4.TutorialPhase.step106:
			return newtutorial_3_4.BUTTON_PARTY_SET_BUTTON;
		case newtutorial_3_4.TutorialPhase.step107:
		case newtutorial_3_4.TutorialPhase.step108:
		case newtutorial_3_4.TutorialPhase.step109:
		case newtutorial_3_4.TutorialPhase.step110:
		case newtutorial_3_4.TutorialPhase.step111:
		case newtutorial_3_4.TutorialPhase.step112:
		case newtutorial_3_4.TutorialPhase.step114:
			break;
		case newtutorial_3_4.TutorialPhase.step113:
			return newtutorial_3_4.BUTTON_PARTY_SET_END_BUTTON;
		default:
			return newtutorial_3_4.NONE_FINGER_POS;
		}
		return newtutorial_3_4.NONE_FINGER_POS;
	}

	/// <summary>
	/// Called by Start after background has been found.
	/// </summary>
	private void allOff()
	{
		this.princessText.SetActive(false);
		this.background.SetActive(false);
	}

	private void princessOn()
	{
		this.princessText.SetActive(true);
	}

	private void princessOff()
	{
		this.princessText.SetActive(false);
	}

	/// <summary>
	/// Exactly one of the five faces stays active. A num outside 0 to 4 leaves every face as it
	/// was. The Init methods use face 0 for steps 103, 104 and 108, and face 1 for steps 111 and
	/// 114.
	/// </summary>
	private void princessFaceChange(int num)
	{
		switch (num)
		{
		case 0:
			this.face_0.SetActive(true);
			this.face_1.SetActive(false);
			this.face_2.SetActive(false);
			this.face_3.SetActive(false);
			this.face_4.SetActive(false);
			return;
		case 1:
			this.face_0.SetActive(false);
			this.face_1.SetActive(true);
			this.face_2.SetActive(false);
			this.face_3.SetActive(false);
			this.face_4.SetActive(false);
			return;
		case 2:
			this.face_0.SetActive(false);
			this.face_1.SetActive(false);
			this.face_2.SetActive(true);
			this.face_3.SetActive(false);
			this.face_4.SetActive(false);
			return;
		case 3:
			this.face_0.SetActive(false);
			this.face_1.SetActive(false);
			this.face_2.SetActive(false);
			this.face_3.SetActive(true);
			this.face_4.SetActive(false);
			return;
		case 4:
			this.face_0.SetActive(false);
			this.face_1.SetActive(false);
			this.face_2.SetActive(false);
			this.face_3.SetActive(false);
			this.face_4.SetActive(true);
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// The parent mask is always turned on. Only 4 and 27 select a child, and any other value
	/// leaves both children in their current state.
	/// </summary>
	private void maskEntry(int num)
	{
		this.mask.SetActive(true);
		switch (num)
		{
		case 4:
			this.mask3_4.SetActive(true);
			this.mask3_27.SetActive(false);
			return;
		case 27:
			this.mask3_4.SetActive(false);
			this.mask3_27.SetActive(true);
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Only the parent is hidden, so the children keep their states for the next maskEntry.
	/// </summary>
	private void maskDelete()
	{
		this.mask.SetActive(false);
	}
}
