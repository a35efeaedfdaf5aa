/*
 * Holds experience rows per rarity and level, loaded from an "items" array, and answers three
 * questions from them: the row for one level, the total needed up to a unit's maximum level, and
 * the total needed before a given level. The totals depend on each rarity's rows being stored in
 * ascending level order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace pot
{
	//---------------------------
	public class MstEnhanceExpData
	{
		private RarityKind	rarity;
		private int level;
		private int exp;


		//---------------------------
		public	MstEnhanceExpData(Dictionary<string, object> json)
		{
			loadJson(json);
		}
		//---------------------------
		public RarityKind	Rarity		{ get { return rarity;	} }
		public int Level { get { return level; } }
		public int Exp { get { return exp; } }

		public void	loadJson(Dictionary<string, object> json)
		{
			rarity	= JsonValue.get<RarityKind>( json, "rarity", rarity );
			level	= JsonValue.get<int>( json, "level",	level );
			exp		= JsonValue.get<int>( json, "exp",		exp );
		}
		/** コンソール表示用的な */
		public String toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("{");
			sb.Append (JsonValue.encode( "rarity",	rarity	)); sb.Append(",");
			sb.Append (JsonValue.encode( "level",	level	)); sb.Append(",");
			sb.Append (JsonValue.encode( "exp",		exp		));
			sb.Append ("}");
			return sb.ToString();
		}
		internal	String Json { get { return toJson (); } }
		
	}
	
	//---------------------------
	public class MstLibraryEnhanceExpData
	{
		private List<MstEnhanceExpData>			data = new List<MstEnhanceExpData>();
		
		public	MstLibraryEnhanceExpData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public List<MstEnhanceExpData> Data { get {return data; } }
		
		public MstEnhanceExpData	Get( RarityKind rarity, int level )
		{
			List<MstEnhanceExpData> items = data.FindAll(( a ) => a.Rarity == rarity );
			foreach ( MstEnhanceExpData item in items ) {
				if ( item == null ) {
					continue;
				}
				if ( item.Level == level ) {
					return item;
				}
			}
			
			// When no level matches exactly, the rarity's rows are sorted by Level descending and
			// the highest-level row is returned. FindAll made a copy, so data itself keeps its
			// order. A rarity with no rows throws on items[0].
			items.Sort((a,b )=>b.Level - a.Level);
			UnityEngine.Debug.Log("強化経験値" + items[0]);
			return items[0];
		}

		/** 現在のLvに必要な累計経験値を取得する */
		public int	GetTotal( UsrUnitData unit )
		{
			RarityKind rarity = unit.MstUnitData.Rarity;
			List<MstEnhanceExpData> items = data.FindAll(( a ) => a.Rarity == rarity );
			int exp = 0;
			int level = 1;
			// Adds the rarity's rows in stored order, ignoring their Level field, until the
			// counter reaches unit.MaxLevel; with MaxLevel 3 and exps 10, 20, 30 the sum is 30.
			foreach ( MstEnhanceExpData item in items ) {
				if ( item != null ) {
					if ( level >= unit.MaxLevel ) {
						break;
					}
					exp += item.Exp;
					level++;
				}
			}
			return exp;
		}

		public void	loadJson(Dictionary<string, object> json)
		{
			List<object> items = json["items"] as List<object>;
			foreach ( object itemObj in items ) {
				data.Add( new MstEnhanceExpData(itemObj as Dictionary<string, object>));
			}
		}

		/**
		 * 指定されたレベルに必要な累計経験値を取得する
		 * @param rarity レアリティ
		 * @param level 合成対象のレベル
		 */
		public int	calcTotalExp( RarityKind rarity, int level )
		{
			List<MstEnhanceExpData> items = data.FindAll(( a ) => a.Rarity == rarity );
			int exp = 0;
			foreach ( MstEnhanceExpData item in items ) {
				// Stops at the first row whose Level is at least level: with rows at levels 1, 2,
				// 3 holding 10, 20, 30, level 3 gives 30 and level 1 gives 0.
				if ( item.Level >= level ) {
					break;
				}
				if ( item != null ) {
					exp += item.Exp;
				}
			}
			return exp;
		}
	}
}
