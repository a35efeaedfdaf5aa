using UnityEngine;

/// <summary>
/// One difficulty of the quest select screen: its button and the line telling how far the player
/// got.
/// </summary>
public class DifficultyButton : MonoBehaviour {

	[SerializeField] private CtrlButton button;
	[SerializeField] private TextMesh stage_adv_text;

	public CtrlButton Button {
		get { return button; }
	}

	public string StageAdvText {
		set { stage_adv_text.text = value; }
	}
}
