/*
 * Keeps the player's class-change material stacks as a list. The list starts with four seeded
 * materials, is replaced wholesale by loadJson, and is adjusted through Add or through the stacks
 * that Get returns.
 */
using System.Collections.Generic;

namespace pot
{
    public class UsrLibraryCcMaterialData
    {
        private List<UsrCcMaterialData> data = new List<UsrCcMaterialData>();

        public UsrLibraryCcMaterialData()
        {
            // Seeds materials 1 through 4 with 10 each, until loadJson replaces them.
            for (int i = 1; i < 5; ++i)
            {
                data.Add(new UsrCcMaterialData((CC_Material)i, 10));
            }
        }

        public List<UsrCcMaterialData> Data
        {
            get { return data; }
        }

        /// <summary>
        /// Clears the seeded or earlier stacks before reading list, so afterwards the list holds
        /// only what the JSON lists.
        /// </summary>
        public void loadJson(Dictionary<string, object> json)
        {
            Logger.Log("loadJson");
            data.Clear();
            List<object> list = json["list"] as List<object>;
            foreach (object i in list)
            {
                data.Add(new UsrCcMaterialData(i as Dictionary<string,object>));
            }
        }

        public UsrCcMaterialData Get(CC_Material type)
        {
            return data.Find(obj =>
            {
                return obj.Id == type;
            });
        }

        /// <summary>
        /// Adds amount to the first stack of that type, or appends a new stack when none exists.
        /// </summary>
        public void Add(CC_Material type, int amount)
        {
            var cur = data.Find(obj =>
            {
                return obj.Id == type;
            });
            if (cur == null)
            {
                data.Add(new UsrCcMaterialData(type, amount));
            }
            else
            {
                cur.Num += amount;
            }
        }
    }
}
