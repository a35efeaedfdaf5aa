/*
 * Keeps the sale-coin rows from a JSON object's "items" array and finds one by RarityKind. Loading
 * happens in the constructor, and Data exposes the live list that Get searches.
 */
using System.Collections.Generic;

using pot;

namespace pot {
	/// <summary>
	/// MstSaleCoinのデータ
	/// </summary>
	public class MstLibrarySaleCoinData {
		List<MstSaleCoinData> data = new List<MstSaleCoinData>();

		#region JSON
		/// <summary>
		/// jsonデータ
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public MstLibrarySaleCoinData(Dictionary<string, object> json){
			loadJson (json);
		} 

		public List<MstSaleCoinData> Data{
			get{ return this.data;}
		}

		/// <summary>
		/// データを取得する
		/// </summary>
		/// <returns>
		/// The data.
		/// </returns>
		/// <param name='rarity'>
		/// レア度.
		/// </param>
		public MstSaleCoinData Get(RarityKind  rarity)
		{
			// The first row with an equal Rarity is returned, so with duplicate rarities the
			// earlier entry wins.
			MstSaleCoinData ret = this.data.Find (delegate (MstSaleCoinData obj){
				return obj.Rarity == rarity;
			});
			
			// A missing rarity is logged and the editor paused, while null is still returned.
			if (ret == null) {
				UnityEngine.Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				UnityEngine.Debug.Break();
			}

			return ret;
		}

		public void loadJson(Dictionary<string, object> json)
		{
			List<object> jsonList = json ["items"] as List<object>;

			// Each call appends, so loading twice doubles every row.
			foreach(object ele in jsonList){
				this.data.Add (new MstSaleCoinData( ele as Dictionary<string, object>));
			}   
		}
		#endregion
	}
}
