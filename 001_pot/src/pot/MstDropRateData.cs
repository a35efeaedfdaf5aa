/*
 * Decides which treasure box, if any, drops for a given level total. Each MstDropRateData row
 * holds an overall drop rate and four per-box rates read from JSON. MstLibraryDropRateData keeps
 * the rows, picks the one for a level total and lets that row run the draw. The library's
 * constructor loads nothing, so loadJson must be called before getDropRateData or lot.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace pot
{

	//---------------------------
	public class MstDropRateData
	{
		/** レベル合計値 */
		private int				total_level;
		/** 宝箱率 */
		private int				drop_rate;
		/** 宝箱１（木箱） */
		private int				drop_rate_wood;
		/** 宝箱２（銅箱） */
		private int				drop_rate_bronze;
		/** 宝箱３（銀箱） */
		private int				drop_rate_silver;
		/** 宝箱４（金箱） */
		private int				drop_rate_gold;
		/** 使用したユニットデータ */
		private UsrUnitData[]	units = new UsrUnitData[20];

		public int totalLevel { get { return total_level	; } }
		public int dropRate	{ get { return drop_rate		; } }
		public int dropRateWood { get { return drop_rate_wood; } }
		public int dropRateBronze { get { return drop_rate_bronze; } }
		public int dropRateSilver { get { return drop_rate_silver; } }
		public int dropRateGold { get { return drop_rate_gold; } }

		public	MstDropRateData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		/** ドロップを抽選する */
		public ContainerKind	lot()
		{
			// The first draw gates any drop at all: a box is drawn only when drop_rate exceeds it,
			// so a drop_rate of 0 gives _none_ for any non-negative draw.
			int num = Env.Random.Next(99);
			if ( drop_rate > num ) {
				num = Env.Random.Next(100);
				// The second draw walks bands in the order gold, silver, bronze, wood, subtracting
				// each band it passes: with rates 5, 10, 20, 65 a draw of 3 gives gold, 12 gives
				// silver (12-5=7) and 40 gives wood (40-35=5). If the four rates add up to less
				// than the draw, the result is _none_.
				if ( num < drop_rate_gold ) { return ContainerKind.gold; }
				num -= drop_rate_gold;
				if ( num < drop_rate_silver ) { return ContainerKind.silver; }
				num -= drop_rate_silver;
				if ( num < drop_rate_bronze ) { return ContainerKind.bronze; }
				num -= drop_rate_bronze;
				if ( num < drop_rate_wood ) { return ContainerKind.wood; }
				num -= drop_rate_wood;
			}
			
			return ContainerKind._none_;
		}
		

		public void	loadJson(Dictionary<string, object> json)
		{
			// Each key must be present and hold a boxed long; a missing key throws
			// KeyNotFoundException and any other boxed type throws InvalidCastException.
			total_level		= (int)(long)json["total_level"];
			drop_rate		= (int)(long)json["drop_rate"];
			drop_rate_wood	= (int)(long)json["drop_rate_wood"];
			drop_rate_bronze= (int)(long)json["drop_rate_bronze"];
			drop_rate_silver= (int)(long)json["drop_rate_silver"];
			drop_rate_gold	= (int)(long)json["drop_rate_gold"];
		}
		/** コンソール表示用的な */
		public String toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("{");
			sb.AppendFormat("\"total_level\":{0},", total_level);
			sb.AppendFormat("\"drop_rate\":{0},", drop_rate);
			sb.AppendFormat("\"drop_rate_wood\":{0},", drop_rate_wood);
			sb.AppendFormat("\"drop_rate_bronze\":{0},", drop_rate_bronze);
			sb.AppendFormat("\"drop_rate_silver\":{0},", drop_rate_silver);
			sb.AppendFormat("\"drop_rate_gold\":{0}", drop_rate_gold);
			sb.Append ("}");
			return sb.ToString();
		}
		public	String Json { get { return toJson (); } }

	}

	//---------------------------
	public class MstLibraryDropRateData
	{
		private List<MstDropRateData>	data = new List<MstDropRateData>();
		
		public	MstLibraryDropRateData(Dictionary<string, object> json)
		{
		}

		public List<MstDropRateData> Data { get { return data; } }
		
		public MstDropRateData	getDropRateData( int total_level )
		{
			// Walks rows in stored order and returns an exact level match, else the last row
			// before the first one above total_level: with rows at 10, 20, 30, a total of 25 gives
			// 20, 5 gives 10 and 40 gives 30. That is the nearest lower row only if the rows are
			// ascending, and an empty list throws on data[0].
			MstDropRateData droprate = data[0];
			foreach ( var item in data ) {
				if ( item.totalLevel == total_level ) {
					return item;
				}
				if ( item.totalLevel > total_level ) {
					return droprate;
				}
				droprate = item;
			}
			return droprate;
		}

		public ContainerKind	lot( int total_level )
		{
			MstDropRateData  droprate = getDropRateData( total_level );
			return droprate.lot();
		}
		
		public void	loadJson(Dictionary<string, object> json)
		{
			List<object> list = (List<object>)json[ "data" ];
			foreach (Dictionary<string, object> item in list ) {
				data.Add(new MstDropRateData(item));
			}
		}
		
		/** コンソール表示用的な */
		public String toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("{\"data\":[");
			bool br = true;
			foreach ( MstDropRateData item in data ) {
                if (!br) { sb.Append(","); }
			    sb.AppendLine( item.toJson() );
				br = false;
			}
			sb.Append ("]");
			sb.Append ("}");
			return sb.ToString();
		}
		
		/** 管理者用的な感じのやつ */
		public String toJson( long player_id )
        {
            StringBuilder sb = new StringBuilder();
            sb.Append ("{\"data\":[");
            bool br = true;
            foreach (MstDropRateData item in data) {
                if (!br) { sb.Append(","); }
			    sb.AppendLine(item.toJson());
                br = false;
            }
            sb.Append ("]");
            sb.Append ("}");
            return sb.ToString();
        }
		public	String Json { get { return toJson (); } }

	}
}
