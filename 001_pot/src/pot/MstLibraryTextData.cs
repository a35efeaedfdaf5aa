/*
 * Holds text master records built from a JSON dictionary and looks them up by label. The JSON
 * constructor or loadJson fills the shared list, and every lookup then scans it linearly, matching
 * labels exactly or by substring. Tutorial and tips lookups build their label from an attribute or
 * number before searching. The indexed and random lookups choose among all records whose label
 * contains an identifier.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pot
{
    /// <summary>
    /// テキストマスター
    /// </summary>
    public class MstLibraryTextData
    {
        /// <summary>Data/text_data.csvから生成したデータ</summary>
        private List<MstTextData> data = new List<MstTextData>();

        /// <summary>
        /// テキストマスターデータコンストラクタ
        /// </summary>
        public MstLibraryTextData()
        {
        }

        /// <summary>
        /// テキストマスターデータコンストラクタ
        /// Json文字列から初期化する場合
        /// </summary>
        /// <param name="json">jsonフォーマットの文字列</param>
        public MstLibraryTextData(Dictionary<string, object> json)
        {
            loadJson(json);
        }
        
        /// <summary>
        /// [プロパティ]データ
        /// </summary>
        public List<MstTextData> Data
        {
            // Returns the live list itself, so any change a caller makes to it affects every later
            // lookup.
            get { return data; }
        }

        /// <summary>
        /// ラベルからデータを取得
        /// </summary>
        /// <param name="label">ラベル</param>
        /// <returns>テキストデータ</returns>
        public MstTextData Get(string label)
        {
            // Find returns the first record in load order whose label matches exactly, or null
            // when none does, so callers must handle null.
            MstTextData t = data.Find(a => a.Label == label);

            return t;
        }

        /// <summary>
        /// ラベルから文章を取得
        /// </summary>
        /// <param name="label">ラベル</param>
        /// <returns>ラベルに紐づく文章</returns>
        public string this[string label]
        {
            get
            {
                MstTextData t = data.Find(a => a.Label == label);
                // Unlike Get, a missing label yields a placeholder sentence instead of null.
                if (t == null)
                {
                    return "準備中";
                }

                return t.Sentence;
            }
        }

        /// <summary>
        /// チュートリアル文章取得
        /// </summary>
        /// <param name="number">文章番号</param>
        /// <returns>文章</returns>
        public string GetTutorialText(int number)
        {
            // Takes the attribute from UsrData.Status.Zokusei, so the text follows the current
            // user status.
            return GetTutorialText(UsrData.Status.Zokusei, number);
        }

        /// <summary>
        /// チュートリアル文章取得(属性指定)
        /// </summary>
        /// <param name="attribute">属性</param>
        /// <param name="number">文章番号</param>
        /// <returns>文章</returns>
        public string GetTutorialText(CharaAttributeKind attribute, int number)
        {
            // For example, an attribute whose integer value is 2 with number 3 searches for the
            // label "ST-2-3".
            string label = GetTutorialLabel(attribute, number);
            MstTextData t = data.Find(a => a.Label == label);
            if (t == null)
            {
                return "文章の準備中です";
            }

            return t.Sentence;
        }

        /// <summary>
        /// チュートリアルラベル名取得
        /// </summary>
        /// <param name="attribute">属性</param>
        /// <param name="number">数値</param>
        /// <returns>属性 + 数値 で出来たラベル名</returns>
        public static string GetTutorialLabel(CharaAttributeKind attribute, int number)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append("ST");

            sb.Append("-");
            // An attribute of _none_ falls back to Fire, so a user without an attribute still gets
            // the Fire tutorial texts.
            if (attribute == CharaAttributeKind._none_)
            {
                attribute = CharaAttributeKind.Fire;
            }

            // The enum is written as its integer value, not its name.
            sb.AppendFormat("{0}", (int)attribute);

            sb.Append("-");
            sb.AppendFormat("{0}", number);

            return sb.ToString();
        }

        /// <summary>
        /// ヒント タイトル取得
        /// </summary>
        /// <param name="i">ヒント番号</param>
        /// <returns>タイトル</returns>
        public string GetTipsTitleText(int i)
        {
            // A missing tip returns an empty string rather than a placeholder, so callers can test
            // for emptiness.
            MstTextData t = data.Find(a => a.Label == string.Format("Tips-Title-{0}", i));
            if (t == null)
            {
                return string.Empty;
            }

            return t.Sentence;
        }

        /// <summary>
        /// ヒント 本文取得
        /// </summary>
        /// <param name="i">ヒント番号</param>
        /// <returns>本文</returns>
        public string GetTipsSentenceText(int i)
        {
            MstTextData t = data.Find(a => a.Label == string.Format("Tips-Sentence-{0}", i));
            if (t == null)
            {
                return string.Empty;
            }

            return t.Sentence;
        }

        /// <summary>
        /// ヒント総数取得
        /// </summary>
        public int GetTipsCount
        {
            get {
                // Counts by substring, so every label containing "Tips-Title-" is counted,
                // whatever follows it.
                List<MstTextData> t = data.FindAll(a => a.Label.Contains("Tips-Title-"));
                if (t == null)
                {
                    return 0;
                }

                return t.Count;
            }
        }

        /// <summary>
        /// 特定の文章群の中から、identifierで指定した文章をindexで取得する
        /// </summary>
        /// <param name="identifier">文章群の識別文字列</param>
        /// <param name="index">欲しい要素の添字</param>
        /// <returns>指定された添字の文章</returns>
        public MstTextData Get(string identifier, int index)
        {
            //指定したIDで検索する
            List<MstTextData> result = data.FindAll(a => a.Label.Contains(identifier));

            //存在確認
            if (result == null || result.Count <= 0)
            {
                // When nothing matches, this logs an error, pauses the editor through Debug.Break
                // and returns null.
                Debug.LogError(string.Format("MstEnhanceExpData.Get()", new object[0]));
                Debug.Break();
                return null;
            }

            //添字範囲確認
            if (index >= result.Count)
            {
                // Out-of-range indexes are clamped instead of failing. With three matches, index 5
                // becomes 2 and index -1 becomes 0.
                index = result.Count - 1;
                Debug.Log("指定範囲エラー");
            }
            if (index < 0)
            {
                index = 0;
                Debug.Log("指定範囲エラー");
            }

            return result[index];
        }

        /// <summary>
        /// startIndex is treated as one-based and endIndex as the exclusive upper bound of
        /// Random.Next. So startIndex 1 with endIndex 3 picks among the first three matches, at
        /// indexes 0 to 2.
        /// </summary>
        public MstTextData GetRandom(string identifier, int startIndex, int endIndex)
        {
            //指定したIDで検索する
            List<MstTextData> result = data.FindAll(a => a.Label.Contains(identifier));

            //存在確認
            if (result == null || result.Count <= 0)
            {
                Debug.LogError(string.Format("MstEnhanceExpData.Get()", new object[0]));
                Debug.Break();
                return null;
            }

            System.Random rand = new System.Random();
            //添字範囲確認
            if (endIndex > result.Count)
            {
                // Capping endIndex at the match count keeps the drawn index inside the list.
                endIndex = result.Count;
                Debug.Log("指定範囲エラー");
            }

            startIndex--;
            if (startIndex < 0)
            {
                startIndex = 0;
                Debug.Log("指定範囲エラー");
            }

            // Random.Next throws ArgumentOutOfRangeException if the adjusted startIndex is greater
            // than endIndex. Equal bounds always return startIndex.
            return result[rand.Next(startIndex, endIndex)];
        }

        /// <summary>
        /// 正規のMstLibraryTextDataクラス以下のデータを作る
        /// </summary>
        /// <param name="json"></param>
        public void loadJson(Dictionary<string, object> json)
        {
            // Expects an "items" list whose entries are dictionaries, and each entry becomes one
            // MstTextData appended to the existing list. Loading twice keeps both sets, and Find
            // then returns the earlier entry for a duplicate label.
            List<object> list = json["items"] as List<object>;
            foreach (object item in list)
            {
                data.Add(new MstTextData(item as Dictionary<string, object>));
            }
        }
    }
}
