/*
 * Describes one reward or drop slot: the kind of item it holds, the amount, the box it comes in
 * and, for unit rewards, the unit data. Instances come either from server JSON through loadJson or
 * from the static factories, which fill the protected fields directly. createContainer chooses
 * between createUnit and createDrop by item kind and then takes the box kind from the drop, and
 * toJson writes the fields back out as a JSON string.
 */
using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace pot
{
	public class UsrItemContainer
	{
		protected int			id;				//- コンテナID
		protected ContainerKind	container_kind;	//- コンテナ種別
		protected ItemKind		item_kind;		//- アイテム種別
		protected int			item_value;		//- アイテム値
		protected long			unit_id;		//- 所属ユニットID
		protected UsrUnitData	unit_data;		//- Unitデータ
		protected CC_Material 	cc_material_type; //- CC終の秘石アイテム用

		public UsrItemContainer(){}

		// jsonデータから生成
		public UsrItemContainer(Dictionary<string, object> json)
		{
			loadJson( json );
		}

		///////////////////////////////////////////////////////////
		/// プロパティ

		public int ID { get { return id; } }
		/// <summary>
		/// An unset box kind (_none_) reads as wood, so this getter never returns _none_; the
		/// setter stores the value as given.
		/// </summary>
		public ContainerKind containerKind { get { return (container_kind == ContainerKind._none_) ? (ContainerKind.wood) : (container_kind); } set { container_kind = value; } }
		public ItemKind itemKind { get { return item_kind; } }
		public int itemAmount { get { return item_value; } }
		/// <summary>
		/// MstID and UnitID read through unit_data, which is assigned only by createUnit, the kind
		/// 5 ranking path, and loadJson when a "puppet" entry is present.
		/// </summary>
		public int MstID { get { return unit_data.MstID; } }
		public long UnitID { get { return unit_data.UnitID; } }
		public UsrUnitData unitData { get { return unit_data; } }
		public CC_Material CcMaterialType { get { return cc_material_type; } }

		///////////////////////////////////////////////////////////
		/// 外部インターフェイス

		public static UsrItemContainer OrbCreate()
		{
			UsrItemContainer res = new UsrItemContainer();
			res.item_kind = ItemKind.orb;
			res.item_value = 1;

			return res;
		}

		//--------------------------------------------
		/// インスタンスの生成（ドロップ）
		/// id	: ドロップデータの識別ID
		/// drop_item	: ドロップデータ
		public static UsrItemContainer createContainer( int id, MstDropItem drop_item, UsrUnitData unit = null )
		{
			UsrItemContainer res = new UsrItemContainer ();
			
			// With no drop data the result is an empty container with id 0 and default kinds, and
			// no box kind is applied.
			if ( drop_item == null )
			{
				return res;
			}
			
			switch ( drop_item.ItemKind )
			{
				// Unit and every spirit rarity go through createUnit, so the item kind becomes
				// unit and the amount becomes the unit's master ID, whichever spirit kind the drop
				// named.
				case ItemKind.unit:
				case ItemKind.spirit_N:
				case ItemKind.spirit_R:
				case ItemKind.spirit_HR:
				case ItemKind.spirit_SR:
				case ItemKind.spirit_SP:
				res = UsrItemContainer.createUnit( id, unit );
					break;
				default:
					res = UsrItemContainer.createDrop( id, drop_item.ItemKind, drop_item.Amount, drop_item.CcMaterial );
					break;
			}
			
			res.container_kind = drop_item.BoxKind;
			return res;
		}
		
		/// ドロップアイテム
		public static UsrItemContainer createDrop( int id, ItemKind item_kind, int value, CC_Material ccMate )
		{
			UsrItemContainer res = new UsrItemContainer();
			res.id = id;
			res.item_kind = item_kind;
			res.item_value = value;
			res.cc_material_type = ccMate;
			
			return res;
		}
		
		/// ドロップ（ユニット）
		public static UsrItemContainer createUnit( int id, UsrUnitData unit )
		{
			UsrItemContainer res = new UsrItemContainer();
			res.id = id;
			res.item_kind = ItemKind.unit;
			res.item_value = unit.MstID;
			res.unit_data = unit;
			res.unit_id = unit.UnitID;
			
			return res;
		}

		//--------------------------------------------
		/// イベントランキングアイテム生成
		public static UsrItemContainer createEventRankingItem( UsrEventRewardInfo ranking_info, bool first )
		{
			int kind = 0;
			string value = string.Empty;

			if ( first )
			{
				kind = ranking_info.RewardType1;
				value = ranking_info.RewardValue1;
			}
			else
			{
				kind = ranking_info.RewardType2;
				value = ranking_info.RewardValue2;
			}

			return createEventRankingItem( kind, value );
		}

		//--------------------------------------------
		/// イベントランキングアイテム生成
		public static UsrItemContainer createEventRankingItem( UsrEventReachingInfo ranking_info )
		{
			return createEventRankingItem( ranking_info.RewardType, ranking_info.RewardValue );
		}

		/// イベントランキングアイテム生成 ( 内部 )
		public static UsrItemContainer createEventRankingItem( int kind, string value )
		{
			// Maps a numeric reward type to an item kind, and any type outside 1 to 7 stays coin.
			// For example, type 2 with value "3" gives a gacha ticket with amount 3, and type 9
			// with value "5" gives coin with amount 5.
			UsrItemContainer res = new UsrItemContainer();
			res.item_kind = ItemKind.coin;
			switch( kind )
			{
				case 1://コイン
					res.item_kind = ItemKind.coin;
					break;
				case 2://ガチャチケット
					res.item_kind = ItemKind.gacha_ticket;
					break;
				case 3://ガチャポイント
					res.item_kind = ItemKind.gacha_point;
					break;
				case 4://秘石
					res.item_kind = ItemKind.stone;
					break;
				case 5://ユニット
					res.item_kind = ItemKind.unit;
					// For a unit reward, the value string is resolved to a master ID through the
					// unit library, and a standalone unit is built from that ID.
					long mst_id = MstData.LibraryUnit.MstIdGet( value );
					res.unit_data = new UsrUnitData( UsrUnitData.createStandalone( (int)mst_id, 0 ) );
					break;
				case 6://ガチャ無料チケット欠片
					res.item_kind = ItemKind.gacha_ticket_piece;
					break;
				case 7://セットストック拡張
					res.item_kind = ItemKind.box_extend;
					break;
			}
			if ( kind != 5 )
			{
				// int.Parse throws a FormatException when the value isn't a plain integer, so
				// non-unit rewards need numeric values; unit rewards get amount 0 because their
				// value is an ID string.
				res.item_value = int.Parse( value );	//- アイテム値
			}
			else
			{
				res.item_value = 0;
			}
			
			return res;
		}

		///////////////////////////////////////////////////////////
		/// プロトコル関連

		// json->メンバへの設定
		public void loadJson( Dictionary<string, object> json )
		{
			// 各パラメーター取得.
			id				= JsonValue.get<int>(json, "serial_id", id);
			// Each read passes the current field as the fallback, so absent keys leave earlier
			// values in place.
			item_kind		= (ItemKind)JsonValue.get<ItemKind>(json, "item_kind", item_kind);
			cc_material_type 	= (CC_Material)JsonValue.get<CC_Material>(json, "item_sub", cc_material_type);
			item_value		= JsonValue.get<int>(json, "amount", item_value);
			// The same "item_sub" value feeds both the material type and the box kind. Only 2 to 4
			// are taken as a box kind, and anything else, including a missing key, gives bronze:
			// item_sub 3 gives (ContainerKind)3, and item_sub 7 gives bronze.
			int _container_kind = JsonValue.get<int>(json, "item_sub", 0);
			if(_container_kind >= 2 && _container_kind <= 4)
				{ container_kind = (ContainerKind)JsonValue.get<ContainerKind>(json, "item_sub", ContainerKind.bronze); }
			else
				{ container_kind = ContainerKind.bronze; }

			// ユニットが存在していた時にもunit_dataを作る
			if ( item_kind == ItemKind.unit)
			{
				// Unit data is rebuilt only when a "puppet" entry exists; otherwise unit_data
				// keeps its previous value.
				if ( json.ContainsKey( "puppet" ) )
				{
					unit_data = new UsrUnitData( json["puppet"] as Dictionary<string, object> );
				}
			}
		}

		// json文字列を返す
		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.AppendFormat("\"id\":{0},",id);
			sb.AppendFormat("\"container_kind\":{0},", (int)container_kind);
			sb.AppendFormat("\"item_kind\":{0},",(int)item_kind);
			sb.AppendFormat("\"item_value\":{0},",item_value);

			// unit_id and the nested unit JSON are written only for unit items.
			if (item_kind == ItemKind.unit)
			{
				sb.AppendFormat("\"unit_id\":{0},",unit_id);
				if ( unit_data != null )
				{
					sb.AppendFormat("\"unit_data\":{0}",unit_data.toJson());
				}
			}
			sb.Append("}");

			return sb.ToString();
		}

		public string Json
		{
			get { return toJson (); }
		}
	}
}
