using UnityEngine;
using System.Collections.Generic;
using pot;

/// <summary>
/// Row of the chosen material units with the coin cost. It holds at least slot_count slots, numbered
/// from 1 in list order; a slot with no unit shows a blank card. eCond.ok shows the OK button.
/// </summary>
public class EnhanceSelectDialog : MonoBehaviour {

	public enum eCond {
		empty,
		ok,
	}

	[SerializeField] private GameObject cardPrefab;
	[SerializeField] private Transform card_parent;
	[SerializeField] private float card_pitch = 9f;
	[SerializeField] private int slot_count = 4;
	[SerializeField] private TextButton ok_button;
	[SerializeField] private TextMesh coin_text;

	public Control.Event onCardTaped;
	public Control.Event onOkTaped;

	private List<UsrUnitData> unit_list = new List<UsrUnitData>();
	private List<GameObject> cards = new List<GameObject>();
	private bool card_button_up = false;
	protected UsrUnitData base_unit;
	protected int spend_coin;

	public List<UsrUnitData> UnitList {
		get { return unit_list; }
	}

	public static EnhanceSelectDialog CreateDialog( GameObject prefab, eCond cond ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		EnhanceSelectDialog dlg = obj.GetComponent<EnhanceSelectDialog>();
		dlg.Init( cond );
		return dlg;
	}

	public virtual void Init( eCond cond ) {
		ok_button.onTapedEvent = delegate( Control sender, int id, int status ) {
			if( onOkTaped != null ) {
				onOkTaped( sender, id, status );
			}
		};
		ok_button.gameObject.SetActive( cond == eCond.ok );
	}

	/// <summary>
	/// Until this is called every slot reports its tap through onCardTaped (a screen opens the
	/// material select from it); from here on only the slots that hold a unit do.
	/// </summary>
	public void CardButtonUp() {
		card_button_up = true;
	}

	public void SetUnitList( List<UsrUnitData> list, UsrUnitData baseUnit ) {
		unit_list = new List<UsrUnitData>( list );
		base_unit = baseUnit;

		foreach( GameObject card in cards ) {
			Destroy( card );
		}
		cards.Clear();
		for( int i = 0; i < System.Math.Max( slot_count, unit_list.Count ); i++ ) {
			GameObject obj = Instantiate( cardPrefab ) as GameObject;
			obj.transform.parent = card_parent;
			obj.transform.localPosition = new Vector3( i * card_pitch, 0f, 0f );
			if( i < unit_list.Count && unit_list[i] != null ) {
				obj.GetComponent<CardPrefab>().Init( unit_list[i], false );
			} else {
				obj.GetComponent<CardPrefab>().Blank();
			}
			CtrlButton button = obj.GetComponent<CtrlButton>();
			button.Id = i + 1;
			button.onTapedEvent = card_onTaped;
			cards.Add( obj );
		}

		spend_coin = CalcCoin();
		coin_text.text = spend_coin.ToString();
	}

	/// <summary>
	/// Enhance cost of the exp all materials give the base unit.
	/// </summary>
	protected virtual int CalcCoin() {
		if( base_unit == null ) {
			return 0;
		}
		int exp = 0;
		foreach( UsrUnitData unit in unit_list ) {
			exp += StatusCalculate.EnhaceFoodExp( base_unit, unit );
		}
		return StatusCalculate.EnhanceCoin( base_unit, exp );
	}

	public void Reset() {
		SetUnitList( new List<UsrUnitData>(), base_unit );
	}

	void card_onTaped( Control sender, int id, int status ) {
		if( card_button_up && ( id > unit_list.Count || unit_list[id - 1] == null ) ) {
			return;
		}
		if( onCardTaped != null ) {
			onCardTaped( sender, id, status );
		}
	}
}
