using UnityEngine;

/// <summary>
/// Cost caption of a summon button: the words before and after the number, moved to fit its width.
/// </summary>
public class sprite_summon : MonoBehaviour {

	[SerializeField] private Transform text_front;
	[SerializeField] private Transform text_backward;

	public Vector3 TextFront {
		get { return text_front.localPosition; }
		set { text_front.localPosition = value; }
	}

	public Vector3 TextBackward {
		get { return text_backward.localPosition; }
		set { text_backward.localPosition = value; }
	}
}
