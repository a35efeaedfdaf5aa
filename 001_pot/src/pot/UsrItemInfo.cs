/*
 * Holds one owned item: its item ID, its count and the master entry looked up for that ID. Every
 * descriptive property reads through the master entry and falls back to empty, zero, _none_ or N
 * when no entry was found, so an instance can be read before master data has loaded. Counts change
 * through Num or SubNum, and UsrItemData.ListOrganize drops entries that reach zero or below.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace pot
{
	/// <summary>
	/// User アイテム所持情報
	/// </summary>
	public class UsrItemInfo
	{
		/// <summary>
		/// User固有ID
		/// </summary>
		private int use_id;
		
		private int item_id;

		private int num;

		private MstGameItemData data;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UsrItemInfo(){}
		public UsrItemInfo( Dictionary<string, object> json ){ loadJson( json ); }
		
		///アイテムIDと所持数のみで初期化します
		public UsrItemInfo( int item_id, int num )
		{
			this.item_id = item_id;
			this.num = num;
			// The master entry is fetched here and in loadJson only; if master data loads later,
			// this instance keeps null data until it is reloaded.
			if ( MstData.LibraryGameItemData != null )
				this.data = MstData.LibraryGameItemData.IDGet( this.item_id );
			else
				this.data = null;
		}
		
		public int UseID { get { return use_id; } }
		
		/// <summary>
		/// 対象ID取得
		/// </summary>
		public int ItemID { get { return this.item_id; } }
		
		/// <summary>
		/// アイテム個数
		/// </summary>
		public int Num { set { num = value; } get { return num; } }
		
		/// <summary>
		/// アイテム名
		/// </summary>
		public string Name
		{
			get
			{
				if ( this.data != null )
					return this.data.Name;
				else
					return string.Empty;
			}
		}
		
		/// <summary>
		/// アイテムの種類
		/// </summary>
		public ItemKind Kind
		{
			get
			{
				if ( this.data != null )
					return this.data.Kind;
				else
					return ItemKind._none_;
			}
		}

		/// <summary>
		/// 効果時間
		/// </summary>
		public float EffectTime
		{
			get
			{
				if ( this.data != null )
					return this.data.EffectTime;
				else
					return 0.0f;
			}
		}

		/// <summary>
		/// 比率
		/// </summary>
		public float Ratio
		{
			get
			{
				if ( this.data != null )
					return this.data.Ratio;
				else
					return 0.0f;
			}
		}

		/// <summary>
		/// アイテムを購入した場合増加する数
		/// 購入アイテムのみ必要
		/// </summary>		
		public int PuppetMstID
		{
			get
			{
				if ( this.data != null )
					return this.data.PuppetMstID;
				else
					return 0;
			}
		}
		/// <summary>
		/// アイテムレアリティ スタミナアイテムなどでは設定されていない
		/// </summary>
		public RarityKind Rarity
		{
			get
			{
				if ( this.data != null )
					return this.data.Rarity;
				else
					return RarityKind.N;
			}
		}
		
		public CharaAttributeKind Zokusei
		{
			get
			{
				if ( this.data != null )
					return this.data.Zokusei;
				else
					return CharaAttributeKind._none_;
			}
		}
		
		/// <summary>
		/// 説明
		/// </summary>
		public string Description
		{
			get
			{
				if ( this.data != null )
					return this.data.Description;
				else
					return string.Empty;
			}
		}
		public string PrevDialogMsg
		{
			get
			{
				if ( this.data != null )
					return this.data.PrevDialogMsg;
				else
					return string.Empty;
			}
		}
		public string AfterDialogMsg
		{
			get
			{
				if ( this.data != null )
					return this.data.AfterDialogMsg;
				else
					return string.Empty;
			}
		}

		/// <summary>
		/// 元データ取得
		/// </summary>
		public MstGameItemData Data { get { return this.data; } }
		
#region json
		/// <summary>
		/// jsonから情報をロード 
		/// </summary>
		public void loadJson( Dictionary<string, object> json )
		{
			// The JSON holds one key, the user ID, mapped to the item fields. With several keys,
			// the last one enumerated wins, and with none nothing changes. For
			// {"12":{"item_id":5,"num":3}} this gives use_id 12, item_id 5 and num 3.
			string key_str = string.Empty;
			foreach ( string key in json.Keys )
				key_str = key;
			if ( key_str == string.Empty )
				return;
			Dictionary<string, object> param = json[key_str ] as Dictionary<string, object>;
			// int.TryParse sets use_id to 0 when the key isn't numeric.
			int.TryParse( key_str, out this.use_id );
			// Missing fields keep their current values as the fallback.
			this.item_id = JsonValue.get<int>(param, "item_id", this.item_id);
			this.num = JsonValue.get<int>(param, "num", this.num);
			if ( MstData.LibraryGameItemData != null )
				this.data = MstData.LibraryGameItemData.IDGet( this.item_id );
			else
				this.data = null;
		}
		
		/// <summary>
		/// json文字列を返す
		/// </summary>
		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			// Only item_id and num are written, without the outer user-ID key that loadJson reads.
			sb.Append(JsonValue.encode( "item_id", this.item_id ));
			sb.Append(",");
			sb.Append(JsonValue.encode( "num", this.num ));
			sb.Append("}");
			return sb.ToString();
		}

		/// <summary>
		/// jsonプロパティ
		/// </summary>
		public string Json
		{
			get { return toJson(); }
		}
		#endregion json

		/// <summary>
		/// アイテムを指定数減らす
		/// </summary>
		public void SubNum( int num )
		{
			// There is no lower bound, so the count may go negative, and this method doesn't
			// remove the entry.
			this.num -= num;
		}
		
	}
}
