/*
 * Holds the full storage item list built from the JSON "data" array and retrieves an item either
 * by kind or by ID. Both lookups return the first matching row, and when nothing matches they log
 * an error, pause the editor through Debug.Break, then return null. toJson rebuilds a
 * {"data":[...]} document from each row's own toJson.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
    /// <summary>
    /// 倉庫で使うアイテムデータ全体
    /// </summary>
    public class MstLibraryGameItemData {
        ////////////////////////////////////////////////////////////
        /// <summary>
        /// アイテムデータ
        /// </summary>
        private List<MstGameItemData> data = new List<MstGameItemData>();

        ////////////////////////////////////////////////////////////

        public MstLibraryGameItemData(Dictionary<string, object> json) {
            this.loadJson(json);
        }

        public List<MstGameItemData> Data { get { return this.data; } }

        public MstGameItemData KindGet(ItemKind itemKind) {
            // With several rows of the same kind only the earliest in the list is reachable here;
            // use IDGet to reach a specific one.
            MstGameItemData result = this.data.Find(a => a.Kind == itemKind);
            if (result == null) {
                Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
                Debug.Break();
            }
            return result;
        }

        public MstGameItemData IDGet(int id) {
            MstGameItemData result = this.data.Find(a => a.ID == id);
            if (result == null) {
                Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
                Debug.Break();
            }
            return result;
        }

        ////////////////////////////////////////////////////////////
        public void loadJson(Dictionary<string, object> json) {
            // The direct index and explicit casts throw if "data" is missing, not a list, or
            // contains a non-dictionary entry; rows are appended, never cleared.
            List<object> list = (List<object>)json["data"];
            foreach (Dictionary<string, object> row in list) {
                this.data.Add(new MstGameItemData(row));
            }
        }

        ////////////////////////////////////////////////////////////
        public string toJson() {
            StringBuilder sb = new StringBuilder();

            sb.Append("{");
            sb.Append("\"data\":[");
            bool b = true;
            foreach (MstGameItemData row in this.data) {
                // A comma precedes every row but the first, and AppendLine adds a newline after
                // each, which JSON treats as whitespace.
                if (!b) {
                    sb.Append(",");
                }
                sb.AppendLine(row.toJson());
                b = false;
            }
            sb.Append("]");

            sb.Append("}");
            return sb.ToString();
        }
        ////////////////////////////////////////////////////////////	
        public string Json { get { return this.toJson(); } }
    }
}
