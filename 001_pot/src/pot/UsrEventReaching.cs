/*
 * Models event reaching rewards. Each UsrEventReachingInfo holds one target (clear type and
 * value), its reward type and value, and a reached flag, and UsrEventReachingData keeps a list of
 * them. Both read a decoded JSON dictionary in loadJson, which their dictionary constructors call.
 * Both write JSON text back in toJson, with the Json property as a shortcut.
 */
using System.Collections.Generic;
using System.Text;

namespace pot {
/// <summary>
/// Usr Event Reaching Info
/// </summary>
public class UsrEventReachingInfo {
	private int		clear_type;
	private int		value_;
	private int		reward_type;
	private string	reward_value;
	private int		is_reached;

	//constractor
	public UsrEventReachingInfo() {}
	public UsrEventReachingInfo(Dictionary<string, object> json){
		loadJson(json);
	}

	public int ClearType{ get { return clear_type; } }
	public int Value{ get { return value_; } }
	public int RewardType{ get { return reward_type; } }
	public string RewardValue{ get { return reward_value; } }
	public int IsReached{ get { return is_reached; } }
	

	//--------json
	public void loadJson(Dictionary<string, object> json) {
		// Each field passes its own current value to JsonValue.get as the fallback argument. The
		// JSON key for value_ is plain value.
		clear_type = JsonValue.get<int>(json, "clear_type", clear_type);
		value_ = JsonValue.get<int>(json, "value", value_);
		reward_type = JsonValue.get<int>(json, "reward_type", reward_type);
		reward_value = JsonValue.get<string>(json, "reward_value", reward_value);
		is_reached = JsonValue.get<int>(json, "is_reached", is_reached);
	}
	public string toJson(){
		var builder = new StringBuilder();
		builder.Append("{");
		builder.Append(JsonValue.encode("clear_type", clear_type));
		builder.Append(",");
		builder.Append(JsonValue.encode("value", value_));
		builder.Append(",");
		builder.Append(JsonValue.encode("reward_type", reward_type));
		builder.Append(",");
		builder.Append(JsonValue.encode("reward_value", reward_value));
		builder.Append(",");
		builder.Append(JsonValue.encode("is_reached", is_reached));
		builder.Append("}");
		return builder.ToString();
	}

	public string Json{ get { return toJson(); } }
}

/// <summary>
/// Usr Event Reaching Data
/// </summary>
public class UsrEventReachingData {
	private List<UsrEventReachingInfo> reaching_data = new List<UsrEventReachingInfo>();

	//constractor
	public UsrEventReachingData(Dictionary<string, object> json){
		loadJson(json);
	}

	public List<UsrEventReachingInfo> ReachingData{ get { return reaching_data; } }
	
	//--------json
	public void loadJson(Dictionary<string, object> json) {
		// A null dictionary, or a missing or null reaching_data key, leaves the list unchanged.
		// Each array element must be a dictionary or the foreach cast throws. Entries are
		// appended, not put in place of earlier ones.
		if (json == null) return;
		if (json.ContainsKey("reaching_data") && json["reaching_data"] != null) {
			var array = (List<object>)json["reaching_data"];
			foreach (Dictionary<string, object> item in array) {
				reaching_data.Add( new UsrEventReachingInfo( item ) );
			}
		}
	}
	public string toJson(){
		StringBuilder builder = new StringBuilder();
		builder.Append("{");
		builder.Append("\"reaching_data\":[");
		{
			// The first flag puts a comma before every item but the first, so two items give
			// {...},{...} and an empty list gives [].
			var first = true;
			foreach(var item in reaching_data){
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
