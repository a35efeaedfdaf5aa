/*
 * Holds versus-bonus master rows, each tying a win count and a reward id to a drop item type and a
 * probability, loaded from parsed JSON and writable back as a JSON object string.
 * MstLibraryVsBonusData fills its list from the "items" array in its constructor and looks rows up
 * by drop type.
 */
using System.Collections.Generic;
using System.Text;
using CTFramework.Common;

namespace pot
{
	/// <summary>
	/// マスターデータ表示クラス
	/// </summary>
	public class MstVsBonusData
	{
		private int win = 0;
		private int reward_id = 0;
		private DropItemType drop;
		private int probability = 0;

		/**
		 * コンストラクタ
		 */
		public MstVsBonusData(Dictionary<string, object> json) {
			loadJson( json );
		}

		/// <summary>
		/// 勝利数
		/// </summary>
		/// <value>The win.</value>
		public int Win	{
			get{ return win; }
		}

		/// <summary>
		/// 報酬ID
		/// </summary>
		/// <value>The reward I.</value>
		public int RewardID	{
			get{ return reward_id; }
		}

		/// <summary>
		/// ドロップアイテム
		/// </summary>
		/// <value>The drop.</value>
		public DropItemType	Drop	{
			get{ return drop; }
		}

		/// <summary>
		/// 確率
		/// </summary>
		/// <value>The probability.</value>
		public float Probability	{
			// The stored integer widens to float unchanged with no scaling, so a stored 50 comes
			// back as 50f.
			get{ return probability; }
		}

		public void loadJson(Dictionary<string, object> json) {
			win = JsonValue.get(json, "win", win);
			reward_id = JsonValue.get(json, "reward_id", reward_id);
			drop = JsonValue.get(json, "drop", drop);
			probability = JsonValue.get(json, "probability", probability);
		}

		/// <summary>
		/// Fields are written in the same order loadJson reads them, with commas only between
		/// pairs.
		/// </summary>
		public string toJson() {
			StringBuilder json = new StringBuilder();
			json.Append("{");
			json.Append(JsonValue.encode("win", win));
			json.Append(",");
			json.Append(JsonValue.encode("reward_id", reward_id));
			json.Append(",");
			json.Append(JsonValue.encode("drop", drop));
			json.Append(",");
			json.Append(JsonValue.encode("probability", probability));
			json.Append("}");
			return json.ToString();
		}

		internal string Json {
			get { return toJson(); }
		}
	}

	/// <summary>
	/// マスターデータ表示クラス
	/// </summary>
	public class MstLibraryVsBonusData {
		private List<MstVsBonusData> data = new List<MstVsBonusData>();

		/**
		 * コンストラクタ
		 */
		public MstLibraryVsBonusData(Dictionary<string, object> json) {
			loadJson( json );
		}

		/// <summary>
		/// サーバから取得したデータを返します。.
		/// </summary>
		/// <returns>Data</returns>
		public List<MstVsBonusData> Data
		{
			get { return data; }
		}

		/**
		 * MSTデータ取得
		 */
		public MstVsBonusData Get(DropItemType drop)
		{
			// Only the first row with this drop type is returned, even if several rows share it
			// with different win counts.
			MstVsBonusData mst = data.Find((MstVsBonusData a) => a.Drop == drop);
			if( mst == null )
			{
				UnityEngine.Debug.LogError(string.Format("MstEnhanceExpData.Get()"));	//Jenkinsビルドエラー回避
				// Pauses the Unity editor on a miss; execution continues and null is returned.
				UnityEngine.Debug.Break();
			}
			return mst;
		}

		/// <summary>
		/// JSONをロードして、データ格納先のクラスにデータを格納する.
		/// </summary>
		/// <param name="json">解析済みJSONオブジェクト Dictionary</param>
		public void loadJson(Dictionary<string, object> json) {
			// Each element of "items" becomes one row, in order; a value that is not a list leaves
			// items null and the loop throws.
			List<object> items = json["items"] as List<object>;
			foreach (object item in items) {
				data.Add(new MstVsBonusData(item as Dictionary<string, object>));
			}
		}
	}

}
