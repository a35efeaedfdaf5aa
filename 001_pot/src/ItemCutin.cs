/*
 * Created through StateAnime's create, then placed, given a one-second stay, and shown with the
 * icon picked by the item kind's enum value.
 */
using UnityEngine;

/// <summary>
/// アイテム使用時のカットイン。種類ごとのアイコンを表示する。
/// </summary>
public class ItemCutin : StateAnime {
	[SerializeField]
	private SpriteRenderer item_sprite;
	[SerializeField]
	private Sprite[] item_sprites = new Sprite[0];

	public static ItemCutin show(GameObject prefab, Vector3 pos, pot.ItemKind kind) {
		ItemCutin script = create<ItemCutin>(prefab);
		script.transform.position = pos;
		script.stayTime = 1.0f;
		int index = (int)kind;
		// A kind whose value is past the array's end keeps the prefab's sprite.
		if (script.item_sprite != null && index < script.item_sprites.Length) {
			script.item_sprite.sprite = script.item_sprites[index];
		}
		return script;
	}
}
