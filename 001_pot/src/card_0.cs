/*
 * Drives one card slot of a party display. One of three init methods fills it: from a deck's Units
 * at an index, from a unit directly, or from a friend's unit. An empty unit shows placeholder
 * sprites and hides the card face. Tapping the card opens the party-set scene for the deck slot,
 * holding it opens the unit status view, and tapping the remove button calls cardRemoveEvent with
 * the slot index.
 */
using UnityEngine;
using _SPELL_V03_VIEW_SCRIPTS__SCENES;
using pot;
using pot.conf;

/// <summary>
/// カード一枚一枚のクラス
/// </summary>
public class card_0 : Control
{
    /// <summary>
    /// Control that shows the card sprite and receives the taps, holds and drag input that the init
    /// methods wire up.
    /// </summary>
    [SerializeField]
    private Control card;

    /// <summary>
    /// Card face component. When it is unassigned, the deck and unit overloads of init create it
    /// from cardPrefabObject, while friend_init leaves it unset.
    /// </summary>
    [SerializeField]
    private CardPrefab cardPrefab;
    
    /// <summary>
    /// 除外用独自ボタン
    /// </summary>
    [SerializeField]
    private Control btnRemove;

    /// <summary>
    /// Placeholder sprite for an empty slot; notRemoveSprite is only applied when this one is
    /// assigned.
    /// </summary>
    [SerializeField]
    private Sprite notSelectedSprite;

    [SerializeField]
    private Sprite removeSprite;

    [SerializeField]
    private Sprite notRemoveSprite;

    [SerializeField]
    private GameObject cardPrefabObject;
    
    private CARD_CHANGE_EVENT _cardChangeEvent;
    private CARD_CHANGE_EVENT _cardRemoveEvent;
    /// <summary>
    /// Set only by the deck overload of init; card_onTaped acts only while it is non-null.
    /// </summary>
    private UsrDeckData deckData;

    /// <summary>
    /// Slot position passed back through cardRemoveEvent.
    /// </summary>
    private int index;

    public Event onCardChangeEvent;

    /// <summary>
    /// Writes the id onto the inner control, and card_onTaped later passes it to the party-set
    /// scene. Ignored when card is not assigned.
    /// </summary>
    public int CardId
    {
        set
        {
            if (card == null )
            {
                return;
            }
            card.Id = value;
        }
    }

    public CARD_CHANGE_EVENT cardChangeEvent
    {
        set { _cardChangeEvent = value; }
        get { return _cardChangeEvent; }
    }

    public CARD_CHANGE_EVENT cardRemoveEvent
    {
        get { return _cardRemoveEvent; }
        set { _cardRemoveEvent = value; }
    }

    private UsrUnitData unitData;
    public UsrUnitData UnitData
    {
        get
        {
            return unitData;
        }
    }

    /// <summary>
    /// Takes the unit from deckData.Units[index], which may be null for an empty slot. Wires every
    /// input handler of the card and the remove button, and the status view opened by a hold allows
    /// the favorite option.
    /// </summary>
    public void init(UsrDeckData deckData, int index)
    {
        this.deckData = deckData;
        this.index = index;
        unitData = deckData.Units[index];
        favorite_button = true;
        if (UnitData != null)
        {
            if (cardPrefab != null)
            {   
                // Set runtime settable values
                cardPrefab.gameObject.SetActive(true);
                cardPrefab.ColliderHit = false;
                cardPrefab.Init(unitData, false);
                
            }
            else
            if (cardPrefabObject != null)
            {
                CardPrefab p = CardPrefab.show(cardPrefabObject, unitData, false);
                p.transform.parent = this.transform;
                p.transform.localPosition = Vector3.zero;
                p.ColliderHit = false;
                cardPrefab = p;
            }
            card.gameObject.GetComponent<SpriteRenderer>().sprite = RuntimeData.GetCardSprite(UnitData.MstUnitData.Id).Sprite;
            // カード削除ボタン
            if (removeSprite != null)
            {
                btnRemove.gameObject.GetComponent<SpriteRenderer>().sprite = removeSprite;	//変更
            }
        }
        else
        {
            if (cardPrefab != null)
            {
                cardPrefab.gameObject.SetActive(false);
            }
            if (notSelectedSprite != null)
            {
                card.gameObject.GetComponent<SpriteRenderer>().sprite = notSelectedSprite;
                if (notRemoveSprite != null)
                {
                    btnRemove.gameObject.GetComponent<SpriteRenderer>().sprite = notRemoveSprite;
                }
            }
            else
            {
                card.gameObject.GetComponent<SpriteRenderer>().sprite = null;
            }
        }
        card.onTapedEvent = card_onTaped;
        card.onHoldedEvent = card_onHolded;
        card.controlOnMoved = onMoved;
        card.controlOnPressed = onPressed;
        card.controlOnReleased = onReleased;

        btnRemove.onTapedEvent = btnRemove_onTaped;
        btnRemove.controlOnMoved = onMoved;
        btnRemove.controlOnPressed = onPressed;
        btnRemove.controlOnReleased = onReleased;
    }

    /// <summary>
    /// Same display logic without a deck, so card_onTaped does nothing for this card. This overload
    /// assigns no input handlers, and when it creates the card face it disables the card's
    /// BoxCollider2D.
    /// </summary>
    public void init(UsrUnitData unitData, int index) 
    {
        this.index = index;
        this.unitData = unitData;
        favorite_button = true;
        if (UnitData != null)
        {
            if (cardPrefab != null)
            {   
                // Set runtime settable values
                cardPrefab.gameObject.SetActive(true);
                cardPrefab.ColliderHit = false;
                cardPrefab.Init(this.unitData, false);               
            }
            else if (cardPrefabObject != null)
            {
                CardPrefab p = CardPrefab.show(cardPrefabObject, this.unitData, false);
                p.transform.parent = transform;
                p.transform.localPosition = Vector3.zero;
                p.transform.localScale = new Vector3(1, 1, 1);
                
                p.ColliderHit = false;
                cardPrefab = p;
                
                card.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                
            }
            card.gameObject.GetComponent<SpriteRenderer>().sprite = RuntimeData.GetCardSprite(UnitData.MstUnitData.Id).Sprite;
            // カード削除ボタン

            if (removeSprite != null)
            {
                btnRemove.gameObject.GetComponent<SpriteRenderer>().sprite = removeSprite;    //削除
            }
        }
        else
        {
            if (cardPrefab != null)
            {
                cardPrefab.gameObject.SetActive(false);
            }

            if (notSelectedSprite != null)
            {
                card.gameObject.GetComponent<SpriteRenderer>().sprite = notSelectedSprite;
                if (notRemoveSprite != null)
                {
                    btnRemove.gameObject.GetComponent<SpriteRenderer>().sprite = notRemoveSprite;
                }
            }
            else
            {
                card.gameObject.GetComponent<SpriteRenderer>().sprite = null;
            }
        }
    }

    /// <summary>
    /// Friend variant: favorite_button is false, so the status view opened by a hold has no
    /// favorite option. It reuses an assigned card face but never creates one, and leaves
    /// ColliderHit unchanged.
    /// </summary>
    public void friend_init(UsrUnitData unit, int index)
    {
        this.index = index;
        unitData = unit;
        favorite_button = false;
        if (unit != null)
        {
            if ( cardPrefab != null)
            {   
                // Set runtime settable values
                cardPrefab.gameObject.SetActive(true);
                cardPrefab.Init(unitData, false);
            }
            card.gameObject.GetComponent<SpriteRenderer>().sprite = RuntimeData.GetCardSprite(unit.MstUnitData.Id).Sprite;
            // カード削除ボタン

            if (removeSprite != null)
            {
                btnRemove.gameObject.GetComponent<SpriteRenderer>().sprite = removeSprite;	//変更
            }
        }
        else
        {
            if ( cardPrefab != null)
            {
                cardPrefab.gameObject.SetActive(false);
            }
            if (notSelectedSprite != null)
            {
                card.gameObject.GetComponent<SpriteRenderer>().sprite = notSelectedSprite;
                if (notRemoveSprite != null)
                {
                    btnRemove.gameObject.GetComponent<SpriteRenderer>().sprite = notRemoveSprite;
                }
            }
            else
            {
				card.gameObject.GetComponent<SpriteRenderer>().sprite = null;
            }
        }
        card.onTapedEvent = card_onTaped;
        card.onHoldedEvent = card_onHolded;
        card.controlOnMoved = onMoved;
        card.controlOnPressed = onPressed;
        card.controlOnReleased = onReleased;

        btnRemove.onTapedEvent = btnRemove_onTaped;
        btnRemove.controlOnMoved = onMoved;
        btnRemove.controlOnPressed = onPressed;
        btnRemove.controlOnReleased = onReleased;
    }

    /// <summary>
    /// Ignored during the tutorial and when no deck is set. Otherwise the deck id and card id are
    /// left in ui_party_set's static fields, a fade to the ui_party_set scene starts, and the root
    /// object's name is stored as partySetSceneName.
    /// </summary>
    void card_onTaped(Control sender, int id, int status)
    {
        if(ui_root.instance.checkIsTutorial != true && deckData != null)
        {
            ui_party_set._edit_party = deckData.DeckID;
            ui_party_set.card_Id = card.Id;
            ui_root.instance.fadeToEnd("ui_party_set", true);
            ui_party_set.partySetSceneName = gameObject.transform.root.name;
        }
    }

    /// <summary>
    /// Passed to dollstatus.show on hold; friend_init sets it false and the other init methods set
    /// it true.
    /// </summary>
    bool favorite_button = true;

    /// <summary>
    /// The status view opens only for a filled slot outside the tutorial, but
    /// sceneBase.controlReset runs on every hold.
    /// </summary>
    void card_onHolded(Control sender, int id, int status)
    {
        Debug.Log("card_onHolded");
        if (unitData != null && ui_root.instance.checkIsTutorial != true )
        {
            dollstatus.show(UnitData, favorite_button);
        }
        sceneBase.controlReset();
    }

    /// <summary>
    /// Calls the remove handler without a null check, so cardRemoveEvent must be assigned before
    /// the button is tapped; deck_num and card_id are always sent as 0.
    /// </summary>
    void btnRemove_onTaped(Control sender, int id, int status)
    {
        _cardRemoveEvent(this, 0, index, 0);
    }

    /// <summary>
    /// Hides the card face's state display, so cardPrefab must exist.
    /// </summary>
    public void friendStateOff()
    {
        cardPrefab.stateShow.gameObject.SetActive(false);
    }

    /// <summary>
    /// カードが右クリアイコンになった際のイベント
    /// </summary>
    /// <param name="deck_num"></param>
    /// <param name="index"></param>
    /// <param name="card_id"></param>
    public delegate void CARD_CHANGE_EVENT(Control sender, int deck_num, int index, long card_id);
}
