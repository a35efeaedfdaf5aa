using UnityEngine;
using pot;

/// <summary>
/// アイテム (その他メニュー 6, and the item button of ui_quest_party_select): one ItemSelectBox a kind of
/// item the player holds (UsrData.Status.UsrItemData), top to bottom.
/// </summary>
public class ui_menu_item : ui_template
{
	[SerializeField] private GameObject item_box_prefab = null;
	[SerializeField] private Transform item_parent = null;
	[SerializeField] private float row_pitch = 7f;

	protected override bool onInit()
	{
		base.onInit();
		this.commonButtons.show(commonButtons.eState.menu);

		int i = 0;
		foreach (UsrItemInfo item in UsrData.Status.UsrItemData.ItemList)
		{
			GameObject obj = Instantiate(item_box_prefab) as GameObject;
			obj.transform.parent = item_parent;
			obj.transform.localPosition = new Vector3(0f, -i * row_pitch, 0f);
			obj.GetComponent<ItemSelectBox>().InitItemPlate(item);
			i++;
		}
		return true;
	}
}
