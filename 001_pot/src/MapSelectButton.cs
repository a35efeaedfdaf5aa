using UnityEngine;

/// <summary>
/// A map on the map select screen. state picks its sprite; a locked map takes no taps.
/// </summary>
public class MapSelectButton : CtrlButton {

	public enum eState {
		open,
		clear,
		locked,
	}

	[SerializeField] private SpriteRenderer button_sprite;
	[SerializeField] private Sprite open_sprite;
	[SerializeField] private Sprite clear_sprite;
	[SerializeField] private Sprite locked_sprite;

	private eState _state = eState.open;

	public eState state {
		get { return _state; }
		set {
			_state = value;
			switch( value ) {
			case eState.open:
				button_sprite.sprite = open_sprite;
				break;
			case eState.clear:
				button_sprite.sprite = clear_sprite;
				break;
			case eState.locked:
				button_sprite.sprite = locked_sprite;
				break;
			}
		}
	}

	public override void onTaped( Control sender, Vector2 pos, Vector2 dif ) {
		if( _state == eState.locked ) {
			return;
		}
		base.onTaped( sender, pos, dif );
	}
}
