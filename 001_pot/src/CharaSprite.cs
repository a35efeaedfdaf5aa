/*
 * Plays a unit's sprite animation and hit effects. The owner calls doUpdateSprite with elapsed
 * seconds; it advances time, picks the keyframe through Anim and raises AttackTrigger for any
 * trigger key crossed since the last update. It then rebuilds position, visibility and colour from
 * offset_position and the effect timers.
 */
using UnityEngine;

/// <summary>
/// キャラのスプライトアニメ。ResSprite のアニメ表(AnimSet)を AnimId で選び、doUpdateSprite の
/// 経過時間でキーフレームを進めて絵を差し替える。攻撃の当たるキー(トリガー 1 以上)に入った
/// 更新でだけ AttackTrigger が立つ。被弾(shake/blink/damage)、回避、選択点滅、空中の揺れ、
/// 時限爆弾の点滅、透明度を色と位置に反映する。
/// </summary>
public class CharaSprite : MonoBehaviour {
	[SerializeField]
	private SpriteRenderer sprite_renderer;

	private const float HIT_TIME = 0.3f;		//	被弾表現の時間
	private const float SHAKE_WIDTH = 0.05f;
	private const float AIR_WIDTH = 0.1f;		//	空中の上下の揺れ幅
	private const float AIR_CYCLE = 1.0f;

	private ResUnitSprite res_sprite;
	private ResUnitSprite.EAnim anim_id = ResUnitSprite.EAnim.STAND_R_ANIM;
	private float time = 0.0f;
	private int last_key = -1;
	private bool attack_trigger = false;

	private bool _visible = true;
	private float _trasparency = 1.0f;
	private float shake_timer = 0.0f;
	private float blink_timer = 0.0f;
	private float damage_timer = 0.0f;
	private float evasion_timer = 0.0f;
	private bool select_blink = false;
	private bool air_enable = false;
	private int bomb_rate = 0;
	private float effect_time = 0.0f;
	private int frame_count = 0;
	private Vector3 offset_position;

	void Awake() {
		if (sprite_renderer == null) {
			sprite_renderer = GetComponent<SpriteRenderer>();
		}
		// The position at wake-up is the base each update starts from, so shake and bobbing never
		// add up across frames.
		offset_position = transform.localPosition;
	}

	public SpriteRenderer spriteRenderer {
		get { return sprite_renderer; }
	}

	public ResUnitSprite ResSprite {
		get { return res_sprite; }
		set {
			res_sprite = value;
			// Shows the current frame at once, without waiting for the next update.
			updatePattern();
		}
	}

	/// <summary>
	/// アニメを替えて最初から
	/// </summary>
	public ResUnitSprite.EAnim AnimId {
		get { return anim_id; }
		set { setAnim(value, 0.0f); }
	}

	/// <summary>
	/// アニメを替えて指定時間から(向きだけ替えて続けるときは今の Time を渡す)
	/// </summary>
	public void setAnim(ResUnitSprite.EAnim id, float start_time) {
		anim_id = id;
		time = start_time;
		// Starting mid-animation marks the keys already reached as passed, so resuming does not
		// fire their attack trigger again. Starting at 0 leaves -1, so key 0 counts as entered on
		// the first update.
		last_key = start_time > 0.0f ? Anim.keyIndex(time, CurrentAnim) : -1;
		attack_trigger = false;
		updatePattern();
	}

	public float Time {
		get { return time; }
	}

	private Anim.SPRITE_ANIMATION CurrentAnim {
		get {
			if (res_sprite == null || res_sprite.AnimSet == null) {
				return null;
			}
			int n = (int)anim_id;
			// An id outside AnimSet gives null, which makes isEnd false and Trigger 0 and leaves
			// the picture unchanged.
			if (n < 0 || n >= res_sprite.AnimSet.Length) {
				return null;
			}
			return res_sprite.AnimSet[n];
		}
	}

	public bool isEnd {
		get { return Anim.isEnd(time, CurrentAnim); }
	}

	/// <summary>
	/// 今のキーフレームのトリガー値
	/// </summary>
	public float Trigger {
		get {
			Anim.SPRITE_ANIMATION anim = CurrentAnim;
			int key = Anim.keyIndex(time, anim);
			return key < 0 ? 0.0f : anim.keyframes[key].trigger;
		}
	}

	/// <summary>
	/// この更新で攻撃の当たるキーに入った
	/// </summary>
	public bool AttackTrigger {
		get { return attack_trigger; }
	}

	public Sprite sprite {
		get { return sprite_renderer.sprite; }
		set { sprite_renderer.sprite = value; }
	}

	public Color color {
		get { return sprite_renderer.color; }
	}

	public float trasparency {
		get { return _trasparency; }
		set {
			_trasparency = Mathf.Clamp(value, 0f, 1f);
			updateColor();
		}
	}

	public bool visible {
		get { return _visible; }
		set {
			_visible = value;
			// Sets the renderer directly; the next doUpdateSprite recomputes it from this flag and
			// the flashing.
			sprite_renderer.enabled = value;
		}
	}

	public bool shake { set { shake_timer = value ? HIT_TIME : 0.0f; } }
	public bool blink { set { blink_timer = value ? HIT_TIME : 0.0f; } }
	public bool damage { set { damage_timer = value ? HIT_TIME : 0.0f; } }
	public bool evasion { set { evasion_timer = value ? HIT_TIME : 0.0f; } }
	public bool SelectBlinkSet { set { select_blink = value; } }
	public bool AirEnable { set { air_enable = value; } }
	/// <summary>
	/// 時限爆弾の点滅の速さ(1 秒あたりの回数)。0 で点滅なし
	/// </summary>
	public int bombRate { set { bomb_rate = value; } }

	public Vector3 OffsetPosition {
		get { return offset_position; }
	}

	/// <summary>
	/// 経過時間ぶんアニメと表現を進める
	/// </summary>
	public void doUpdateSprite(float delta) {
		Anim.SPRITE_ANIMATION anim = CurrentAnim;
		time += delta;
		attack_trigger = false;
		int key = Anim.keyIndex(time, anim);
		if (key >= 0 && key != last_key) {
			// 飛ばしたキーも含め、前回から今回までに入ったキー
			for (int k = 0; k < anim.keyframes.Length; ++k) {
				// On a forward step, the keys after last_key up to key count as entered. When a
				// loop wraps, the rest of the loop and keys 0 to key count. With four keys,
				// last_key 2 and key 1, that is keys 3, 0 and 1.
				bool entered = (key > last_key) ? (k > last_key && k <= key) : (k > last_key || k <= key);
				if (entered && anim.keyframes[k].trigger >= 1.0f) {
					attack_trigger = true;
				}
			}
		}
		last_key = key;
		updatePattern();

		effect_time += delta;
		frame_count++;
		shake_timer = System.Math.Max(0.0f, shake_timer - delta);
		blink_timer = System.Math.Max(0.0f, blink_timer - delta);
		damage_timer = System.Math.Max(0.0f, damage_timer - delta);
		evasion_timer = System.Math.Max(0.0f, evasion_timer - delta);

		Vector3 pos = offset_position;
		if (shake_timer > 0.0f) {
			// Alternates by frame count rather than time, so the shake rate follows the frame
			// rate.
			pos.x += (frame_count % 2 == 0) ? SHAKE_WIDTH : -SHAKE_WIDTH;
		}
		if (air_enable) {
			// A sine bob with a one-second period and a height of 0.1.
			pos.y += Mathf.Sin(effect_time * (float)System.Math.PI * 2.0f / AIR_CYCLE) * AIR_WIDTH;
		}
		transform.localPosition = pos;

		// Frames 0 and 1 show, 2 and 3 hide, 4 and 5 show, and so on, for as long as a flash is
		// active.
		bool flash_off = (blink_timer > 0.0f || evasion_timer > 0.0f || select_blink) && (frame_count / 2) % 2 == 1;
		sprite_renderer.enabled = _visible && !flash_off;
		updateColor();
	}

	private void updatePattern() {
		Anim.SPRITE_ANIMATION anim = CurrentAnim;
		if (anim == null || res_sprite.Sprites == null) {
			return;
		}
		int sprite_index;
		Vector3 move;
		int pat = Anim.stepAnim(time, anim, out sprite_index, out move);
		// 範囲外の番号は前の絵のまま
		if (pat >= 0 && pat < res_sprite.Sprites.Length) {
			sprite_renderer.sprite = res_sprite.Sprites[pat];
		}
	}

	private void updateColor() {
		Color c = new Color(1.0f, 1.0f, 1.0f);
		if (damage_timer > 0.0f) {
			c = new Color(1.0f, 0.5f, 0.5f);
		}
		// Bomb red overrides the damage tint. With bombRate 2, (int)(t*4) is odd for t from 0.25
		// to 0.5 and from 0.75 to 1, which gives two red flashes per second.
		if (bomb_rate > 0 && (int)(effect_time * bomb_rate * 2.0f) % 2 == 1) {
			c = new Color(1.0f, 0.0f, 0.0f);
		}
		c.a = _trasparency;
		sprite_renderer.color = c;
	}
}
