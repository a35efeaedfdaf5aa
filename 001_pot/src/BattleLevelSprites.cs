/*
 * Holds level sprites set in the editor: one for max level plus an array, both exposed read-only.
 */
using UnityEngine;

public class BattleLevelSprites : MonoBehaviour {
	[SerializeField]
	private Sprite	level_max_sprite;
	[SerializeField]
	private Sprite[]	level_sprite;

	public Sprite LevelMaxSprite {
		get{return level_max_sprite;}
	}

	public Sprite[] LevelSprite {
		get{return level_sprite;}
	}

}
