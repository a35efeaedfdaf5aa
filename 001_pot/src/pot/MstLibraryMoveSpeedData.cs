/*
 * Keeps the move-speed rows parsed from a JSON object's "items" array and looks one up by its
 * integer type. The constructor fills the list through loadJson, and Data returns that same list,
 * so anything added to it is also searched by Get.
 */
using System;
using System.Collections.Generic;

using pot;

namespace pot {
	/// <summary>
	/// MstMoveSpeedのデータ
	/// </summary>
	public class MstLibraryMoveSpeedData {
		List<MstMoveSpeedData> data = new List<MstMoveSpeedData>();

		#region JSON
		/// <summary>
		/// jsonデータ
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public MstLibraryMoveSpeedData(Dictionary<string, object> json){
			loadJson (json);
		} 

		public List<MstMoveSpeedData> Data{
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
		public MstMoveSpeedData Get(int  type)
		{
			// Find returns the first match, so if two rows share a type the earlier one wins.
			MstMoveSpeedData ret = this.data.Find (delegate (MstMoveSpeedData obj){
				return obj.Type == type;
			});
			
			// A miss is logged and Debug.Break pauses the editor, but null is still returned, so
			// callers must handle it.
			if (ret == null) {
				UnityEngine.Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				UnityEngine.Debug.Break();
			}

			return ret;
		}

		public void loadJson(Dictionary<string, object> json)
		{
			List<object> jsonList = json ["items"] as List<object>;

			// Rows are appended, not replaced, so calling loadJson again duplicates them. A
			// missing "items" key throws KeyNotFoundException.
			foreach(object ele in jsonList){
				this.data.Add (new MstMoveSpeedData( ele as Dictionary<string, object>));
			}   
		}
		#endregion
	}
}
