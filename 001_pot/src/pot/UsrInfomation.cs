/*
 * Holds a list of notices loaded from the "info" array of a JSON dictionary, sorted by start date,
 * and builds display text from the notices whose period covers the current time taken from
 * ui_root. The list is assigned only in loadJson, so Info, hasInfomation and Text depend on a load
 * having run first.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

//========================================
// お知らせ
//========================================
namespace pot
{
	public class UsrInfomation
	{
		private List<UsrInfomationText> info;

		// コンストラクタ
		public UsrInfomation()
		{}

		public UsrInfomation( Dictionary<string, object> json)
		{
			loadJson( json );
		}

		// メディアメッセージのリスト
		public List<UsrInfomationText> Info
		{
			get { return info; }
		}

		// メッセージがあるかどうかを調べる
		public bool hasInfomation
		{
			get { return info.Count > 0; }
		}

		// 現在表示するべきお知らせテキスト
		public string Text
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				DateTime now = ui_root.instance.GetNowTime();
				foreach ( UsrInfomationText data in info )
				{
					// A notice is shown when StartDate <= now < EndDate, so one ending exactly now
					// is left out; each shown notice adds its start date, title, message and a
					// blank line.
					if ( data.EndDate > now && data.StartDate <= now )
					{
						sb.AppendFormat( "{0}\n", data.StartDate.ToString( "yyyy-MM-dd" ) );
						sb.AppendFormat( "{0}\n", data.Title );
						sb.AppendFormat( "{0}\n", data.Message );
						sb.Append( "\n" );
					}
				}

				return sb.ToString();
			}
		}

		// jsonから情報をロード
		public void loadJson(Dictionary<string, object> json)
		{
			info = new List<UsrInfomationText>();
			List<object> ary = json["info"] as List<object>;
			foreach ( object j in ary )
			{
				info.Add( new UsrInfomationText( j as Dictionary<string, object> ) );
			}
			// 日付順に並び替え
			info.Sort( (a, b) =>
				{
					return a.StartDate.CompareTo( b.StartDate );
				} );
		}

		// json文字列を返す
		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");

			sb.Append("}");
			return sb.ToString();
		}

		// jsonプロパティ
		public string Json
		{
			get { return toJson(); }
		}
	}
}
