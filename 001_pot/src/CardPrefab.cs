/*
 * Card view with a normal sprite, a blank sprite and a stats panel. The three Init overloads build
 * it from a CharaParameter, from master unit data or from user unit data, and each static show
 * instantiates the prefab and calls the matching Init. Selection switches which sprite is visible,
 * and the alpha and colour helpers change the normal sprite and the panel together.
 */
using UnityEngine;

public class CardPrefab : MonoBehaviour	{

	public int cardNumber;
	public SpriteRenderer nomal;
	public SpriteRenderer blank;
	public CradStateShow stateShow;

    /// <summary>
    /// Only the CharaParameter overload of Init sets this.
    /// </summary>
    public CharaParameter charaData;

    [SerializeField]
    private BoxCollider2D collider2d;

    /// <summary>
    /// Taken from the renderer's world-space bounds, so it changes with scale.
    /// </summary>
    public Vector2 CardSize { get { return (Vector2)nomal.bounds.size; } }

    /// <summary>
    /// Does nothing when no collider is assigned.
    /// </summary>
    public bool ColliderHit{ set { if (this.collider2d == null) return; this.collider2d.enabled = value;} }

	private bool selected = false;
	/// <summary>
	/// Exactly one of the two renderers is enabled: the blank one when selected, the normal one
	/// otherwise.
	/// </summary>
	public  bool Selected{
		get {return selected;}
		set 
        {
			selected = value;
			
			if( selected )
            {
				nomal.enabled = false;
				blank.enabled = true;
			}
            else
            {
				nomal.enabled = true;
				blank.enabled = false;
			}
		}
	}

    public bool CardActive
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }


    public void Init(CharaParameter charaPara)
    {
        charaData = charaPara;
        
        nomal.sprite = RuntimeData.GetCardSprite(charaPara.mstUnit.Id).Sprite;
		blank.sprite = RuntimeData.GetCardFrameSprite(charaPara.mstUnit.Id).Sprite;
        //setDollTypeValue

        DollTypeLabel.IconVariation cc;
        if (charaPara == null || charaPara.usrUnit == null)
        {
            cc = DollTypeLabel.IconVariation.bronze;
        }
        else
        {
            // The icon variation is the user unit's CC plus 1, cast to the enum. Bronze is used
            // when there is no user unit data.
            cc = (DollTypeLabel.IconVariation)(charaPara.usrUnit.CC + 1);
        }
        stateShow.SetDollTypeValue( charaPara.attribute,
                                    charaPara.dollAttackType, 
                                    cc);
        stateShow.SetLevelValue(charaPara.level);
        stateShow.SetCostValue(charaPara.cost);
        stateShow.SetOrbValue( charaPara.attribute, charaPara.spend_orb );
	}

    /// <summary>
    /// Always shows level 1 and the bronze icon, and leaves charaData unchanged.
    /// </summary>
    public void Init(pot.MstUnitData mst)
    {
        nomal.sprite = RuntimeData.GetCardSprite(mst.Id).Sprite;
        blank.sprite = RuntimeData.GetCardFrameSprite(mst.Id).Sprite;
        stateShow.SetDollTypeValue(mst.Zokusei, mst.DollType, DollTypeLabel.IconVariation.bronze );
        stateShow.SetLevelValue(1);
        stateShow.SetCostValue(mst.Cost);
        stateShow.SetOrbValue( mst.Zokusei, mst.SpendOrb );
    }

    public void Init(pot.UsrUnitData unit, bool stateHide = false)
    {
        // The normal sprite is replaced only when a card sprite is found for this unit.
        ResCardSprite rcs = RuntimeData.GetCardSprite ( unit.MstID );
        if (rcs != null) {
            nomal.sprite = rcs.Sprite;
        }

        // With stateHide set, the stats panel is hidden and no stats are written.
        if (stateHide)
        {
            stateShow.gameObject.SetActive(false);
            return;
        }

        DollTypeLabel.IconVariation cc;
        if (unit == null)
        {
            cc = DollTypeLabel.IconVariation.bronze;
        }
        else
        {
            cc = (DollTypeLabel.IconVariation)(unit.CC + 1);
        }
        stateShow.gameObject.SetActive(true);
        stateShow.SetDollTypeValue(unit.MstUnitData.Zokusei, 
                                   unit.MstUnitData.DollType,
                                   cc);
        stateShow.SetLevelValue(unit.Level);
        stateShow.SetCostValue(unit.Cost);
        stateShow.SetOrbValue( unit.MstUnitData.Zokusei, unit.MstUnitData.SpendOrb );
    }

    /// <summary>
    /// Clears the normal sprite and hides the panel. The blank renderer is left as it is.
    /// </summary>
    public void Blank()
    {
        nomal.sprite = null;
        stateShow.gameObject.SetActive(false);
    }

	public static CardPrefab show(GameObject prefab, CharaParameter cp)
	{
		GameObject card = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		
		CardPrefab cardPrefab = card.GetComponent<CardPrefab>();
		cardPrefab.Init(cp);
		return cardPrefab;
	}

    public static CardPrefab show(GameObject prefab, pot.MstUnitData mst)
    {
        GameObject card = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;

        CardPrefab cardPrefab = card.GetComponent<CardPrefab>();
        cardPrefab.Init(mst);
        return cardPrefab;
    }

	public static CardPrefab show( GameObject prefab, pot.UsrUnitData unit, bool stateHide = false )
	{
		GameObject card = Instantiate( prefab, Vector3.zero, Quaternion.identity ) as GameObject;

        CardPrefab cardPrefab = card.GetComponent<CardPrefab>();
        cardPrefab.Init(unit, stateHide);
		return cardPrefab;
	}

	// Use this for initialization
	void Start () 
	{

	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// true makes the card fully opaque; false makes it half transparent (alpha 0.5).
	/// </summary>
	public void CardAlphaChange(bool flag){
		if( flag ) {
			cardTransparency( 1.0f );
		}
		else {
			cardTransparency( 0.5f );
		}
	}
	/// <summary>
	/// Keeps the normal sprite's RGB and sets only its alpha, and passes the same alpha to the
	/// stats panel.
	/// </summary>
	private void cardTransparency(float a)
    {
        this.nomal.color = new Color(nomal.color.r,
                                    nomal.color.g,
                                    nomal.color.b,
                                    a);
		stateShow.showTransparency(a);
	}
	
	/// <summary>
	/// Sets the RGB and keeps the current alpha, so it works alongside cardTransparency.
	/// </summary>
	public void cardColor( Color color )
    {
        this.nomal.color = new Color(color.r,
                                    color.g,
                                    color.b,
                                    nomal.color.a);
		stateShow.showColor(color);
	}

    private SpriteRenderer parent_sprite;
    public void SetParentSprite( SpriteRenderer sr )
    {
        this.parent_sprite = sr;
    }

    /// <summary>
    /// Copies the parent sprite's alpha on each call, so the card fades with it. It does nothing
    /// until SetParentSprite has been called.
    /// </summary>
    public void EnhanceTransparencyUpdate()
    {
        if (parent_sprite != null)
        {
            this.cardTransparency(parent_sprite.color.a);
        }
    }
}
