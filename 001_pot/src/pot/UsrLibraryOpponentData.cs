/*
 * Holds a list of opponent records parsed from a JSON-style dictionary and writes them back as a
 * JSON string with one "data" array. Records come in through the dictionary constructor or
 * loadJson, or through the static builders that fill a fresh instance with random records via
 * append. toJson and Json serialize the list in its current order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot
{
    // ネット対戦のお相手データレスポンス。パース、生成を提供。
    public class UsrLibraryOpponentData
    {
        /// <summary>
        /// APIの戻り値を元にしたUsrOpponentDataのリストを持つ。
        /// </summary>
        private List<UsrOpponentData> data = new List<UsrOpponentData>();

        public UsrLibraryOpponentData(Dictionary<string, object> json)
        {
            loadJson(json);
        }
        /// <summary>空のインスタンスを作る</summary>
        public UsrLibraryOpponentData() { }

        // よそ様に開示する用
        public List<UsrOpponentData> Data
        {
            get { return data; }
        }

        // JSONをロードする
        public void loadJson(Dictionary<string, object> json)
        {
            // The "data" key must exist and hold a List<object> whose elements are all
            // Dictionary<string, object>, or the lookup or casts throw. A second call appends to
            // the existing list rather than replacing it.
            List<object> dataArray = (List<object>)json["data"];

            // 各data要素
            foreach (Dictionary<string, object> data in dataArray)
            {
                // 各要素をUsrOpponentDataにして詰め込む
                this.data.Add(new UsrOpponentData(data));
            }
        }


        // JSONを生成する
        public string toJson()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("{");
            sb.Append("\"data\":[");

            // The first flag puts commas only between elements, so an empty list gives {"data":[]}
            // and two items give one comma.
            bool first = true;
            foreach (var item in data)
            {
                if (!first)
                {
                    sb.Append(",");
                }
                // AppendLine adds a newline after each element, which stays inside the array as
                // whitespace.
                sb.AppendLine(item.toJson());
                first = false;
            }

            sb.Append("]");
            sb.Append("}");

            return sb.ToString();
        }

        // JSONを生成する
        public string toJson(long player_id)
        {
            // player_id is never read here, so the output is the same as toJson().
            StringBuilder sb = new StringBuilder();

            sb.Append("{");
            sb.Append("\"data\":[");

            bool first = true;
            foreach (var item in data)
            {
                if (!first)
                {
                    sb.Append(",");
                }
                sb.AppendLine(item.toJson());
                first = false;
            }

            sb.Append("]");
            sb.Append("}");

            return sb.ToString();
        }

        public string Json
        {
            get { return toJson(); }
        }

        // ランダムなお相手データを100件持つサンプルを作る
        public static UsrLibraryOpponentData AssumingCreate()
        {
            UsrLibraryOpponentData ret = new UsrLibraryOpponentData();
            // Always builds exactly 100 random records.
            for (int i = 0; i < 100; i++)
            {
                ret.append(UsrOpponentData.random());
            }
            return ret;
        }

        public static UsrLibraryOpponentData createCanditate()
        {
            System.Random rand = new System.Random();

            UsrLibraryOpponentData ret = new UsrLibraryOpponentData();

            // The upper bound of Next is exclusive, so this yields 5 to 9 records.
            int max = rand.Next(5, 10);
            for (int i = 0; i < max; i++)
            {
                ret.append(UsrOpponentData.random());
            }
            return ret;
        }

        private void append(UsrOpponentData usrFriendStatus)
        {
            data.Add(usrFriendStatus);
        }

    }
}
