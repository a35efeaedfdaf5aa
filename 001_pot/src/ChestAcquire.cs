using UnityEngine;

/// <summary>
/// クリア報酬枠: 戦闘で落とした道具を acquirePane で一つずつ開けて見せる。
/// </summary>
public class ChestAcquire : MonoBehaviour {
	[SerializeField]
	private acquirePane pane;

	public void baseInit(pot.UsrGameResult result) {
		gameObject.SetActive(true);
		pane.setItems(result.DropItems.Data, true);
	}

	/// <summary>
	/// 毎フレーム呼ぶ。すべて開け終わったら true
	/// </summary>
	public bool ShowMain() {
		pane.doUpdateOpen();
		return pane.isOpenEnd;
	}

	public void Hidden() {
		gameObject.SetActive(false);
	}
}
