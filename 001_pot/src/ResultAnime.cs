using UnityEngine;

/// <summary>
/// 結果画面の演出(初回クリア、レベルアップ)。表示時間を与えれば自動で閉じ、与えなければ
/// stay のまま AnimeState = close_out を待つ。
/// </summary>
public class ResultAnime : StateAnime {
	public static ResultAnime show(GameObject prefab) {
		return show(prefab, 0.0f);
	}

	public static ResultAnime show(GameObject prefab, float stay_time) {
		ResultAnime script = create<ResultAnime>(prefab);
		script.stayTime = stay_time;
		return script;
	}
}
