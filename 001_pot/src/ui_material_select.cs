/*
 * Holds a unitBox for picking material cards and a row of buttons. showUnitBox replaces the
 * current box with a new prefab instance at the same parent, local position and layer.
 * resetUnitBoxCard and setUnitBoxEvent both build the grayed-out list from every favorite unit
 * plus every unit in every deck. The first also applies the list with setGrayedCardList; the
 * second hooks a tap handler and shows the box. Both use unitBox without a prior null guard, so a
 * box must exist first.
 */
using UnityEngine;
using System.Collections.Generic;

public class ui_material_select : MonoBehaviour
{
	// パーツ
	public unitBox unitBox;
	public Control[] bottons;

	public GameObject unitBoxPrefab;

	/// <summary>
	/// When false, setUnitBoxEvent hides the CC material cards before showing the box.
	/// </summary>
	private bool ccCard = true; // 進化先が配置されているとき配置変更可能

	public bool CcCard
	{
		set { ccCard = value; }
	}

	// 表示
	public void showUnitBox()
	{
		// With no existing box, the new one gets a zero position, no parent and layer 0.
		int l = 0;
		Vector3 v = new Vector3();
		Transform t = null;
		if( unitBox != null ) {
			v = unitBox.gameObject.transform.localPosition;
			t = unitBox.gameObject.transform.parent;
			l = unitBox.gameObject.layer;
			Destroy(unitBox.gameObject);
			unitBox = null;
		}
		GameObject newObj = (GameObject)Instantiate(unitBoxPrefab, v, Quaternion.identity);
		newObj.layer = l;
		newObj.transform.parent = t;
		// The local position is set again after parenting, because Instantiate placed the object
		// at v in world space.
		newObj.transform.localPosition = v;
		unitBox = newObj.GetComponent<unitBox>();
		unitBox.CCMaterialCardHide();
		unitBox.onStart();
	}

	/// <summary>
	/// グレーアウトの状態を解除する
	/// </summary>
	public void resetUnitBoxCard()
	{
		List<pot.UsrUnitData> usrUnitDataList = new List<pot.UsrUnitData>();

		foreach( var unit in pot.UsrData.Unit.Data ) {
			if( !unit.Favorite )
				continue;
			usrUnitDataList.Add(unit);
		}

		// Deck units are added without checking for favorites already in the list, so a unit can
		// appear twice.
		foreach( var deck in pot.UsrData.Deck.Data ) {
			foreach( var u in deck.Units ) {
				usrUnitDataList.Add(u);
			}
		}

		unitBox.GrayedCardList = usrUnitDataList;
		unitBox.setGrayedCardList(true, usrUnitDataList);
	}

	public void setUnitBoxEvent(unitBox.CardEvent onTapedEvent, int line)
	{
		if( unitBox != null && !ccCard ) {
			unitBox.CCMaterialCardHide();
		}
		// The handler is added with +=, so each call adds one more subscription.
		unitBox.onSelectCardEvent += onTapedEvent.Invoke;
		unitBox.showBoxMultiple(line, 0, SortDialog.eResult._none_, 4.0f);

		List<pot.UsrUnitData> usrUnitDataList = new List<pot.UsrUnitData>();

		foreach( var unit in pot.UsrData.Unit.Data ) {
			if( !unit.Favorite )
				continue;
			usrUnitDataList.Add(unit);
		}

		foreach( var deck in pot.UsrData.Deck.Data ) {
			foreach( var u in deck.Units ) {
				usrUnitDataList.Add(u);
			}
		}

		unitBox.GrayedCardList = usrUnitDataList;
	}

	public void setTapedEvent(Control.Event onTapedEvent)
	{
		bottons[0].onTapedEvent += onTapedEvent.Invoke;
	}
}
