/*
 * Shows one friend entry in a list: the leader unit's card, rank, name, level, last-login age and
 * favourite mark. One of the three Init overloads fills the labels and stores the leader unit.
 * SetUnitCardSprite then builds the card from that unit, so the leader must be set before it runs.
 * Holding the card opens the status view for the same unit.
 */
using System.Collections.Generic;
using UnityEngine;
using pot;

public class FriendListBox : MonoBehaviour
{
	public enum ButtonKind
	{
		_none,		
		yes,		//	いいねボタン
		no,			//	ブロックボタン
	}

	[SerializeField]
	private Control button;

	[SerializeField]
	private SpriteRenderer unitCardLabel;

	[SerializeField]
	private SpriteRenderer favoriteLabel;

	[SerializeField]
	private TextMesh rankLabel;

	[SerializeField]
	private TextMesh lastLoginLabel;

	[SerializeField]
	private TextMesh nameLabel;

	[SerializeField]
	private TextMesh unitLevelLabel;

	[SerializeField]
	private Control unitCardButton;

	[SerializeField]
	private Transform card_parent;

	[SerializeField]
	private GameObject card_prefab_object;
	private CardPrefab card_prefab;

	[SerializeField]
	private List<Control> smallButton = new List<Control>();

	/// <summary>
	/// Leader unit that the card and level label are built from. Every Init overload sets it before
	/// SetUnitCardSprite runs.
	/// </summary>
	private UsrUnitData friendLeader;

	private UsrFriendStatus friend_status;

	public int number;

	public UsrUnitData FriendLeaderData
	{
		get
		{
			return friendLeader;
		}

		set
		{
			friendLeader = value;
		}
	}

	public UsrFriendStatus FriendStatus
	{
		get
		{
			return friend_status;
		}

		set
		{
			friend_status = value;

			// Favorite is copied only when a status is given, because its setter writes back into
			// friend_status.
			if( friend_status != null )
			{
				Favorite = friend_status.Favorite;
			}
		}
	}

	// いいねステータス
	public bool Favorite
	{
		set
		{
			// friend_status must already be set, since this writes into it as well as toggling the
			// mark.
			friend_status.Favorite = value;
			favoriteLabel.gameObject.SetActive( value );
		}
	}

	public Control Button
	{
		set
		{
			button = value;
		}
		get
		{
			return button;
		}
	}

	
	public Control YesButton
	{
		get
		{
			// Slot 0 of smallButton; with an empty list reads give null and writes are dropped.
			if( smallButton.Count < 1 )
			{
				return null;
			}
			return smallButton[ 0 ];
		}

		set
		{
			if( smallButton.Count < 1 )
			{
				return;
			}
			smallButton[ 0 ] = value;
		}
	}

	public Control NoButton
	{
		get
		{
			// Slot 1; with fewer than two entries reads give null and writes are dropped.
			if( smallButton.Count < 2 )
			{
				return null;
			}
			return smallButton[ 1 ];
		}

		set
		{
			if( smallButton.Count < 2 )
			{
				return;
			}
			smallButton[ 1 ] = value;
		}
	}

	public Control UnitCardButton
	{
		set
		{
			unitCardButton = value;
		}
		get
		{
			return unitCardButton;
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	void Start()
	{
	}

	/// <summary>
	/// フレーム毎の処理
	/// </summary>
	void Update()
	{
	}

	// ユニットカードスプライトの設定
	private void SetUnitCardSprite()
	{
		if( unitCardLabel != null )
		{
			unitCardLabel.sprite = RuntimeData.GetCardSprite( FriendLeaderData.MstID ).Sprite;
		}

		// Builds the card under card_parent, gives all its children this object's layer, then
		// zeroes its local position so it sits on the parent's origin.
		card_prefab						= CardPrefab.show( card_prefab_object, FriendLeaderData, false );
		card_prefab.transform.parent	= card_parent;

		GameObjectCommon.ChildLayerUnifyAll( card_prefab.gameObject, gameObject.layer );
		card_prefab.transform.localPosition	= Vector3.zero;
	}

	public void Init( int num )
	{
		number = num;

		//ランク
		if( rankLabel != null )
		{
			rankLabel.text		= string.Format( "Lv:{0}", num );
		}

		int unitCount = UsrData.Unit.Data.Count;
		// Wraps the number onto the user's own units, so with 5 units num 7 picks index 2. An
		// empty unit list makes the modulo throw.
		FriendLeaderData			= UsrData.Unit.Data[ num % unitCount ];

		SetUnitCardSprite();

		if( unitLevelLabel != null )
		{
			unitLevelLabel.text	= string.Format( "LV.{0}", FriendLeaderData.Level );
		}
	}

	public void Init( UsrUnitData friend_leader )
	{
		//ランク
		if( rankLabel != null )
		{
			// This overload always shows rank 5.
			rankLabel.text		= string.Format( "Lv:{0}", 5 );
		}

		int unitCount = UsrData.Unit.Data.Count;
		FriendLeaderData			= friend_leader;

		SetUnitCardSprite();

		if( unitLevelLabel != null )
		{
			unitLevelLabel.text	= string.Format( "LV.{0}", FriendLeaderData.Level );
		}
	}

	internal void Init( UsrFriendStatus f )
	{
		FriendStatus = f;
		friendLeader = f.Unit;

		rankLabel.text = string.Format( "Lv:{0}", f.Rank );
		nameLabel.text = f.PlayerName;
		SetUnitCardSprite();

		//lastlogin
		System.TimeSpan span = ui_root.instance.GetNowTime() - f.LastLogin;
		// Longer gaps are capped: 4 days shows "3日以上前". 26 hours gives Days 1, so "1日前"; 90
		// minutes gives "1時間前"; less than an hour shows minutes.
		if( span.Days >= 3 ) lastLoginLabel.text = string.Format( "{0}日以上前", 3 );
		else if( span.Days >= 1 ) lastLoginLabel.text = string.Format( "{0}日前", span.Days );
		else if( span.Hours >= 1 ) lastLoginLabel.text = string.Format( "{0}時間前", span.Hours );
		else lastLoginLabel.text = string.Format( "{0}分前", span.Minutes );

		if( unitCardButton != null )
		{
			// Hooks the card's hold event so a long press opens the leader's status.
			unitCardButton.onHoldedEvent = UnitCard_onHolded;
		}
	}

	public void UnitCard_onHolded( Control sender, int id, int status )
	{
		dollstatus.show( friendLeader, true );
	}
}
