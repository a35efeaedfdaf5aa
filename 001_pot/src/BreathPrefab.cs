/*
 * Runs one breath attack. show wires up the effect and the two characters, and the owner then
 * calls doUpdate each frame until isEnd; meanwhile the breath deals area damage around the target
 * at fixed intervals.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ブレス攻撃: 吐いた者から標的へ向けて BREATH_TIME 秒吐き続け、HIT_INTERVAL 秒ごとに標的を
/// 中心とした攻撃範囲内の相手へダメージを与える(遠距離弾の着弾と同じ検索)。
/// </summary>
public class BreathPrefab : MonoBehaviour {
	private const float BREATH_TIME = 1.0f;
	private const float HIT_INTERVAL = 0.5f;

	private GameObject effect;
	private BaseCharaPrefab self_chara;
	private BaseCharaPrefab target_chara;
	private MainBattleChara.RangeAttackSearch onRangeAttackSearch;
	private float timer = 0.0f;
	private float hit_timer = 0.0f;

	public bool isEnd {
		get { return timer >= BREATH_TIME; }
	}

	/// <summary>
	/// Adds a BreathPrefab component when the prefab has none, and parents the effect under the new
	/// object so that it moves with it.
	/// </summary>
	public static BreathPrefab show(GameObject prefab, GameObject effect, BaseCharaPrefab self, BaseCharaPrefab target, MainBattleChara.RangeAttackSearch search) {
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		BreathPrefab script = obj.GetComponent<BreathPrefab>();
		if (script == null) {
			script = obj.AddComponent<BreathPrefab>();
		}
		script.effect = effect;
		if (effect != null) {
			effect.transform.parent = obj.transform;
		}
		script.self_chara = self;
		script.target_chara = target;
		script.onRangeAttackSearch = search;
		return script;
	}

	/// <summary>
	/// 吐いている間、一定間隔でダメージ
	/// </summary>
	public void doUpdate() {
		if (isEnd) {
			return;
		}
		timer += Time.deltaTime;
		hit_timer += Time.deltaTime;
		if (hit_timer >= HIT_INTERVAL) {
			// Subtracting keeps the remainder, so hits stay on the interval. With 0.25 s frames,
			// hits land at 0.5 s and 1.0 s, and after that isEnd stops further updates.
			hit_timer -= HIT_INTERVAL;
			hit();
		}
	}

	private void hit() {
		if (self_chara == null || target_chara == null || target_chara.isDead || onRangeAttackSearch == null) {
			return;
		}
		calrivio.math.Circle2D range = new calrivio.math.Circle2D(target_chara.scoutingBound.point, self_chara.AttackData.AttackRange);
		// The circle is centred on the target but sized by the attacker's range, and the flag
		// passed is the negation of the target's isEnemy.
		List<BaseCharaPrefab> targets = onRangeAttackSearch(self_chara.AttackData, range, !target_chara.isEnemy);
		if (targets == null) {
			return;
		}
		foreach (BaseCharaPrefab unit in targets) {
			if (unit == null || unit.isPickup) { continue; }
			unit.PuppetDamageLogAppend(self_chara);
		}
	}
}
