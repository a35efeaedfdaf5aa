using UnityEngine;
using pot;

/// <summary>
/// Reward icon of an event result or ranking plate: the unit card for a unit, otherwise the item
/// icon with its amount.
/// </summary>
public class eventResultCard : MonoBehaviour {

	[SerializeField] private CardPrefab unit_card;
	[SerializeField] private ItemIcon item_icon;

	public static eventResultCard show( GameObject prefab, UsrItemContainer item ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		eventResultCard card = obj.GetComponent<eventResultCard>();

		bool unit = item.itemKind == ItemKind.unit;
		card.unit_card.gameObject.SetActive( unit );
		card.item_icon.gameObject.SetActive( !unit );
		if( unit ) {
			card.unit_card.Init( item.unitData, false );
		} else {
			card.item_icon.Value = item.itemAmount;
		}

		return card;
	}
}
