/*
 * Shows a timed speech balloon at a world position and picks its picture by index into sprites.
 */
using UnityEngine;

/// <summary>
/// マップ上のキャラの吹き出し。sprites の番号で絵柄を選ぶ: アイテムは種類の番号、
/// クリスタルへの使用は 0、移動不可は向き(左 0、右 1)。
/// </summary>
public class CharaBalloon : StateAnime {
	public enum CharaDir {
		left,
		right,
	}

	[SerializeField]
	private SpriteRenderer balloon_sprite;
	[SerializeField]
	private Sprite[] sprites = new Sprite[0];

	public static int ItemSpriteNumber(pot.ItemKind kind, bool crystal_use) {
		// Crystal use and the item kind whose value is 0 both map to index 0.
		return crystal_use ? 0 : (int)kind;
	}

	public static int NoMoveSpriteNumber(CharaDir dir) {
		return (int)dir;
	}

	public static CharaBalloon show(GameObject prefab, Vector3 world_pos, int sprite_number) {
		CharaBalloon script = create<CharaBalloon>(prefab);
		script.transform.position = world_pos;
		script.openTime = 0.2f;
		script.stayTime = 1.5f;
		script.closeTime = 0.2f;
		// An index outside sprites keeps whatever sprite the prefab already shows.
		if (script.balloon_sprite != null && sprite_number >= 0 && sprite_number < script.sprites.Length) {
			script.balloon_sprite.sprite = script.sprites[sprite_number];
		}
		return script;
	}
}
