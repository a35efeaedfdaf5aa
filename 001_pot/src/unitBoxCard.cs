/*
 * A selectable unit card for list screens. Assigning UnitData builds a card prefab under
 * card_parent and sets the card sprite and favorite star. Cond and onGrayed tint the card grey.
 * The select-number methods show a number or leader badge and mark the card Selected, and
 * StatusValue shows one stat chosen by the sort key. Input passes through to Control, except that
 * taps on a grayed card are dropped and holds open the unit status view.
 */
using UnityEngine;

public class unitBoxCard : Control {

	public enum CardPhase {
		Normal,
		Selected,
		Grayed
	}

	private pot.MstUnitData		mstUnitData;
	private pot.UsrUnitData		unitData;
	
	[SerializeField] private	SpriteRenderer	unitCardSprite		= null;
	[SerializeField] private	SpriteRenderer	saleSelectNumber	= null;
	[SerializeField] private	SaleSelectNumber	numbers			= null;
	[SerializeField] private	Sprite			leader				= null;
	[SerializeField] private	SpriteRenderer			star_mark				= null;
	[SerializeField] private	headerNum				statusNumber			= null;
	
	[SerializeField] private	GameObject		battleCardObject	= null;
	[SerializeField] private	Transform		card_parent			= null;
	[SerializeField] private	GameObject		statusNumberPreant	= null;
	[SerializeField] private    GameObject      usePreant           = null;

	private CardPrefab						card_prefab			= null;
	private	CardPhase						eCond;
	private	bool							use_show			= false;


	/// <summary>
	/// Badge position for party numbers other than the leader.
	/// </summary>
	private	Vector3							num_pos				= new Vector3( 0.38f, 0.58f, (float)-0.52 );
	private	bool							hold_event			= true;
	private	int								select_number		= -1;

	public CardPhase Cond
	{
		get { return eCond; }
		set
		{
			eCond = value;
			// Only Normal and Selected change the tint; assigning Grayed stores the phase without
			// tinting, which onGrayed does itself.
			switch( eCond )
			{
			case CardPhase.Normal:
				GrayedChange( false );
				break;
			case CardPhase.Selected:
				GrayedChange( true );
				break;
			}
		}
	}

	public	bool	UseShow {
		set {
			use_show			= value;
			usePreant.SetActive( value );

			if( use_show ) {
				StatusNumShow	= false;
			}
		}
	}
	public bool	StatusNumShow {
		set {

			// While the use overlay is shown, the status number stays hidden whatever value is
			// assigned.
			if( use_show || usePreant.activeSelf ) {
				statusNumberPreant.SetActive( false );
			}
			else {
				statusNumberPreant.SetActive( value );
			}
		}
	}

	public bool	Favorite {
		get { return favorite; }
		set {
			favorite					= value;
			star_mark.enabled			= favorite;
		} }

	private	bool							favorite			= false;

	public	int	Number {
		get {
			return mstUnitData.Number; }
	}
	public	bool	HoldEvent {
		get {
			return hold_event;
		}

		set {
			hold_event				= value;
			
		}
	}
	private int m_lastIndex = 0;
	public	int	lastIndex {
		get {return m_lastIndex;}
		set {m_lastIndex = value;}
	}
	
	public	pot.UsrUnitData	UnitData {
		get { return unitData; }
		set {
			unitData		= value;
			
			if( unitData != null ) {
				
				mstUnitData = value.MstUnitData;
				// Without master data the card is neither built nor given a sprite, but unitData
				// already holds the new value.
				if (mstUnitData == null) return;

				// The prefab is built once per card and kept, so later assignments reuse it
				// instead of rebuilding it for the new unit.
				if( card_prefab == null ) {
					card_prefab		= CardPrefab.show( battleCardObject, value, false);

					if(card_prefab != null) {
						card_prefab.transform.parent		= card_parent;
						card_prefab.transform.localPosition	= Vector3.zero;

						card_prefab.ColliderHit				= false;

						GameObjectCommon.ChildLayerUnifyAll( card_prefab.gameObject, gameObject.layer );
					}


				}
			
			
				// With no cached sprite the setter returns before Favorite is applied, so the star
				// keeps its earlier state.
				if( RuntimeData.GetCardSprite( unitData.MstID ) == null ) {
					return;
				}

				gameObject.GetComponent<SpriteRenderer>().sprite = RuntimeData.GetCardSprite( unitData.MstID ).Sprite;

				Favorite	= unitData.Favorite;
			}
		}
	}

	public Control.Event	OnSelectedEvent {
		get	{
			return onSelectedEvent;
		}
		set {
			onSelectedEvent				= value;
		}
	}

	
	public bool visibled {
		get {
			return gameObject.GetComponent<SpriteRenderer>().enabled;
		}
		set {
			gameObject.GetComponent<SpriteRenderer>().enabled = value;
		}
	}

	/// <summary>
	/// Tints both the card sprite and the prefab, so card_prefab must already exist from a UnitData
	/// assignment; true gives 0.55 grey, false gives white.
	/// </summary>
	public	void	GrayedChange(bool value) {
		if( value ) {
			Color	col			= new Color( 0.55f, 0.55f, 0.55f, 1.0f );
			unitCardSprite.color		= col;
			card_prefab.cardColor( col );
			
		}
		else {
			
			Color	col			= new Color( 1.0f, 1.0f, 1.0f, 1 );
			unitCardSprite.color		= col;
			card_prefab.cardColor( col );
		}
	}

	/// <summary>
	/// Writes eCond directly, leaving the tint to the GrayedChange call above; ungraying returns to
	/// Normal even if the card was Selected.
	/// </summary>
	protected override void onGrayed(bool value) {
		GrayedChange( value );

		if( value ) {
			eCond	= CardPhase.Grayed;
		}
		else {
			eCond	= CardPhase.Normal;
		}
	}

	public override void onStart() {
		baseScale = gameObject.transform.localScale;

		base.onStart();
	}

	public override void onPressed(Control sender, Vector2 pos, Vector2 dif) {
		base.onPressed( this, pos, dif );
	}
	
	public override void onReleased(Control sender, Vector2 pos, Vector2 dif) {
		base.onReleased( this, pos, dif );
	}

	public override void onMoved(Control sender, Vector2 pos, Vector2 dif) {
		base.onMoved( this, pos, dif );
	}

	public override void onTaped(Control sender, Vector2 pos, Vector2 dif) {

		if( eCond == CardPhase.Grayed ) {
			return;
		}

		base.onTaped ( sender, pos, dif );
	}

	public override void onHolded(Control sender, Vector2 pos, Vector2 dif) {

		// Holds do nothing when disabled or during the tutorial; otherwise the status view opens
		// and scene controls reset before the base handler runs.
		if( !hold_event || ui_root.instance.checkIsTutorial ) {
			return;
		}

		dollstatus.show( unitData, true );
		sceneBase.controlReset();

		base.onHolded(sender, pos, dif);
	}
	
	public	int	SelectNumber {
		get {
			return select_number;
		}
	}

	public	int	SortSelectNumber {
		get {
			// Unselected cards map to 100, which places them after any selection number below 100
			// in an ascending sort.
			if( select_number == -1 ) {
				return 100;
			}
			return select_number;
		}
	}

	public	bool	isSelect {
		get {
			return saleSelectNumber.enabled;
		}
	}

	public	void	SelectNumberShow( int cnt ) {

		Cond				= CardPhase.Selected;

		select_number		= cnt;
		// cnt indexes numberSprite, so it must lie within that array; the badge stays wherever the
		// last call placed it.
		saleSelectNumber.sprite	= numbers.numberSprite[cnt];
		saleSelectNumber.enabled	= true;
	}

	public	void	SelectNumberHidden() {

		Cond				= CardPhase.Normal;
		select_number		= -1;
		saleSelectNumber.enabled	= false;
	}

	public	void	PartySelectNumberShow( int cnt ) {

		Cond				= CardPhase.Selected;

		select_number		= cnt;

		Vector3	v			= saleSelectNumber.gameObject.transform.localPosition;
		// 0 marks the party leader: the leader sprite is shown with only x moved to 0; any other
		// count moves the badge to num_pos.
		if( cnt == 0 ) {

			saleSelectNumber.sprite	= leader;
			v.x					= 0;

			saleSelectNumber.gameObject.transform.localPosition	= v;

			saleSelectNumber.enabled	= true;
			return;
		}

		saleSelectNumber.gameObject.transform.localPosition	= num_pos;
		saleSelectNumber.sprite	= numbers.numberSprite[cnt];
		saleSelectNumber.enabled	= true;
	}

	SortDialog.eResult	_result;

	public	SortDialog.eResult	StatusValue {
		set {

			switch( value ) {
				case SortDialog.eResult.hp:
						statusNumber.setValue( unitData.Ability.Hp );
						break;
				case SortDialog.eResult.attack:
						statusNumber.setValue( unitData.Ability.Attack );
						break;
				case SortDialog.eResult.defense:
						statusNumber.setValue( unitData.Ability.Defence );
						break;
				case SortDialog.eResult.cost:
						statusNumber.setValue( unitData.Cost );
						break;
				case SortDialog.eResult.level:
						statusNumber.setValue( unitData.Level );
						break;
				case SortDialog.eResult.range:
						// Range is shown scaled by 100 and truncated, so 1.5 shows 150.
						statusNumber.setValue( (int)(unitData.MstUnitData.AttackRange * 100 ) );
						break;
				case SortDialog.eResult.speed:
						statusNumber.setValue( unitData.Ability.Speed );
						break;
				default:
						break;

			}

			// Keys with no number behind them hide the status number; the rest show it, unless the
			// use overlay is active.
			switch( value ) {
				case SortDialog.eResult._none_:
				case SortDialog.eResult.favorite:
				case SortDialog.eResult.acquisitionDate:
				case SortDialog.eResult.rarity:
				case SortDialog.eResult.attribute:
				case SortDialog.eResult.type:
					StatusNumShow	= false;
					break;
				default:
					StatusNumShow	= true;
					break;
			}
		}
	}

}
