/*
 * Keeps a battle unit's strip in step with pushed values: each set of hp_max or hpValue recomputes
 * the gauge fill from both, Init picks the attribute sprite by the enum's index, and the player
 * number is stored first and only written out when PlayerNumberShow is called.
 */
using UnityEngine;
using pot;

/// <summary>
/// Status strip over a unit in battle: hp gauge, attribute mark, the status effect icons and, in a
/// multi battle, the owner's player number.
/// </summary>
public class unitStatusIcon : MonoBehaviour {

	[SerializeField] private BarGage hp_gauge;
	[SerializeField] private SpriteRenderer attribute_mark;
	[SerializeField] private Sprite[] attribute_sprites = new Sprite[0];
	[SerializeField] private BattleStatusIconManager status_icon_manager;
	[SerializeField] private TextMesh player_number_text;

	private int hp_max_value = 1;
	private int hp_value = 0;
	private int player_number = 0;

	public BattleStatusIconManager StatusIconManager {
		get { return status_icon_manager; }
	}

	public int hp_max {
		set {
			hp_max_value = value;
			gaugeUpdate();
		}
	}

	public int hpValue {
		set {
			hp_value = value;
			gaugeUpdate();
		}
	}

	public int PlayerNumber {
		set { player_number = value; }
	}

	public bool visible {
		get { return gameObject.activeSelf; }
		set { gameObject.SetActive( value ); }
	}

	void gaugeUpdate() {
		// The fill is a plain ratio, so 30 of 120 gives 0.25; a max of zero or below gives an
		// empty gauge instead of dividing by it.
		hp_gauge.value = ( hp_max_value > 0 ) ? (float)hp_value / hp_max_value : 0f;
	}

	public void Init( CharaAttributeKind attribute ) {
		int index = (int)attribute;
		// An index outside the array leaves the current sprite in place.
		if( index >= 0 && index < attribute_sprites.Length ) {
			attribute_mark.sprite = attribute_sprites[index];
		}
	}

	public void PlayerNumberShow() {
		player_number_text.text = player_number.ToString();
		// Zero, the stored default, hides the number.
		player_number_text.gameObject.SetActive( player_number > 0 );
	}

	public void Hide() {
		visible = false;
	}
}
