/*
 * Keeps the skill-active-time rows from a JSON object's "items" array and finds one by
 * SkilActivity. The constructor calls loadJson once, and Data gives out the list itself, so
 * changes made through it affect Get.
 */
using System;
using System.Collections.Generic;

using pot;

namespace pot {
	/// <summary>
	/// MstSkillActiveTimeのデータ
	/// </summary>
	public class MstLibrarySkillActiveTimeData {
		List<MstSkillActiveTimeData> data = new List<MstSkillActiveTimeData>();

		#region JSON
		/// <summary>
		/// jsonデータ
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public MstLibrarySkillActiveTimeData(Dictionary<string, object> json){
			loadJson (json);
		} 

		public List<MstSkillActiveTimeData> Data{
			get{ return this.data;}
		}

		/// <summary>
		/// データを取得する
		/// </summary>
		/// <returns>
		/// The data.
		/// </returns>
		/// <param name='type'>
		/// スキル発動タイプ.
		/// </param>
		public MstSkillActiveTimeData Get(SkilActivity  type)
		{
			// Find returns the first row whose Type matches. Duplicate types after it are ignored.
			MstSkillActiveTimeData ret = this.data.Find (delegate (MstSkillActiveTimeData obj){
				return obj.Type == type;
			});
			
			// If no row matches, the error is logged and Debug.Break pauses the editor, but null
			// is still returned.
			if (ret == null) {
				UnityEngine.Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				UnityEngine.Debug.Break();
			}

			return ret;
		}

		public void loadJson(Dictionary<string, object> json)
		{
			List<object> jsonList = json ["items"] as List<object>;

			// Rows are appended, so another loadJson call adds duplicates instead of replacing the
			// table.
			foreach(object ele in jsonList){
				this.data.Add (new MstSkillActiveTimeData( ele as Dictionary<string, object>));
			}   
		}
		#endregion
	}
}
