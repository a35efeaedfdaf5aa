/*
 * Stores one defence placement: a deck index and integer x, y coordinates. It can be built from
 * JSON, from values, or copied, and it serializes back to the same three keys. X and Y are exposed
 * as floats.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace pot
{
    public class UsrVsDefenceUnit
    {
        int index = 0;
        int x = 0;
        int y = 0;
        public UsrVsDefenceUnit(Dictionary<string, object> json)
        {
            loadJson(json);
        }

        public UsrVsDefenceUnit(int deck_index, int x, int y)
        {
            this.index = deck_index;
            this.x = x;
            this.y = y;
        }

        public UsrVsDefenceUnit(UsrVsDefenceUnit src)
        {
            // A null source leaves index, x and y at 0.
            if (src != null)
            {
                this.index = src.index;
                this.x = src.x;
                this.y = src.y;
            }
        }

        #region プロパティ
        internal int Index { get { return index; } }
        internal float X { get { return (float)x; } }
        internal float Y { get { return (float)y; } }
        #endregion プロパティ

        #region JSON
        #region JSON入力
        public void loadJson(Dictionary<string, object> json)
        {
            // All three keys are required and must hold integers boxed as long; a missing key
            // throws KeyNotFoundException, and any other boxed type throws InvalidCastException.
            index = (int)(long)json["index"];
            x = (int)(long)json["x"];
            y = (int)(long)json["y"];
        }
        #endregion JSON入力

        #region JSON出力
        /// <summary>
        /// Numbers are written with AppendFormat, with no separator after the last field.
        /// </summary>
        public string toJson()
        {
            StringBuilder jsonstr = new StringBuilder();
            jsonstr.Append("{");
            jsonstr.AppendFormat("\"index\":{0},", index);
            jsonstr.AppendFormat("\"x\":{0},", x);
            jsonstr.AppendFormat("\"y\":{0}", y);
            jsonstr.Append("}");
            return jsonstr.ToString();
        }
        public string Json { get { return toJson(); } }
        #endregion JSON出力
        #endregion JSON
    }
}
