/*
 * Works out a class change from a request. It fetches the base unit, charges the rarity's material
 * costs against the player's held materials, builds the target unit and gives it part of the base
 * unit's stats. All of this happens in the request constructor, which reads MstData tables and
 * changes UsrData.CcMaterial in place, so building two results from one request charges the
 * materials twice.
 */
using System.Collections.Generic;

namespace pot
{
	public class UsrClassChangeResult
	{
        private UsrUnitData beforeUnit_data;
        private UsrUnitData afterUnit_data;
        private int[] mate_amaount;

        public UsrClassChangeResult() { }

        /// <summary>
        /// A null request leaves every field null.
        /// </summary>
        public UsrClassChangeResult(UsrClassChangeRequest request)
        {
            if (request == null) { return; }
            beforeUnit_data = new UsrUnitData(UsrData.GetUnit(request.BaseUnitId));
            var list = MstData.LibraryClassChangeMaterialData.GetAll(beforeUnit_data.Rarity);

            int num = 0;
            if (list == null) { num = 0; } else 
            {
                num = list.Count;
                mate_amaount = new int[num];
            }

            // Cost i is charged to material (CC_Material)(i + 1), so costs {2,1,5} take 2 from
            // material 1, 1 from material 2 and 5 from material 3. A null cost list leaves
            // mate_amaount null and skips the loop.
            for (int i = 0; i < num; ++i)
            {
                mate_amaount[i] = list[i].Amount;
                // Get returns null for a material not held, and that material is skipped.
                UsrCcMaterialData data = UsrData.CcMaterial.Get((CC_Material)(i + 1));
                if (data != null) { data.Num -= mate_amaount[i]; }
            }

            MstClassChangeAfterData after = MstData.LibraryClassChangeAfterData.Get(beforeUnit_data.MstID);
            int af_unit_mstid = 0;

            if (after != null)
            {
                af_unit_mstid = after.AfterId;
            }
            // With no after-class entry, the target unit is created from master id 0.
            afterUnit_data = new UsrUnitData(UsrUnitData.createStandalone(af_unit_mstid, 0));

            // 継承倍率
            float inherit_raito = 0.0f;
            // The ratio comes from entry 1 of the inherit table; when that entry is missing it
            // stays 0, and no bonus is added.
            MstClassChangeInheritData inherit = MstData.LibraryClassChangeInheritData.Get(1);
            if (inherit != null)
            {
                inherit_raito = inherit.Raito;
            }
            if (afterUnit_data != null)
            {
                // Each bonus is the base stat times the ratio, truncated: Hp 1000 at 0.1 adds 100,
                // and Hp 15 at 0.1 adds 1.
                afterUnit_data.ExHp += (int)(beforeUnit_data.Ability.Hp * inherit_raito);
                afterUnit_data.ExAtk += (int)(beforeUnit_data.Ability.Attack * inherit_raito);
                afterUnit_data.ExDef += (int)(beforeUnit_data.Ability.Defence * inherit_raito);
                afterUnit_data.ExMdef += (int)(beforeUnit_data.Ability.MagicDefence * inherit_raito);
            }
        }
		
		public UsrClassChangeResult (Dictionary<string, object> json)
		{
			loadJson (json);
		}
	
        public static UsrClassChangeResult createResult(UsrClassChangeRequest request)
        {
            return new UsrClassChangeResult(request);
        }
		
		public UsrUnitData BeforeUnitData
		{
			get {return beforeUnit_data;}
			set {beforeUnit_data = value;}
		}

        public UsrUnitData AfterUnitData
		{
            get { return afterUnit_data; }
            set { afterUnit_data = value; }
		}

        public int[] MateAmaount
        {
            get {return mate_amaount;}
            set {mate_amaount = value;}
        }

        public void loadJson(System.Collections.Generic.Dictionary<string, object> json)
        {
        }

		public string toJson ()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder ();

			return builder.ToString ();
		}

		public string Json
		{
			get{return toJson ();}
		}
	}
}
