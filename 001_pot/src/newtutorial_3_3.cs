/*
 * Runs a step-by-step tutorial overlay for the party set screen. The screen held in the static
 * ui_party_set gets this component in Start, and doUpdate drives per-step behaviour. StepAdd and
 * StepBack move the phase, move the arrow and finger pointers, and report the change to the
 * screen. The StepNInit methods set the tutorial text, the princess portrait and face, and which
 * of four mask overlays shows. Going back from step7 skips the mask steps, and Start must run
 * first because it resolves the faces and masks the rest toggles.
 */
using UnityEngine;

public class newtutorial_3_3 : MonoBehaviour
{
	[SerializeField]
	private GameObject	arrowPrefab;
	[SerializeField]
	private GameObject	fingerPrefab;
	[SerializeField]
	private GameObject	princessText;
	[SerializeField]
	private Control		textArea;
	[SerializeField]
	private GameObject	tutorialText;
	[SerializeField]
	private GameObject	sankakuPrefab;
	[SerializeField]
	private GameObject	mask;
	/// <summary>
	/// Created by ArrowDialog and FingerDialog; null until the first phase change.
	/// </summary>
	private CommonDialog	arrow_dialog;
	private CommonDialog	finger_dialog;
	private GameObject		sankakuObj;
	
	private GameObject		background;
	private GameObject		face_0;				//顔0
	private GameObject		face_1;				//顔1
	private GameObject		face_2;				//顔2
	private GameObject		face_3;				//顔3
	private GameObject		face_4;				//顔4
	
	/// <summary>
	/// The four mask children; maskEntry keeps at most one of them active for the ids it knows.
	/// </summary>
	private GameObject	mask3_16;
	private GameObject	mask3_17;
	private GameObject	mask3_18;
	private GameObject	mask3_21;
	
	/// <summary>
	/// Static, so the screen it holds is shared by every instance and outlives this component; it
	/// must be set before Start for registration to happen.
	/// </summary>
	private static ui_party_set _party = null;
	public static ui_party_set ui_party_set
	{
		get { return _party; }set {_party = value;}
	}
	private static Vector3 NONE_ARROW_POS = new Vector3(-999, -999, -999);
	private static Vector3 NONE_FINGER_POS = new Vector3(-999, -999, -999);
	/// <summary>
	/// FingerPos uses UNIT1 for step4, UNIT2 for step5 and BUTTON for step9; every other phase gets
	/// NONE_FINGER_POS.
	/// </summary>
	private static Vector3 UNIT1_FINGER_POS = new Vector3(-20f,2f,-41f);
	private static Vector3 UNIT2_FINGER_POS = new Vector3(-20f,-7f,-41f);
	private static Vector3 BUTTON_FINGER_POS = new Vector3(30f,-10f,-41f);

	public  enum	TutorialPhase	: int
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
	[SerializeField]
	private TutorialPhase	phase;
	public		TutorialPhase	Phase
	{
		get		{	return	phase;		}
		set		{	phase	= value;	}
	}
	
	// Use this for initialization
	void Start ()
	{
		{
			// Found by name across the whole scene, so if no object has that name the SetActive
			// call throws.
			background = GameObject.Find("Background");
			background.SetActive(false);
			
			{
				GameObject	princessChild		= princessText.transform.FindChild("new_tutorial_princess").gameObject;
				face_0		= princessChild.transform.FindChild("face_0").gameObject;
				face_1		= princessChild.transform.FindChild("face_1").gameObject;
				face_2		= princessChild.transform.FindChild("face_2").gameObject;
				face_3		= princessChild.transform.FindChild("face_3").gameObject;
				face_4		= princessChild.transform.FindChild("face_4").gameObject;
			}
		}
		
		mask3_16		= mask.transform.FindChild("mask3_16").gameObject;
		mask3_17		= mask.transform.FindChild("mask3_17").gameObject;
		mask3_18		= mask.transform.FindChild("mask3_18").gameObject;
		mask3_21		= mask.transform.FindChild("mask3_21").gameObject;
		
		allOff();
		
		// The marker is instantiated at the scene root, not under this object, which is why
		// SelfDestroy destroys it separately.
		sankakuObj	= Instantiate(sankakuPrefab) as GameObject;
		MessageSankaku	sankaku	= sankakuObj.GetComponent<MessageSankaku>();
		GameObject	base_obj	= princessText.transform.FindChild("text_base").gameObject;
		sankaku.WindowPosSet(base_obj);
		
		// Registration and the reset to init happen only when a screen is set; otherwise phase
		// keeps its serialized value and changes go unreported.
		if( ui_party_set != null ){
			ui_party_set.tutorial_scene_3_3	= this;
			Phase	= TutorialPhase.init;
		}
	}
	
	//	終了処理
	public void SelfDestroy()
	{
		Destroy(sankakuObj);
		Destroy(gameObject);
	}
	
	//	进到下一步
	public void StepAdd()
	{
		// The phase is advanced first so that the pointers and the screen see the new step.
		Phase	= NextStep(Phase);
		ArrowDialog(Phase);
		FingerDialog(Phase);
		if(ui_party_set != null){
			ui_party_set.Tutorial3_FunctionChangeStep(Phase);
		}
	}
	
	//	進める
	private TutorialPhase NextStep(TutorialPhase phase)
	{
		// Every phase advances by one; from step10 the result is 11, which no enum member or
		// doUpdate case matches.
		int	num	= (int)phase;
		TutorialPhase	change	= phase;
		switch(change)
		{
		default:
			break;
		}
		++num;
		
		return (TutorialPhase)num;
	}

	
	//	前に戻す
	public void StepBack()
	{
		Phase	= BackStep(Phase);
		ArrowDialog(Phase);
		FingerDialog(Phase);
		if(ui_party_set != null){
			ui_party_set.Tutorial3_FunctionChangeStep(Phase);
		}
	}
	
	//	戻す
	private TutorialPhase BackStep(TutorialPhase phase)
	{
		// Step7 goes back to step3, skipping step4 to step6; every other phase goes back by one,
		// such as step5 to step4, and init gives -1.
		int	num	= (int)phase;
		TutorialPhase	change	= phase;
		switch(change)
		{
		case TutorialPhase.step7:
			return TutorialPhase.step3;
		default:
			break;
		}
		--num;
		
		return (TutorialPhase)num;
	}
	
	public void doUpdate()
	{
		switch(phase)
		{
		case TutorialPhase.init:
			// Reaches step1 by assigning Phase, not through StepAdd, so no pointer update or
			// screen notification happens here.
			Phase	= TutorialPhase.step1;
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
		// Assigned rather than added, so repeated updates replace the handler; a tap advances one
		// step. Nothing here clears it, so during step4 to step6 the same handler stays assigned.
		textArea.onTapedEvent = (c, x, y)=>{
			StepAdd();
		};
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
		// Step7 and step8 assign the same tap-to-advance handler again.
		textArea.onTapedEvent = (c, x, y)=>{
			StepAdd();
		};
	}
	
	private void FunctionStep8()
	{
		textArea.onTapedEvent = (c, x, y)=>{
			StepAdd();
		};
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
		// Sets the text to entry 56 from LibraryTextData and shows the portrait with face 0.
		tutorialText.GetComponent<TextMesh>().text	= pot.MstData.LibraryTextData.GetTutorialText(56);
		princessOn();
		princessFaceChange(0);
	}
	
	public void Step4Init()
	{
		// Hides the portrait and shows mask3_16 while the finger points at UNIT1_FINGER_POS.
		princessOff();
		maskEntry(16);
	}
	
	public void Step5Init()
	{
		maskEntry(18);
	}
	
	public void Step6Init()
	{
		maskEntry(17);
	}
	
	public void Step7Init()
	{
		// Brings the portrait back with entry 57 and face 1, and hides the mask overlay.
		tutorialText.GetComponent<TextMesh>().text	= pot.MstData.LibraryTextData.GetTutorialText(57);
		princessOn();
		princessFaceChange(1);
		// Only the parent is hidden; mask3_17 stays active itself until the next known maskEntry
		// switches it off.
		maskDelete();
	}
	
	public void Step8Init()
	{
		tutorialText.GetComponent<TextMesh>().text	= pot.MstData.LibraryTextData.GetTutorialText(58);
		// Keeps face 1 and replaces the text with entry 58.
		princessFaceChange(1);
	}
	public void Step9Init()
	{
		princessOff();
		// Hides the portrait and shows mask3_21 while the finger points at BUTTON_FINGER_POS.
		maskEntry(21);
	}
	public void Step10Init()
	{
		
	}
	//-------------------------------------------------------------------------
	//	矢印
	//-------------------------------------------------------------------------
	public void ArrowDialog(TutorialPhase step)
	{
		// If the arrow is already at the target position, only its rotation is refreshed; ArrowPos
		// returns one constant for every step, so after the first call the arrow is kept.
		if(arrow_dialog != null  ){
			if( ArrowPos(step) == arrow_dialog.transform.localPosition){
				arrow_dialog.transform.localRotation	= ArrowRota(step);
				return;
			}
			arrow_dialog.destroy();
			arrow_dialog	= null;
		}
		
		if( arrow_dialog == null ){
			arrow_dialog				= CommonDialog.show(arrowPrefab);
			arrow_dialog.transform.parent		= transform;
			arrow_dialog.transform.localPosition	= ArrowPos(step);
			arrow_dialog.transform.localRotation	= ArrowRota(step);
		}
	}
	public Vector3 ArrowPos(TutorialPhase step)
	{
		switch(step){
		default:
			break;
		}
		return	NONE_ARROW_POS;
	}
	public Quaternion ArrowRota(TutorialPhase step)
	{
		switch(step){
		default:
			break;
		}
		return	Quaternion.identity;
	}
	//-------------------------------------------------------------------------
	//	指
	//-------------------------------------------------------------------------
	public void FingerDialog(TutorialPhase step)
	{
		// The finger is recreated only when its target differs, by Unity's approximate Vector3
		// equality. From step4 to step5, the target moves from (-20,2,-41) to (-20,-7,-41), so the
		// finger is destroyed and shown again. From step5 to step6, it is recreated at
		// NONE_FINGER_POS.
		if(finger_dialog != null ){
			if( FingerPos(step) == finger_dialog.transform.localPosition){
				return;
			}
			finger_dialog.destroy();
			finger_dialog	= null;
		}
		
		if( finger_dialog == null ){
			finger_dialog					= CommonDialog.show(fingerPrefab);
			finger_dialog.transform.parent	= transform;
			finger_dialog.transform.localPosition	= FingerPos(step);
		}
	}
	
	public Vector3 FingerPos(TutorialPhase step)
	{
		switch(step){
		case TutorialPhase.step4:
			return UNIT1_FINGER_POS;
		case TutorialPhase.step5:
			return UNIT2_FINGER_POS;
		case TutorialPhase.step9:
			return BUTTON_FINGER_POS;
		default:
			break;
		}
		return	NONE_FINGER_POS;
	}
	
	//-------------------------------------------------------------------------
	//	全て表示OFF
	//-------------------------------------------------------------------------
	private void allOff()
	{
		// Called from Start after the faces and masks are resolved, so the portrait starts hidden.
		princessText.SetActive(false);
		background.SetActive(false);
	}
	
	//////////////////////////////////////////////////
	//↓光奈
	//////////////////////////////////////////////////
	
	private void princessOn()
	{
		princessText.SetActive(true);
	}
	
	private void princessOff()
	{
		princessText.SetActive(false);
	}
	
	//	num	：０〜
	private void princessFaceChange(int num)
	{
		// For 0 to 4, exactly one face is active afterwards; any other value leaves the faces
		// unchanged.
		switch(num){
		case 0:	// face_0
			face_0.SetActive(true);
			face_1.SetActive(false);
			face_2.SetActive(false);
			face_3.SetActive(false);
			face_4.SetActive(false);
			break;
		
		case 1:	// face_1
			face_0.SetActive(false);
			face_1.SetActive(true);
			face_2.SetActive(false);
			face_3.SetActive(false);
			face_4.SetActive(false);
			break;
		
		case 2:	// face_2
			face_0.SetActive(false);
			face_1.SetActive(false);
			face_2.SetActive(true);
			face_3.SetActive(false);
			face_4.SetActive(false);
			break;
		
		case 3:	// face_3
			face_0.SetActive(false);
			face_1.SetActive(false);
			face_2.SetActive(false);
			face_3.SetActive(true);
			face_4.SetActive(false);
			break;
		
		case 4:	// face_4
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

	//////////////////////////////////////////////////
	//↓幕
	//////////////////////////////////////////////////
	
	private void maskEntry(int num)
	{
		// Ids 16, 17, 18 and 21 each leave exactly one child active; any other id activates the
		// parent only, with the children left as they were.
		mask.SetActive(true);
		switch(num){
		case 16:
			mask3_16.SetActive(true);
			mask3_17.SetActive(false);
			mask3_18.SetActive(false);
			mask3_21.SetActive(false);
			break;
		case 17:
			mask3_16.SetActive(false);
			mask3_17.SetActive(true);
			mask3_18.SetActive(false);
			mask3_21.SetActive(false);
			break;
		case 18:
			mask3_16.SetActive(false);
			mask3_17.SetActive(false);
			mask3_18.SetActive(true);
			mask3_21.SetActive(false);
			break;
		case 21:
			mask3_16.SetActive(false);
			mask3_17.SetActive(false);
			mask3_18.SetActive(false);
			mask3_21.SetActive(true);
			break;
		default:
			break;
		}
	}

	private void maskDelete()
	{
		// Hides only the parent, so the active child shows again on the next maskEntry unless that
		// call switches it.
		mask.SetActive(false);
	}

}
