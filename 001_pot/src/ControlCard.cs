/*
 * Shows a player's row of battle cards, lays them out side by side, and turns touches on the row
 * into tap, hold, select, escape and skill callbacks. Init builds one card per non-null parameter
 * and calls RowUpdate, which places the active cards, sizes hitArea and sets the scroll bounds
 * that ScrollOverCheck clamps to. Each frame the owner calls Single_doUpdate: it refreshes every
 * card's skill and blink state through onSkillCheck and onBlink, then, outside other mode, reads
 * touch input. The doll handlers and HandReset change card state and lay the row out again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Calrivio.peripheral;


public class ControlCard : MonoBehaviour
{
    public delegate void TapEvent(BattleCardPrefab cp);
    public delegate void HoldEvent(BattleCardPrefab cp);
    public delegate void SelectEvent(BattleCardPrefab cp);
	public delegate void EscapeEvent(long serial_id);
	public delegate void SkillEvent( long serial_id );
	public delegate bool SkillCheck( long serial_id );
	public delegate void BlinkEvent( long serial_id, bool blink );
	public delegate void TouchRelease_CardEvent();
	public delegate void DollActive(BaseCharaPrefab bcp);
	
	/// <summary>
	/// Selects how the row reacts: normal takes input, other still updates cards but ignores
	/// touches, and hide deactivates the whole object.
	/// </summary>
	public enum eMode
	{
		normal,		// 通常
		other,		// 通常操作は不可 !!!!
		hide,
	};

	private eMode _mode;
	
	public bool isOtherMode { get { return _mode == eMode.other; } }
	public bool isHideMode { get { return _mode == eMode.hide; } }
	
	/// <summary>
	/// Besides setting the mode, this turns off every card collider, both row colliders and both
	/// arrows; the assigned fields are null-checked one by one.
	/// </summary>
	public void SetOtherMode()
	{
		_mode = eMode.other;

		SetCardHit(false);

		if (hitArea != null)
		{
			hitArea.enabled = false;
		}

		if( cardViewArea != null )
		{
			cardViewArea.enabled = false;
		}

		if (left_arrow != null)
		{
			left_arrow.enabled = false;
		}

		if (right_arrow != null)
		{
			right_arrow.enabled = false;
		}
	}

	public void SetHideMode()
	{
		_mode = eMode.hide;
		gameObject.SetActive( false );
	}

    public TapEvent onTap;
    public HoldEvent onHold;
    public SelectEvent onSelect;
	public EscapeEvent onEscape;
	public SkillEvent onSkill;
	public SkillCheck onSkillCheck; 
	public BlinkEvent onBlink;

    public GameObject cardObject;
    [SerializeField]
    protected BoxCollider2D hitArea;
    [SerializeField]
    protected Transform parentOrigin;
	[SerializeField]
	private SpriteRenderer left_arrow;
	[SerializeField]
	private SpriteRenderer right_arrow;

    [SerializeField]
    private BoxCollider2D cardViewArea;
	[SerializeField]
	private SpriteRenderer player_number_sprite;
	[SerializeField]
	private List<Sprite> stay_number_sprite_list;
	[SerializeField]
	private List<Sprite> active_number_sprite_list;

	private float left_margin = 0;
	private float right_margin = 3;
	private bool updateActive = true;

	// 参戦プレイヤー
	private int player_number;

	/// <summary>
	/// The number is used as an index into the sprite lists, so it must be below their counts; an
	/// empty stay list leaves the sprite as it is.
	/// </summary>
	public void SetPlayerNumber(int number)
	{
		this.player_number = number;

		if (player_number_sprite == null || stay_number_sprite_list == null)
			return;

		if (stay_number_sprite_list.Count <= 0)
			return;

		player_number_sprite.sprite = stay_number_sprite_list[this.player_number];
	}

	public void PlayerNumberActive() {
		if (player_number_sprite == null || stay_number_sprite_list == null)
			return;
		player_number_sprite.sprite = active_number_sprite_list[this.player_number];
	}

	public void PlayerNumberStay() {
		if (player_number_sprite == null || stay_number_sprite_list == null)
			return;
		player_number_sprite.sprite = stay_number_sprite_list[this.player_number];
	}

	
	public Camera uiCamera { get { return ui_root.instance.controlCamera; } }
	public Transform ParentOrigin { get { return parentOrigin; } }

	public BoxCollider2D CardViewArea { get { return cardViewArea; } }

    protected List<BattleCardPrefab> cardPrefab = new List<BattleCardPrefab>();
    public List<BattleCardPrefab> CardList { get { return cardPrefab; } }
    public Vector3 CardPrefabPosition(int i) { return cardPrefab[i].transform.position; }


    /// <summary>
    /// Returns the first card whose parameters match both the unit number and the player number of
    /// the log entry, skipping null cards and cards without data; null if none match.
    /// </summary>
    public BattleCardPrefab getCard(CommandoLog commando)
    {
        foreach (BattleCardPrefab prefab in cardPrefab)
        {
			if( prefab == null ){
				continue;
			}

			CharaParameter param = prefab.charaData;
			if( param == null ){
				continue;
			}
			
            if(param.unit_number == commando.unit_number && param.player_number == commando.player_number )
            {
                return prefab;
            }
        }
        return null;
    }

	/// <summary>
	/// Looks up a card by its unit's UnitID; the doll handlers below all go through this and do
	/// nothing when it returns null.
	/// </summary>
	public BattleCardPrefab getCardPrefab( long serial_id )
	{
		foreach (BattleCardPrefab prefab in cardPrefab)
		{
			if( prefab == null ){
				continue;
			}
			
			CharaParameter param = prefab.charaData;
			if( param == null ){
				continue;
			}
			
			if( param.usrUnit.UnitID == serial_id)
			{
				return prefab;
			}
		}
		return null;
	}	

	/// <summary>
	/// The scroll origin is reset to zero before the cards are built, so RowUpdate(true) can place
	/// the row at its left bound relative to the local origin.
	/// </summary>
	public void Init(List<CharaParameter> charaPara, int player_number)
	{
		SetPlayerNumber( player_number );

		intiLocalPosition = Vector3.zero;

		int i = 0;

		updateActive = true;

		foreach (CharaParameter single in charaPara)
		{
			if (single != null)
			{
				BattleCardPrefab card = BattleCardPrefab.show(cardObject, single);
				GameObjectCommon.ObjectParent(gameObject, card.gameObject);
                // cardNumber uses the position in charaPara, counting null entries, while the
                // button Ids use the index in cardPrefab.
                card.cardNumber = i;
				// Both buttons on every card share these two handlers, which find the card again
				// through the Id set just below.
				card.EscapeButton.controlOnTaped += onEscapeButton;
				card.SkillButton.controlOnTaped += onSkillButton;
				card.EscapeButton.Id = cardPrefab.Count;
				card.SkillButton.Id = cardPrefab.Count;
                cardPrefab.Add(card);
			}
            ++i;
		}

		// Lays out the new cards and moves the row to its starting scroll position.
		RowUpdate( true );
    }

    public void GameOverReset()
    {
		HandReset();
    }

    /// <summary>
    /// Lays out only active cards, left to right, one card width apart, so a deactivated card
    /// leaves no gap. Example: three active cards 4 wide sit at x 0, 4 and 8; hitSize.x is 12 and
    /// hitArea's centre is (12 - 4) / 2 = 4. hitArea and cardViewArea must be assigned, as neither
    /// is null-checked here.
    /// </summary>
    public void RowUpdate( bool init )
    {
        int i = 0;
        float firstWidth = 0;
        Vector2 hitSize = Vector2.zero;

        foreach (BattleCardPrefab single in cardPrefab)
        {
			if( single == null ){
				continue;
			}
			if( ! single.CardActive )
			{
				continue;
			}
			single.transform.localPosition = new Vector3(i * single.CardSize.x, 0, 1);
            hitSize.x += single.CardSize.x;
            if (i == 0)
            {
                firstWidth = single.CardSize.x;
                hitSize.y = single.CardSize.y;
            }
            i += 1;
        }

        Vector2 hitPos = Vector2.zero;
        hitPos.x = (hitSize.x - firstWidth) / 2;

		// With a 12-wide row and a 10-wide view, scrollMin is -(12 - 10) - 3 = -5 and scrollMax is
		// 0. With a 20-wide view scrollMin would be 5, above scrollMax, so it is pulled down to 0
		// and scrolling is turned off.
		scrollMin = -(hitSize.x - cardViewArea.size.x) - right_margin;
        scrollMax = left_margin;


        hitArea.center = hitPos;
        hitArea.size = hitSize;


		if( scrollMin > scrollMax ){
			scrollMin = scrollMax;
			scroll_ok = false;
		}else{
			scroll_ok = true;
		}

		Vector3 cardViewPos = cardViewArea.transform.localPosition;
		cardViewPos.x = -left_margin;
		cardViewArea.transform.localPosition = cardViewPos;

		// The view area's size has already been read above, so it is hidden after layout.
		cardViewArea.gameObject.SetActive( false );

        if (init)
        {
            // Only the first layout moves the row; later relayouts keep the current scroll and
            // rely on ScrollOverCheck to pull it back inside the new bounds.
            transform.localPosition = new Vector3(intiLocalPosition.x + scrollMax, intiLocalPosition.y, intiLocalPosition.z);
        }

		ScrollOverCheck();
    }

    void Start()
    {

    }

    private bool pressed;

    /// <summary>
    /// While pressed, this object's own collider is off so the Physics2D.OverlapPoint queries
    /// during the drag do not return it.
    /// </summary>
    public bool Pressed
    {
        set
        {
            pressed = value;
            gameObject.collider2D.enabled = !value;
        }
        get { return pressed; }
    }
    private Vector2 slide_pos;
    private float hold_time;
    private bool hold_flag;
	private bool out_aria_flag = false;

    #region ---照合

    /// <summary>
    /// With updateActive false nothing runs; in other mode the cards still update but touches are
    /// ignored.
    /// </summary>
    public void Single_doUpdate()
    {
        if (!updateActive)
        {
            if(focus)
            {
            }
			return;
        }

        Card_doUpdate();
		
		if( isOtherMode )
		{
			return;
		}

        Input_doUpdate();
    }

    /// <summary>
    /// SkillActive is cleared every frame and recomputed only for cards whose command object is
    /// shown, and only those blink. onSkillCheck and onBlink are called without a null check, so
    /// both must be set before the first update.
    /// </summary>
    public void Card_doUpdate()
    {
        foreach (BattleCardPrefab single in cardPrefab)
        {
			if( single == null ){
				continue;
			}
			
			single.doUpdate();
			
			bool blink_flag = false;
			
			single.SkillActive = false;
			
			if( single.CommandObjActive ) 
			{
				if( single.charaData != null )
				{
					single.SkillActive = onSkillCheck( single.charaData.usrUnit.UnitID );
				}
				blink_flag = true;
			}

			if( single.charaData != null ){
				onBlink( single.charaData.usrUnit.UnitID, blink_flag );
			}
		}
    }

    /// <summary>
    /// A press only counts if it lands on this object's collider. While held, a move selects a card
    /// or scrolls, a release taps the card under the finger, and one second without moving or
    /// releasing fires onHold once.
    /// </summary>
    public void Input_doUpdate()
    {
        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;

        scroll();
		
		
        if (pressed)
        {
            if (touch.isMoved(0))
            {
                focus = true;
                Vector2 pos = uiCamera.ScreenToWorldPoint(touch.getPosition(0));

                // slide_pos holds the previous frame's position and becomes the movement since
                // then; it is set back to the current position below. Example: from (1, 0) to (3,
                // 0.5) gives (2, 0.5), mostly sideways, so the row scrolls.
                slide_pos.x = pos.x - slide_pos.x;
                slide_pos.y = pos.y - slide_pos.y;
				Logger.battle.log( "slidePos:" + slide_pos );
				
				
				
				if( ! DebugMultiMode )
				{
					Collider2D hit = Physics2D.OverlapPoint( pos );
					if (hit != null)
					{
						onSelect(hit.gameObject.GetComponent<BattleCardPrefab>());
					}
					Pressed = false;
				}
				else
				{
					// スライド量が横移動よりならスクロール
					if( CommonFunction.Abs( slide_pos.x ) >= CommonFunction.Abs( slide_pos.y ) && scroll_ok )
					{
						// スクロールする
						Vector3 scrollVelocity = transform.localPosition;
						// The row moves by the finger's change since lastPos, which the still-held
						// branch below keeps updated.
						scrollVelocity.x += pos.x - lastPos.x;
						transform.localPosition = scrollVelocity;
						ScrollOverCheck();

						lastPos = pos;
						velosity = 0;
					}
					else
					{
						Collider2D hit = Physics2D.OverlapPoint( pos );
						if (hit != null)
						{
							onSelect(hit.gameObject.GetComponent<BattleCardPrefab>());
						}
						Pressed = false;
					}
				}

                slide_pos = pos;
            }
            else if (touch.isReleased(0))
            {
                Pressed = false;

                focus = false;
                Vector2 pos = uiCamera.ScreenToWorldPoint(touch.getPosition(0));

                // hitArea is switched off just for the point query so the query can reach the card
                // beneath it, then restored to its earlier state.
                bool flag = hitArea.enabled;
                hitArea.enabled = false;
                Collider2D hit = Physics2D.OverlapPoint(pos);
                hitArea.enabled = flag;
				ResetCommand();

                if (hit != null)
                {
                    onTap(hit.gameObject.GetComponent<BattleCardPrefab>());
                }
                hold_time = 0;
                hold_flag = false;
            }
            else
            {

                // Stored each still frame so the first scroll step of a drag starts from the last
                // resting point.
                lastPos = uiCamera.ScreenToWorldPoint(touch.getPosition(0));

                if (!hold_flag)
                {
                    // Time accumulates only until the hold fires; hold_flag then blocks a second
                    // onHold for the same press.
                    hold_time += Time.deltaTime;
                    if (hold_time >= 1.0f)
                    {
                        hold_flag = true;
                        Vector2 pos = uiCamera.ScreenToWorldPoint(touch.getPosition(0));

                        bool flag = hitArea.enabled;
                        hitArea.enabled = false;
                        Collider2D hit = Physics2D.OverlapPoint( pos );
                        hitArea.enabled = flag;

                        if (hit != null)
                        {
                            onHold(hit.gameObject.GetComponent<BattleCardPrefab>());
                        }
                    }
                }
            }
        }
        else
        {
            hold_time = 0;
            hold_flag = false;

            if (touch.isPressed(0))
            {
                Vector2 pos = uiCamera.ScreenToWorldPoint(touch.getPosition(0));
                slide_pos = pos;

                // A press outside the row is remembered, and the release that follows closes any
                // open command objects.
                if (!gameObject.collider2D.OverlapPoint(pos))
                {
					out_aria_flag = true;
                    return;
                }

                focus = true;
                Pressed = true;
            }
        }
		
		if( out_aria_flag && touch.isReleased(0))
		{
			out_aria_flag = false;
			ResetCommand();
		}
    }
    #endregion

    private Vector3 intiLocalPosition = Vector3.zero;


    #region スクロール
	private float scrollMin = - 2;
	private float scrollMax = 5;

	private bool scroll_ok = true;

    private float spaec = 8;

    private float velosity;

    private bool debug_multi_mode = false;
    public bool DebugMultiMode { get { return debug_multi_mode; } set { debug_multi_mode = value; } }
    /// <summary>
    /// The velocity shrinks by a factor of 1.25 each frame, e.g. 1 then 0.8 then 0.64, and is
    /// applied on the y axis of the world position.
    /// </summary>
    void scroll()
    {
		// このモードのみ インパクトによるスクロールが出来る
		if (DebugMultiMode)
		{
			velosity /= 1.25f;
			transform.position += new Vector3(0, velosity, 0);
			ScrollOverCheck();
		}
    }

    private Vector3 lastPos = Vector3.zero;

    /// <summary>
    /// Clamps the row's local x to [origin + scrollMin, origin + scrollMax] and zeroes the velocity
    /// at either bound; both arrows are switched off at the end.
    /// </summary>
    private void ScrollOverCheck()
    {
        if (transform.localPosition.x >= intiLocalPosition.x + scrollMax)
        {
            left_arrow.enabled = false;
            transform.localPosition = new Vector3(intiLocalPosition.x + scrollMax, intiLocalPosition.y, intiLocalPosition.z);
			velosity = 0;
        }
        else if (!left_arrow.enabled)
        {
            left_arrow.enabled = true;
        }
        
        if (transform.localPosition.x <= intiLocalPosition.x + scrollMin)
        {
            right_arrow.enabled = false;
            transform.localPosition = new Vector3(intiLocalPosition.x + scrollMin, intiLocalPosition.y, intiLocalPosition.z);
			velosity = 0;
        }
        else if (!right_arrow.enabled)
        {
            right_arrow.enabled = true;
        }
		
        left_arrow.enabled = false;
        right_arrow.enabled = false;
    }

    #endregion

    /// <summary>
    /// コストチェック.
    /// </summary>
    public void onCostChk(int cost)
    {
        // A card is usable when the available cost is at least the card's cost: with cost 5, a
        // card costing 6 is unusable and one costing 5 is usable. Null cards are not skipped here.
        foreach (BattleCardPrefab single in cardPrefab)
        {
			if( cost < single.Cost )
            {
                single.CardUse = false;
            }
            else{
                single.CardUse = true;
            }
        }
    }

    bool focus = false;
    public void ReleaseFunc()
    {
        foreach (BattleCardPrefab single in cardPrefab)
        {
            single.Selected = false;
        }
        focus = false;
    }

	public void SetCardHit( bool flag)
	{
        foreach (BattleCardPrefab single in cardPrefab)
        {
			if( single == null ){
				continue;
			}
			single.ColliderHit = flag;
        }
	}

    /// <summary>
    /// Out-of-range numbers and null cards are ignored. Otherwise every card gets the opposite flag
    /// first, so with true only that card is hittable and with false only that card is not.
    /// </summary>
    public void SetSingleCardHit(bool flag, int number)
    {
		if( cardPrefab == null || cardPrefab.Count <= number || cardPrefab[ number ] == null ){
			return;
		}
		
		SetCardHit( ! flag );
        cardPrefab[number].ColliderHit = flag;
    }
	
	public void DollUsed_onActive( BaseCharaPrefab bcp)
	{
		SetDollSortie( bcp, true );
	}

	/// <summary>
	/// The card's doll is withdrawn first. A doll at zero or less HP marks the card used and
	/// removes it from the row, which relayouts; one with HP left starts the card's revival. During
	/// the tutorial's second quest, it also sets the tutorial tap flag.
	/// </summary>
	public void DollUsed_onDelete( BaseCharaPrefab bcp)
	{
		SetDollSortie( bcp, false );
		
		if( bcp.isNowHp <= 0 )
		{
			SetDollUsed( bcp, true );
			SetCardActive( bcp, false );
		}else{
			CardRevivalStart( bcp );
		}

		if( ui_root.instance.checkIsTutorial )
		{
			if( ui_root.instance.checkTutorial_quest_2_now )
			{
				ui_root.instance.isTutorialTap = true;	
			}
		}	
	}

	private void CardRevivalStart( BaseCharaPrefab bcp )
	{
		BattleCardPrefab battleCardPrefab = getCardPrefab( bcp.SerialId );
		if( battleCardPrefab == null ){
			return;
		}
		battleCardPrefab.RevivalStart( bcp );
	}

	
	private void SetDollUsed( BaseCharaPrefab bcp, bool flag )
	{
		BattleCardPrefab battleCardPrefab = getCardPrefab( bcp.SerialId );
		if( battleCardPrefab == null ){
			return;
		}
		battleCardPrefab.DollUsed = flag;
	}
	
	private void SetDollSortie( BaseCharaPrefab bcp, bool flag )
	{
		BattleCardPrefab battleCardPrefab = getCardPrefab( bcp.SerialId );
		if( battleCardPrefab == null ){
			return;
		}
		if( flag ){
			battleCardPrefab.DollSorite( bcp );
		}else{
			battleCardPrefab.DollRetreat();	
		}
	}
	
	private void SetCardActive( BaseCharaPrefab bcp, bool flag )
	{
		BattleCardPrefab battleCardPrefab = getCardPrefab( bcp.SerialId );
		if( battleCardPrefab == null ){
			return;
		}
		battleCardPrefab.CardActive = flag;
		RowUpdate( false );
	}


    public void CardReset()
    {
        foreach (BattleCardPrefab single in cardPrefab)
        {
            single.Selected = false;
        }
    }

    public void SortieMaxCheck(bool flag)
    {
        foreach (BattleCardPrefab single in cardPrefab)
        {
			if( single == null ){
				continue;
			}
			
            single.SortieMax = flag;
        }
    }
	
	/// <summary>
	/// Cards whose doll is not out are marked unused and active again, every card is reset, and the
	/// row is laid out again to include the cards that return.
	/// </summary>
	public void HandReset()
	{
		foreach (BattleCardPrefab single in cardPrefab)
		{
			if( single == null ){
				continue;
			}
			
			if( ! single.isDollSortie )
			{
				single.DollUsed = false;
				single.CardActive = true;
			}
			
			single.Reset();
		}
		RowUpdate( false );
	}

	/// <summary>
	/// True when every non-null card is dead, and also when the list is empty or holds only nulls.
	/// </summary>
	public bool isExterminated
	{
		get{
			foreach( BattleCardPrefab bcp in cardPrefab )
			{
				if( bcp == null ){
					continue;
				}
				
				if( ! bcp.isDead ){
					return false;
				}
			}
			return true;
		}
	}


	/// <summary>
	/// The sender's Id is the card's index in cardPrefab, set in Init; an Id of 8 is redirected to
	/// the last card, and any other Id outside the list is ignored. Command objects are closed
	/// before onEscape is called.
	/// </summary>
	public void onEscapeButton( Control sender, Vector2 pos, Vector2 dif )
	{		
		// 逃げる
		int id = sender.Id;
		
		if( id == 8 ){
			id = cardPrefab.Count - 1;
		}
		
		if( id < 0 || id >= cardPrefab.Count ){
			return;
		}
		
		BattleCardPrefab battleCardPrefab = cardPrefab[ id ];
		if( battleCardPrefab == null ){
			return;
		}
		ResetCommand();
		onEscape( battleCardPrefab.charaData.usrUnit.UnitID );
	}

	/// <summary>
	/// Uses the same Id lookup as onEscapeButton and then calls onSkill with the card's UnitID.
	/// </summary>
	public void onSkillButton( Control sender, Vector2 pos, Vector2 dif )
	{		
		int id = sender.Id;
		
		if( id == 8 ){
			id = cardPrefab.Count - 1;
		}
		
		if( id < 0 || id >= cardPrefab.Count ){
			return;
		}
		
		BattleCardPrefab battleCardPrefab = cardPrefab[ id ];
		if( battleCardPrefab == null ){
			return;
		}
		ResetCommand();
		onSkill( battleCardPrefab.charaData.usrUnit.UnitID );
	}

	/// <summary>
	/// Each card is re-initialised with a copy of its data: HP, attack and defence times ten, HP
	/// refilled, cost 1. Example: MaxHp 100 becomes 1000 and Hp 1000.
	/// </summary>
	public void UnitPowerUp(){
		foreach (BattleCardPrefab single in cardPrefab)
		{
			CharaParameter newData = new CharaParameter( single.charaData );
			newData.MaxHp *= 10;
			newData.Hp = newData.MaxHp;
			newData.attack *= 10;
			newData.defense *= 10;
			newData.cost = 1;
			single.Init( newData );
		}
	}

	/// <summary>
	/// Each card gets a copy of its data with fixed values: very high HP and defence and attack 1,
	/// then is re-initialised with it.
	/// </summary>
	public void BlockMax(){
		foreach (BattleCardPrefab single in cardPrefab)
		{
			CharaParameter newData = new CharaParameter( single.charaData );
			newData.MaxHp = 999999;
			newData.Hp = newData.MaxHp;
			newData.attack = 1;
			newData.defense = 99999;
			single.Init( newData );
		}
	}

	/// <summary>
	/// Hides the command object on every card; input handling calls this on release and before the
	/// escape and skill callbacks.
	/// </summary>
	public void ResetCommand(){
		foreach( BattleCardPrefab cp in cardPrefab ){
			cp.CommandObjActive = false;
		}
    }

}
