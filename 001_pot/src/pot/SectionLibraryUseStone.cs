/*
 * Holds master rows that pair a stone use type with a spend value and an effect text, built from
 * parsed JSON and writable back as a JSON object string. MstLibraryUseStoneData reads the "items"
 * list once in its constructor, wraps each entry in an MstUseStoneData, and later answers lookups
 * by use type from that list.
 */
using System.Collections.Generic;
using System.Text;
using CTFramework.Common;
using System.Text.RegularExpressions;

namespace pot
{
	/// <summary>
	/// マスターデータ表示クラス
	/// </summary>
	public class MstUseStoneData
	{
		private UseStoneType use_type;
		private int spend_value = 0;
		private string effect;

		/**
		 * コンストラクタ
		 */
		public MstUseStoneData(Dictionary<string, object> json) {
			loadJson( json );
		}

		/// <summary>
		/// 利用タイプ
		/// </summary>
		/// <value>The type of the use.</value>
		public UseStoneType UseType {
			get { return use_type; }
		}

		/// <summary>
		/// 消費する魂チップ
		/// </summary>
		/// <value>The value.</value>
		public int SpendValue {
			get { return spend_value; }
		}

		/// <summary>
		/// 効果
		/// </summary>
		/// <value>The eeffect.</value>
		public string Eeffect {
			get { return effect; }
		}

		/// <summary>
		/// 効果値
		/// </summary>
		/// <value>The value.</value>
		public int EeffectValue {
			get {
				string v = effect;
				// Every character outside 0-9 is removed before parsing, so "ATK+25%" gives 25; a
				// minus sign is dropped and separate digit groups are joined, so "1 to 3" gives
				// 13.
				Regex ex = new Regex("[^0-9]");
				v = ex.Replace(v, string.Empty);
				// If effect holds no digits, the empty string left over makes int.Parse throw a
				// FormatException.
				return int.Parse(v);
			}
		}

		public void loadJson(Dictionary<string, object> json) {
			use_type = JsonValue.get(json, "use_type", use_type);
			spend_value = JsonValue.get(json, "spend_value", spend_value);
			effect = JsonValue.get(json, "effect", effect);
		}

		public string toJson() {
			StringBuilder json = new StringBuilder();
			json.Append("{");
			json.Append(JsonValue.encode("use_type", use_type));
			json.Append(",");
			json.Append(JsonValue.encode("spend_value", spend_value));
			json.Append(",");
			json.Append(JsonValue.encode("effect", effect));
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
	public class MstLibraryUseStoneData {
		private List<MstUseStoneData> data = new List<MstUseStoneData>();

		/**
		 * コンストラクタ
		 */
		public MstLibraryUseStoneData(Dictionary<string, object> json) {
			loadJson( json );
		}

		/// <summary>
		/// サーバから取得したデータを返します。.
		/// </summary>
		/// <returns>Data</returns>
		public List<MstUseStoneData> Data
		{
			get { return data; }
		}


		/**
		 * MSTデータ取得
		 */
		public MstUseStoneData Get(UseStoneType type)
		{
			// Find returns the first row with this use type, so any later row of the same type is
			// never returned here.
			MstUseStoneData mst = data.Find((MstUseStoneData a) => a.UseType == type);
			if( mst == null )
			{
				UnityEngine.Debug.LogError(string.Format("MstEnhanceExpData.Get()"));	//Jenkinsビルドエラー回避
				// When no row matches, the Unity editor is paused but execution goes on and null
				// is returned, so callers must handle null.
				UnityEngine.Debug.Break();
			}
			return mst;
		}

		/// <summary>
		/// JSONをロードして、データ格納先のクラスにデータを格納する.
		/// </summary>
		/// <param name="json">解析済みJSONオブジェクト Dictionary</param>
		public void loadJson(Dictionary<string, object> json) {
			List<object> items = json["items"] as List<object>;
			foreach (object item in items) {
				data.Add(new MstUseStoneData(item as Dictionary<string, object>));
			}
		}
	}

}
