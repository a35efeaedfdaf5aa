/*
 * Drives a character's fall and stand-up through an Animator integer named state and a timer in
 * Update. The caller starts the fall, waits for onFallingStay, then calls
 * AnimeStart_FallingReturn.
 */
using UnityEngine;

/// <summary>
/// キャラの転倒アニメ: 倒れる(FALL_TIME)→ 倒れたまま(呼び出し側が起き上がりを始める)→
/// 起き上がる(STANDUP_TIME)→ 終了。各段階の始めに向き付きで通知する。
/// AnimeStop / AnimeRePlay はカットイン中の一時停止。
/// </summary>
public class CharaPrefabAnime : MonoBehaviour {
	public enum eAnimeState {
		none,
		left_down,
		right_down,
	}

	enum ePhase {
		none,
		falling,
		stay,
		stand_up,
	}

	public Animator animator;

	public System.Action<BaseCharaPrefab.Direction> onFallingStart;
	public System.Action<BaseCharaPrefab.Direction> onFallingStay;
	public System.Action<BaseCharaPrefab.Direction> onFallingStandUp;
	public System.Action<BaseCharaPrefab.Direction> onFallingEnd;

	private const float FALL_TIME = 0.5f;
	private const float STANDUP_TIME = 0.5f;

	private ePhase phase = ePhase.none;
	private BaseCharaPrefab.Direction dir = BaseCharaPrefab.Direction.down_left;
	private float timer = 0.0f;
	private bool stop = false;

	public void AnimeStart_Falling(eAnimeState state) {
		dir = state == eAnimeState.right_down ? BaseCharaPrefab.Direction.down_right : BaseCharaPrefab.Direction.down_left;
		// The state value sent to the animator is the enum value: 1 for left_down and 2 for
		// right_down.
		setPhase(ePhase.falling, (int)state);
		if (onFallingStart != null) { onFallingStart(dir); }
	}

	public void AnimeStart_FallingReturn() {
		// 3 is the stand-up state. dir is kept from the fall, so both stand-up notifications carry
		// the same direction.
		setPhase(ePhase.stand_up, 3);
		if (onFallingStandUp != null) { onFallingStandUp(dir); }
	}

	public void AnimeReset() {
		stop = false;
		setPhase(ePhase.none, 0);
	}

	public void AnimeStop() {
		stop = true;
		// Setting stop also freezes the phase timer in Update, so the pause holds the fall where
		// it is and not only the animation.
		if (animator != null) { animator.speed = 0; }
	}

	public void AnimeRePlay() {
		stop = false;
		if (animator != null) { animator.speed = 1; }
	}

	private void setPhase(ePhase p, int state) {
		phase = p;
		timer = 0.0f;
		if (animator != null) { animator.SetInteger("state", state); }
	}

	void Update() {
		if (stop || phase == ePhase.none || phase == ePhase.stay) {
			return;
		}
		timer += Time.deltaTime;
		if (phase == ePhase.falling && timer >= FALL_TIME) {
			// Changes phase without setPhase, so the animator keeps the fall state while the
			// character lies down; Update then waits in stay until the caller acts.
			phase = ePhase.stay;
			if (onFallingStay != null) { onFallingStay(dir); }
		} else if (phase == ePhase.stand_up && timer >= STANDUP_TIME) {
			setPhase(ePhase.none, 0);
			if (onFallingEnd != null) { onFallingEnd(dir); }
		}
	}
}
