/*
 * Builds the login bonus card for one day. The static show instantiates the prefab and calls Init,
 * which writes the day label and creates one reward visual under bonus_parent, chosen by the
 * item's kind. Init keeps that visual in card_object, and GetImageName and ChangeBigIcon later
 * search it for a child named by GetImageObjectName, so they rely on Init having run with a
 * non-null item. The card counts as stamped once the stamp object is active or StampAnime has
 * started.
 */
using UnityEngine;
using pot;

public class LoginBonusCard : MonoBehaviour {

    /// <summary>
    /// Init casts these members to int to index item_image, so the serialized sprite array must
    /// follow this order; for example, stamina reads index 1 and coin_up reads index 6.
    /// </summary>
    public enum ItemImageKind
    {
        ticket_snippet,
        stamina,
        resurrection,
        kit,
        exp_up,
        event_up,
        coin_up
    }

    [SerializeField] private GameObject cardPrefab;
    [SerializeField] private GameObject coinPrefab;
    [SerializeField] private GameObject stonePrefab;
    [SerializeField] private GameObject ticketPrefab;
    [SerializeField] private GameObject mapPrefab;
    [SerializeField] private GameObject ccMaterialPrefab;
    [SerializeField] private GameObject gachaPointPrefab;
    [SerializeField] private GameObject unknownPrefab;
    [SerializeField] private GameObject stampAnimPrefab;
    [SerializeField] private Transform bonus_parent;
	[SerializeField] private Transform stamp_anim_parent;

    [SerializeField] private Control touch_control;
	[SerializeField] private GameObject stamp;
	[SerializeField] private TextMesh day_text;

    [SerializeField] private Sprite[] item_image;

    /// <summary>
    /// Assigned before Init checks for a null item, so Day holds the value even when no reward
    /// visual was built.
    /// </summary>
    private int day = 0;
    public int Day { get { return day; } }

    /// <summary>
    /// Reward visual created by Init. It stays null when Init received a null item.
    /// </summary>
    private GameObject card_object;
	/// <summary>
	/// Set by StampAnime, so isStamp reports true even while the stamp object itself is inactive.
	/// </summary>
	private bool stamp_anime = false;

    // prefabはstaticにしない
    public static LoginBonusCard show( GameObject prefab, UsrItemContainer item, int day )
    {
        // The prefab must carry a LoginBonusCard component, and the card returned has already been
        // through Init.
        GameObject go = (GameObject)Instantiate( prefab, Vector3.zero, Quaternion.identity );
        LoginBonusCard card = go.GetComponent<LoginBonusCard>();
        card.Init( item, day );
        return card;
    }

    public void Init( UsrItemContainer item, int day )
    {
        this.day = day;

        // With a null item the day text is left as it is and no reward visual is made, so
        // card_object stays null.
        if( item == null )
        {
            return;
        }

        // The library text is used as a format string, and the day number fills its first
        // placeholder.
        day_text.text = string.Format( MstData.LibraryTextData[ "dt5301" ], day );

        // Every branch below hides touch_control and records its new object in card_object.
        switch( item.itemKind )
        {
        case ItemKind.stone:
        case ItemKind.coin:
        case ItemKind.gacha_ticket:
        case ItemKind.gacha_point:

            // Counted rewards show item.itemAmount on their ItemIcon.
            GameObject icon = (GameObject)Instantiate( GetCreatePrefab( item.itemKind ) );
            icon.transform.parent = bonus_parent;

            ItemIcon item_icon = icon.GetComponent<ItemIcon>();
            item_icon.Value = item.itemAmount;
            this.touch_control.gameObject.SetActive( false );

            this.card_object = icon;
            break;

        case ItemKind.cc_material:
            GameObject materialIcon = (GameObject)Instantiate( GetCreatePrefab( item.itemKind ) );
            materialIcon.transform.parent = bonus_parent;
            // Placed at the parent's origin and moved onto this card's layer so it is drawn with
            // the rest of the card.
            materialIcon.transform.localPosition = Vector3.zero;
            GameObjectCommon.ChildLayerUnifyAll( materialIcon, this.gameObject.layer );

            materialIcon.GetComponent<CCMaterialIcon>().SetSprite( item.CcMaterialType );
            materialIcon.GetComponent<CCMaterialIcon>().Value = item.itemAmount;

            this.touch_control.gameObject.SetActive( false );

            this.card_object = materialIcon;
            break;

        case ItemKind.map:
        case ItemKind.rare_map:

            GameObject mapIcon = (GameObject)Instantiate( GetCreatePrefab( item.itemKind ) );
            mapIcon.transform.parent = bonus_parent;

            this.touch_control.gameObject.SetActive( false );

            this.card_object = mapIcon;
            break;

        case ItemKind.unit:
        case ItemKind.spirit_N:
        case ItemKind.spirit_R:
        case ItemKind.spirit_HR:
        case ItemKind.spirit_SR:
        case ItemKind.spirit_SP:
            // Units and spirits are built through CardPrefab.show from cardPrefab directly, not
            // through GetCreatePrefab. ColliderHit is turned off, and the card is reparented,
            // centred and moved onto this card's layer.
            CardPrefab card = CardPrefab.show( this.cardPrefab, item.unitData, false );
            card.ColliderHit = false;
            card.transform.parent = bonus_parent;
            card.transform.localPosition = Vector3.zero;
            GameObjectCommon.ChildLayerUnifyAll( card.gameObject, this.gameObject.layer );

            this.touch_control.gameObject.SetActive( false );

            this.card_object = card.gameObject;
            break;

        // 回復アイテムをプレゼント箱に入れる場合は typeマテリアル バナー
        case ItemKind.stamina_max:
        case ItemKind.continue_item:
        case ItemKind.box_extend:
        case ItemKind.exp_up:
        case ItemKind.event_pt_up:
        case ItemKind.coin_up:
        case ItemKind.gacha_ticket_piece:

            GameObject typeIcon = (GameObject)Instantiate( GetCreatePrefab( item.itemKind ) );
            typeIcon.transform.parent = bonus_parent;

            ItemIcon typeItemIcon = typeIcon.GetComponent<ItemIcon>();

            // These kinds set Value to -1 instead of item.itemAmount, and are told apart only by
            // the sprite picked in the switch below.
            typeItemIcon.Value = -1;

            // Maps each kind to its item_image slot; for example, continue_item uses resurrection,
            // which is index 2.
            switch( item.itemKind )
            {
            case ItemKind.stamina_max:
                typeItemIcon.IconSprite = item_image[ (int)ItemImageKind.stamina ];
                break;
            case ItemKind.continue_item:
                typeItemIcon.IconSprite = item_image[ (int)ItemImageKind.resurrection ];
                break;
            case ItemKind.box_extend:
                typeItemIcon.IconSprite = item_image[ (int)ItemImageKind.kit ];
                break;
            case ItemKind.exp_up:
                typeItemIcon.IconSprite = item_image[ (int)ItemImageKind.exp_up ];
                break;
            case ItemKind.coin_up:
                typeItemIcon.IconSprite = item_image[ (int)ItemImageKind.coin_up ];
                break;
            case ItemKind.event_pt_up:
                typeItemIcon.IconSprite = item_image[ (int)ItemImageKind.event_up ];
                break;
            case ItemKind.gacha_ticket_piece:
                typeItemIcon.IconSprite = item_image[ (int)ItemImageKind.ticket_snippet ];
                break;
            }

            this.touch_control.gameObject.SetActive( false );

            this.card_object = typeIcon;
            break;

        default:
            // Kinds not handled above get whatever GetCreatePrefab returns for them, which is
            // unknownPrefab unless the kind is listed there.
            GameObject defaultIcon = (GameObject)Instantiate( GetCreatePrefab( item.itemKind ) );
            defaultIcon.transform.parent = bonus_parent;
            this.touch_control.gameObject.SetActive( false );

            this.card_object = defaultIcon;
            break;
        }
    }

    /// <summary>
    /// Returns the prefab Init instantiates for a kind. The recovery and boost kinds share
    /// coinPrefab, and any kind not listed falls back to unknownPrefab.
    /// </summary>
    public GameObject GetCreatePrefab( ItemKind kind )
    {
        switch( kind )
        {
        case ItemKind.coin:
            return this.coinPrefab;

        case ItemKind.stone:
            return this.stonePrefab;

        case ItemKind.cc_material:
            return this.ccMaterialPrefab;

        case ItemKind.gacha_ticket:
            return this.ticketPrefab;

        case ItemKind.map:
        case ItemKind.rare_map:
            return this.mapPrefab;

        case ItemKind.gacha_point:
            return this.gachaPointPrefab;

        case ItemKind.unit:
            return this.cardPrefab;

        // 回復アイテムをプレゼント箱に入れる場合は アイコン使いまわし (仮事項)
        case ItemKind.stamina_max:
        case ItemKind.continue_item:
        case ItemKind.box_extend:
        case ItemKind.exp_up:
        case ItemKind.event_pt_up:
        case ItemKind.coin_up:
        case ItemKind.gacha_ticket_piece:

            return coinPrefab;

        default:
            return this.unknownPrefab;
        }
    }

    /// <summary>
    /// Names the child inside the reward visual that holds its main sprite. An empty string means
    /// the kind has no such child, and both callers then return early.
    /// </summary>
    public string GetImageObjectName( ItemKind kind )
    {
        switch( kind )
        {
        case ItemKind.coin:
            return "present_01_coin";

        case ItemKind.stone:
            return "present_01_seikonseki";

        case ItemKind.cc_material:
            return "present_01_coin";

        case ItemKind.gacha_ticket:
            return "present_01_ticket";

        case ItemKind.map:
        case ItemKind.rare_map:
            return "present_01_map";

        case ItemKind.gacha_point:
            return "present_01_gatyapoint";

        case ItemKind.unit:
            return "Nomal";

        default:
            return string.Empty;
        }
    }

    public string GetImageName( ItemKind kind )
    {
        // Depends on card_object having been set by Init.
        string objName = GetImageObjectName( kind );
        if( objName == string.Empty )
        {
            return string.Empty;
        }

        // Without a slash in the name, the lookup only checks the direct children of card_object.
        Transform child = this.card_object.transform.FindChild( objName );
        if( child == null )
        {
            return string.Empty;
        }

        GameObject obj = child.gameObject;
        if( obj == null )
        {
            return string.Empty;
        }

        // Reports the name of the sprite currently on the child's SpriteRenderer.
        return obj.GetComponent<SpriteRenderer>().sprite.name;
    }

    /// <summary>
    /// Uses the same child lookup as GetImageName, swaps in the given sprite and shrinks that
    /// child.
    /// </summary>
    public void ChangeBigIcon( ItemKind kind, Sprite image )
    {
        string objName = GetImageObjectName( kind );
        if( objName == string.Empty )
        {
            return;
        }

        Transform child = this.card_object.transform.FindChild( objName );
        if( child == null )
        {
            return;
        }

        GameObject obj = child.gameObject;
        if( obj == null )
        {
            return;
        }

        SpriteRenderer render = obj.GetComponent<SpriteRenderer>();
        render.sprite = image;
        // The scale is set outright rather than multiplied, so repeated calls keep the child at
        // 0.5 on x and y.
        obj.transform.localScale = new Vector3( 0.5f, 0.5f, 1f );
    }


	/// <summary>
	/// False when no stamp object is assigned. Otherwise true once SetStamp or StampAnime has run.
	/// </summary>
	public bool isStamp { get {
			if (stamp == null) {
				return false;
			}
			return stamp.activeSelf || stamp_anime;
		}
	}
	public void SetStamp()
	{
        // Shows the stamp at once, with no animation.
        this.stamp.SetActive( true );
	}

	public void StampAnime()
	{
        // Setting the flag first makes isStamp true from this point, before the animation has
        // played.
        this.stamp_anime = true;

        // Each call spawns another animation instance under bonus_parent, at local z of -2.
        GameObject go = (GameObject)Instantiate( this.stampAnimPrefab );
        go.transform.parent = bonus_parent;
        go.transform.localPosition = new Vector3( 0f, 0f, -2f );
	}
}
