using System.Collections.Generic;
using System.Text;

namespace pot
{
	/// <summary>
	/// ユーザデータ：パーティ（デッキ）. One party of unit slots; an empty slot is null (id 0 in
	/// JSON). The units are the player's own, looked up in the unit box by their serial id, so
	/// the box must be loaded before the decks.
	/// </summary>
	public class UsrDeckData
	{
		/// <summary>
		/// Slot count. party/registry sends the first 10 slots.
		/// </summary>
		public const int UNIT_MAX = 15;

		private long player_id = 0;			// プレイヤーID
		private int deck_id = 0;			// パーティID (1..12)
		private UsrUnitData[] units = new UsrUnitData[UNIT_MAX];
		/// <summary>
		/// Set by setUnit; kickEditParty posts such decks and clears it.
		/// </summary>
		private bool changed = false;

		public UsrDeckData(int deck_id)
		{
			this.deck_id = deck_id;
			this.player_id = Env.PlayerID;
		}

		public UsrDeckData(Dictionary<string, object> json)
		{
			this.player_id = Env.PlayerID;
			loadJson(json);
		}

		public int DeckID { get { return deck_id; } }
		public long PlayerID { get { return player_id; } }
		public UsrUnitData[] Units { get { return units; } }
		public bool invalidate { get { return changed; } set { changed = value; } }

		/// <summary>
		/// Serial ids of the slots, 0 for an empty one.
		/// </summary>
		public long[] UnitID
		{
			get
			{
				long[] ids = new long[UNIT_MAX];
				for (int i = 0; i < UNIT_MAX; i++)
				{
					ids[i] = (units[i] == null) ? 0 : units[i].UnitID;
				}
				return ids;
			}
		}

		/// <summary>
		/// スロットにユニットを設定 (null で外す). Marks the deck for sending.
		/// </summary>
		public void setUnit(int index, UsrUnitData unit)
		{
			units[index] = unit;
			changed = true;
		}

		public void loadJson(Dictionary<string, object> json)
		{
			deck_id = JsonValue.get<int>(json, "party_id", deck_id);
			player_id = JsonValue.get<long>(json, "player_id", player_id);
			long[] ids = JsonValue.getArray<long>(json, "puppet_id_list");
			units = new UsrUnitData[UNIT_MAX];
			if (ids != null)
			{
				for (int i = 0; i < ids.Length && i < UNIT_MAX; i++)
				{
					units[i] = (ids[i] == 0) ? null : UsrData.GetUnit(ids[i]);
				}
			}
			changed = false;
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("party_id", deck_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("player_id", player_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("puppet_id_list", UnitID));
			sb.Append("}");
			return sb.ToString();
		}

		public string Json { get { return toJson(); } }
	}
}
