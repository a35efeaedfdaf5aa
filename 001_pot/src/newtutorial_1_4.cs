/*
 * Runs a numbered tutorial sequence for a party-selection screen. A phase value moves forward or
 * back one step at a time through StepAdd and StepBack. Each move repositions a pointer dialog and
 * passes the new phase to a statically held ui_quest_party_select. doUpdate, called from outside,
 * dispatches on the phase, and in steps 3 to 5 it rebinds taps on the text area so that each tap
 * advances the phase. The public StepNInit methods set the guide text, the princess panel and her
 * face, and the mask. Start must run first, because it resolves the child objects those methods
 * use.
 */
using System;
using UnityEngine;

public class newtutorial_1_4 : MonoBehaviour
{
	public enum TutorialPhase
	{
		init = 0,
		step1 = 1,
		step2 = 2,
		step3 = 3,
		step4 = 4,
		step5 = 5,
		step6 = 6
	}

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

	private CommonDialog finger_dialog;

	private GameObject face_0;

	private GameObject face_1;

	private GameObject face_2;

	private GameObject face_3;

	private GameObject face_4;

	private GameObject mask1_26;

	private GameObject sankakuObj;

	[SerializeField]
	private newtutorial_1_4.TutorialPhase phase = newtutorial_1_4.TutorialPhase.init;

	/// <summary>
	/// Static, so it is shared by every instance. Start registers this component with the screen
	/// only when this has been set beforehand.
	/// </summary>
	private static ui_quest_party_select _quest = null;

	/// <summary>
	/// Placeholder position for phases that have no pointer. FingerDialog compares positions, so
	/// two phases that both map here keep the existing dialog.
	/// </summary>
	private static Vector3 NONE_FINGER_POS = new Vector3(-999f, -999f, -999f);

	private static Vector3 UNIT_PUT_A_FINGER_POS = new Vector3(30f, 0f, -41f);

	public static ui_quest_party_select ui_quest_party_select
	{
		get
		{
			return newtutorial_1_4._quest;
		}
		set
		{
			newtutorial_1_4._quest = value;
		}
	}

	private newtutorial_1_4.TutorialPhase Phase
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

	private void Start()
	{
		// Lookups rely on this exact child hierarchy. A missing child makes `.gameObject` throw.
		GameObject gameObject = this.princessText.transform.FindChild("new_tutorial_princess").gameObject;
		this.face_0 = gameObject.transform.FindChild("face_0").gameObject;
		this.face_1 = gameObject.transform.FindChild("face_1").gameObject;
		this.face_2 = gameObject.transform.FindChild("face_2").gameObject;
		this.face_3 = gameObject.transform.FindChild("face_3").gameObject;
		this.face_4 = gameObject.transform.FindChild("face_4").gameObject;
		this.mask1_26 = this.mask.transform.FindChild("mask1_26").gameObject;
		// Not parented to this object, so SelfDestroy has to destroy it explicitly.
		this.sankakuObj = (UnityEngine.Object.Instantiate(this.sankakuPrefab) as GameObject);
		MessageSankaku component = this.sankakuObj.GetComponent<MessageSankaku>();
		GameObject windowPos = this.princessText.transform.FindChild("text_base").gameObject;
		component.WindowPosSet(windowPos);
		if (newtutorial_1_4.ui_quest_party_select != null)
		{
			global::ui_quest_party_select.tutorial_scene_1_4 = this;
			this.Phase = newtutorial_1_4.TutorialPhase.init;
		}
	}

	public void SelfDestroy()
	{
		UnityEngine.Object.Destroy(this.sankakuObj);
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public void StepAdd()
	{
		// The phase is updated first, so both the pointer and the screen callback see the new
		// step.
		this.Phase = this.NextStep(this.Phase);
		this.FingerDialog(this.Phase);
		if (newtutorial_1_4.ui_quest_party_select != null)
		{
			newtutorial_1_4.ui_quest_party_select.Tutorial1_FunctionChangeStep(this.Phase);
		}
	}

	/// <summary>
	/// No bound check. Advancing from step6 gives 7, which matches no case in doUpdate and maps to
	/// NONE_FINGER_POS in FingerPos.
	/// </summary>
	private newtutorial_1_4.TutorialPhase NextStep(newtutorial_1_4.TutorialPhase phase)
	{
		int num = (int)phase;
		num++;
		return (newtutorial_1_4.TutorialPhase)num;
	}

	public void StepBack()
	{
		this.Phase = this.BackStep(this.Phase);
		this.FingerDialog(this.Phase);
		if (newtutorial_1_4.ui_quest_party_select != null)
		{
			newtutorial_1_4.ui_quest_party_select.Tutorial1_FunctionChangeStep(this.Phase);
		}
	}

	/// <summary>
	/// Likewise unbounded. Going back from init gives -1.
	/// </summary>
	private newtutorial_1_4.TutorialPhase BackStep(newtutorial_1_4.TutorialPhase phase)
	{
		int num = (int)phase;
		num--;
		return (newtutorial_1_4.TutorialPhase)num;
	}

	public void doUpdate()
	{
		// The init case only moves to step1. It does not call FingerDialog or notify the screen.
		switch (this.phase)
		{
		case newtutorial_1_4.TutorialPhase.init:
			this.Phase = newtutorial_1_4.TutorialPhase.step1;
			break;
		case newtutorial_1_4.TutorialPhase.step1:
			this.FunctionStep1();
			break;
		case newtutorial_1_4.TutorialPhase.step2:
			this.FunctionStep2();
			break;
		case newtutorial_1_4.TutorialPhase.step3:
			this.FunctionStep3();
			break;
		case newtutorial_1_4.TutorialPhase.step4:
			this.FunctionStep4();
			break;
		case newtutorial_1_4.TutorialPhase.step5:
			this.FunctionStep5();
			break;
		case newtutorial_1_4.TutorialPhase.step6:
			this.FunctionStep6();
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
		// Runs every frame while in this phase. Plain assignment replaces the previous handler
		// instead of adding one, so one tap advances exactly one step. For example, a tap in step3
		// leads to step4, and the next doUpdate binds the step4 handler.
		this.textArea.onTapedEvent = delegate(Control c, int a, int b)
		{
			this.StepAdd();
		};
	}

	private void FunctionStep4()
	{
		this.textArea.onTapedEvent = delegate(Control c, int a, int b)
		{
			this.StepAdd();
		};
	}

	private void FunctionStep5()
	{
		this.textArea.onTapedEvent = delegate(Control c, int a, int b)
		{
			this.StepAdd();
		};
	}

	private void FunctionStep6()
	{
	}

	public void Step2Init()
	{
		this.princessOff();
	}

	public void Step3Init()
	{
		// The argument is a tutorial text ID. Steps 3, 4 and 5 use 14, 15 and 16 in order.
		this.tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(14);
		this.princessOn();
		this.princessFaceChange(4);
	}

	public void Step4Init()
	{
		this.tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(15);
		this.princessFaceChange(1);
	}

	public void Step5Init()
	{
		this.tutorialText.GetComponent<TextMesh>().text = pot.MstData.LibraryTextData.GetTutorialText(16);
		this.princessFaceChange(2);
	}

	public void Step6Init()
	{
		this.princessOff();
		this.maskEntry(26);
	}

	public void FingerDialog(newtutorial_1_4.TutorialPhase step)
	{
		// Example: going from step5 to step6 changes the target from (-999,-999,-999) to
		// (30,0,-41). The old dialog is destroyed and a new one is shown. Going from step1 to
		// step2 keeps the same dialog.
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
			// Parenting first makes the localPosition set on the next line relative to this
			// tutorial object.
			this.finger_dialog.transform.parent = base.transform;
			this.finger_dialog.transform.localPosition = this.FingerPos(step);
		}
	}

	public Vector3 FingerPos(newtutorial_1_4.TutorialPhase step)
	{
		if (step == newtutorial_1_4.TutorialPhase.step6)
		{
			return newtutorial_1_4.UNIT_PUT_A_FINGER_POS;
		}
		return newtutorial_1_4.NONE_FINGER_POS;
	}

	/// <summary>
	/// Currently has the same effect as princessOff.
	/// </summary>
	private void allOff()
	{
		this.princessText.SetActive(false);
	}

	private void princessOn()
	{
		this.princessText.SetActive(true);
	}

	private void princessOff()
	{
		this.princessText.SetActive(false);
	}

	private void princessFaceChange(int num)
	{
		// Activates exactly one face from 0 to 4 and hides the others. Any other number leaves
		// every face unchanged.
		switch (num)
		{
		case 0:
			this.face_0.SetActive(true);
			this.face_1.SetActive(false);
			this.face_2.SetActive(false);
			this.face_3.SetActive(false);
			this.face_4.SetActive(false);
			break;
		case 1:
			this.face_0.SetActive(false);
			this.face_1.SetActive(true);
			this.face_2.SetActive(false);
			this.face_3.SetActive(false);
			this.face_4.SetActive(false);
			break;
		case 2:
			this.face_0.SetActive(false);
			this.face_1.SetActive(false);
			this.face_2.SetActive(true);
			this.face_3.SetActive(false);
			this.face_4.SetActive(false);
			break;
		case 3:
			this.face_0.SetActive(false);
			this.face_1.SetActive(false);
			this.face_2.SetActive(false);
			this.face_3.SetActive(true);
			this.face_4.SetActive(false);
			break;
		case 4:
			this.face_0.SetActive(false);
			this.face_1.SetActive(false);
			this.face_2.SetActive(false);
			this.face_3.SetActive(false);
			this.face_4.SetActive(true);
			break;
		}
	}

	private void maskEntry(int num)
	{
		this.mask.SetActive(true);
		// Only 26 turns on a specific cutout child. Any other value shows just the mask root.
		if (num == 26)
		{
			this.mask1_26.SetActive(true);
		}
	}

	private void maskDelete()
	{
		this.mask.SetActive(false);
	}
}
