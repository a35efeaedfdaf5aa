using UnityEngine;

/// <summary>
/// Base of the one-shot effect animations (boss warning, quest start, cut-ins, balloons, result
/// banners). Like CommonDialog, the animator int "state" follows the status: 0 idle or end,
/// 1 open, 2 stay, 3 close. The status moves on by time (scaled by animator.speed, so a paused
/// animator holds it): open_in for openTime, stay for stayTime (0 = until told to close),
/// close_out for closeTime, then end.
/// </summary>
public class StateAnime : MonoBehaviour {
	public enum eStatus {
		_none = 0,
		open_in,		// 表示(アニメ先頭)
		stay,			// 表示
		close_out,		// 退出
		end,			// 終了
	}

	public Animator animator;

	protected float openTime = 0.5f;
	protected float stayTime = 1.0f;
	protected float closeTime = 0.5f;

	eStatus status = eStatus._none;
	float timer = 0.0f;

	public eStatus AnimeState {
		get { return status; }
		set {
			if (status == value) {
				return;
			}
			status = value;
			timer = 0.0f;
			if (animator == null) {
				return;
			}
			if (animator.speed != 1) { animator.speed = 1; }
			switch (status) {
			case eStatus.open_in:	animator.SetInteger("state", 1);	break;
			case eStatus.stay:		animator.SetInteger("state", 2);	break;
			case eStatus.close_out:	animator.SetInteger("state", 3);	break;
			default:				animator.SetInteger("state", 0);	break;
			}
		}
	}

	public bool isEnd {
		get { return status == eStatus.end; }
	}

	public void destroy() {
		Destroy(this.gameObject);
	}

	protected static T create<T>(GameObject prefab) where T : StateAnime {
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		T script = obj.GetComponent<T>();
		if (script == null) {
			script = obj.AddComponent<T>();
		}
		script.AnimeState = eStatus.open_in;
		return script;
	}

	protected virtual void Update() {
		if (status == eStatus._none || status == eStatus.end) {
			return;
		}
		timer += Time.deltaTime * (animator != null ? animator.speed : 1.0f);
		switch (status) {
		case eStatus.open_in:
			if (timer >= openTime) { AnimeState = eStatus.stay; }
			break;
		case eStatus.stay:
			if (stayTime > 0.0f && timer >= stayTime) { AnimeState = eStatus.close_out; }
			break;
		case eStatus.close_out:
			if (timer >= closeTime) { AnimeState = eStatus.end; }
			break;
		}
	}
}
