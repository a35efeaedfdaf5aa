/*
 * Holds the player's profile and currencies as read from server dictionaries, and writes them back
 * with toJson under the same keys. loadJson takes the full object: it reads the fixed fields,
 * hands the same dictionary to loadNewStatus for the changing values, and keeps it so the
 * UsrItemData getter can rebuild the items later. loadNewStatus on its own refreshes only rank,
 * exp, stamina and the currencies. Quest advance is never read from or written to JSON here.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace pot
{
	/***********************************************************
	 * ユーザデータ：プレイヤーステータス.
	 * Loaded from the "player" object of player/create and player/data, and from
	 * game_result.new_status / old_status.
	 ***********************************************************/
	public class UsrPlayerStatusData
	{
		/// <summary>
		/// Stays 0 until a loadJson sees "player_id"; loadNewStatus never sets it.
		/// </summary>
		private long player_id = 0;			// プレイヤーID
		private string player_name = string.Empty;	// プレイヤー名
		private CharaAttributeKind zokusei = CharaAttributeKind._none_;	// 属性
		private int rank = 1;				// ランク
		private int total_exp = 0;			// 累計経験値
		private int stamina = 0;			// スタミナ
		private int stamina_max = 0;		// スタミナ最大値
		private DateTime stamina_date = DateTime.MinValue;	// スタミナ全回復日時
		private int coin = 0;				// コイン
		/// <summary>
		/// Read from its own key; this class never adds pay_stone and free_stone to get it.
		/// </summary>
		private int stone = 0;				// 聖魂石（合計）
		private int pay_stone = 0;			// 有償石
		private int free_stone = 0;			// 無償石
		private int raregacha_ticket = 0;	// レアガチャチケット
		private int friend_point = 0;		// フレンドポイント
		private int friend_max = 0;			// フレンド上限
		private int mainbox_size = 0;		// ドールボックス容量
		/// <summary>
		/// Quest party 1 and multi party 7 until the server says otherwise, as in UsrData.
		/// </summary>
		private int deck_id = 1;			// クエストパーティID
		private int multi_party = 7;		// マルチパーティID
		private string invite_code = string.Empty;	// 招待コード
		private int vip_level = 0;			// VIPレベル
		private int special_quest_map = 0;	// 特殊クエストを表示するステージ番号の上限

		/// <summary>
		/// Starts empty so the UsrItemData getter never returns null before the first load.
		/// </summary>
		private UsrItemData usr_item_data = new UsrItemData();
		/// <summary>
		/// Pending source for usr_item_data: set by each loadJson and cleared by the getter, so
		/// non-null means the item list is out of date.
		/// </summary>
		private Dictionary<string, object> item_json;
		private UsrQuestAdvanceData quest_advance = new UsrQuestAdvanceData();

		public UsrPlayerStatusData() { }

		public UsrPlayerStatusData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		#region プロパティ
		public long PlayerID { get { return player_id; } }
		public string PlayerName { get { return player_name; } set { player_name = value; } }
		public CharaAttributeKind Zokusei { get { return zokusei; } set { zokusei = value; } }
		public int Rank { get { return rank; } set { rank = value; } }
		public int TotalExp { get { return total_exp; } set { total_exp = value; } }
		public int Stamina { get { return stamina; } set { stamina = value; } }
		public int StaminaMax { get { return stamina_max; } set { stamina_max = value; } }
		/// <summary>
		/// Read-only outside this class; only loadNewStatus changes it, just as only loadJson
		/// changes PlayerID, FriendMax, InviteCode, vipLevel and checkSprcialQuestMap.
		/// </summary>
		public DateTime staminaDateTime { get { return stamina_date; } }
		public int Coin { get { return coin; } set { coin = value; } }
		public int Stone { get { return stone; } set { stone = value; } }
		public int payStone { get { return pay_stone; } set { pay_stone = value; } }
		public int freeStone { get { return free_stone; } set { free_stone = value; } }
		public int RaregachaTicket { get { return raregacha_ticket; } set { raregacha_ticket = value; } }
		public int FriendPoint { get { return friend_point; } set { friend_point = value; } }
		public int FriendMax { get { return friend_max; } }
		public int MainboxSize { get { return mainbox_size; } set { mainbox_size = value; } }
		public int DeckID { get { return deck_id; } set { deck_id = value; } }
		public int MultiParty { get { return multi_party; } set { multi_party = value; } }
		public string InviteCode { get { return invite_code; } }
		public int vipLevel { get { return vip_level; } }
		public int checkSprcialQuestMap { get { return special_quest_map; } }
		/// <summary>
		/// Built on first read after a load, once this status is UsrData.Status, whose stones and
		/// tickets head the list.
		/// </summary>
		public UsrItemData UsrItemData {
			get {
				// The whole player dictionary, not a sub-object, goes to UsrItemData and replaces
				// the earlier instance; clearing item_json makes later reads return this same
				// instance until the next loadJson.
				if (item_json != null) { usr_item_data = new UsrItemData(item_json); item_json = null; }
				return usr_item_data;
			}
		}
		/// <summary>
		/// Filled on the client from the stage clears (UsrData.StageClearInit), not from JSON.
		/// </summary>
		public UsrQuestAdvanceData QuestAdvance { get { return quest_advance; } }
		/// <summary>
		/// The deck the quest party points at; null until the decks are loaded.
		/// </summary>
		public UsrDeckData CurrentDeck { get { return UsrData.Deck[deck_id]; } }
		#endregion プロパティ

		#region JSON
		/// <summary>
		/// Every key keeps the current value when absent. The item list is rebuilt when next read.
		/// </summary>
		public void loadJson(Dictionary<string, object> json)
		{
			// A null dictionary leaves every field and the pending item source as they were.
			if (json == null) { return; }
			player_id = JsonValue.get<long>(json, "player_id", player_id);
			player_name = JsonValue.get<string>(json, "name", player_name);
			zokusei = JsonValue.get<CharaAttributeKind>(json, "zokusei", zokusei);
			// The server's "party_id" fills the quest deck id that CurrentDeck looks up.
			deck_id = JsonValue.get<int>(json, "party_id", deck_id);
			multi_party = JsonValue.get<int>(json, "multi_party_id", multi_party);
			invite_code = JsonValue.get<string>(json, "invite_code", invite_code);
			vip_level = JsonValue.get<int>(json, "vip_level", vip_level);
			friend_max = JsonValue.get<int>(json, "friend_max", friend_max);
			mainbox_size = JsonValue.get<int>(json, "box_size", mainbox_size);
			special_quest_map = JsonValue.get<int>(json, "special_quest_map", special_quest_map);
			// Runs on the same dictionary so a full load also covers rank, exp, stamina and the
			// currencies without a second call.
			loadNewStatus(json);
			// Only the reference is stored; the dictionary is read when UsrItemData is next got.
			item_json = json;
		}

		/// <summary>
		/// 変動値のみ更新する (game_result.new_status): rank, exp, stamina and the currencies.
		/// </summary>
		public void loadNewStatus(Dictionary<string, object> json)
		{
			// Unlike loadJson, this does not set item_json, so a result update never rebuilds the
			// item list.
			if (json == null) { return; }
			rank = JsonValue.get<int>(json, "rank", rank);
			total_exp = JsonValue.get<int>(json, "exp", total_exp);
			stamina = JsonValue.get<int>(json, "stamina", stamina);
			stamina_max = JsonValue.get<int>(json, "stamina_max", stamina_max);
			stamina_date = JsonValue.get<DateTime>(json, "stamina_date", stamina_date);
			coin = JsonValue.get<int>(json, "coin", coin);
			// Server keys differ from field names here: "holystone" fills stone, "rareticket" the
			// ticket count and "gachapoint" friend_point.
			stone = JsonValue.get<int>(json, "holystone", stone);
			pay_stone = JsonValue.get<int>(json, "pay_holystone", pay_stone);
			free_stone = JsonValue.get<int>(json, "free_holystone", free_stone);
			raregacha_ticket = JsonValue.get<int>(json, "rareticket", raregacha_ticket);
			friend_point = JsonValue.get<int>(json, "gachapoint", friend_point);
		}

		/// <summary>
		/// Writes every field that loadJson and loadNewStatus read, under the same keys, so the
		/// output fed back to loadJson restores them; the item list and quest advance are left out.
		/// </summary>
		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("player_id", player_id)); sb.Append(",");
			sb.Append(JsonValue.encode("name", player_name)); sb.Append(",");
			// The attribute goes out as its int value.
			sb.Append(JsonValue.encode("zokusei", (int)zokusei)); sb.Append(",");
			sb.Append(JsonValue.encode("rank", rank)); sb.Append(",");
			sb.Append(JsonValue.encode("exp", total_exp)); sb.Append(",");
			sb.Append(JsonValue.encode("stamina", stamina)); sb.Append(",");
			sb.Append(JsonValue.encode("stamina_max", stamina_max)); sb.Append(",");
			sb.Append(JsonValue.encode("stamina_date", stamina_date)); sb.Append(",");
			sb.Append(JsonValue.encode("coin", coin)); sb.Append(",");
			sb.Append(JsonValue.encode("holystone", stone)); sb.Append(",");
			sb.Append(JsonValue.encode("pay_holystone", pay_stone)); sb.Append(",");
			sb.Append(JsonValue.encode("free_holystone", free_stone)); sb.Append(",");
			sb.Append(JsonValue.encode("rareticket", raregacha_ticket)); sb.Append(",");
			sb.Append(JsonValue.encode("gachapoint", friend_point)); sb.Append(",");
			sb.Append(JsonValue.encode("friend_max", friend_max)); sb.Append(",");
			sb.Append(JsonValue.encode("box_size", mainbox_size)); sb.Append(",");
			sb.Append(JsonValue.encode("party_id", deck_id)); sb.Append(",");
			sb.Append(JsonValue.encode("multi_party_id", multi_party)); sb.Append(",");
			sb.Append(JsonValue.encode("invite_code", invite_code)); sb.Append(",");
			sb.Append(JsonValue.encode("vip_level", vip_level)); sb.Append(",");
			// The last pair has no trailing comma so the closing brace follows a value, as JSON
			// requires.
			sb.Append(JsonValue.encode("special_quest_map", special_quest_map));
			sb.Append("}");
			return sb.ToString();
		}

		/// <summary>
		/// Builds a new string on every read.
		/// </summary>
		public string Json { get { return toJson(); } }
		#endregion JSON
	}
}
