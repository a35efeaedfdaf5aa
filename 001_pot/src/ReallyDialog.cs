/*
 * Reward dialog that lays icons out on a scroll pane's client in a grid. First it adds up coins,
 * stones and gacha tickets, and each total above zero gets one icon with the sum. After that, each
 * rare map and each unit or spirit card in the list gets its own icon. Other item kinds are
 * skipped. A null list shows 30 placeholder cards. Only the SetItems property refreshes the pane
 * bounds afterwards; the static show does not.
 */
using UnityEngine;
using System.Collections.Generic;
using pot;

public class ReallyDialog : CommonDialog
{

	[SerializeField]
	private ScrollPane scrollPane;

	[SerializeField]
	private GameObject cardPrefab;

	[SerializeField]
	private GameObject coinPrefab;

	[SerializeField]
	private GameObject stonePrefab;

	[SerializeField]
	private GameObject ticketPrefab;

	[SerializeField]
	private GameObject mapPrefab;

	[SerializeField]
	private GameObject unknownPrefab;

	private List<GameObject> items;			//	アイテムデータ

	//	ダイアログ起動処理関数
	public static ReallyDialog show( GameObject prefab, List<UsrItemContainer> items )
	{
		GameObject				gameobj = Instantiate( prefab ) as GameObject;
		ReallyDialog	com_inst = gameobj.GetComponent<ReallyDialog>();

		com_inst.setItems( items );

		return	com_inst;
	}

	//	初期化
	private void Awake()
	{
	}

	//	レイヤー設定
	private void setLayer( GameObject gameObject, int layer )
	{
		gameObject.layer = layer;
		for( int i = 0; i < gameObject.transform.childCount; i ++ )
		{
			setLayer( gameObject.transform.GetChild( i ).gameObject, layer );
		}
	}

	/// <summary>
	/// アイテムデータプロパティ
	/// </summary>
	public List<UsrItemContainer> SetItems
	{
		set
		{
			setItems( value );
			scrollPane.updateBounds();
		}
	}

	private void setItems( List<UsrItemContainer> items )
	{
		Vector3 pos	= Vector3.zero ;
		if( items != null )
		{
			// Totals are summed first so each currency gets a single icon whatever the number of
			// entries.
			int total_coin		= 0;									//	レア獲得コイン合計数
			int total_stone		= 0;									//	レア獲得ストーン合計数
			int total_ticket	= 0;									//	レア獲得ガチャチケット合計数
			foreach( UsrItemContainer item in items )					//	現在取得可能な報酬のみのデータになっている
			{
				switch( item.itemKind )									//	レア報酬の種類
				{
					case ItemKind.coin:									//	ゲームコイン
						total_coin		+= item.itemAmount;
						break;

					case ItemKind.stone:								//	ストーン
						total_stone		+= item.itemAmount;
						break;

					case ItemKind.gacha_ticket:							//	ガチャチケット
						total_ticket	+= item.itemAmount;
						break;
				}
			}

			//	アイテムの獲得情報表示
			if( total_coin > 0 )										//	コインをレア報酬として獲得した場合
			{
				GameObject		coin_obj	= Instantiate( coinPrefab ) as GameObject;
				coin_obj.transform.parent			= this.scrollPane.client;
				coin_obj.transform.localPosition	= pos;

				setLayer( coin_obj, this.scrollPane.client.gameObject.layer );
				ItemIcon	icon	= coin_obj.GetComponent<ItemIcon>();
				icon.Value	= total_coin;

				// Cells are 9 units apart and wrap at 45, which gives five columns at x 0, 9, 18,
				// 27 and 36. Each new row moves 9 down.
				pos.x	+= 9f;
				if( pos.x >= 45f )
				{
					pos.x	= 0f;
					pos.y	-= 9f;
				}
			}

			if( total_stone > 0 )										//	ストーンをレア報酬として獲得した場合
			{
				GameObject		stone_obj	= Instantiate( stonePrefab ) as GameObject;
				stone_obj.transform.parent			= this.scrollPane.client;
				stone_obj.transform.localPosition	= pos;

				setLayer( stone_obj, this.scrollPane.client.gameObject.layer );
				ItemIcon	icon	= stone_obj.GetComponent<ItemIcon>();
				icon.Value	= total_stone;

				pos.x	+= 9f;
				if( pos.x >= 45f )
				{
					pos.x	= 0f;
					pos.y	-= 9f;
				}
			}

			if( total_ticket > 0 )										//	ガチャチケットをレア報酬とし獲得した場合
			{
				GameObject		ticket_obj	= Instantiate( ticketPrefab ) as GameObject;
				ticket_obj.transform.parent				= this.scrollPane.client;
				ticket_obj.transform.localPosition		= pos;

				setLayer( ticket_obj, this.scrollPane.client.gameObject.layer );
				ItemIcon	icon	= ticket_obj.GetComponent<ItemIcon>();
				icon.Value	= total_ticket;

				pos.x	+= 9f;
				if( pos.x >= 45f )
				{
					pos.x	= 0f;
					pos.y	-= 9f;
				}
			}

			// A second pass, so the maps and cards follow the currency icons in the same grid.
			foreach( UsrItemContainer item in items )
			{
				UnityEngine.Debug.Log( item.itemKind );
				switch( item.itemKind )
				{
					//	レア地図画像
					case ItemKind.rare_map:								//	地図をレア報酬として獲得した場合
						GameObject	map	= Instantiate( mapPrefab ) as GameObject;
						map.transform.parent			= this.scrollPane.client;
						map.transform.localPosition		= pos;
						setLayer( map, this.scrollPane.client.gameObject.layer );
						break;

					//	カード画像
					case ItemKind.unit:									//	ユニットカード（ユニット人形は隠す）
					case ItemKind.spirit_N:								//	スピリットカード[ N ]
					case ItemKind.spirit_R:								//	スピリットカード[ R ]
					case ItemKind.spirit_HR:							//	スピリットカード[ HR ]
					case ItemKind.spirit_SR:							//	スピリットカード[ SR ]
					case ItemKind.spirit_SP:							//	スピリットカード[ SP ]
						GameObject	card_obj	= Instantiate( cardPrefab ) as GameObject;
						card_obj.transform.parent			= this.scrollPane.client;
						card_obj.transform.localPosition	= pos;

						CardPrefab	card_prefab	= card_obj.GetComponent<CardPrefab>();
						// The card is set up from the item's unit data and its collider is
						// disabled.
						card_prefab.Init( item.unitData, false );

						card_prefab.ColliderHit	= false;						//	当たり判定を非表示に変更

						setLayer( card_obj, this.scrollPane.client.gameObject.layer );
						break;

					default:
						// continue skips the position advance, so skipped kinds leave no gap.
						continue;
				}

				pos.x	+= 9f;
				if( pos.x >= 45f )
				{
					pos.x	= 0f;
					pos.y	-= 9f;
				}
			}
		}
		else
		{															//	遷移先画面に報酬データが存在しない場合
			// The wrap test here is above 41.5. 36 + 9 = 45 still wraps, so this also gives five
			// columns, 6 rows for 30 cards.
			for( int i = 0; i < 30; i++ )							//	ダミーカードを30枚表示
			{
				GameObject	obj	= Instantiate( cardPrefab ) as GameObject;
				obj.transform.parent			= this.scrollPane.client;
				obj.transform.localPosition		= pos;
				setLayer( obj, this.scrollPane.client.gameObject.layer );

				pos.x	+= 9f;
				if( pos.x	> 41.5f )
				{
					pos.x	= 0f;
					pos.y	-= 9f;
				}
			}
		}
	}
}
