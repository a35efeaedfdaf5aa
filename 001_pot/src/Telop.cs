using UnityEngine;

/// <summary>
/// News ticker under the header. The text scrolls from the right edge to the left; LoopChange is
/// true for the one read after a pass ends, so the scene can set the next sentence.
/// </summary>
public class Telop : MonoBehaviour {

	[SerializeField]
	private TextMesh text_mesh;

	[SerializeField]
	private float start_x = 32f;

	[SerializeField]
	private float end_x = -32f;

	[SerializeField]
	private float speed = 8f;

	/// <summary>
	/// Rough width of one character in local units, used to let the whole sentence pass.
	/// </summary>
	[SerializeField]
	private float char_width = 1.5f;

	private bool loop_change = true;

	public string Text {
		get { return text_mesh.text; }
		set {
			text_mesh.text = value;
			Vector3 pos = text_mesh.transform.localPosition;
			pos.x = start_x;
			text_mesh.transform.localPosition = pos;
			loop_change = false;
		}
	}

	/// <summary>
	/// Stays true until a new Text is set.
	/// </summary>
	public bool LoopChange {
		get { return loop_change; }
	}

	public void show() {
		gameObject.SetActive( true );
	}

	public void hide() {
		gameObject.SetActive( false );
	}

	void Update() {
		if( text_mesh == null || string.IsNullOrEmpty( text_mesh.text ) ) {
			return;
		}
		Vector3 pos = text_mesh.transform.localPosition;
		pos.x -= speed * Time.deltaTime;
		if( pos.x < end_x - text_mesh.text.Length * char_width ) {
			pos.x = start_x;
			loop_change = true;
		}
		text_mesh.transform.localPosition = pos;
	}
}
