/*
 * Holds two colliders for a character, a box and a circle, which can be set in the inspector or
 * through the setters. It has no behaviour of its own, since Start and Update are empty.
 */
using UnityEngine;

/// <summary>
/// キャラ当たり判定クラス
/// </summary>
public class CharaHitCollider : MonoBehaviour {
	[SerializeField]
	private BoxCollider2D skill_under;

	[SerializeField]
	private CircleCollider2D skill_attack;

	public BoxCollider2D SkillUnder {
		set { skill_under = value; }
		get { return this.skill_under; }
	}

	public CircleCollider2D SkillAttack {
		set { skill_attack = value; }
		get { return this.skill_attack; }
	}

	void Start () {
	}

	void Update () {
	}
}
