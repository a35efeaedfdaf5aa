/*
 * Keeps a player's decks as a list of UsrDeckData and converts them to and from JSON. loadJson
 * always rebuilds exactly DECK_MAX slots ordered by deck ID, creating an empty deck for every ID
 * the payload leaves out. toJson writes the decks back under a "party" array, and makeUpdateJson
 * emits only the decks flagged invalidate.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using P31RestKit;
using UnityEngine;

namespace pot
{
	public class UsrLibraryDeckData
	{

		private const int DECK_MAX = 12;

		List<UsrDeckData> data=new List<UsrDeckData>();
		public UsrLibraryDeckData()
		{
		}

		/// <summary>
		/// Creates num fresh decks with IDs 1 to num; unlike loadJson, it does not pad the list to
		/// DECK_MAX.
		/// </summary>
		public UsrLibraryDeckData(int num)
		{
			for (int i=0; i<num; i++) {
				data.Add(new UsrDeckData(i+1));
			}
		}
		public UsrLibraryDeckData(Dictionary<string,object> json)
		{
			loadJson(json);
		}

		public List<UsrDeckData> Data {
			get{return data;}
		}

		public UsrDeckData GetDeck(int deck_id)
		{
			// Returns null when no deck carries that ID.
			return data.Find(obj=>obj.DeckID==deck_id);
		}


		public UsrDeckData this[int deck_id] {
			get { return GetDeck(deck_id); }
		}


		/// <summary>
		/// Jsonデータをロードする
		/// </summary>
		/// <param name="json">Json.</param>
		public void loadJson(Dictionary<string,object> json)
		{

			// 受信データ整理
			// 別窓JSONはdataがあるが、初期化時はpartyしかない
			UsrDeckData[] ds=new UsrDeckData[DECK_MAX];
			List<object> objs = null;
			if (json.ContainsKey("party")) {
				objs = (List<object>)json["party"];
			} else {
				objs = (List<object>)json["data"];
			}
			foreach (Dictionary<string,object> obj in objs) {
				UsrDeckData dd = new UsrDeckData(obj);
				// Each deck lands at slot DeckID-1, so IDs must lie in 1..DECK_MAX or this
				// assignment throws; a repeated ID overwrites the earlier deck.
				ds[dd.DeckID-1] = dd;
			}
			for (int i = 0; i < DECK_MAX; i++) {
				if (ds[i] == null) {
					ds[i] = new UsrDeckData(i+1);
				}
			}
			data = new List<UsrDeckData>(ds);
		}

		/// <summary>
		/// JSON形式に変換したデータを返す
		/// </summary>
		/// <returns></returns>
		public string toJson()
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("{");
			sb.Append("\"party\":[");
			bool isFirst=true;
			foreach(UsrDeckData dd in data){
				if(!isFirst){
					sb.Append(",");
				}
				sb.AppendLine(dd.toJson());
				isFirst=false;
			}
			sb.Append("]");
			sb.Append("}");
			return sb.ToString();
		}

		/// <summary>
		/// JSON形式に変換したデータを返す
		/// </summary>
		/// <returns></returns>
		public string toJson(long player_id)
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("{");
			sb.Append("\"party\":[");
			bool isFirst=true;
			foreach(UsrDeckData dd in data){
				if (dd.PlayerID == player_id) {
					if (!isFirst) {
						sb.Append(",");
					}
					sb.AppendLine (dd.toJson ());
					isFirst = false;
				}
			}
			sb.Append("]");
			sb.Append("}");
			return sb.ToString();
		}

		public string Json {
			get { return toJson(); }
		}

		/// <summary>
		/// 更新情報を作成する
		/// </summary>
		/// <returns></returns>
		public string makeUpdateJson()
		{
			StringBuilder sb=new StringBuilder();
			bool isFirst=true;
			foreach (UsrDeckData dd in data) {
				// Joins the JSON of the flagged decks with commas but adds no surrounding brackets
				// or key, so the caller must wrap the result; with nothing flagged it returns an
				// empty string.
				if (dd.invalidate) {
					if (!isFirst) {
						sb.Append(',');
					}
					sb.Append(dd.Json);
					isFirst=false;
				}
			}
			return sb.ToString();
		}

	}
}
