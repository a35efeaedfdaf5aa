/*
 * Holds a player's defence setup: a map id, six unit slots, the unit data keyed by unit ID, and
 * layout entries tied to slot indexes. Slots 0–4 come from the deck and slot 5 holds a friend's
 * unit. updateDeck and updateFriend keep the slots in step with the current units, dropping both
 * data and layout for any slot whose unit changed. loadJson and toJson convert this state from and
 * to JSON; apart from the date key, every key that toJson writes is one that loadJson reads back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

// ☆配置場所が違ったら配置から外す
// ☆編成中のユニットの配置情報を保存。ユニットを削除する時には対象のユニットの配置情報を削除する
namespace pot{
	public class UsrVsDefenceData {
		private long friend_id = 0;
		public UsrVsDefenceData(System.Collections.Generic.Dictionary<string, object> json){
			loadJson(json);
		}
		public UsrVsDefenceData(){}
		/// <summary>
		/// Copies each non-null deck unit into its slot, and a unit repeated across slots is stored
		/// once in unit_data. The optional friend takes slot 5 and sets friend_id to its owner.
		/// </summary>
		public UsrVsDefenceData(int map_id, UsrDeckData deck, UsrUnitData friend_unit = null){
			this.map_id = map_id;
			unit_data = new Dictionary<long, UsrUnitData>();
			for (int i=0; i<deck.Units.Length; i++) {
				UsrUnitData unit = deck.Units[i];
				if(unit == null)
					continue;
				unit_id[i] = unit.UnitID;
				if(!unit_data.ContainsKey(unit.UnitID)){
					unit_data.Add(unit.UnitID, unit);
				}
			}
			if (friend_unit != null) {
				unit_id[5] = friend_unit.UnitID;
				unit_data.Add(friend_unit.UnitID,friend_unit);
				friend_id = friend_unit.PlayerID;
			}
		}
		private int map_id = 100001;
		private List<UsrVsDefenceUnit> unit_layout = new List<UsrVsDefenceUnit>();
		private long[] unit_id = new long[6];
		private Dictionary<long, UsrUnitData> unit_data = new Dictionary<long, UsrUnitData>();
		// Player Data
		public int MapID{ get { return map_id;} 
			// Changing the map clears the layout, so placements made for the old map are
			// discarded; setting the same id keeps them.
			set { 
				if(map_id != value)
					unit_layout.Clear();
				map_id = value;
			} 
		}
		public long FriendID{ get{ return friend_id; } }
		public System.Collections.Generic.List<UsrVsDefenceUnit> Layout{ get{ return unit_layout;} }
		public Dictionary<long, UsrUnitData> Unit{ get{ return unit_data; } }
		private void removeLayout(int index){
			// Collects the matching entries into an array first so the list is not modified while
			// Where enumerates it.
			UsrVsDefenceUnit[] targets = unit_layout.Where ((u)=> u.Index == index).ToArray();
			foreach (UsrVsDefenceUnit t in targets) {
				unit_layout.Remove(t);
			}
		}
		public void updateDeck(UsrDeckData usrDeckData){
			bool same_deck = true;
			// A slot counts as changed when its unit ID differs, or when the ID matches but the
			// master ID differs. For example, if slot 2 goes from unit 11 to 12, the data for 11
			// and the layout entries with Index 2 are removed; then unit_id[2] becomes 12 and
			// unit_data[12] holds the new unit.
			for(int i=0;i<5;i++){
				if(unit_id[i] != usrDeckData.UnitID[i]){
					same_deck=false;
					if(unit_data.ContainsKey(unit_id[i]))
					unit_data.Remove(unit_id[i]);
					removeLayout(i);
				}else if(unit_id[i] != 0 && getUnit(i).MstID != usrDeckData.Units[i].MstID){
					same_deck=false;
					if(unit_data.ContainsKey(unit_id[i]))
						unit_data.Remove(unit_id[i]);
					removeLayout(i);
				}
			}
			// When no slot changed, only the stored unit data is refreshed and the layout is kept.
			if(same_deck){
				foreach(UsrUnitData u in usrDeckData.Units){
					if(u==null)
						continue;
					unit_data[u.UnitID] = u;
				}
			}else{
				for(int i=0;i<5;i++){
					unit_id[i] = usrDeckData.UnitID[i];
					if(unit_id[i] != 0){
						if(!unit_data.ContainsKey(unit_id[i]))
							unit_data.Add(unit_id[i], usrDeckData.Units[i]);
						else
							unit_data[unit_id[i]] = usrDeckData.Units[i];
					}
				}
			}
		}
		public void updateFriend(UsrUnitData friend_unit){
			// For the same friend unit, its data is refreshed and its placement kept; otherwise
			// slot 5's layout and old data are dropped.
			if(friend_unit.UnitID == unit_id[5] && friend_unit.MstID == getUnit(5).MstID){
				unit_data[friend_unit.UnitID] = friend_unit;
				return;
			}
			UsrVsDefenceUnit[] targets = unit_layout.Where ((u)=> u.Index == 5).ToArray();
			foreach (UsrVsDefenceUnit t in targets) {
				unit_layout.Remove(t);
			}
			unit_data.Remove(unit_id[5]);
			friend_id = friend_unit.PlayerID;
			unit_id[5] = friend_unit.UnitID;
			unit_data.Add(friend_unit.UnitID, friend_unit);
		}

		public UsrUnitData getUnit(int index){
			// Returns null when the slot's ID has no stored data, for example an empty slot
			// holding 0.
			if(unit_data.ContainsKey(unit_id[index])){
				try{
					return unit_data[unit_id[index]];
				}catch(System.Exception){
					Debug.Log (string.Format ("getUnit({0})={1}:", index, unit_id[index]));
				}
			}
			return null;
		}

		public int unitIndexOf(long unit_id){
			// Returns the slot index 0–5 that holds the ID, or -1.
			return Array.IndexOf(this.unit_id, unit_id);
		}
		public void loadJson(System.Collections.Generic.Dictionary<string,object> json){
			// JSON numbers arrive boxed as long, hence the double cast; writing the field directly
			// skips MapID's layout clear.
			map_id = (int)(long)json["map_id"];
			if(json.ContainsKey("friend_id"))
				friend_id = (long)json["friend_id"];
			if(json.ContainsKey("unit_layout")){
				unit_layout = new System.Collections.Generic.List<UsrVsDefenceUnit>();
				System.Collections.Generic.List<object> layouts = (System.Collections.Generic.List<object>)json["unit_layout"];
				foreach(System.Collections.Generic.Dictionary<string,object> layout in layouts){
					unit_layout.Add(new UsrVsDefenceUnit(layout));
				}
			}
			if(json.ContainsKey("unit_id")){
				System.Collections.Generic.List<object> unit_ids = (System.Collections.Generic.List<object>)json["unit_id"];
				int i=0;
				foreach(object u_id in unit_ids){
					unit_id[i++] = (long)u_id;
				}
			}
			if(json.ContainsKey("unit_data")){
				unit_data = new Dictionary<long, UsrUnitData>();
				System.Collections.Generic.List<object> unit_list = (System.Collections.Generic.List<object>)json["unit_data"];
				foreach(System.Collections.Generic.Dictionary<string,object> unit in unit_list){
					UsrUnitData u = new UsrUnitData(unit);
					if(!unit_data.ContainsKey(u.UnitID))
						unit_data.Add(u.UnitID,u);
				}
			}
			// Non-null deck units override slots 0–4 as read from unit_id.
			if(json.ContainsKey("deck")){
				UsrDeckData deck = new UsrDeckData((System.Collections.Generic.Dictionary<string,object>)json["deck"]);
				for(int i=0; i<5; i++){
					UsrUnitData u = deck.Units[i];
					if(u != null){
						unit_id[i] = u.UnitID;
					}
				}				
			}
		}
		public string toJson(){
			StringBuilder sb = new StringBuilder ();
			// comma starts true so no separator precedes the first element, then turns false so
			// each later element gets one.
			bool comma = true;
			sb.Append ("{");
			sb.AppendFormat("\"date:\":\"{0}\",", ui_root.instance.GetNowTime().ToString("yyyy-MM-dd HH:mm:ss"));
			sb.AppendFormat("\"map_id\":{0},", map_id);
			sb.AppendFormat("\"friend_id\":{0},", friend_id);
			sb.Append ("\"unit_id\":[");
			foreach(long uid in unit_id){
				if(!comma)
					sb.Append (",");							
				sb.Append(uid);
				comma = false;
			}
			sb.Append ("],");
			sb.Append ("\"unit_layout\":[");
			comma = true;
			foreach(UsrVsDefenceUnit u in unit_layout){
				if(!comma)
					sb.Append(",");
				sb.Append(u.toJson());
				comma = false;
			}
			sb.Append ("],");
			sb.Append ("\"unit_data\":[");
			comma = true;
			foreach(KeyValuePair<long, UsrUnitData> u in unit_data){
				if(!comma)
					sb.Append(",");
				sb.Append(u.Value.toJson());
				comma = false;
			}
			sb.Append ("]");
			sb.Append ("}");
			return sb.ToString();
		}
		public string Json{ get{ return toJson();} }
	}
}
