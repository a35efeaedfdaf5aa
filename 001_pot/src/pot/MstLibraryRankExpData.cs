/*
 * Keeps the rank-experience rows from a JSON object's "items" array and finds the row for a given
 * RarityKind. The constructor loads the list, and Data returns the same instance.
 */
using System.Collections.Generic;

using pot;

namespace pot {
	/// <summary>
	/// MstRankExpのデータ
	/// </summary>
	public class MstLibraryRankExpData {
		List<MstRankExpData> data = new List<MstRankExpData>();

		#region JSON
		/// <summary>
		/// jsonデータ
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public MstLibraryRankExpData(Dictionary<string, object> json){
			loadJson (json);
		} 

		public List<MstRankExpData> Data{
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
		public MstRankExpData Get(RarityKind  rarity)
		{
			// Only the first row with an equal Rarity is returned. Later rows of the same rarity
			// are never reached.
			MstRankExpData ret = this.data.Find (delegate (MstRankExpData obj){
				return obj.Rarity == rarity;
			});
			
			// If no rarity matches, the error is logged and Debug.Break pauses the editor, but the
			// caller still receives null.
			if (ret == null) {
				UnityEngine.Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				UnityEngine.Debug.Break();
			}

			return ret;
		}

		public void loadJson(Dictionary<string, object> json)
		{
			List<object> jsonList = json ["items"] as List<object>;

			// Rows are added to any already held, and a missing "items" key throws
			// KeyNotFoundException.
			foreach(object ele in jsonList){
				this.data.Add (new MstRankExpData( ele as Dictionary<string, object>));
			}   
		}
		#endregion
	}
}
