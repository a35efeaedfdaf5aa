/*
 * Keeps the quest-explanation rows from a JSON object's "items" array, finds one by map ID, and
 * serves a support-character label per map and attribute. The two-key indexer sits on top of Get
 * and reads the label list of the found row.
 */
using System.Collections.Generic;
using pot;

namespace pot {
	/// <summary>
	/// MstQuestExplainのデータ
	/// </summary>
	public class MstLibraryQuestExplainData {
		List<MstQuestExplainData> data = new List<MstQuestExplainData>();

		#region JSON
		/// <summary>
		/// jsonデータ
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public MstLibraryQuestExplainData(Dictionary<string, object> json){
			loadJson (json);
		}

		public List<MstQuestExplainData> Data{
			get{ return this.data;}
		}

		/// <summary>
		/// データを取得する
		/// </summary>
		/// <returns>
		/// The data.
		/// </returns>
		/// <param name='mapId'>
		/// マップID.
		/// </param>
		public MstQuestExplainData Get(int mapId)
		{
			// Unlike the other lookups here, a miss is neither logged nor paused on; it just
			// yields null, which the indexer turns into string.Empty.
			MstQuestExplainData ret = this.data.Find (delegate (MstQuestExplainData obj){
				return obj.MapId == mapId;
			});

			return ret;
		}

		/// <summary>
		/// _none_ is read as Fire. The label is then taken at index (int)attribute - 1, so an
		/// attribute whose value is 1 reads index 0. An index outside the row's label list throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public string this[int mapId, CharaAttributeKind attribute]{
			get{
				if (attribute == CharaAttributeKind._none_)
					attribute = CharaAttributeKind.Fire;

				MstQuestExplainData itsData = this.Get(mapId);
				if( itsData == null)
					return string.Empty;
				return itsData.SupportCharaLabels[(int)attribute-1];
			}
		}

		public void loadJson(Dictionary<string, object> json)
		{
			List<object> jsonList = json ["items"] as List<object>;

			// Appends rows, so repeated calls leave duplicates, and Get keeps returning the first.
			foreach(object ele in jsonList){
				this.data.Add (new MstQuestExplainData( ele as Dictionary<string, object>));
			}   
		}
		#endregion
	}
}
