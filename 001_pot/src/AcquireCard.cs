/*
 * Shows one acquired reward as a card. A static factory instantiates the prefab and calls an Init
 * overload, and both overloads hand the item to CreateObject. CreateObject picks an icon prefab by
 * item kind, places it at the origin under card_parent and gives it this object's layer. Unit and
 * spirit kinds instead build a CardPrefab and keep the unit data. BookCheck reads that stored
 * unit, and so does DollStatusShow, which also runs when the button is held unless HideTap was
 * called first.
 */
using UnityEngine;

public class AcquireCard : MonoBehaviour {
	[SerializeField]
	GameObject coinPrefab;
	[SerializeField]
	GameObject stonePrefab;
	[SerializeField]
	GameObject ticketPrefab;
	[SerializeField]
	GameObject mapPrefab;
	[SerializeField]
	GameObject ccMaterialPrefab;
	[SerializeField]
	GameObject gachaPointPrefab;
	[SerializeField]
	GameObject eventPointPrefab;
	[SerializeField]
	GameObject unknownPrefab;
	[SerializeField]
	Sprite[] eventPointImage;

	[SerializeField]
	GameObject card_prefab_object;
	[SerializeField]
	Transform card_parent;
	/// <summary>
	/// Stays null until CreateObject handles a unit or spirit item; the cardPrefab setter lets
	/// callers replace it.
	/// </summary>
	CardPrefab card_prefab;
	public CardPrefab cardPrefab{
		get{
			return card_prefab;
		}
		set{
			card_prefab = value;
		}
	}
	[SerializeField]
	Control button;
	/// <summary>
	/// Write-only; shows or hides the button's game object, and does nothing when no button is
	/// assigned.
	/// </summary>
	public bool ButtonEntable{
		set{
			if( button == null ){ return; }
			button.gameObject.SetActive( value );
		}
	}

	public bool BookCheck{
		get{
			// False when no unit card has been shown or the user has no book; otherwise returns
			// the result of appending the unit, so every read calls append again.
			if ( unit_data == null || pot.UsrData.Book == null ) {
				return false;
			}
			return pot.UsrData.Book.append ( unit_data );
		}
	}
	/// <summary>
	/// Set only by the unit and spirit branch of CreateObject; other item kinds leave it null.
	/// </summary>
	pot.UsrUnitData unit_data;

	/// <summary>
	/// A null item leaves the card empty, because Init returns before building anything.
	/// </summary>
	public static AcquireCard show( GameObject prefab, pot.UsrItemContainer item = null, Control.controlTouchEvent move_event = null ){
		GameObject obj = Instantiate( prefab ) as GameObject;
		AcquireCard instance = obj.GetComponent< AcquireCard >();
		instance.Init ( item, move_event );
		return instance;
	}
	public static AcquireCard showUnit( GameObject prefab, pot.UsrUnitData unit, Control.controlTouchEvent move_event = null ){
		GameObject obj = Instantiate( prefab ) as GameObject;
		AcquireCard instance = obj.GetComponent< AcquireCard >();
		instance.Init ( unit, move_event );
		return instance;
	}

	public void Init ( pot.UsrUnitData unit, Control.controlTouchEvent move_event ) {
		if (unit == null) {
			return;
		}
		if( button != null ){
			button.controlOnMoved = move_event;
		}
		// Wraps the unit in an item container, passing 0 as the first argument, so both Init
		// overloads end in CreateObject.
		pot.UsrItemContainer item_container = pot.UsrItemContainer.createUnit ( 0, unit );
		
		CreateObject ( item_container );
	}
	public void Init ( pot.UsrItemContainer item, Control.controlTouchEvent move_event ) {
		if (item == null) {
			return;
		}
		if (button != null) {
			button.controlOnMoved = move_event;
		}
		CreateObject( item );
	}

	public enum EventPointKind{
		bronze_point 	= 0,
		silver_point 	= 1,
		gold_point		= 2
	}
	/// <summary>
	/// Defaults to true; after HideTap, DollStatusShow and button holds no longer open the status
	/// view.
	/// </summary>
	bool tap = true;
	public void HideTap(){
		tap = false;
	}
	public void CreateObject( pot.UsrItemContainer item ){
		if (item == null) {
			return;
		}
		switch (item.itemKind) {
			case pot.ItemKind.coin:
				GameObject coin = Instantiate ( coinPrefab ) as GameObject;
				coin.transform.parent = card_parent;
				coin.transform.localPosition = Vector3.zero;
				// Puts the icon and all of its children on this card's layer.
				GameObjectCommon.ChildLayerUnifyAll ( coin, gameObject.layer );
				coin.GetComponent<ItemIcon>().Value = item.itemAmount;
				break;
			case pot.ItemKind.stone:
				GameObject stone = Instantiate ( stonePrefab ) as GameObject;
				stone.transform.parent = card_parent;
				stone.transform.localPosition = Vector3.zero;
				GameObjectCommon.ChildLayerUnifyAll ( stone, gameObject.layer );
				stone.GetComponent<ItemIcon>().Value = item.itemAmount;
				break;
			case pot.ItemKind.gacha_ticket:
				GameObject ticket = Instantiate ( ticketPrefab ) as GameObject;
				ticket.transform.parent = card_parent;
				ticket.transform.localPosition = Vector3.zero;
				GameObjectCommon.ChildLayerUnifyAll ( ticket, gameObject.layer );
				ticket.GetComponent<ItemIcon>().Value = item.itemAmount;
				break;
			case pot.ItemKind.gacha_point:
				GameObject gachaPoint = Instantiate ( gachaPointPrefab ) as GameObject;
				gachaPoint.transform.parent = card_parent;
				gachaPoint.transform.localPosition = Vector3.zero;
				GameObjectCommon.ChildLayerUnifyAll ( gachaPoint, gameObject.layer );
				gachaPoint.GetComponent<ItemIcon>().Value = item.itemAmount;
				break;
			case pot.ItemKind.rare_map:
				GameObject map = Instantiate ( mapPrefab ) as GameObject;
				map.transform.parent = card_parent;
				map.transform.localPosition = Vector3.zero;
				GameObjectCommon.ChildLayerUnifyAll ( map, gameObject.layer );

				break;
			case pot.ItemKind.event_point:
				GameObject eventPoint = Instantiate ( coinPrefab ) as GameObject;
				eventPoint.transform.parent = card_parent;
				eventPoint.transform.localPosition = Vector3.zero;
				GameObjectCommon.ChildLayerUnifyAll ( eventPoint, gameObject.layer );

				ItemIcon icon = eventPoint.GetComponent<ItemIcon>();
				// The value is set to -1 rather than the item amount, and the bronze sprite is a
				// default: any container kind other than silver or gold keeps it.
				icon.Value = -1;
				// EventPointKind maps bronze, silver and gold to indices 0, 1 and 2, so
				// eventPointImage needs at least three sprites.
				icon.IconSprite = eventPointImage[ (int)EventPointKind.bronze_point];
				
				switch (item.containerKind) {
					case pot.ContainerKind.bronze:
						icon.IconSprite= eventPointImage[ (int)EventPointKind.bronze_point];
						break;
					case pot.ContainerKind.silver:
						icon.IconSprite= eventPointImage[ (int)EventPointKind.silver_point];
						break;
					case pot.ContainerKind.gold:
						icon.IconSprite= eventPointImage[(int)EventPointKind.gold_point];
						break;
				}
				break;
			case pot.ItemKind.cc_material:
				GameObject m = Instantiate ( ccMaterialPrefab ) as GameObject;
				m.transform.parent = card_parent;
				m.transform.localPosition = Vector3.zero;
				GameObjectCommon.ChildLayerUnifyAll ( m , gameObject.layer );
				m.GetComponent< CCMaterialIcon >().SetSprite ( item.CcMaterialType );
				m.GetComponent< CCMaterialIcon >().Value = item.itemAmount;
			break;
	        case pot.ItemKind.unit:
		        case pot.ItemKind.spirit_N:
		        case pot.ItemKind.spirit_R:
		        case pot.ItemKind.spirit_HR:
		        case pot.ItemKind.spirit_SR:
		        case pot.ItemKind.spirit_SP:
				
				
				// A unit item without unit data returns before anything is built, leaving
				// unit_data unchanged.
				if (item.unitData == null) {
					return;
				}
				unit_data = item.unitData;
				card_prefab = CardPrefab.show( card_prefab_object, item.unitData, false );
				
				card_prefab.transform.parent = card_parent;
				card_prefab.transform.localPosition = Vector3.zero;
				GameObjectCommon.ChildLayerUnifyAll ( card_prefab.gameObject, gameObject.layer );
				card_prefab.Init ( item.unitData, false );
			// Collider hits are turned off on the card, and holding the button routes to hold,
			// which opens the status view.
			card_prefab.ColliderHit = false;
				button.onHoldedEvent = hold;

			
				break;
		}
	}

	public void DollStatusShow () {
		if (unit_data == null || !tap) {
			return;
		}
		dollstatus.show ( unit_data, true );
	}
	void hold ( Control sender, int id , int status ){
		DollStatusShow ();
	}
}
