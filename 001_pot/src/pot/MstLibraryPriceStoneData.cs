/*
 * Keeps the stone-price rows read from a JSON object's "items" array and finds the row for an
 * exact stone count. The constructor runs loadJson, and Data hands out the live list.
 */
using System.Collections.Generic;
using pot;

namespace pot {
	/// <summary>
	/// MstPriceStoneのデータの束
	/// </summary>
	public class MstLibraryPriceStoneData {
		List<MstPriceStoneData> data = new List<MstPriceStoneData>();

		#region JSON
		/// <summary>
		/// jsonデータ
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public MstLibraryPriceStoneData(Dictionary<string, object> json){
			loadJson (json);
		}

		public List<MstPriceStoneData> Data{
			get{ return this.data;}
		}

		/// <summary>
		/// データを取得する
		/// </summary>
		/// <returns>
		/// The data.
		/// </returns>
		/// <param name='stoneNum'>
		/// 石の数.
		/// </param>
		public MstPriceStoneData Get(int stoneNum)
		{
			// Matching is by exact StoneNum, and the first equal row is taken. There is no nearest
			// match, so a count between listed values finds nothing.
			MstPriceStoneData ret = this.data.Find (delegate (MstPriceStoneData obj){
				return obj.StoneNum == stoneNum;
			});
			
			// A miss logs an error and pauses the editor, then returns null anyway.
			if (ret == null) {
				UnityEngine.Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				UnityEngine.Debug.Break();
			}

			return ret;
		}

		public void loadJson(Dictionary<string, object> json)
		{
			List<object> jsonList = json ["items"] as List<object>;

			// Rows accumulate across calls, so reloading the same JSON doubles the list.
			foreach(object ele in jsonList){
				this.data.Add (new MstPriceStoneData( ele as Dictionary<string, object>));
			}   
		}
		#endregion
	}
}
