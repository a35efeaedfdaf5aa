/*
 * Keeps the power-item rows from a JSON object's "items" array and finds one by PowerItemType. The
 * constructor loads the list once, and Data exposes that same list.
 */
using System;
using System.Collections.Generic;

using pot;

namespace pot {
	/// <summary>
	/// MstPowerItemのデータ
	/// </summary>
	public class MstLibraryPowerItemData {
		List<MstPowerItemData> data = new List<MstPowerItemData>();

		#region JSON
		/// <summary>
		/// jsonデータ
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public MstLibraryPowerItemData(Dictionary<string, object> json){
			loadJson (json);
		} 

		public List<MstPowerItemData> Data{
			get{ return this.data;}
		}

		/// <summary>
		/// データを取得する
		/// </summary>
		/// <returns>
		/// The data.
		/// </returns>
		/// <param name='type'>
		/// タイプ.
		/// </param>
		public MstPowerItemData Get(PowerItemType  type)
		{
			// The first row whose Type equals the argument is returned, so with duplicates the
			// earliest one is used.
			MstPowerItemData ret = this.data.Find (delegate (MstPowerItemData obj){
				return obj.Type == type;
			});
			
			// On a miss the error is logged and the editor paused through Debug.Break, yet null
			// still flows back to the caller.
			if (ret == null) {
				UnityEngine.Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				UnityEngine.Debug.Break();
			}

			return ret;
		}

		public void loadJson(Dictionary<string, object> json)
		{
			List<object> jsonList = json ["items"] as List<object>;

			// Each call adds to the existing list. If "items" is absent, the indexer throws
			// KeyNotFoundException before any row is added.
			foreach(object ele in jsonList){
				this.data.Add (new MstPowerItemData( ele as Dictionary<string, object>));
			}   
		}
		#endregion
	}
}
