/*
 * Holds an event ranking: the player's own entry and the full list. The dictionary constructor
 * fills both from a decoded JSON dictionary through loadJson, and toJson writes them back. Each
 * entry is a UsrEventRankingInfo that parses and serializes itself.
 */
using System.Collections.Generic;
using System.Text;

namespace pot {
/// <summary>
/// Usr Event Ranking
/// </summary>
public class UsrEventRankingData {
	private UsrEventRankingInfo my_rank = new UsrEventRankingInfo();
	private List<UsrEventRankingInfo> all_rank = new List<UsrEventRankingInfo>();

	//constractor
	public UsrEventRankingData(Dictionary<string, object> json){
		loadJson(json);
	}

	public UsrEventRankingInfo MyRank{ get { return my_rank; } }
	public List<UsrEventRankingInfo> AllRank{ get { return all_rank; } }

	//--------json
	public void loadJson(Dictionary<string, object> json) {
		if (json == null) return;
		// my_rank is replaced only when the key holds a non-null value. all_rank entries are
		// appended, so a second loadJson call adds to the existing list instead of replacing it.
		if (json.ContainsKey("my_rank") && json["my_rank"] != null) {
			my_rank = new UsrEventRankingInfo( json["my_rank"] as Dictionary<string, object> );
		}
		if (json.ContainsKey("all_rank") && json["all_rank"] != null) {
			foreach (Dictionary<string, object> dict in (List<object>)json["all_rank"]) {
				all_rank.Add( new UsrEventRankingInfo( dict ) );
			}
		}
	}
	public string toJson(){
		StringBuilder builder = new StringBuilder();
		builder.Append("{");
		builder.AppendFormat("\"my_rank\":{0},", my_rank.toJson());
		builder.Append("\"all_rank\":[");
		{
			var first = true;
			foreach(var item in all_rank){
				if(first == false) builder.Append(",");
				builder.AppendLine(item.toJson());
				first = false;
			}
		}
		builder.Append("]");
		builder.Append("}");
		return builder.ToString();
	}

	public string Json{ get { return toJson(); } }
}

}
