/*
 * Plays the princess's stand or win animator state by name; both calls do nothing while animator
 * is unassigned.
 */
using UnityEngine;

/// <summary>
/// 強化結果の姫。Init で待機、WinAnime で勝利アニメ(princess と同じステート名)。
/// </summary>
public class PrincessAnime : MonoBehaviour {
	public Animator animator;

	public void Init() {
		if (animator != null) {
			animator.Play("princess_stand");
		}
	}

	public void WinAnime() {
		if (animator != null) {
			animator.Play("princess_win");
		}
	}
}
