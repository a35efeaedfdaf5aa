/*
 * Describes event rewards. UsrEventRewardInfo is one reward band covering a ratio range and a rank
 * range, with up to two rewards, each a type and a value. UsrEventRewardData groups the player's
 * own band with a list of rank bands and a list of ratio bands. Data flows from a decoded JSON
 * dictionary through loadJson, which the dictionary constructors call, into these fields. toJson
 * turns them back into JSON text with the same keys.
 */
using System.Collections.Generic;
using System.Text;

namespace pot {
/// <summary>
/// Usr Event Reward Info
/// </summary>
public class UsrEventRewardInfo {
	/// <summary>
	/// Begin and end bounds of the ratio range and of the rank range this band applies to. The code
	/// stores them as read and does not check that begin comes before end.
	/// </summary>
	private int ratio_begin;
	private int ratio_end;
	private int rank_begin;
	private int rank_end;
	private int reward1_type;
	private string reward1_value;
	private int reward2_type;
	private string reward2_value;

	//constractor
	public UsrEventRewardInfo() {
	}
	public UsrEventRewardInfo(Dictionary<string, object> json){
		loadJson(json);
	}

	public int RatioBegin{ get { return ratio_begin; } }
	public int RatioEnd{ get { return ratio_end; } }
	public int RankBegin{ get { return rank_begin; } }
	public int RankEnd{ get { return rank_end; } }
	public int RewardType1{ get { return reward1_type; } }
	public string RewardValue1{ get { return reward1_value; } }
	public int RewardType2{ get { return reward2_type; } }
	public string RewardValue2{ get { return reward2_value; } }

	//--------json
	public void loadJson(Dictionary<string, object> json) {
		// Each field passes its current value to JsonValue.get as the fallback. The JSON keys are
		// reward1_* and reward2_*, while the properties are named RewardType1, RewardValue1 and so
		// on.
		ratio_begin = JsonValue.get<int>(json, "ratio_begin", ratio_begin);
		ratio_end = JsonValue.get<int>(json, "ratio_end", ratio_end);
		rank_begin = JsonValue.get<int>(json, "rank_begin", rank_begin);
		rank_end = JsonValue.get<int>(json, "rank_end", rank_end);
		reward1_type = JsonValue.get<int>(json, "reward1_type", reward1_type);
		reward1_value = JsonValue.get<string>(json, "reward1_value", reward1_value);
		reward2_type = JsonValue.get<int>(json, "reward2_type", reward2_type);
		reward2_value = JsonValue.get<string>(json, "reward2_value", reward2_value);
	}
	public string toJson(){
		StringBuilder builder = new StringBuilder();
		builder.Append("{");
		builder.Append(JsonValue.encode("ratio_begin", ratio_begin));
		builder.Append(",");
		builder.Append(JsonValue.encode("ratio_end", ratio_end));
		builder.Append(",");
		builder.Append(JsonValue.encode("rank_begin", rank_begin));
		builder.Append(",");
		builder.Append(JsonValue.encode("rank_end", rank_end));
		builder.Append(",");
		builder.Append(JsonValue.encode("reward1_type", reward1_type));
		builder.Append(",");
		builder.Append(JsonValue.encode("reward1_value", reward1_value));
		builder.Append(",");
		builder.Append(JsonValue.encode("reward2_type", reward2_type));
		builder.Append(",");
		builder.Append(JsonValue.encode("reward2_value", reward2_value));
		builder.Append("}");
		return builder.ToString();
	}

	public string Json{ get { return toJson(); } }
}

/// <summary>
/// Usr Evnet Reward Data
/// </summary>
public class UsrEventRewardData {
	/// <summary>
	/// Starts as an empty band so toJson can serialize my_rank_reward even when the JSON had none.
	/// </summary>
	private UsrEventRewardInfo my_rank_reward = new UsrEventRewardInfo();
	private List<UsrEventRewardInfo> all_rank_reward = new List<UsrEventRewardInfo>();
	private List<UsrEventRewardInfo> all_ratio_reward = new List<UsrEventRewardInfo>();

	//constractor
	public UsrEventRewardData(Dictionary<string, object> json){
		loadJson(json);
	}

	public UsrEventRewardInfo MyRankReward{ get { return my_rank_reward; } }
	public List<UsrEventRewardInfo> AllRankReward{ get { return all_rank_reward; } }
	public List<UsrEventRewardInfo> AllRatioReward{ get{ return all_ratio_reward; } }
	
	//--------json
	public void loadJson(Dictionary<string, object> json) {
		if (json == null) return;
		if (json.ContainsKey("my_rank_reward") && json["my_rank_reward"] != null) {
			my_rank_reward = new UsrEventRewardInfo( json["my_rank_reward"] as Dictionary<string, object> );
		}
		// Both lists are filled the same way. A missing or null key leaves the list as it is,
		// elements must be dictionaries, and new bands are appended after any already loaded.
		if (json.ContainsKey("all_rank_reward") && json["all_rank_reward"] != null) {
			var array = (List<object>)json["all_rank_reward"];
			foreach (Dictionary<string, object> item in array) {
				all_rank_reward.Add( new UsrEventRewardInfo(item) );
			}
		}
		if (json.ContainsKey("all_ratio_reward") && json["all_ratio_reward"] != null) {
			var array = (List<object>)json["all_ratio_reward"];
			foreach (Dictionary<string, object> item in array) {
				all_ratio_reward.Add( new UsrEventRewardInfo(item) );
			}
		}
	}
	public string toJson(){
		StringBuilder builder = new StringBuilder();
		builder.Append("{");
		builder.AppendFormat("\"my_rank_reward\":{0},", my_rank_reward.toJson());
		builder.Append("\"all_rank_reward\":[");
		{
			var first = true;
			foreach(var item in all_rank_reward){
				if(first == false) builder.Append(",");
				builder.AppendLine(item.toJson());
				first = false;
			}
		}
		// This closing bracket carries the comma that separates the all_rank_reward array from
		// all_ratio_reward, which is written last without one.
		builder.Append("],");
		builder.Append("\"all_ratio_reward\":[");
		{
			var first = true;
			foreach(var item in all_ratio_reward){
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
