/*
 * Keeps a versioned catalog of asset entries keyed by file name, loaded from a JSON file or
 * dictionary and saved back as JSON text. Every lookup and insert first strips the directory part
 * of the name, so paths in different folders with the same file name share one entry. toJson
 * writes the entries sorted by name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

using System.IO;

namespace pot
{

public class MstLibraryAssetData
{
	private int version = 0;
	private DateTime date = new DateTime();

	private Dictionary<string, MstAssetData> data = new Dictionary<string, MstAssetData>();
    public MstLibraryAssetData() {
	}
	
	/// <summary>
	/// A missing file leaves the catalog empty, with version 0 and the default date.
	/// </summary>
	public MstLibraryAssetData(string path)
	{
	    if(System.IO.File.Exists(path)){
		string json = System.IO.File.ReadAllText(path);
		loadJson(MiniJSON.Json.Deserialize(json) as Dictionary<string, object>);
	    }
	}
	
	public MstLibraryAssetData(Dictionary<string, object> json)
	{
		loadJson(json);
	}
	
	
	public int Version
	{
	    get {
		return version;
	    }
	}
	
	/// <summary>
	/// Splits the packed version into groups of three decimal digits, e.g. 1002003 gives
	/// "1.002.003".
	/// </summary>
	public string VersionString
	{
	    get {
		
		int version_a = version / 1000000;
		int version_b = version / 1000 % 1000;
		int version_c = version %  1000;
		
		return string.Format("{0}.{1}.{2}",
			   version_a, version_b.ToString("000"), version_c.ToString("000"));
	    }
	}


	public DateTime Date
	{
		get {
			return date;
		}
	}
	
	public Dictionary<string, MstAssetData> Data
	{
		get {
			return data;
		}
	}
	
	/// <summary>
	/// A missing name is logged, and the dictionary lookup after it then throws.
	/// </summary>
	public string this[string name]
	{
		get {
		    string name2 = System.IO.Path.GetFileName(name);
		    if(!data.ContainsKey(name2)){
			UnityEngine.Debug.LogError(name2);
		    }
			return data[name2].Path;
		}
	}

	public MstAssetData Get(string name)
	{
			string name2 = System.IO.Path.GetFileName(name);
			return data[name2];
	}

	
	
	
	public bool contains(string name){
	
		string name2 = System.IO.Path.GetFileName(name);
	    return data.ContainsKey(name2);
	}

	/// <summary>
	/// New guids keep their 32 hex digits, prefixed by their first two and a slash; a name already
	/// present is left unchanged.
	/// </summary>
	public void apend(string name)
	{
	    if(!contains(name)){
			string guid = System.Guid.NewGuid().ToString("N");
			guid = guid.Substring(0, 2) + "/" + guid;

			string name2 = System.IO.Path.GetFileName(name);
			data.Add(name2, new MstAssetData(name2, guid));
	    }
	}
	public void apend(string name, string guid)
	{
	    if(!contains(name)){
			string name2 = System.IO.Path.GetFileName(name);
			data.Add(name2, new MstAssetData(name2, guid));
	    }
	}




	
	/// <summary>
	/// version and date are optional but data is required. Entries are added to any already
	/// present, and a repeated name throws.
	/// </summary>
	public void loadJson(Dictionary<string, object> json)
	{
		if(json.ContainsKey("version")){
			version = (int)((long)json["version"]);
		}
		if(json.ContainsKey("date")){
			date = DateTime.Parse((string)json["date"]);
		}

		List<object> items = (List<object>)json["data"];
		foreach(Dictionary<string, object> item in items) {
			MstAssetData adata = new MstAssetData(item);
			data.Add(adata.Name, adata);
		}
	}

	public string toJson()
	{
		StringBuilder json = new StringBuilder ();
		json.Append ("{");
			
			json.AppendFormat("\"version\":{0},", version);
			// DateTime.Parse in loadJson reads this date format back.
			json.AppendFormat("\"date\":\"{0}\",", date.ToString("yyyy-MM-dd HH:mm:ss"));
			json.AppendLine ();
			json.Append ("\"data\":[");
			json.AppendLine ();
		bool first = true; 
		foreach(KeyValuePair<string, MstAssetData> kv in data.OrderBy(x => x.Value.Name)) {
			MstAssetData d = kv.Value;
			if (! first) {
				json.Append (",");
			}
			json.AppendLine(d.toJson ());
			first = false;
		}
			json.Append ("]");
		json.Append ("}");
		return json.ToString ();
	}
	

	public string Json
	{
		get {
			return toJson();
		}
	}
	
	/// <summary>
	/// Adds 1 to the lowest group, e.g. 1002999 becomes 1003000, shown as "1.003.000".
	/// </summary>
	public void increment_version()
	{
	    version +=1;
	    date = ui_root.instance.GetNowTime();
	}

}
}
