/*
 * Spawns the quest start effect through StateAnime.create, kept on screen for 1.5 s, and starts it
 * from open_in or from the given state.
 */
using UnityEngine;

/// <summary>
/// クエスト開始(リトライ)演出。
/// </summary>
public class QuestStartAnime : StateAnime {
	public static QuestStartAnime show(GameObject prefab) {
		return show(prefab, eStatus.open_in);
	}

	/// <summary>
	/// 指定した状態から再生する
	/// </summary>
	public static QuestStartAnime show(GameObject prefab, eStatus state) {
		QuestStartAnime script = create<QuestStartAnime>(prefab);
		script.stayTime = 1.5f;
		script.AnimeState = state;
		return script;
	}
}
