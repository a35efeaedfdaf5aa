/*
 * The state integer is set only when animator is assigned; otherwise both calls do nothing.
 */
using UnityEngine;

/// <summary>
/// 魂を受け取る壺。魂が届くと蓋を開け(state 1)、収まると閉じる(state 0)。
/// </summary>
public class tubo : MonoBehaviour {
	public Animator animator;

	public void open() {
		if (animator != null) {
			animator.SetInteger("state", 1);
		}
	}

	public void close() {
		if (animator != null) {
			animator.SetInteger("state", 0);
		}
	}
}
