/*
 * Packages the outcome of a finished game: the game ID from the settings, the player experience
 * gained, the drop and achievement arrays, and whether it was a first clear. It is built through
 * the constructor or createFinish and serialized by toJson.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace pot {

/// <summary>
/// Usr Game Finish
/// Usr Game Result
/// </summary>
public class UsrGameFinish {

	public enum eGameType {
		eQuest,
		eEvent,
		ePvpOfence,
		ePvpDefence,
		eTutorial
	}

	//構造体
	private Int64	game_id;
	private int player_exp;
	private int[] dropList;
	private int[] achievement;
	private bool first_clear;

	public UsrGameFinish(){
	}
	public UsrGameFinish(UsrGameSettings settings, int player_exp, int[] dropList, int[] achievement, bool first_clear){
		game_id = settings.GameID;
		this.player_exp = player_exp;
		// Clone copies the int arrays, so later changes to the caller's arrays don't reach this
		// object. Settings and both arrays must be non-null.
		this.dropList = dropList.Clone() as int[];
		this.achievement = achievement.Clone() as int[];
		this.first_clear = first_clear;
	}

	public UsrGameFinish(Dictionary<string, object> json){
		loadJson(json);
	}

	//property
	public bool FirstClear{ get { return first_clear; }}

	/*--------------------------------------------------------------------------------
	 * 作成する
	--------------------------------------------------------------------------------*/
	public static UsrGameFinish createFinish(UsrGameSettings settings, int player_exp, int[] dropList, int[] achievement, bool first_clear){
		UsrGameFinish request = new UsrGameFinish(settings, player_exp, dropList, achievement, first_clear);
		return request;
	} 

	//--------json
	public void loadJson(Dictionary<string, object> json) {
	}
	/// <summary>
	/// Writes game_id, player_exp, dropList and achievement in that order. first_clear is kept only
	/// for the FirstClear property.
	/// </summary>
	public string toJson(){
		StringBuilder builder = new StringBuilder();
		builder.Append("{");
		builder.AppendFormat(JsonValue.encode("game_id", game_id));
		builder.Append(',');
		builder.Append(JsonValue.encode("player_exp", player_exp));
		builder.Append(',');
		builder.Append(JsonValue.encode("dropList", dropList));
		builder.Append(',');
		builder.Append(JsonValue.encode("achievement", achievement));
		builder.Append("}");
		return builder.ToString();
	}

	public string Json{ get { return toJson(); } }
}
}
