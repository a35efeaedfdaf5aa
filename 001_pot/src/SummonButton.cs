/*
 * Instantiates a summon button and dresses it from a summon menu item. The item's gacha ID picks
 * the title art, getPointTypes picks which currency badge to show, and getGachaValue supplies the
 * price. Both helpers test free count, ticket, stone and point in the same order, so the badge and
 * the price agree.
 */
using UnityEngine;
using pot;

public class SummonButton : MonoBehaviour
{
	[SerializeField] TextButton button;
	[SerializeField] headerNum cost;
	[SerializeField] sprite_summon[] show_types;
	[SerializeField] Sprite[] text_types;
	
	public static SummonButton show(GameObject prefab,UsrSummonMenuItem data, Control.Event onTaped)
	{
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		SummonButton dialog = obj.GetComponent<SummonButton>();
		
		if(data != null) {
			dialog.button.onTapedEvent = new Control.Event(onTaped.Invoke);
			dialog.button.Id = data.GachaID;
			
			// The thousands part of the gacha ID chooses the title: 1005 uses text_types[1], 3005
			// shows the item's name, and anything outside 1 to 3 uses text_types[2].
			switch (data.GachaID/1000)
			{
			case 1:
				dialog.button.text_image.sprite	= dialog.text_types[1];
				break;
			case 2:
				dialog.button.text_image.sprite	= dialog.text_types[2];
				break;
			case 3:
				dialog.button.Text				= data.Name;
				break;
			default:
				dialog.button.text_image.sprite = dialog.text_types[2];
				break;
			}
			
			dialog.button.Data					= data;
			
			// The point type's enum value indexes show_types directly, so the array order must
			// follow SummonDialog.PointTypes.
			sprite_summon v						= dialog.show_types[(int)getPointTypes(data)];
			
			//モンスターGETだÖローチャレンジの時はたすの表示を使わない
			if ( getPointTypes(data) == SummonDialog.PointTypes.free ) {
				dialog.cost.gameObject.SetActive(false);
				dialog.button.text_image.sprite	= dialog.text_types[0];
			}
			
			v.gameObject.SetActive(true);
			int cost							= getGachaValue(data);
			
			// A cost of -1, for free or unpriced items, leaves the cost counter as it is.
			if ( cost >= 0 ) {
				dialog.cost.setValue(cost);
			}
			v.TextFront							= new Vector3(dialog.cost.LeftWidthPos, v.TextFront.y, v.TextFront.z);
			v.TextBackward						= new Vector3(dialog.cost.RightWidthPos, v.TextBackward.y, v.TextBackward.z);
		}
		
		return dialog;
	}
	
	/*
	 * @brief	データから使いそうなものを判別する。
	 * @return	SummonDialog.PointTypes
	 */
	public static SummonDialog.PointTypes getPointTypes (UsrSummonMenuItem data)
	{
		if (data.FreeCount > 0) {
			return SummonDialog.PointTypes.free;
		} else if ((data.Ticket > 0) && (UsrData.Status.RaregachaTicket >= 1)) {
			return SummonDialog.PointTypes.ticket;
		} else if (data.Stone > 0) {
			return SummonDialog.PointTypes.stone;
		} else if (data.GachaPoint > 0) {
			return SummonDialog.PointTypes.point;
		}
		
		return SummonDialog.PointTypes.free;
	}
	
	/*
	 * @brief	データから使用するポイントを上手く判別する。
	 * @return	int	判別できなければ-1を返す。
	 */
	public static int getGachaValue (UsrSummonMenuItem data)
	{
		if (data.FreeCount > 0) {
			return -1;
		} else if ( (data.Ticket > 0) && (UsrData.Status.RaregachaTicket >= 1) ) {
			return data.Ticket;
		} else if (data.Stone > 0) {
			return data.Stone;
		} else if (data.GachaPoint > 0) {
			return data.GachaPoint;
		}
		
		return -1;
	}
}
