/*
 * Spawns the pickups that fly into jars during battle: materials, gold, stones, tickets, souls,
 * items, and a doll level-up pickup. Each Add method clones a prefab under this object through
 * CreatePrefab, takes its spilit component and fills in the jar it heads for, the item it carries,
 * its attribute, its sprite and the callback that adds it. Init should be called first so
 * onAddItem is set, otherwise pickups receive a null callback. Treasure-box sprites are chosen by
 * container kind in SetSpilitSprite and TreasureBoxSprite.
 */
using UnityEngine;
using pot;
using pot.resource;

public class BattleJarManager : MonoBehaviour
{
	// ------------------------------------------------------------------------
	// serialize
	// ------------------------------------------------------------------------
	[SerializeField]
	private tubo		_tubo;				// アイテム鍵あり
	[SerializeField]
	private tubo		_orb;				// 魂鍵あり
	[SerializeField]
	private tubo		_item;				// 砂時計鍵あり
	[SerializeField]
	private tubo		_hand;				// ドール鍵あり

	[SerializeField]
	private GameObject	spilitPrefab;		// ざら1プレハブ(素材)
	[SerializeField]
	private GameObject	orbPrefab;			// ざら2プレハブ(魂)
	[SerializeField]
	private GameObject	coinPrefab;			// ざら2プレハブ(ゴールド)
	[SerializeField]
	private GameObject	stonePrefab;		// ざら2プレハブ(決闘石)
	[SerializeField]
	private GameObject	ticketPrefab;		// ざら1プレハブ(お宝券)

	[SerializeField]
	private Sprite[]	treasure_sprites;	// 0:木箱 1:銅箱 2:銀箱 3:金箱
	[SerializeField]
	private Sprite[]	orb_sprites;		// ソウルのスプライト
	[SerializeField]
	private Sprite[]	item_sprites;		// アイテムスプライト

	/// <summary>
	/// Set by Init and handed to every pickup except the doll level-up one.
	/// </summary>
	private MainUpdate.AddItem	onAddItem;

	// ------------------------------------------------------------------------
	/// <summary>
	/// 初期化
	/// </summary>
	//  引数		: MainUpdate.AddItem デリゲート
	//  戻り値		: void
	// ------------------------------------------------------------------------
	public void Init( MainUpdate.AddItem onAddItem )
	{
		this.onAddItem	= onAddItem;
	}

	// ------------------------------------------------------------------------
	// 粒を作成しる
	// ------------------------------------------------------------------------
	private GameObject CreatePrefab(GameObject prefab,Vector3 pos)
	{
		GameObject go = Instantiate(prefab,Vector3.zero,Quaternion.identity) as GameObject;
		// The parent is set before the world position, so pos is taken in world space rather than
		// relative to this object.
		go.transform.parent		= transform;
		go.transform.position	= pos;

		// レイヤー変更
		GameObjectCommon.ChildLayerUnifyAll( go, gameObject.layer );

		return go;
	}

	// ------------------------------------------------------------------------
	/// <summary>
	/// ドールLvアップのアイテムを出撃ドールに吸わせる
	/// </summary>
	//  引数		: Vector3 座標, Sprite スプライト, MainUpdate.AddEnd デリゲート
	//  戻り値		: void
	// ------------------------------------------------------------------------
	public void handAdd( Vector3 pos, Sprite chara_sprite, MainUpdate.AddEnd onAddEnd, BaseCharaPrefab bcp )
	{
		// No item and no onAddItem, so nothing is added to the item totals; only onAddEnd and the
		// target doll are passed on.
		GameObject	go	= CreatePrefab( spilitPrefab, pos );
		spilit		sp	= go.GetComponent<spilit>();
		sp.tubo			= this._hand;		// 鍵あり
		sp.onAddItem	= null;
		sp.onAddEnd		= onAddEnd;
		sp.bcp			= bcp;

		sp.Item			= null;
		sp.Attribute	= CharaAttributeKind._none_;
		sp.chara_sprite.sprite = chara_sprite;
		sp.se_sound = false;		// 余計なSEを抑制
	}

	// ------------------------------------------------------------------------
	/// <summary>
	/// 素材を作成
	/// </summary>
	//  引数		: Vector3 座標, Sprite チップのスプライト, UsrItemContainer UsrItemContainer(中身は素材)
	//  戻り値		: void
	// ------------------------------------------------------------------------
	public void spilitAdd(Vector3 pos, Sprite chara_sprite, UsrItemContainer item )
	{
		// Same wiring as coinAdd, stoneAdd and ticketAdd, which differ only in the prefab; the
		// sprite comes from the item's container kind.
		GameObject	go	= CreatePrefab( spilitPrefab, pos );
		spilit sp		= go.GetComponent<spilit>();
		sp.tubo			= this._tubo;		// 鍵あり
		sp.onAddItem	= this.onAddItem;

		sp.Item			= item;
		sp.Attribute	= CharaAttributeKind._none_;
		sp.chara_sprite.sprite = SetSpilitSprite( item );
	}

	// ------------------------------------------------------------------------
	/// <summary>
	/// ゴールドを作成
	/// </summary>
	//  引数		: Vector3 座標, UsrItemContainer UsrItemContainer
	//  戻り値		: void
	// ------------------------------------------------------------------------
	public void coinAdd( Vector3 pos, UsrItemContainer item )
	{
		GameObject	go	= CreatePrefab( coinPrefab, pos );
		spilit sp		= go.GetComponent<spilit>();
		sp.tubo			= this._tubo;		// 鍵あり
		sp.onAddItem	= this.onAddItem;

		sp.Item			= item;
		sp.Attribute	= CharaAttributeKind._none_;
		sp.chara_sprite.sprite = SetSpilitSprite( item );
	}

	// ------------------------------------------------------------------------
	// 決闘石を追加(デバッグ用)
	// ------------------------------------------------------------------------
	public void stoneAdd( Vector3 pos, UsrItemContainer item )
	{
		GameObject	go	= CreatePrefab( stonePrefab, pos );
		spilit sp		= go.GetComponent<spilit>();
		sp.tubo			= this._tubo;		// 鍵あり
		sp.onAddItem	= this.onAddItem;

		sp.Item			= item;
		sp.Attribute	= CharaAttributeKind._none_;
		sp.chara_sprite.sprite = SetSpilitSprite( item );
	}

	// ------------------------------------------------------------------------
	/// <summary>
	/// お宝券を追加
	/// </summary>
	//  引数		: Vector3 座標, UsrItemContainer UsrItemContainer(中身はお宝券)
	//  戻り値		: void
	// ------------------------------------------------------------------------
	public void ticketAdd( Vector3 pos, UsrItemContainer item )
	{
		GameObject	go	= CreatePrefab( ticketPrefab, pos );
		spilit sp		= go.GetComponent<spilit>();
		sp.tubo			= this._tubo;		// 鍵あり
		sp.onAddItem	= this.onAddItem;	// 加算処理

		sp.Item			= item;
		sp.Attribute	= CharaAttributeKind._none_;
		sp.chara_sprite.sprite = SetSpilitSprite( item );
	}

	// ------------------------------------------------------------------------
	/// <summary>
	/// 魂を作成
	/// </summary>
	//  引数		: Vector3 座標, UsrItemContainer UsrItemContainer(中身は聖霊団素材), CharaAttributeKind 属性
	//  戻り値		: void
	// ------------------------------------------------------------------------
	public void orbAdd( Vector3 pos, UsrItemContainer item, CharaAttributeKind att )
	{
		GameObject	go	= CreatePrefab( orbPrefab, pos );
		spilit sp		= go.GetComponent<spilit>();
		sp.tubo			= this._orb;
		// Indexed by attribute value minus one, so the array's first sprite belongs to the
		// attribute whose value is 1.
		sp.chara_sprite.sprite	= orb_sprites[ (int)att-1 ];
		sp.onAddItem	= this.onAddItem;

		sp.Item			= item;
		sp.Attribute	= att;
	}
	// ------------------------------------------------------------------------
	/// <summary>
	/// アイテムを作成
	/// </summary>
	//  引数		: Vector3 座標, UsrItemContainer UsrItemContainer(中身はアイテム), CharaAttributeKind 属性
	//  戻り値		: void
	// ------------------------------------------------------------------------
	public void itemAdd(Vector3 pos, UsrItemContainer item, CharaAttributeKind att )
	{
		GameObject	go	= CreatePrefab( spilitPrefab, pos );
		spilit sp		= go.GetComponent<spilit>();
		sp.tubo			= this._item;
		// Unlike SetSpilitSprite, this reads item.itemKind directly, so item must not be null.
		sp.chara_sprite.sprite	= item_sprites[ ItemObj.GetItemNumber(item.itemKind) ];
		sp.onAddItem	= this.onAddItem;

		sp.Item			= item;
		sp.Attribute	= att;
	}

	// ------------------------------------------------------------------------
	/// <summary>
	/// スプライト取得
	/// </summary>
	//  引数		: UsrItemContainer item
	//  戻り値		: Sprite
	// ------------------------------------------------------------------------
	public Sprite SetSpilitSprite( UsrItemContainer item )
	{
		// A null item gives a null sprite.
		if( item!=null ){
			// 宝箱
			return TreasureBoxSprite( item.containerKind );	// item.containerKind で分岐してくれるよ
		}
		return null;
	}
	public Sprite TreasureBoxSprite(ContainerKind kind) {
		// いちいち server/TreasureBoxIdConverter.cs で変換するの面倒なので スイッチ で
		switch(kind)
		{
			// _none_ falls back to the wooden box; wood, bronze, silver and gold map to indexes 0
			// to 3, and any other kind returns null.
			case ContainerKind._none_:	// いくらなんでも 木箱 でいいよね...
			case ContainerKind.wood:	// M
				return treasure_sprites[0];
			case ContainerKind.bronze:	// S
				return treasure_sprites[1];
			case ContainerKind.silver:	// L
				return treasure_sprites[2];
			case ContainerKind.gold:	// LL
				return treasure_sprites[3];
			default:
				return null;
		}
	}
}
