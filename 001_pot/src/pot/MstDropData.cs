/*
 * Holds drop table entries loaded from a JSON "items" array, and picks or expands them by table
 * number. MstDropItem is one entry with its table, item kind, amount, ratio, unit and box fields.
 * MstDropData keeps all entries in one list. Lot draws a single entry from one table by cumulative
 * ratio, createMapReward turns every entry of a table into a UsrItemContainer, and numberList
 * reports which table numbers exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace pot
{
	//---------------------------
	/** ドロップアイテムのデータ */
	public class MstDropItem
	{
		private int id;
		/** テーブル番号 */
		private int table_number;
		/** アイテムの種別.しみ団設定 */
		private ItemKind item_kind;
		/** 入手数 */
		private int amount;
        /** 全体での出現確率 */
        private int ratio;
		/** ユニットのID ※ゲストの場合は0とすること */
		private int unit_id;
		/** CCテストの単語 */
		private CC_Material cc_material;
		/** ボックスの種類.宝箱系のドロップアイテムなら指定する */
		private ContainerKind box_kind;
		
		public	MstDropItem(Dictionary<string, object> json)
		{
			loadJson(json);
		}
		//---------------------------
		public int			Id				{ get { return id;				} }
		public int			TableNumber		{ get { return table_number;	} }
		public ItemKind		ItemKind		{ get { return item_kind;		} }
		public int			Amount			{ get { return amount;			} }
		public int			Ratio			{ get { return ratio;           } }
		public int			UnitId			{ get { return unit_id;			} }
		public CC_Material	CcMaterial		{ get { return cc_material;     } }
		public ContainerKind	BoxKind		{ get { return box_kind;		} }

		public void	loadJson(Dictionary<string, object> json)
		{
			id			= JsonValue.get<int>( json, "id",			id );
			table_number= JsonValue.get<int>( json, "table_number",	table_number );
			// The kind is read under two key spellings; the second read gets the first result as
			// its third argument, so "item_kind" is applied after "itemKind".
			item_kind	= JsonValue.get<ItemKind>( json, "itemKind",	item_kind );
			item_kind	= JsonValue.get<ItemKind>( json, "item_kind",	item_kind );
			amount		= JsonValue.get<int>( json, "amount",		amount );
            ratio       = JsonValue.get<int>(json, "ratio",         ratio);
			unit_id		= JsonValue.get<int>( json, "unit_id",		unit_id );			
			cc_material = JsonValue.get<CC_Material>(json, "cc_material", cc_material);
			box_kind    = JsonValue.get<ContainerKind>(json, "box_kind", box_kind);
		}
		/** コンソール表示用的な */
		public String toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("{");
			sb.Append (JsonValue.encode( "id",			id				)); sb.Append(",");
			sb.Append (JsonValue.encode( "table_number",table_number	)); sb.Append(",");
			sb.Append (JsonValue.encode( "item_kind",	item_kind		)); sb.Append(",");
			sb.Append (JsonValue.encode( "amount",		amount			)); sb.Append(",");
            sb.Append (JsonValue.encode( "ratio",       ratio           )); sb.Append(",");
			sb.Append (JsonValue.encode( "unit_id",		unit_id			)); sb.Append(",");
			sb.Append (JsonValue.encode( "cc_material", cc_material     )); sb.Append(",");
			sb.Append (JsonValue.encode( "box_kind", box_kind     ));
			sb.Append ("}");
			return sb.ToString();
		}
		internal String Json { get { return toJson (); } }
	}

	//---------------------------
	public class MstDropData
	{
		private List<MstDropItem> data = new List<MstDropItem>();

		public	MstDropData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public List<MstDropItem> Data { get {return data; } }

		static int seed = Environment.TickCount;
		public MstDropItem Lot( int table )
		{
            // A table of 0 is treated as table 1; any other number, including one with no entries,
            // passes through unchanged.
            if ( table==0 ) { table=1; } // 濾過チェック
			MstDropItem[] items = data.Where( obj=>obj.TableNumber==table ).ToArray();
            // num is 0 to 99 inclusive. Because the test is n > num, an entry with ratio 0 is
            // never picked. With ratios 30 and 70, draws 0 to 29 pick the first entry and 30
            // to 99 pick the second.
            int num = Env.Random.Next(0, 100);
			// Running total of ratios in stored order; the first entry whose total passes the draw
			// is returned.
			int n   = 0;
			foreach (MstDropItem item in items) {
				n += item.Ratio;
				if ( n > num ) {
					return item;
				}
			}
            // Reached when the table has no entries or its ratios add up to no more than the draw,
            // e.g. ratios 30 and 50 with a draw of 85, so callers must accept null.
            return null;
		}
		
		public void	loadJson(Dictionary<string, object> json)
		{
			// A missing "items" key throws KeyNotFoundException; entries are appended in array
			// order.
			List<object> items = json["items"] as List<object>;
			foreach ( object itemObj in items ) {
				MstDropItem item = new MstDropItem(itemObj as Dictionary<string, object>);
				data.Add( item );
			}
		}

		/** 入手物を作る */
		public List<UsrItemContainer> createMapReward( int number )
		{
			List<UsrItemContainer> list = new List<UsrItemContainer>();
			// Unlike Lot, the table number is used as given and ratios are ignored: every entry of
			// the table becomes one container, in stored order.
			MstDropItem[] items = data.Where( obj=>obj.TableNumber==number ).ToArray();
			foreach (var item in items ) {
				if ( item == null ) {
					continue;
				}
				UsrUnitData unit = null;
				// Unit and the spirit kinds from N to SR build a standalone unit from the entry's
				// UnitId; spirit_SP uses the fixed id below; every other kind passes a null unit.
				switch ( item.ItemKind ) {
				case ItemKind.unit:
				case ItemKind.spirit_N:
				case ItemKind.spirit_R:
				case ItemKind.spirit_HR:
				case ItemKind.spirit_SR:
					unit = UsrUnitData.createStandalone( item.UnitId, 0 );					
					break;
				case ItemKind.spirit_SP:
					unit = UsrUnitData.createStandalone( 12000700, 0 );					
					break;
				}
				list.Add( UsrItemContainer.createContainer( 0, item, unit ) );
			}
			return list;
		}

        public List<int> numberList()
        {
            var set = new HashSet<int>();
            foreach ( var d in data ) {
                if ( d == null ) {
                    continue;
                }
                // Table numbers above 1000 are left out; the result holds each remaining number
                // once, in HashSet order rather than sorted.
                if ( d.TableNumber > 1000 ) {
                    continue;
                }
                set.Add(d.TableNumber);
            }
            if ( set == null ) {
                return null;
            }
           
            return set.ToList();
        }

	}
}
