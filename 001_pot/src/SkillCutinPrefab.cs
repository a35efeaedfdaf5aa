/*
 * Spawns the skill cut-in with 0.3 s open, 1.0 s stay and 0.3 s close, and shows the first sprite
 * of the unit's sheet when one is found.
 */
using UnityEngine;

/// <summary>
/// スキル発動時のカットイン。発動したユニットのスプライトを表示する。
/// </summary>
public class SkillCutinPrefab : StateAnime {
	[SerializeField]
	private SpriteRenderer chara_sprite;

	public static SkillCutinPrefab show(GameObject prefab, pot.MstUnitData unit) {
		SkillCutinPrefab script = create<SkillCutinPrefab>(prefab);
		script.openTime = 0.3f;
		script.stayTime = 1.0f;
		script.closeTime = 0.3f;
		if (script.chara_sprite != null && unit != null) {
			ResUnitSprite res = RuntimeData.GetUnitSprite(unit.Id);
			// A null resource, or one with no sprites, leaves the prefab's own sprite in place.
			if (res != null && res.Sprites != null && res.Sprites.Length > 0) {
				script.chara_sprite.sprite = res.Sprites[0];
			}
		}
		return script;
	}
}
