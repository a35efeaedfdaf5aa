/*
 * Moves this sprite in a straight line from its starting local position to the tubo's local
 * position over span seconds, then holds it there. tuboOpen opens the tubo and, if se_sound is
 * set, plays a sound. EndEvent passes the stored item and attribute, and then bcp, to the
 * callbacks that are set, hides this object and closes the tubo.
 */
using UnityEngine;

public class spilit : MonoBehaviour {

	[SerializeField] public tubo tubo;
	private float time;
	[SerializeField] public SpriteRenderer chara_sprite;
	private pot.CharaAttributeKind _attribute;
	private pot.UsrItemContainer _item;
	public MainUpdate.AddItem onAddItem;
	public MainUpdate.AddEnd onAddEnd;
	public BaseCharaPrefab bcp;
	private Vector3 startPos;
	private Vector3 verocity = new Vector3( 1.0f, 1.0f, 0.0f );
	[SerializeField] private float span = 5.0f;
	public bool se_sound = true;

	public pot.CharaAttributeKind Attribute {
		set {
			_attribute = value;
		}
	}

	public pot.UsrItemContainer Item {
		set {
			_item = value;
		}
	}

	void Start () {
		time = 0.0f;
		startPos = transform.localPosition;
		Vector3 distance = tubo.transform.localPosition - transform.localPosition;
		// Gives displacement per second; for example, a distance of (10, -5) with span 5 gives (2,
		// -1).
		verocity = distance / span;
	}

	void Update () {
		Vector3 pos = transform.localPosition;
		pos.x = verocity.x * time;
		pos.y = verocity.y * time;
		pos.z = 0.0f;
		transform.localPosition = pos + startPos;
		// time advances after the position is set and is clamped to span, so the first frame draws
		// the start point and the sprite stops exactly at the tubo.
		time = Mathf.Clamp( time + Time.deltaTime, 0.0f, span );
	}

	public void tuboOpen() {
		tubo.open();
		if( se_sound ) {
			ui_root.instance.SE( "61_魂獲得音" );
		}
	}

	/// <summary>
	/// Both callbacks run before the object is deactivated and the tubo is closed.
	/// </summary>
	public void EndEvent() {
		if( onAddItem != null ) {
			onAddItem( _item, _attribute );
		}
		if( onAddEnd != null ) {
			onAddEnd( bcp );
		}
		gameObject.SetActive( false );
		tubo.close();
	}
}
