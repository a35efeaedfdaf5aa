/*
 * Builds the enemy units for a map encounter, either by rolling them from master encounter entries
 * or by restoring them from saved JSON, and serializes them under a "data" array. The rolling
 * constructor walks group numbers from 0 up to the highest group present and chooses one or more
 * entries per group. For each chosen entry it picks a level in the entry's range and turns the
 * entry into a CharaParameter through toCharaParameter, which loadJson also uses with the stored
 * level. saveJson writes the toJson output to disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using P31RestKit;
using UnityEngine;

namespace pot
{
	public class UsrLibraryEncountUnitData
	{

		/// <summary>
		/// リストデータ
		/// </summary>
		List<UsrEncountUnitData> data = new List<UsrEncountUnitData>();

		public UsrLibraryEncountUnitData()
		{
		}


		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="encount"></param>
		/// <param name="encount_num"></param>
		public UsrLibraryEncountUnitData(MstMapEncountData[] encount, int encount_num)
		{
			int num = 0;
			foreach (MstMapEncountData ec in encount)
			{
				if (ec == null)
				{
					continue;		// 何もないセルは飛ばす
				}
				// num starts at 0, so the group loop below runs at least for group 0, and negative
				// group numbers are never reached.
				if (num < ec.Group)
				{
					num = ec.Group;		// 最大グループを見つけます
				}
			}

			// 最大グループ番号まで確率を調整してアップデートする
			for (int group_id = 0; group_id <= num; group_id++)
			{
				int urare = Env.Random.Next(100);	// 0-99まで
				MstMapEncountData[] sel = null;

				// 同一グループ番号を取得する
				MstMapEncountData[] same = encount.Where(c => c != null && c.Group == group_id).ToArray();
				bool same_ratio_zero = true;
				foreach(MstMapEncountData em in same){
					if(em.Ratio>0){
						same_ratio_zero=false;
						break;
					}
				}
				// Group numbers with no entries between 0 and the highest group are skipped.
				if(same.Length==0){
					continue;
				}else if(same.Length==1){
					sel=new MstMapEncountData[]{same[0]};	// グループが一個しかなかったら
				}else if (same_ratio_zero){
					sel=same;	// 確率指定ゼロの場合は、全てを出します
				}else{
					// Ratios add up until they pass the roll. With ratios 30 and 70, rolls 0 to
					// 29 pick the first and 30 to 99 the second.
					int accu = 0;
					foreach(MstMapEncountData em in same ){
						accu+=em.Ratio;
						if(accu>urare){		// 見つけた！
							sel=new MstMapEncountData[]{em};
							break;
						}
					}
					// Reached when the ratios sum to no more than the roll; with ratios 20 and 30
					// and a roll of 70, the last entry is used.
					if(sel==null){
						Logger.LogWarning("確率がおかしい:{0}",group_id);
						sel=new MstMapEncountData[]{same[same.Length-1]};		// 仕方ないので何も無い場合は、最後の奴が見つかったことにします
					}
				}

				// 指定のマスターデータからキャラクターを生成する
				if (sel != null)
				{
					foreach(MstMapEncountData s in sel){
							// レベル確定
						int s_level_max = s.Max;
						if(s_level_max < s.Min) {
							s_level_max = s.Min;
						}
						// Max is raised to Min when it is lower, so Min 3 and Max 2 give level 3;
						// the +1 lets Max itself be rolled when Next excludes its upper bound.
						int level = Env.Random.Next(s.Min, s_level_max+1);
						
						// パラメータ設定
						CharaParameter prm = toCharaParameter(s, level);
						
						// 敵ユーザー作成
						UsrEncountUnitData uud = new UsrEncountUnitData(prm, level, 0, s);

						// データ追加
						data.Add(uud);
					}
				}
			}
		}

		public UsrLibraryEncountUnitData(List<object> list)
		{
			loadJson(list);
		}

		public List<UsrEncountUnitData> Data {
			get{return data;}
		}

		private CharaParameter toCharaParameter(MstMapEncountData e,int level){
			// パラメータ設定
			CharaParameter prm = new CharaParameter(MstData.GetUnit(e.MstID), level);
			if (prm == null) {
				prm = new CharaParameter(MstData.GetUnit(11000100), level);
			}
			prm.level = level;
			// Rates are percentages applied with integer arithmetic, multiplying before dividing:
			// Hp 200 with rateHp 150 becomes 200*150/100 = 300, and any fraction is dropped.
			prm.Hp = prm.Hp * e.rateHp/100;
			prm.MaxHp = prm.MaxHp * e.rateHp/100;
			prm.attack = prm.attack * e.rateAtk/100;
			prm.defense = prm.defense * e.rateDef/100;
			prm.magic_defence = prm.magic_defence * e.rateMDef/100;
			
			// ドールの種別から移動タイプを得る
			prm.moveType = MstData.LibraryDollTypeData.Get(prm.dollAttackType).MoveType;
			// ユニットの種別から移動速度を得る
			prm.moveSpeed = MstData.GetUnit(e.MstID).MoveSpeedValue;
			prm.boss=e.isBoss;
			return prm;
		}
		

		/// <summary>
		/// Jsonデータをロードする
		/// </summary>
		/// <param name="list">Json.</param>
		public void loadJson(List<object> list)
		{

			// Each saved entry already holds its level, so no random roll happens here, and the
			// restored units are appended to whatever data already holds.
			foreach (Dictionary<string,object> obj in list) {
				MstMapEncountData e = new MstMapEncountData(obj);

				CharaParameter prm = toCharaParameter(e, e.Level);

				// 敵ユーザー作成
				UsrEncountUnitData uud = new UsrEncountUnitData(prm, e.Level,0,e);

				data.Add(uud);
			}

		}

		/// <summary>
		/// JSON形式に変換したデータを返す
		/// </summary>
		/// <returns></returns>
		public string toJson()
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("{");
			sb.Append("\"data\":[");
			bool isFirst=true;
			foreach(UsrEncountUnitData uem in data){
				if(!isFirst){
					sb.Append(",");
				}
				sb.AppendLine(uem.toJson());
				isFirst=false;
			}
			sb.Append("]");
			sb.Append("}");
			return sb.ToString();
		}

		/// <summary>
		/// JSON形式に変換したデータを返す
		/// </summary>
		/// <returns></returns>
		public string toJson(long player_id)
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("{");
			sb.Append("\"data\":[");
			bool isFirst=true;
			foreach(UsrEncountUnitData uem in data){
				// Filters on the owning unit's PlayerID; when nothing matches, the result is an
				// empty "data" array.
				if (uem.UnitData.PlayerID == player_id) {
					if (!isFirst) {
						sb.Append(",");
					}
					sb.AppendLine (uem.toJson ());
					isFirst = false;
				}
			}
			sb.Append("]");
			sb.Append("}");
			return sb.ToString();
		}

		public string Json {
			get { return toJson(); }
		}

		public void saveJson(string path)
		{
			// Creates the target folder first; the writer then overwrites any existing file with
			// UTF-8 text that has no byte-order mark.
			if (!Directory.Exists(Path.GetDirectoryName(path)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
			}
			using (StreamWriter sw = new StreamWriter(path, false, new System.Text.UTF8Encoding(false)))
			{
				sw.WriteLine(this.toJson());
			}
			
		}
	}
}
