/*
 * Init wraps each unit in an item container, keeping the order of the list, and hands the list to
 * the pane. ShowMain advances the opening each frame and reports when it is done.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 獲得ユニット枠: 得たドールを acquirePane で一枚ずつ開けて見せる。
/// </summary>
public class UnitAcquire : MonoBehaviour {
	[SerializeField]
	private acquirePane pane;

	public void Init(List<pot.UsrUnitData> units) {
		gameObject.SetActive(true);
		List<pot.UsrItemContainer> items = new List<pot.UsrItemContainer>();
		for (int i = 0; i < units.Count; ++i) {
			items.Add(pot.UsrItemContainer.createUnit(i, units[i]));
		}
		pane.setItems(items);
	}

	/// <summary>
	/// 毎フレーム呼ぶ。すべて開け終わったら true
	/// </summary>
	public bool ShowMain() {
		pane.doUpdateOpen();
		return pane.isOpenEnd;
	}
}
