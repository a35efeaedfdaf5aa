/*
 * Holds one enhancement outcome read from JSON: a success code exposed as SuccessType, the coins
 * gained and the experience gained.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace pot
{
	//---------------------------
	public class MstEnhanceResultData
	{
		/** 成功・もしくは失敗 */
		private int		success;

		/** 増えるコイン */
		private int		coin;
	
		/** 増えた経験値 */
		private int		exp;	



		//---------------------------
		public	MstEnhanceResultData(Dictionary<string, object> json)
		{
			loadJson(json);
		}
		//---------------------------
		public SuccessType	Success		{ get { return (SuccessType)success;	} }
		public int			Coin		{ get { return coin;	} }
		public int			Exp			{ get { return exp;		} }


		public void	loadJson(Dictionary<string, object> json)
		{
			// Each key must be present and hold a boxed long, or the read throws. success stays an
			// int here and is cast only when Success is read.
			success = (int)(long)json["success"];
			coin = 	(int)(long)json["coin"];
			exp = 	(int)(long)json["exp"];
		}
		/** コンソール表示用的な */
		public String toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("{");
				sb.AppendFormat("\"success\":{0},", success);
				sb.AppendFormat("\"coin\":{0},", coin);
				sb.AppendFormat("\"exp\":{0}", exp);
			sb.Append ("}");
			return sb.ToString();
		}
		internal	String Json { get { return toJson (); } }
	}
}
