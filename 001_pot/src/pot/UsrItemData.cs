/*
 * Keeps the player's held items as UsrItemInfo entries, which can be looked up by item kind.
 * loadJson rebuilds the list from two counts in UsrData.Status (holy stones and gacha tickets,
 * matched to master IDs by kind) plus each entry of "item_data". ListOrganize then drops every
 * entry whose count is zero or below.
 */
using System.Linq;
using System.Text;
using System.Collections.Generic;

//========================================
// アイテム所持情報
//========================================
namespace pot
{
	public class UsrItemData
	{
		private List<UsrItemInfo> list = new List<UsrItemInfo>();

		private List<UsrItemInfo> delete_list = new List<UsrItemInfo>();
		
		// コンストラクタ
		public UsrItemData(){}

		public UsrItemData( Dictionary<string, object> json )
		{
			loadJson( json );
		}

		/// <summary>
		/// アイテムリスト
		/// </summary>
		public List<UsrItemInfo> ItemList
		{
			get { return this.list; }
		}

		// jsonから情報をロード
		public void loadJson( Dictionary<string, object> json )
		{
			this.list = new List<UsrItemInfo>();

			// A null json or a missing item master leaves the list empty, so even the status-based
			// entries are skipped.
			if ( json == null )
				return;

			if ( MstData.LibraryGameItemData == null )
				return;

			int holystone_id = MstData.LibraryGameItemData.KindGet(ItemKind.holystone).ID;
			this.AddUsrItem( holystone_id, UsrData.Status.Stone );

			int raregacha_id = MstData.LibraryGameItemData.KindGet(ItemKind.gacha_ticket).ID;
			this.AddUsrItem( raregacha_id, UsrData.Status.RaregachaTicket );

			// 再度アイテム所持を読み込む.
			if (json.ContainsKey("item_data") && (json["item_data"] != null))
			{
				object ary_obj = json["item_data"] as object;
				List<object> ary = (List<object>)ary_obj;
				foreach (Dictionary<string, object> j in ary) {
					this.list.Add( new UsrItemInfo(j) );
				}
			}

			this.ListOrganize();
		}

		// json文字列を返す
		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("\"list\":[");
			bool firstFlg = true;
			foreach (UsrItemInfo d in this.list) {
				if ( !firstFlg ) {
					sb.Append(",");
				}
				// AppendLine adds a line break after each item's JSON, before the next comma.
				sb.AppendLine( d.toJson () );
				firstFlg = false;
			}
			sb.Append("]");
			sb.Append("}");
			
			return sb.ToString();
		}
		
		// jsonプロパティ
		public string Json
		{
			get { return toJson(); }
		}

		/// <summary>
		/// アイテムを追加
		/// </summary>
		public void AddUsrItem( int id, int num )
		{
			this.list.Add( new UsrItemInfo( id, num ) );
		}

		/// <summary>
		/// アイテムの所持数が0以下ならリストから削除
		/// </summary>
		public void ListOrganize()
		{
			// Removal happens in a second pass because removing from a List<T> while a foreach
			// walks it throws InvalidOperationException.
			this.delete_list = new List<UsrItemInfo>();
			foreach ( UsrItemInfo info in this.list )
			{
				if ( info.Num <= 0 )
					this.delete_list.Add( info );
			}

			foreach ( UsrItemInfo info in this.delete_list )
			{
				this.list.Remove( info );
			}
		}

		public UsrItemInfo getItemData( ItemKind itemKind )
		{
			// Find returns the first entry of that kind, or null when none matches, which getNum
			// turns into 0.
			UsrItemInfo itemData = list.Find (slot => (slot.Kind == itemKind));
			return itemData;
		}

		public int getNum( ItemKind itemKind )
		{
			UsrItemInfo itemData = getItemData(itemKind);
			if (itemData != null)
				return itemData.Num; 
			return 0;
		}
	}
}
