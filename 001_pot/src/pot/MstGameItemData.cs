/*
 * Describes one storage item: its ID, display name, kind, effect duration and ratio, linked mob
 * character master number, rarity, attribute, description and the messages for the dialogs before
 * and after use. The constructor passes a parsed JSON dictionary to loadJson, which sets every
 * field; the getters expose them read-only and toJson serialises them into a JSON object string.
 * MstLibraryGameItemData holds a list of these rows and searches it by Kind or by ID, so both
 * values act as lookup keys.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
    /// <summary>
    /// 倉庫で使うアイテムデータ単一
    /// </summary>
    public class MstGameItemData {
        ////////////////////////////////////////////////////////////

        /// <summary>
        /// ID
        /// </summary>
        int id = 0;

        /// <summary>
        /// 名称
        /// </summary>
        string name;

        /// <summary>
        /// 種別
        /// </summary>
        ItemKind kind;

        /// <summary>
        /// 効果時間
        /// </summary>
        float effect_time = 0;

        /// <summary>
        /// 倍率
        /// </summary>
        float ratio;

        /// <summary>
        /// Mobキャラマスター番号
        /// </summary>
        int puppet_mst_id = 0;

        /// <summary>
        /// レアリティ
        /// </summary>
        RarityKind rarity;

        /// <summary>
        /// 属性
        /// </summary>
        CharaAttributeKind zokusei;

        /// <summary>
        /// 説明文
        /// </summary>
        string description;

        /// <summary>
        /// 前ダイアログ
        /// </summary>
        string prev_dialog_msg;

        /// <summary>
        /// 後ダイアログ
        /// </summary>
        string after_dialog_msg;

        ////////////////////////////////////////////////////////////		
        public MstGameItemData(Dictionary<string, object> json) {
            // The field initializers (zero for id, effect_time and puppet_mst_id, null or the
            // enum's zero value for the rest) are what loadJson passes as the third JsonValue.get
            // argument.
            this.loadJson(json);
        }
        ////////////////////////////////////////////////////////////

        public int ID { get { return this.id; } }

        public string Name { get { return this.name; } }

        public ItemKind Kind { get { return this.kind; } }

        public float EffectTime { get { return this.effect_time; } }

        public float Ratio { get { return this.ratio; } }

        public int PuppetMstID { get { return puppet_mst_id; } }

        public RarityKind Rarity { get { return this.rarity; } }

        public CharaAttributeKind Zokusei { get { return this.zokusei; } }

        public string Description { get { return this.description; } }

        public string PrevDialogMsg { get { return this.prev_dialog_msg; } }

        public string AfterDialogMsg { get { return this.after_dialog_msg; } }

        ////////////////////////////////////////////////////////////	
        public void loadJson(Dictionary<string, object> json) {
            this.id = JsonValue.get<int>(json, "id", this.id);
            this.name = JsonValue.get<string>(json, "name", this.name);
            // The raw type string "stanima_max" is mapped by hand to ItemKind.stamina_max, since
            // its spelling differs from that enum member's name; every other type string goes
            // through the generic enum conversion below.
            if (JsonValue.get<string>(json, "type", string.Empty) == "stanima_max") {
                this.kind = ItemKind.stamina_max;
            } else {
                // Generic enum read of the same "type" key, with the current kind as the third
                // argument.
                this.kind = JsonValue.get<ItemKind>(json, "type", this.kind);
            }
            this.effect_time = JsonValue.get<float>(json, "effect_time", this.effect_time);
            this.ratio = JsonValue.get<float>(json, "ratio", this.ratio);
            this.puppet_mst_id = JsonValue.get<int>(json, "puppet_mst_id", this.puppet_mst_id);
            this.rarity = JsonValue.get<RarityKind>(json, "rarity", this.rarity);
            // The attribute is stored in zokusei but read from the key "attr"; toJson writes it
            // under "attr" as well.
            this.zokusei = JsonValue.get<CharaAttributeKind>(json, "attr", this.zokusei);
            this.description = JsonValue.get<string>(json, "description", this.description);
            this.prev_dialog_msg = JsonValue.get<string>(json, "prev_dialog_msg", this.prev_dialog_msg);
            this.after_dialog_msg = JsonValue.get<string>(json, "after_dialog_msg", this.after_dialog_msg);
        }

        ////////////////////////////////////////////////////////////		
        public string toJson() {
            StringBuilder sb = new StringBuilder();

            // Each field is appended as an encoded key/value pair with a comma between pairs and
            // none after the last, inside one pair of braces.
            sb.Append("{");
            sb.Append(JsonValue.encode("id", this.id));
            sb.Append(",");
            sb.Append(JsonValue.encode("name", this.name));
            sb.Append(",");
            sb.Append(JsonValue.encode("kind", this.kind));
            sb.Append(",");
            sb.Append(JsonValue.encode("effect_time", this.effect_time));
            sb.Append(",");
            sb.Append(JsonValue.encode("ratio", this.ratio));
            sb.Append(",");
            sb.Append(JsonValue.encode("puppet_mst_id", this.puppet_mst_id));
            sb.Append(",");
            sb.Append(JsonValue.encode("rarity", this.rarity));
            sb.Append(",");
            sb.Append(JsonValue.encode("attr", this.zokusei));
            sb.Append(",");
            sb.Append(JsonValue.encode("description", this.description));
            sb.Append(",");
            sb.Append(JsonValue.encode("prev_dialog_msg", this.prev_dialog_msg));
            sb.Append(",");
            sb.Append(JsonValue.encode("after_dialog_msg", this.after_dialog_msg));
            sb.Append("}");
            // The Json property calls this method on every read, so the string is rebuilt each
            // time and nothing is cached.
            return sb.ToString();
        }

        ////////////////////////////////////////////////////////////	
        public string Json { get { return this.toJson(); } }
    }
}
