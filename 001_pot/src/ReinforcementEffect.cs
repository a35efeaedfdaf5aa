/*
 * Builds the enhancement effect from a prefab and fills the base and material card sprites, then
 * runs a timed status machine whose value is copied into the animator int "state". From open_in,
 * the effect reaches stay after 0.5 + 0.5 + 1.5 = 2.5 s.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 強化演出: 素材の魂がベースユニットへ吸い込まれる。open_in → wait → soul_show → stay と
/// 時間で進み、stay で AnimeState = close_out を待ち、閉じ終わると end。
/// </summary>
public class ReinforcementEffect : MonoBehaviour {
	public enum eStatus {
		_none = 0,
		open_in,		// 表示
		wait,			// 素材表示
		soul_show,		// 魂の吸収
		stay,			// 表示
		close_out,		// 退出
		end,			// 終了
	}

	public Animator animator;
	[SerializeField]
	private SpriteRenderer base_sprite;
	[SerializeField]
	private List<SpriteRenderer> material_sprites = new List<SpriteRenderer>();

	private const float OPEN_TIME = 0.5f;
	private const float WAIT_TIME = 0.5f;
	private const float SOUL_TIME = 1.5f;
	private const float CLOSE_TIME = 0.5f;

	eStatus status = eStatus._none;
	float timer = 0.0f;

	public eStatus AnimeState {
		get { return status; }
		set {
			if (status == value) {
				return;
			}
			status = value;
			// Restarting timer makes each status count its time from entry; setting the current
			// value returns early, so it does not restart the count.
			timer = 0.0f;
			if (animator != null) {
				// end is sent as 0, the same as _none, so the animator goes back to its idle
				// value; every other status sends its enum number, e.g. soul_show sends 3.
				animator.SetInteger("state", status == eStatus.end ? 0 : (int)status);
			}
		}
	}

	public bool isEnd {
		get { return status == eStatus.end; }
	}

	public void destroy() {
		Destroy(this.gameObject);
	}

	public static ReinforcementEffect show(GameObject prefab, pot.UsrUnitData base_unit, List<pot.UsrUnitData> materials) {
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		ReinforcementEffect script = obj.GetComponent<ReinforcementEffect>();
		if (base_unit != null && script.base_sprite != null) {
			script.base_sprite.sprite = RuntimeData.GetCardSprite(base_unit.MstID).Sprite;
		}
		for (int i = 0; i < script.material_sprites.Count; ++i) {
			if (script.material_sprites[i] == null) {
				continue;
			}
			// Slots past the end of materials, and slots whose material is null, are hidden; e.g.
			// 4 slots and 2 materials show slots 0 and 1 and hide 2 and 3.
			bool use = materials != null && i < materials.Count && materials[i] != null;
			script.material_sprites[i].gameObject.SetActive(use);
			if (use) {
				script.material_sprites[i].sprite = RuntimeData.GetCardSprite(materials[i].MstID).Sprite;
			}
		}
		script.AnimeState = eStatus.open_in;
		return script;
	}

	/// <summary>
	/// stay and _none have no case, so the timer keeps running there without effect until a caller
	/// sets another status.
	/// </summary>
	void Update() {
		timer += Time.deltaTime;
		switch (status) {
		case eStatus.open_in:	if (timer >= OPEN_TIME) { AnimeState = eStatus.wait; }		break;
		case eStatus.wait:		if (timer >= WAIT_TIME) { AnimeState = eStatus.soul_show; }	break;
		case eStatus.soul_show:	if (timer >= SOUL_TIME) { AnimeState = eStatus.stay; }		break;
		case eStatus.close_out:	if (timer >= CLOSE_TIME) { AnimeState = eStatus.end; }		break;
		}
	}
}
