using UnityEngine;

/// <summary>
/// A stage on the stage select strip; its Id is the stage id and state picks its sprite.
/// </summary>
public class stageIcon : Control {

	public enum eState {
		open,
		clear,
		locked,
	}

	[SerializeField] private SpriteRenderer icon_sprite;
	[SerializeField] private Sprite open_sprite;
	[SerializeField] private Sprite clear_sprite;
	[SerializeField] private Sprite locked_sprite;
	[SerializeField] private TextMesh stage_text;
	[SerializeField] private GameObject new_mark;

	private eState _state = eState.open;

	public int stageId {
		get { return Id; }
		set {
			Id = value;
			stage_text.text = value.ToString();
		}
	}

	// The mark on the stage now in progress.
	public bool NewShow {
		get { return new_mark.activeSelf; }
		set { new_mark.SetActive( value ); }
	}

	public eState state {
		get { return _state; }
		set {
			_state = value;
			switch( value ) {
			case eState.open:
				icon_sprite.sprite = open_sprite;
				break;
			case eState.clear:
				icon_sprite.sprite = clear_sprite;
				break;
			case eState.locked:
				icon_sprite.sprite = locked_sprite;
				break;
			}
		}
	}
}
