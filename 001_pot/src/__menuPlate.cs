/*
 * Unity component that hands other code the menu plate's text sprite and five inspector-assigned
 * buttons, and shows or hides the plate by switching its GameObject on or off.
 */
using UnityEngine;

public class __menuPlate : MonoBehaviour {

	[SerializeField]private SpriteRenderer m_text;
	
	[SerializeField]private CtrlButton m_back;
	[SerializeField]private CtrlButton m_sort;
	[SerializeField]private CtrlButton m_remove;
	[SerializeField]private CtrlButton m_reciptAll;
	[SerializeField]private CtrlButton m_gacha;


	/// <summary>
	/// Reads and writes the serialized renderer's sprite directly, so the new image shows at once.
	/// </summary>
	public Sprite text{
	    get{return m_text.sprite;}
	    set{m_text.sprite = value;}
	}
	public CtrlButton back{get{return m_back;}}
	public CtrlButton sort{get{return m_sort;}}
	public CtrlButton remove{get{return m_remove;}}
	public CtrlButton reciptAll{get{return m_reciptAll;}}
	public CtrlButton gacha{get{return m_gacha;}}

	internal void hide(){
		gameObject.SetActive(false);
	}
	internal void show(){
		gameObject.SetActive(true);
	}
}
