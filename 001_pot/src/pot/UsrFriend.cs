/*
 * Models friends. UsrFriendData is one friendship record between two player IDs, and
 * UsrLibraryFriendData lists them. UsrFriendStatus is one player as shown in friend or candidate
 * lists, with name, attribute, rank, favorite flag, status, a representative unit and last login,
 * and UsrLibraryFriendStatus lists those. Each type is built from a decoded JSON dictionary
 * through loadJson and written back with toJson. A UsrFriendStatus can also come from multiplayer
 * info, from player status data or at random.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace pot {
	public class UsrFriendData {
		private Int64 player_1;
		private Int64 player_2;
		private FriendStatus friend_status;
		private int friend_result;
		private bool favorite_1;    //T/F
		private bool favorite_2;    //T/F
		private DateTime friend_date;

		//constractor
		public UsrFriendData(Dictionary<string, object> json){
			loadJson(json);
		}

		public Int64 PlayerID1{ get { return player_1; } }
		public Int64 PlayerID2{ get { return player_2; } }
		public FriendStatus Status{ get { return friend_status; } }
		public int Result{ get { return friend_result; } }
		public DateTime FriendDate{ get { return friend_date; } }

		//--------json
		public void loadJson(Dictionary<string, object> json) {
			player_1 = JsonValue.get<Int64>(json, "player_1", player_1);
			player_2 = JsonValue.get<Int64>(json, "player_2", player_2);
			friend_status = JsonValue.get<FriendStatus>(json, "friend_status", friend_status);
			friend_result = JsonValue.get<int>(json, "friend_result", friend_result);
			// Both favorite keys are read directly, so each must exist and hold a boxed Int64, or
			// the indexer or cast throws. Any nonzero number counts as true.
			favorite_1 = ((Int64)json["favorite_1"] != 0) ? true : false;
			favorite_2 = ((Int64)json["favorite_2"] != 0) ? true : false;
			friend_date = JsonValue.get<DateTime>(json, "friend_date", friend_date);
		}
		public string toJson(){
			var builder = new StringBuilder();
			builder.Append("{");
			builder.Append(JsonValue.encode("player_1", player_1));
			builder.Append(",");
			builder.Append(JsonValue.encode("player_2", player_2));
			builder.Append(",");
			builder.Append(JsonValue.encode("friend_status", friend_status));
			builder.Append(",");
			builder.Append(JsonValue.encode("friend_result", friend_result));
			builder.Append(",");
			builder.AppendFormat("\"favorite_1\":{0},", favorite_1);
			builder.AppendFormat("\"favorite_2\":{0},", favorite_2);
			builder.Append(JsonValue.encode("friend_date", friend_date));
			builder.Append("}");
			return builder.ToString();
		}

		public string Json{ get { return toJson(); } }
	}

	/// <summary>
	/// フレンド候補
	/// </summary>
	public class UsrLibraryFriendData {
		private List<UsrFriendData> data = new List<UsrFriendData>();

		//constractor
		public UsrLibraryFriendData(Dictionary<string, object> json){
			loadJson(json);
		}

		public List<UsrFriendData> Data{ get { return data; } }

		//--------json
		public void loadJson(Dictionary<string, object> json) {
			// Unlike the other loaders, this one needs a non-null dictionary with a data key
			// holding a list of dictionaries. Entries are appended to any already held.
			var array = (List<object>)json["data"];
			foreach (Dictionary<string, object> item in array) {
				data.Add( new UsrFriendData(item) );
			}
		}
		public string toJson(){
			var builder = new StringBuilder();
			builder.Append("{");
			builder.Append("\"data\":[");
			{
				var first = true;
				foreach(var item in data){
					if(first == false) builder.Append(",");
					builder.AppendLine(item.toJson());
					first = false;
				}
			}
			builder.Append("]");
			builder.Append("}");
			return builder.ToString();
		}

		/// <summary>
		/// Writes only friendships where player_id is on either side, with commas only between
		/// included entries, so no match gives {"data":[]}.
		/// </summary>
		public string toJson(Int64 player_id){
			var builder = new StringBuilder();
			builder.Append("{");
			builder.Append("\"data\":[");
			{
				var first = true;
				foreach(var item in data){
					if(item.PlayerID1 == player_id || item.PlayerID2 == player_id){
						if(first == false) builder.Append(",");
						builder.AppendLine(item.toJson());
						first = false;
					}
				}
			}
			builder.Append("]");
			builder.Append("}");
			return builder.ToString();
		}
		
		public string Json{ get { return toJson(); } }
	}

	/// <summary>
	/// フレンド要求候補
	/// </summary>
	public class UsrFriendStatus {

		//members
		private Int64 player_id;	//プレイヤーID
		private string player_name; //プレイヤー名
		private int rank;	//リセットランク
		private CharaAttributeKind zokusei = CharaAttributeKind.Fire;
		private bool favorite;
		private FriendStatus friend_status;
		private UsrUnitData unit;
		private System.DateTime last_login;

		//constractor
		public UsrFriendStatus( Dictionary<string,object> json ) { loadJson(json); }
		public UsrFriendStatus() {}
		public UsrFriendStatus(UsrMultiPlayerInfo info){
			if(info == null) { return; }
			this.player_id = info.PlayerID;
			this.player_name = info.PlayerName;
			this.zokusei = CharaAttributeKind.Fire;
			this.rank = info.Rank;
			this.favorite = false;
			this.friend_status = FriendStatus._none_;
			// info.Units must hold at least one unit; the first becomes the shown unit.
			this.unit = info.Units[0];
			this.last_login = ui_root.instance.GetNowTime();
		}

		//property
		public Int64	PlayerID{
			get { return player_id; }
			set { player_id = value; }
		}
		public string PlayerName{
			get { return player_name; }
			set { player_name = value;}
		}

		public int Rank{
			get{ return rank; }
		}

		public CharaAttributeKind Zokusei{ get{ return zokusei; } }
		/// <summary>
		/// Unless the status is friend, the getter reports false and the setter does nothing. With
		/// friend status, a changed value is stored and also passed to UsrData.setFavoriteFriend
		/// with this player's ID.
		/// </summary>
		public bool Favorite{
			get { return (friend_status == FriendStatus.friend) ? favorite : false; }
			set {
				if(value != favorite && friend_status == FriendStatus.friend){
					favorite = value;
					UsrData.setFavoriteFriend(player_id, value);
				}
			}
		}

		public FriendStatus FriendStatus{
			get { return friend_status; }
			set { friend_status = value; }
		}
		public UsrUnitData Unit{ 
			get { return unit; }
			set { unit = value; }
		}
		public DateTime LastLogin{
			get { return last_login; }
			// The assigned value is not used; the setter stores the current time from
			// ui_root.instance.GetNowTime.
			set { last_login = ui_root.instance.GetNowTime();}
		}

		//--------json
		public void loadJson(Dictionary<string, object> json) {
			// player_id falls back to 0 rather than its previous value, while the other fields
			// fall back to their current values.
			player_id = JsonValue.get<Int64>(json, "player_id", 0);
			player_name = JsonValue.get<string>(json, "name", player_name);
			zokusei = JsonValue.get<CharaAttributeKind>(json, "zokusei", zokusei);
			rank = JsonValue.get<int>(json, "rank", rank);
			favorite = JsonValue.get<bool>(json, "favorite", favorite);
			friend_status = JsonValue.get<FriendStatus>(json, "status", friend_status);
			last_login = JsonValue.get<DateTime>(json, "last_login", last_login);
			// For a request, if player_id is this client's own player, friend_id (the other side)
			// takes its place. If instead friend_id is this client's player, the status is cleared
			// to _none_.
			if (friend_status == FriendStatus.request) {
				Int64 friend_id = JsonValue.get<Int64>(json, "friend_id", 0);
				if (player_id == Env.PlayerID) {
					player_id = friend_id;
				} else if (friend_id == Env.PlayerID) {
					friend_status = FriendStatus._none_;
				}
			}
			// puppet may be a single unit dictionary or a list whose first element is used.
			// Without the key, a random SR unit for this player ID is made. A value of any other
			// type leaves unit as it was.
			if( json.ContainsKey("puppet") ){
				if( json["puppet"].GetType() == typeof(Dictionary<string,Object>) ){
					unit = new UsrUnitData( (Dictionary<string,Object>)json["puppet"] );
				}
				if( json["puppet"].GetType() == typeof(List<Object>) ){
					unit = new UsrUnitData( ((List<Object>)json["puppet"])[0] as Dictionary<string,Object> );
				}
			}else{
				unit = UsrUnitData.random(player_id, RarityKind.SR);
			}

		}
		public string toJson(){
			var builder = new StringBuilder();
			builder.Append("{");
			builder.Append(JsonValue.encode("player_id", player_id));
			builder.Append(",");
			builder.Append(JsonValue.encode("name", player_name));
			builder.Append(",");
			builder.Append(JsonValue.encode("zokusei", (int)zokusei));
			builder.Append(",");
			builder.Append(JsonValue.encode("rank", rank));
			builder.Append(",");
			builder.Append(JsonValue.encode("favorite", favorite));
			builder.Append(",");
			builder.Append(JsonValue.encode("status", friend_status));
			builder.Append(",");
			// unit must be set before toJson, because its own toJson output is embedded as the
			// puppet value.
			builder.AppendFormat("\"puppet\":{0},", unit.toJson());
			builder.Append(JsonValue.encode("last_login", last_login));
			builder.Append("}");
			return builder.ToString();
		}

		public string Json{ get { return toJson(); } }

		//static methods
		static long dummy_id = 1000000000;
		static public UsrFriendStatus random(){
			var r = Env.Random;
			
			UsrFriendStatus item = new UsrFriendStatus();
			item.player_id = dummy_id++;
			item.player_name = __name__(r);
			// Next's upper bound is exclusive, so zokusei is cast from 1 to 4 and rank ranges from
			// 1 to 29.
			item.zokusei = (CharaAttributeKind)r.Next(1, 5);
			item.rank = r.Next(1, 30);
			item.favorite = (0 == r.Next(2)) ? false : true;
			item.friend_status = (FriendStatus)(r.Next(0, 1) + 1);
			item.unit = UsrUnitData.random(item.player_id, RarityKind.R);
			item.last_login = ui_root.instance.GetNowTime();
			return item;
		}
		static string __name__(System.Random r){
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// Name length is 4 to 7 characters, each a code point from 0x3042 up to 0x3092.
			var len = r.Next(4, 8);
			for(int i = 0; i < len; ++i){
				builder.Append( (char)r.Next(0x3042, 0x3093) );	//あ～ん
			}
			return builder.ToString();
		}

		/// <summary>
		/// usr_data.CurrentDeck.Units must have a first unit. The result starts with favorite false
		/// and status _none_.
		/// </summary>
		static public UsrFriendStatus UsrDataToFriendStatus(UsrPlayerStatusData usr_data){
			UsrFriendStatus item = new UsrFriendStatus();
			item.player_id = usr_data.PlayerID;
			item.player_name = usr_data.PlayerName;
			item.zokusei = usr_data.Zokusei;
			item.rank = usr_data.Rank;
			item.favorite = false;
			item.friend_status = FriendStatus._none_;
			item.unit = usr_data.CurrentDeck.Units[0];
			item.last_login = ui_root.instance.GetNowTime();
			return item;
		}
	}

	/// <summary>
	/// フレンド候補
	/// </summary>
	public class UsrLibraryFriendStatus {
		private DateTime last_update = DateTime.Now;
		private List<UsrFriendStatus> data = new List<UsrFriendStatus>();

		//constractor
		public UsrLibraryFriendStatus(Dictionary<string, object> json){
			loadJson(json);
		}
		public UsrLibraryFriendStatus() { }

		//property
		public DateTime lastUpdate{
			get { return last_update; }
		}
		public List<UsrFriendStatus> Data{ get { return data; } }

		//重複判定
		internal UsrFriendStatus this[Int64 player_id]{
			get {
				if(player_id == 0) return data[0];
				return data.Find(obj => obj.PlayerID == player_id);
			}
		}

		//--------json
		public void loadJson(Dictionary<string, object> json) {
			if (json != null) {
				// The current time from ui_root is the fallback for last_update. A list value that
				// is not a List<object> is ignored.
				last_update = JsonValue.get<DateTime>(json, "last_update", ui_root.instance.GetNowTime());
				if (json.ContainsKey("list")) {
					var list = json["list"] as List<Object>;
					if (list != null) {
						foreach (Dictionary<string, Object> item in list) {
							data.Add(new UsrFriendStatus(item));
						}
					}
				}
			}
		}
		
		public string toJson(){
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			builder.AppendFormat("\"last_update\":\"{0}\"", last_update.ToString("yyyy-MM-dd HH:mm:ss"));
			builder.Append("\"data\":[");
			{
				var first = true;
				foreach(var item in data){
					if(first == false) builder.Append(",");
					builder.AppendLine(item.toJson());
					first = false;
				}
			}
			builder.Append("]");
			builder.Append("}");
			return builder.ToString();
		}

		/// <summary>
		/// The ID must be 0 with a non-empty list, or must match an entry, because the indexer
		/// result is used directly.
		/// </summary>
		public string toJson(Int64 player_id){
			return this[player_id].toJson();
		}

		public string Json{ get { return toJson(); } }

		//static methods
		public static UsrLibraryFriendStatus createCanditate(){
			// A fresh Random picks the count, 5 to 9 entries, while each entry draws its values
			// from Env.Random. The list is written to the usr_friend_list.json text cache before
			// it is returned.
			var r = new Random();
			var list = new UsrLibraryFriendStatus();
			var size = r.Next(5,10);
			for(int i = 0; i < size; ++i){
				list.append( UsrFriendStatus.random() );
			}
			
			Env.saveTextCache("usr_friend_list.json", list.toJson());
			return list;
		}

		public void append(UsrFriendStatus usrFriendStatus){
			data.Add(usrFriendStatus);
		}

	}
}
