/*
 * Keeps the doll type records read from a JSON items array and returns the one matching a
 * DollAttackType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pot;

namespace pot
{
	/// <summary>
	/// ドールタイプマスターデータ
	/// </summary>
	public class MstLibraryDollTypeData
	{
		
		private List<MstDollTypeData> data = new List<MstDollTypeData>();

		public MstLibraryDollTypeData(Dictionary<string,object> json)
		{
			loadJson(json);
		}
		
		public List<MstDollTypeData> Data { get{ return data; } }
		
		public MstDollTypeData Get(DollAttackType type)
		{
			// _none_ skips the search and returns a new all-default record on each call, and that
			// record is not stored in data.
			if(type == DollAttackType._none_)
			{
				return new MstDollTypeData();
			}
			// The first match wins. A miss logs an error, pauses the editor through Debug.Break
			// and returns null.
			MstDollTypeData d = data.Find((a)=>
			{
				return (a.Type == type);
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
				data.Add(new MstDollTypeData(j));
			}
		}
	}
}
