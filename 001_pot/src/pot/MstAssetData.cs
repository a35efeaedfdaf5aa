/*
 * Describes one asset bundle entry by name, path, version and CRC. It is loaded from JSON or
 * copied, and serialized back to JSON text; clone and the copy constructor copy all four fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace pot {
	/// <summary>
	/// バンドル分割用データ
	/// </summary>
	public class MstAssetData {
		string name;
		string path;
		int version = 0;
		int crc = 0;
		
		internal MstAssetData(string name, string path){
			this.name = name;
			this.path = path;
		}
		
		public MstAssetData(MstAssetData src){
			this.name = src.name;
			this.path = src.path;
			this.version = src.version;
			this.crc = src.crc;
		}
		
		public MstAssetData(Dictionary<string,object> json)
		{
			loadJson(json);
		}
		
		public string Name{
			get {return name;}
		}
		
		public string Path{
			get {return path;}
		}
		
		public int Version{
			get {return version;}
			set {this.version = value;}
		}

		public int Crc{
			get {return crc;}
			set {this.crc = value;}
		}

		public MstAssetData clone()
		{
			return new MstAssetData(this);
		}
		
		public void loadJson(Dictionary<string,object> json)
		{
			this.name = (string)json["name"];
			this.path = (string)json["path"];
			// name and path must be present. Numbers must arrive boxed as long and are narrowed to
			// int, so a crc above int.MaxValue wraps negative. crc falls back to source_crc, and
			// absent keys leave zero.
			if(json.ContainsKey("version")) version = (int)(long)json["version"];
			if(json.ContainsKey("crc")) crc = (int)(long)json["crc"];
			else if(json.ContainsKey("source_crc")) crc = (int)(long)json["source_crc"];
		}
		
		public string toJson(){
			StringBuilder str = new StringBuilder();
			str.Append("{");
			// name and path are inserted verbatim between quotes.
			str.AppendFormat("\"name\":\"{0}\",", name);
			str.AppendFormat("\"path\":\"{0}\",", path);
			str.AppendFormat("\"version\":{0},", version);
			str.AppendFormat("\"crc\":{0}", crc);
			str.Append("}");
			return str.ToString();
		}
		public string Json{
			get {return toJson();}
		}
	}
}
