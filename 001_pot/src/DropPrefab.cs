/*
 * Start stores the local start position. Each Update places the object on the arc for the elapsed
 * time, and at the end reports Container and destroys itself.
 */
using UnityEngine;

/// <summary>
/// 倒した敵から出る宝箱・魂。跳ねて落ち(DROP_TIME 秒)、落ち切ったら入れ物の種類を
/// onEndEvent で知らせて消える。
/// </summary>
public class DropPrefab : MonoBehaviour {
	public delegate void EndEvent(pot.ContainerKind container);

	public pot.ContainerKind Container = pot.ContainerKind._none_;
	public EndEvent onEndEvent = null;

	private const float DROP_TIME = 1.0f;
	private const float JUMP_HEIGHT = 1.0f;

	private float timer = 0.0f;
	private Vector3 start_pos;

	void Start() {
		start_pos = transform.localPosition;
	}

	void Update() {
		timer += Time.deltaTime;
		float t = Mathf.Clamp(timer / DROP_TIME, 0f, 1f);
		// 放物線で一度跳ねて元の高さに戻る
		Vector3 pos = start_pos;
		// 4t(1-t) is 0 at t=0 and t=1 and peaks at 1 when t=0.5, so t=0.25 lifts it 0.75 of
		// JUMP_HEIGHT.
		pos.y += JUMP_HEIGHT * 4.0f * t * (1.0f - t);
		transform.localPosition = pos;
		if (t >= 1.0f) {
			if (onEndEvent != null) {
				onEndEvent(Container);
			}
			Destroy(this.gameObject);
			enabled = false;
		}
	}
}
