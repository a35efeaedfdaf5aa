using UnityEngine;

/// <summary>
/// ボス出現の警告演出。MainUpdate は animator.speed で一時停止させる。
/// </summary>
public class BossAnime : StateAnime {
	public static BossAnime show(GameObject prefab) {
		BossAnime script = create<BossAnime>(prefab);
		script.stayTime = 2.0f;
		return script;
	}
}
