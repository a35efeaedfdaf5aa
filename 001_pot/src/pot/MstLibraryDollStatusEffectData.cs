/*
 * Keeps the status-effect records read from a JSON items array, in array order, and looks one up
 * by rarity.
 */
using System.Collections.Generic;
using UnityEngine;
using pot;

namespace pot
{
	public class MstLibraryDollStatusEffectData
	{	
		private List<MstDollStatusEffectData> data = new List<MstDollStatusEffectData>();
		
		public MstLibraryDollStatusEffectData(Dictionary<string,object> json)
		{
			loadJson(json);
		}
		
		public List<MstDollStatusEffectData> Data { get{ return data; } }
		
		public MstDollStatusEffectData Get(RarityKind rarity)
		{
			// The first record with that rarity wins. When there is none, an error is logged,
			// Debug.Break pauses the Unity editor, and null is still returned.
			MstDollStatusEffectData d = data.Find((a)=>
			{
				return (a.Rarity == rarity);
			});
			if(d == null)
			{
				Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				Debug.Break();
			}
			return d;
		}
		
		public void loadJson(Dictionary<string,object> json)
		{
			List<object> json_itr = json["items"] as List<object> ;
			foreach(object j0 in json_itr)
			{
				Dictionary<string,object> j = j0 as Dictionary<string,object>;
				data.Add(new MstDollStatusEffectData(j));
			}
		}
	}
}
