/*
 * Runs a step-by-step tutorial overlay on top of the doll party menu. The menu held in the static
 * ui_dollmenu_party gets this component in Start. From then on, doUpdate drives per-step
 * behaviour, and StepAdd and StepBack move the phase, move the arrow and finger pointers, and
 * report the new phase back to the menu. The StepNInit methods set the tutorial text, the princess
 * portrait and its face, and the mask overlay. Start must run before them, since it resolves the
 * child objects they toggle.
 */
using UnityEngine;

public class newtutorial_3_2 : MonoBehaviour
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
	
	private GameObject	mask3_12;
	
	/// <summary>
	/// Static, so the menu it holds is shared by every instance and outlives this component; it
	/// must be set before Start for this tutorial to register itself.
	/// </summary>
	private static ui_dollmenu_party _party = null;
	public static ui_dollmenu_party ui_dollmenu_party
	{
		get { return _party; }set {_party = value;}
	}
	/// <summary>
	/// Position used for phases with no pointer target; the pointer is still created and placed
	/// there.
	/// </summary>
	private static Vector3 NONE_ARROW_POS = new Vector3(-999, -999, -999);
	private static Vector3 NONE_FINGER_POS = new Vector3(-999, -999, -999);
	/// <summary>
	/// Local position of the finger for step5, the only phase FingerPos gives a real target.
	/// </summary>
	private static Vector3 BUTTON_FINGER_POS = new Vector3(30f,-3f,-41f);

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
				// The faces are resolved once here so that princessFaceChange can toggle them
				// without searching again.
				GameObject	princessChild		= princessText.transform.FindChild("new_tutorial_princess").gameObject;
				face_0		= princessChild.transform.FindChild("face_0").gameObject;
				face_1		= princessChild.transform.FindChild("face_1").gameObject;
				face_2		= princessChild.transform.FindChild("face_2").gameObject;
				face_3		= princessChild.transform.FindChild("face_3").gameObject;
				face_4		= princessChild.transform.FindChild("face_4").gameObject;
			}
		}
		
		mask3_12		= mask.transform.FindChild("mask3_12").gameObject;
		
		allOff();
		
		// The marker is instantiated at the scene root, not under this object, which is why
		// SelfDestroy destroys it separately.
		sankakuObj	= Instantiate(sankakuPrefab) as GameObject;
		MessageSankaku	sankaku	= sankakuObj.GetComponent<MessageSankaku>();
		GameObject	base_obj	= princessText.transform.FindChild("text_base").gameObject;
		sankaku.WindowPosSet(base_obj);
		
		// Registration and the reset to init happen only when a menu is set; without one, phase
		// keeps its serialized value and no changes are reported.
		if( ui_dollmenu_party != null ){
			ui_dollmenu_party.tutorial_scene_3_2	= this;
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
		// The phase is advanced first so that the pointers and the menu both see the new step.
		Phase	= NextStep(Phase);
		ArrowDialog(Phase);
		FingerDialog(Phase);
		if(ui_dollmenu_party != null){
			ui_dollmenu_party.Tutorial3_2_FunctionChangeStep(Phase);
		}
	}
	
	//	進める
	private TutorialPhase NextStep(TutorialPhase phase)
	{
		// The switch has only a default, so every phase advances by one; from step10 the result is
		// 11, which no enum member or doUpdate case matches.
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
		if(ui_dollmenu_party != null){
			ui_dollmenu_party.Tutorial3_2_FunctionChangeStep(Phase);
		}
	}
	
	//	戻す
	private TutorialPhase BackStep(TutorialPhase phase)
	{
		// Every phase steps back by one; from init the result is -1.
		int	num	= (int)phase;
		TutorialPhase	change	= phase;
		switch(change)
		{
		default:
			break;
		}
		--num;
		
		return (TutorialPhase)num;
	}
	
	/// <summary>
	/// Init moves straight to step1 by assigning Phase instead of calling StepAdd, so that
	/// transition updates no pointer and notifies no menu.
	/// </summary>
	public void doUpdate()
	{
		switch(phase)
		{
		case TutorialPhase.init:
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
		// Assigned rather than added, so calling this on every update replaces the handler instead
		// of stacking it; each tap on the text area advances one step.
		textArea.onTapedEvent = (c, x, y)=>{
			StepAdd();
		};
	}
	
	private void FunctionStep4()
	{
		textArea.onTapedEvent = (c, x, y)=>{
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
	
	
	/// <summary>
	/// Sets the text to entry 54 from LibraryTextData and shows the portrait with face 0.
	/// </summary>
	public void Step3Init()
	{
		tutorialText.GetComponent<TextMesh>().text	= pot.MstData.LibraryTextData.GetTutorialText(54);
		princessOn();
		princessFaceChange(0);
	}
	
	public void Step4Init()
	{
		tutorialText.GetComponent<TextMesh>().text	= pot.MstData.LibraryTextData.GetTutorialText(55);
		princessFaceChange(4);
	}
	
	/// <summary>
	/// Hides the portrait and shows the mask with its child mask3_12.
	/// </summary>
	public void Step5Init()
	{
		princessOff();
		maskEntry(12);
	}
	
	public void Step6Init()
	{
		maskDelete();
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
	//-------------------------------------------------------------------------
	//	矢印
	//-------------------------------------------------------------------------
	public void ArrowDialog(TutorialPhase step)
	{
		// If the arrow already sits at the target position, only its rotation is refreshed;
		// otherwise it is destroyed and recreated. ArrowPos returns the same constant for every
		// step, so after the first call the arrow is kept and only rotated.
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
		// Like ArrowDialog, the finger is recreated only when its target position differs, using
		// Unity's approximate Vector3 equality. From step4 to step5 it moves from NONE_FINGER_POS
		// to BUTTON_FINGER_POS, so it is destroyed and shown again; from step5 to step6 it is
		// recreated back at NONE_FINGER_POS.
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
		case TutorialPhase.step5:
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
		// For 0 to 4, exactly one face is active afterwards; any other value leaves the faces as
		// they were.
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
		// The parent mask is activated for every id, but only 12 also activates a child; other ids
		// show the parent with whatever children were already active.
		mask.SetActive(true);
		switch(num){
		case 12:
			mask3_12.SetActive(true);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Only the parent is hidden; mask3_12 stays active itself and shows again on the next
	/// maskEntry.
	/// </summary>
	private void maskDelete()
	{
		mask.SetActive(false);
	}

}
