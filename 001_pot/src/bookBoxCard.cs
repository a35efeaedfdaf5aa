/*
 * Displays one library card and carries its data. Setting UnitData for an owned unit also fills
 * master data, builds a user unit with createBookUnitData and spawns the battle card art; unowned
 * cards hold only master data. Cond keeps the gray tint in step with Normal, Selected or Grayed,
 * and selection badges, the new mark, the star and a stat readout set by StatusValue sit on top.
 * Touch overrides forward with the card itself as sender, and taps or holds on cards that have a
 * user unit call dollstatus.show.
 */
using UnityEngine;
using System;
using pbrTest;

public class bookBoxCard : Control
{
	public enum CardPhase{ 
		Normal,
		Selected,
		Grayed
	}
	
	private pot.MstUnitData mstUnitData;
	private pot.UsrBookUnitData unitData;
	private pot.UsrUnitData usrUnitData;
	[SerializeField]
	private SpriteRenderer unitCardSprite;
	[SerializeField]
	private SpriteRenderer saleSelectNumber;
	[SerializeField]
	private SaleSelectNumber numbers;

	[SerializeField]
	private Sprite leader;

	[SerializeField]
	private SpriteRenderer star_mark;
	[SerializeField]
	private SpriteRenderer new_mark;
	[SerializeField]
	private unitBoxCardStatusNumber statusNumber;
	[SerializeField]
	private Transform card_parent;
	[SerializeField]
	private GameObject battleCardObject;

	private CardPrefab card_prefab;
	private CardPhase eCond;

	private int m_lastIndex;
	private bool favorite;
	private SortDialog.eResult _result;
    

	private int select_number = -1;
	/// <summary>
	/// Local badge position used for numbers other than 0 in PartySelectNumberShow; the leader
	/// badge is instead centred at x 0.
	/// </summary>
	private Vector3 num_pos = new Vector3(0.38f,0.58f,-0.52f);
    
	public CardPhase Cond{
		get{
			return this.eCond;
		}
		// Selected cards get the same dark tint as gray ones. Grayed goes through the base Grayed
		// property instead of only recolouring.
		set{

			this.eCond = value;
			switch (this.eCond) {
			case CardPhase.Normal:
				GrayedChange(false);
				break;
			case CardPhase.Selected:
				GrayedChange(true);
				break;
			case CardPhase.Grayed:
				this.Grayed = true;
				break;
			}
		}
	}

	//new.New
	public bool New
	{
		get{
			return new_mark.enabled;
		}
		set{
			new_mark.enabled = value;
		}
	}
	//favorit
	public bool Favorite
	{
		get{
			return this.favorite;
		}
		set{
			this.favorite = value;
			this.star_mark.enabled = this.favorite;
		}
	}

	public System.DateTime OpenDate
	{
		get
		{
			// Unowned cards report default(DateTime), which sorts them last by acquisition date.
			return this.unitData == null ? default(System.DateTime) : this.unitData.OpenDate;
		}
	}

	public int Cost
	{
		get
		{
			// Prefers the user unit cost, which exists only after UnitData has built it; otherwise
			// it falls back to the master cost.
			return (this.usrUnitData == null) ? this.mstUnitData.Cost : this.usrUnitData.Cost;
		}
	}

	public int lastIndex{
		set{
			this.m_lastIndex = value;
		}
		get{
			return this.m_lastIndex;
		}
	}
	
	public int Number
	{
		get{
			// Needs master data, which both owned and unowned cards receive in
			// bookBox.showBoxMultiple.
			return this.mstUnitData.Number;
		}
	}

	public pot.MstUnitData MstUnitData
	{
		set
		{
			this.mstUnitData = value;
		}
		get
		{
			return this.mstUnitData;
		}
	}

	public pot.UsrBookUnitData UnitData
	{
		// Setting null clears only unitData; master data, user unit data and the card art stay as
		// they were.
		set{
			this.unitData = value;
			if (value != null){
				this.mstUnitData = value.MstUnitData;
				if (this.mstUnitData == null){
					return;
				}

				// A null result leaves the card without art, and taps and holds then return early.
				this.usrUnitData = pot.UsrUnitData.createBookUnitData(this.mstUnitData.Id, -1);
				if (this.usrUnitData == null){
					return;
				}

				// The art is built once per card; later assignments, as in bookBox.FavoriteChk,
				// keep the first one.
				if( this.card_prefab == null)
				{
					this.card_prefab = CardPrefab.show( this.battleCardObject, this.usrUnitData, false);
					if( this.card_prefab != null)
					{
						this.card_prefab.transform.parent = this.card_parent;
						this.card_prefab.transform.localPosition = Vector3.zero;
						this.card_prefab.ColliderHit = false;
						// Entries whose Status is false are drawn in the same dark tint that
						// GrayedChange uses.
						if(!this.unitData.Status)
							this.card_prefab.cardColor( new Color( 0.55f , 0.55f , 0.55f , 1.00f ) );
						// Layers are unified so that the spawned art shares this card's layer.
						GameObjectCommon.ChildLayerUnifyAll( this.card_prefab.gameObject, this.gameObject.layer);
					}
				}
			}
		}
		get{ return this.unitData; }
	}

	public Control.Event OnSelectedEvent
	{
		get
		{
			return this.onSelectedEvent;
		}
		set
		{
			this.onSelectedEvent = value;
		}
	}


	public bool visibled
	{
		set
		{
			this.gameObject.GetComponent<SpriteRenderer>().enabled = value;
		}
		get
		{
			return this.gameObject.GetComponent<SpriteRenderer>().enabled;
		}
	}

	/// <summary>
	/// Only recolours the frame sprite and the card art, dark for true and white for false; Cond is
	/// left unchanged.
	/// </summary>
	public void GrayedChange( bool value )
	{
		if (value) {
			Color color = new Color(0.55f, 0.55f, 0.55f, 1f);
			this.unitCardSprite.color = color;
			if (this.card_prefab != null)
				this.card_prefab.cardColor(color);
		} else {
			Color color2 = new Color(1f, 1f, 1f, 1f);
			this.unitCardSprite.color = color2;
			if (this.card_prefab != null)
				this.card_prefab.cardColor(color2);
		}
	}

	/// <summary>
	/// Keeps eCond in step when the base Grayed state changes. Ungraying always returns to Normal,
	/// so a Selected card becomes Normal.
	/// </summary>
	protected override void onGrayed(bool value)
	{
		this.GrayedChange (value);
		if (value) {
			this.eCond = CardPhase.Grayed;
		} else {
			this.eCond = CardPhase.Normal;
		}
	}

	public override void onStart()
	{
		// The scale is captured before base.onStart runs.
		this.baseScale = this.gameObject.transform.localScale;
		base.onStart ();
	}

	public override void onPressed( Control sender, Vector2 pos, Vector2 dif )
	{
		// Passing this as sender lets bookBox's shared handlers cast the sender back to the card.
		base.onPressed (this, pos, dif);
	}
	
	public override void onReleased( Control sender, Vector2 pos, Vector2 dif )
	{
		base.onReleased (this, pos, dif);
	}
	
	public override void onMoved( Control sender, Vector2 pos, Vector2 dif )
	{
		base.onMoved (this, pos, dif);
	}

	public override void onTaped( Control sender, Vector2 pos, Vector2 dif )
	{
		// Grayed cards and cards without a user unit ignore taps, and base.onTaped is not called
		// for them.
		if (this.Grayed) {
			return ;
		}
		if (this.usrUnitData == null) {
			return;
		}

		dollstatus.show (this.usrUnitData, false);

		base.onTaped (sender, pos, dif);
	}

	public override void onHolded( Control sender, Vector2 pos, Vector2 dif )
	{
		// Unlike a tap, a hold opens the status even on a grayed card.
		if ( this.usrUnitData == null ){
			return ;
		}
		
		dollstatus.show (this.usrUnitData, false);
	}

	public int SelectNumber{
		get{
			return this.select_number;
		}
	}

	public int SortSelectNumber{
		get{
			// Unselected cards map to 100 so they sort after selected ones; for example, 2, 5 and
			// -1 order as 2, 5, then 100.
			return this.select_number == -1 ? 100 : this.select_number;
		}
	}

	public bool isSelect{
		get{
			return this.saleSelectNumber.enabled;
		}
	}

	public void SelectNumberShow(int cnt){
		this.Cond = CardPhase.Selected;
		this.select_number = cnt;
		// cnt indexes numberSprite directly and must be within its length.
		this.saleSelectNumber.sprite = this.numbers.numberSprite [cnt];
		this.saleSelectNumber.enabled = true;
	}

	public void SelectNumberHidden(){
		this.Cond = CardPhase.Normal;
		this.select_number = -1;
		this.saleSelectNumber.enabled = false;
	}

	public void PartySelectNumberShow( int cnt ){
		this.Cond = CardPhase.Selected;
		this.select_number = cnt;
		Vector3 pos = saleSelectNumber.gameObject.transform.localPosition;
		// 0 is the leader: it uses the leader sprite centred at x 0, while other numbers use
		// num_pos.
		if (cnt == 0) {
			this.saleSelectNumber.sprite = this.leader;
			pos.x = 0.0f;
			this.saleSelectNumber.gameObject.transform.localPosition = pos;
		}else{
			this.saleSelectNumber.gameObject.transform.localPosition = this.num_pos;
			this.saleSelectNumber.sprite = this.numbers.numberSprite [cnt];
		}

		this.saleSelectNumber.enabled = true;
	}

	public SortDialog.eResult StatusValue {
		set {
            // Only the favorite mode keeps the star's object active; every other mode hides it,
            // and switching back to favorite shows it again.
            star_mark.gameObject.SetActive(value == SortDialog.eResult.favorite);
			switch (value) {

            case SortDialog.eResult.number:
					this.statusNumber.setValue (pot.CharaAttributeKind._none_ ,  this.Number);
					break;
				case SortDialog.eResult.hp:
					this.statusNumber.setValue (pot.CharaAttributeKind._none_ , this.MstUnitData.Hp);
					break;
				case SortDialog.eResult.attack:
					this.statusNumber.setValue (pot.CharaAttributeKind._none_ , this.MstUnitData.Attack);
					break;
				case SortDialog.eResult.defense:
					this.statusNumber.setValue (pot.CharaAttributeKind._none_ ,this.MstUnitData.Defence);
					break;
				case SortDialog.eResult.cost:
					this.statusNumber.setValue (pot.CharaAttributeKind._none_ , this.Cost);
					break;
				case SortDialog.eResult.range:
					// Range is shown multiplied by 100 as an integer; for example, 1.25 becomes
					// 125.
					this.statusNumber.setValue (pot.CharaAttributeKind._none_ , (int)( this.MstUnitData.AttackRange * 100 ));
					break;
				case SortDialog.eResult.speed:
					this.statusNumber.setValue (pot.CharaAttributeKind._none_ , this.MstUnitData.MoveSpeed);
					break;
				default:
					break;
			}


			// Modes with no numeric stat hide the readout. All other modes show it, level
			// included, although level sets no new value.
			switch (value) {
			case SortDialog.eResult._none_:
			case SortDialog.eResult.favorite: 
			case SortDialog.eResult.acquisitionDate:
			case SortDialog.eResult.rarity:
			case SortDialog.eResult.attribute:
			case SortDialog.eResult.type:	
				this.statusNumber.gameObject.SetActive (false);
				break;
			default:
				this.statusNumber.gameObject.SetActive (true);
				break;
			}
		}
	}

}
