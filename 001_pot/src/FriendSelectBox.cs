/*
 * Fills one plate in a friend or ranking list. It stores a player's friend status and leader unit,
 * writes rank, name, leader card, a friend/other label and last-login text, and wires the
 * leader-card button. Init(UsrFriendStatus) and HelperInit fill the full friend view. The
 * UsrRankingInfo overload and InitRankingPlate show only rank, name and card, and hide the time,
 * who and login labels. Holding the leader card opens the unit status view for friendLeader.
 */
using UnityEngine;

using System.Collections.Generic;

using pot.Serialize;


public class FriendSelectBox : MonoBehaviour
{

    public enum FriendSelectKind
    {
        friend,
        adventurer,
    }

    [SerializeField]
    Control button;

    [SerializeField]
    SpriteRenderer whoLabel;
    [SerializeField]
    SpriteRenderer unitCardLabel;
    [SerializeField]
    SpriteRenderer pointLabel;
    [SerializeField]
    SpriteRenderer favoriteLabel;

    [SerializeField]
    TextMesh levelLabel;
    [SerializeField]
    TextMesh timeRemainingLabel;
    [SerializeField]
    TextMesh loginLabel;
    [SerializeField]
    TextMesh nameLabel;

    [SerializeField]
    List<Sprite> whoSprite;

    [SerializeField]
    List<Sprite> pointSprite;

    [SerializeField]
    Control unitCardButton;

    [SerializeField]
    CardPrefab         card_prefab;

    /// <summary>
    /// フレンドのリーダー情報
    /// </summary>
    pot.UsrUnitData     friendLeader;
    pot.UsrFriendStatus friend_status;

    public pot.UsrUnitData FriendLeaderData
    {
        get {
            return friendLeader;
        }
        set {
            friendLeader = value;
        }
    }
    public pot.UsrFriendStatus FriendStatus
    {
        get {
            return friend_status;
        }
        set {
            friend_status = value;
        }
    }

    public bool Favorite {
        set {
            // friend_status must already be set, because this setter writes into it; the Init
            // methods assign it first for that reason.
            friend_status.Favorite = value;
            favoriteLabel.gameObject.SetActive( value );
        }
    }
    public Control Button {
        get {
            return button;
        }
        set {
            button = value;
        }
    }
    public Control UnitCardButton {
        get {
            return unitCardButton;
        }
        set {
            unitCardButton = value;
        }
    }

    public void Init( int num )
    {
        // Shows only a level number and leaves friend_status and friendLeader unset, so
        // FriendStatus stays null for plates made this way.
        levelLabel.text = string.Format( "Lv:{0}", num );
    }


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    internal void InitRankingPlate( pot.UsrFriendStatus f )
    {
        // Runs the full friend Init, then hides the time, who and login labels. The null checks
        // let prefabs that lack those labels work.
        Init( f );
        if( timeRemainingLabel!=null ){
            timeRemainingLabel.gameObject.SetActive(false);
        }
        if ( whoLabel != null)
        {
            whoLabel.gameObject.SetActive(false);
        }
        if ( loginLabel != null)
        {
            loginLabel.gameObject.SetActive(false);
        }
    }
    internal void InitRankingPlate( pot.UsrRankingInfo f )
    {
        Init( f );
    }

    internal void HelperInit( pot.UsrFriendStatus f )
    {
        friend_status = f;
        friendLeader = f.Unit;
        Favorite = f.Favorite;

        levelLabel.text = string.Format( "Rank:{0}", f.Rank );
        nameLabel.text = f.PlayerName;

        // デッキリーダーのカード
        unitCardLabel.sprite = RuntimeData.GetCardSprite(f.Unit.MstID).Sprite;

        // Helper plates hide the who label by disabling its renderer instead of swapping its
        // sprite.
        whoLabel.enabled = false;
        pointLabel.sprite = null;

        System.TimeSpan time = ui_root.instance.GetNowTime() - f.LastLogin;
        // Picks the coarsest unit of the time since last login. Three or more days is capped at a
        // fixed 3-day text, one or two days show days, and under a day shows whole hours, else
        // minutes. For example, 1 day 5 hours gives 1日前, and 2 h 40 min gives 2時間前.
        if( time.Days >= 3 )
        {
            timeRemainingLabel.text = string.Format( "{0}日以上前", 3 );
        }else if ( time.Days >= 1 )
        {
            timeRemainingLabel.text = string.Format("{0}日前", time.Days);
        }
        else if (time.Hours >= 1)
        {
            timeRemainingLabel.text = string.Format("{0}時間前", time.Hours);
        }
        else
        {
            timeRemainingLabel.text = string.Format("{0}分前", time.Minutes);
        }

        if (unitCardButton != null)
        {
            unitCardButton.onHoldedEvent = UnitCard_onHolded;
            // Copies the main button's current tap handler, so tapping the card acts like tapping
            // the plate; a handler assigned to the main button later is not picked up here.
            unitCardButton.onTapedEvent = button.onTapedEvent;
        }

        card_prefab.Init( f.Unit, false );
    }

    internal void Init( pot.UsrFriendStatus f )
    {
        friend_status = f;
        friendLeader = f.Unit;
        Favorite = f.Favorite;

        levelLabel.text = string.Format( "Rank:{0}", f.Rank );
        nameLabel.text = f.PlayerName;

        // デッキリーダーのカード
        unitCardLabel.sprite = RuntimeData.GetCardSprite( f.Unit.MstID ).Sprite;


        // Only the friend state uses whoSprite[0]; every other state, including unknown values,
        // uses whoSprite[1]. The point label is cleared in all cases.
        switch ( f.FriendStatus )
        {
            case pot.FriendStatus._none_:
            case pot.FriendStatus.request:
            case pot.FriendStatus.reject:
                whoLabel.sprite = whoSprite[1];
                pointLabel.sprite = null;
                break;
            case pot.FriendStatus.friend:
                whoLabel.sprite = whoSprite[0];
                pointLabel.sprite = null;
                break;
            default:
                whoLabel.sprite = whoSprite[1];
                pointLabel.sprite = null;
                break;
        }


        System.TimeSpan time = ui_root.instance.GetNowTime() - f.LastLogin;
        if( time.Days >= 3 )
        {
            timeRemainingLabel.text = string.Format( "{0}日以上前", 3 );
        }else if ( time.Days >= 1 )
        {
            timeRemainingLabel.text = string.Format("{0}日前", time.Days);
        }
        else if (time.Hours >= 1)
        {
            timeRemainingLabel.text = string.Format("{0}時間前", time.Hours);
        }
        else
        {
            timeRemainingLabel.text = string.Format("{0}分前", time.Minutes);
        }

        if (unitCardButton != null)
        {
            unitCardButton.onHoldedEvent = UnitCard_onHolded;
            unitCardButton.onTapedEvent = button.onTapedEvent;
        }

        card_prefab.Init( f.Unit, false );
    }

    internal void Init( pot.UsrRankingInfo f )
    {
        // For the local player's own entry, values come from local user status and the first unit
        // of the current deck. friendLeader and the card-button handlers are left as they were.
        if( f.PlayerID == pot.Env.PlayerID )
        {
            levelLabel.text = string.Format("Rank:{0}",pot.UsrData.Status.Rank);
            nameLabel.text = pot.UsrData.Status.PlayerName;
            card_prefab.Init(pot.UsrData.Status.CurrentDeck.Units[0], false);
        }else
        {
            friendLeader = f.Puppet;

            levelLabel.text = string.Format( "Rank:{0}", f.Rank );
            nameLabel.text = f.Name;

            // デッキリーダーのカード
            if (f.Puppet != null)
            {
                ResCardSprite s = RuntimeData.GetCardSprite( f.Puppet.MstID );
                unitCardLabel.sprite = s.Sprite;

                if (unitCardButton != null)
                {
                    unitCardButton.onHoldedEvent = UnitCard_onHolded;
                    unitCardButton.onTapedEvent = button.onTapedEvent;
                }

                card_prefab.Init( f.Puppet, false );
            }
        }

        if( timeRemainingLabel!=null ){
            timeRemainingLabel.gameObject.SetActive(false);
        }
        if ( whoLabel != null)
        {
            whoLabel.gameObject.SetActive(false);
        }
        if ( loginLabel != null)
        {
            loginLabel.gameObject.SetActive(false);
        }
    }

    public void UnitCard_onHolded(Control sender, int id, int status)
    {
        // Shows the status view for whichever leader the last Init stored.
        dollstatus.show( friendLeader, false );
    }
}
