/*
 * Parses and re-serializes the list of unnotified rewards. The manager reads the "notify_data"
 * array and builds one info object per element; each info object holds three integers (type,
 * begin, end). toJson on the manager wraps each item's own toJson in the same array shape, so its
 * output can be parsed back by loadJson.
 */
using System;
using System.Collections.Generic;
using System.Text;
using exceptions;
using UnityEngine;

namespace pot
{
    // 未通知報酬情報
    public class UsrUnnotifiedRewardInfo
    {
        /// <summary>
        /// All three fields are kept as raw ints; their meaning is not interpreted here.
        /// </summary>
        private int type = 0;	// 報酬種別
        private int begin = 0;	// 開始
        private int end = 0;	// 終了

        #region コンストラクタ
        /**
		 * コンストラクタ
		 */
        public UsrUnnotifiedRewardInfo()
        {
        }

        /**
		 * コンストラクタ
		 */
        public UsrUnnotifiedRewardInfo(Dictionary<string, object> json)
        {
            loadJson(json);
        }
        #endregion コンストラクタ

        #region プロパティ
        public int Type { get { return type; } }
        public int Begin { get { return begin; } }
        public int End { get { return end; } }
        #endregion プロパティ

        /**
         * JSON入力
         */
        public void loadJson(Dictionary<string, object> json)
        {
            // A missing key keeps the current value as the default, so the parameterless
            // constructor's zeros remain.
            type = JsonValue.get<int>(json, "type", type);
            begin = JsonValue.get<int>(json, "begin", begin);
            end = JsonValue.get<int>(json, "end", end);
        }

        /**
         * JSON出力
         */
        public string toJson()
        {
            StringBuilder jsonstr = new StringBuilder();
            jsonstr.Append("{");
            jsonstr.Append(JsonValue.encode("type", type));
            jsonstr.Append(",");
            jsonstr.Append(JsonValue.encode("begin", begin));
            jsonstr.Append(",");
            jsonstr.Append(JsonValue.encode("end", end));
            jsonstr.Append("}");
            return jsonstr.ToString();
        }
        public string Json { get { return toJson(); } }
    }

    // 未通知報酬データ管理情報
    public class UsrUnnotifiedRewardData
    {
        // 未通知報酬情報
        private List<UsrUnnotifiedRewardInfo> notify_data = new List<UsrUnnotifiedRewardInfo>();

        #region コンストラクタ
        /**
         * コンストラクタ
         */
        public UsrUnnotifiedRewardData(Dictionary<string, object> json)
        {
            loadJson(json);
        }
        #endregion コンストラクタ

        #region プロパティ
        // 未通知報酬情報アクセサ
        public List<UsrUnnotifiedRewardInfo> NotifyData { get { return this.notify_data; } }
        #endregion プロパティ

        /**
         * JSON入力
         */
        public void loadJson(Dictionary<string, object> json)
        {
            // A null payload, a missing key or a null value leaves the list as it is; loadJson
            // only appends and never clears, so repeated calls add to the list.
            if (json != null)
            {
                if (json.ContainsKey("notify_data"))
                {
                    if (json["notify_data"] != null)
                    {
                        List<object> items = (List<object>)json["notify_data"];
                        // Each array element is cast to a dictionary; an element of any other type
                        // throws InvalidCastException.
                        foreach (Dictionary<string, object> bp in items)
                        {
                            notify_data.Add(new UsrUnnotifiedRewardInfo(bp));
                        }
                    }
                }
            }
        }
        public string toJson()
        {
            StringBuilder jsonstr = new StringBuilder();
            jsonstr.Append("{");
            jsonstr.Append("\"notify_data\":[");
            bool first = true;
            foreach (UsrUnnotifiedRewardInfo item in this.notify_data)
            {
                if (!first) jsonstr.Append(",");
                // AppendLine puts a newline after each item; JSON allows whitespace there, so the
                // text still parses.
                jsonstr.AppendLine(item.toJson());
                first = false;
            }
            jsonstr.Append("]");
            jsonstr.Append("}");
            return jsonstr.ToString();
        }
        public string Json { get { return toJson(); } }
    }
}
