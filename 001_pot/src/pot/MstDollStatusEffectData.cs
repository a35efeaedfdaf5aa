/*
 * Stores one rarity's cc_before_id and cc_after_id, fills them from a JSON object through
 * JsonValue.get and writes them back under the same three keys in the same order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pot;

namespace pot
{
	[System.Serializable]
	public class MstDollStatusEffectData
	{
		private RarityKind		rarity;
		private int				cc_before_id;
		private int				cc_after_id;
		
		
		public MstDollStatusEffectData(Dictionary<string,object> json)
		{
			loadJson(json);
		}
		
		public RarityKind			Rarity		{ get{ return rarity; } }
		public int					CC_BeforeId	{ get{ return cc_before_id; } }
		public int					CC_AfterId	{ get{ return cc_after_id; } }
		
		#region JSON
		//-------------------------------------
		public void loadJson(Dictionary<string,object> json)
		{
			// Each read passes the field's current value to JsonValue.get as its fallback argument
			// and then casts the result to the field's type.
			rarity				= (RarityKind)JsonValue.get(json,"rarity",rarity);
			cc_before_id		= (int)JsonValue.get(json,"cc_before_id",cc_before_id);
			cc_after_id			= (int)JsonValue.get(json,"cc_after_id",cc_after_id);
		}
		
		public string toJson()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			s.Append("{");
			
			s.Append( JsonValue.encode("rarity",rarity));
			
			s.Append(",");
			s.Append( JsonValue.encode("cc_before_id",cc_before_id));
			
			s.Append(",");
			s.Append( JsonValue.encode("cc_after_id",cc_after_id));
			
			s.Append("}");
			
			return s.ToString();
		}
		
		internal string Json
		{
			get{ return toJson(); }
		}
		#endregion
		
	}
}
