/*
 * Holds all material rows from the "data" array of a parsed JSON dictionary and answers rarity
 * queries. Get returns the first matching row, and the two GetAll overloads return every matching
 * row, the second one as remapped copies.
 */
using System.Text;
using System.Linq;
using System.Collections.Generic;

namespace pot
{
	/** NC職業変更に必要な素材 */
	public class MstLibraryClassChangeMaterialData
	{
		private List<MstClassChangeMaterialData> data = new List<MstClassChangeMaterialData>();
		
		public MstLibraryClassChangeMaterialData( Dictionary<string, object> json )
		{
			loadJson( json );
		}
		
		public List<MstClassChangeMaterialData> Data {
			get {
				return this.data;
			}
		}

		public void loadJson( Dictionary<string, object> json )
		{
			List<object> list = (List<object>)json["data"];
			foreach( Dictionary<string, object> d in list ) {
				data.Add( new MstClassChangeMaterialData( d ) );
			}
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "{");
			sb.Append( "\"data\":[" );
			bool first = true;
			foreach( MstClassChangeMaterialData d in data ) {
				if( !first ) {
					sb.Append( "," );
				}
				sb.AppendLine( d.toJson() );
				first = false;
			}
			sb.Append( "]" );
			sb.Append( "}");

			return sb.ToString();
		}

		public string Json {
			get {
				return toJson();
			}
		}
		
		public MstClassChangeMaterialData Get( RarityKind rarity )
		{
			return this.data.Find(delegate(MstClassChangeMaterialData obj) { return obj.Rarity == rarity; });
		}
		
		public List<MstClassChangeMaterialData> GetAll( RarityKind rarity )
		{
			// Returns a new list, but its elements are the loaded rows themselves, so changing
			// them changes the master data.
			return data.Where( u => u.Rarity == rarity ).ToList();
		}
		
		public List<MstClassChangeMaterialData> GetAll( RarityKind rarity ,CharaAttributeKind attribute )
		{
			// Filters by rarity first; each match is then copied so that remapping its material
			// kind leaves the loaded row untouched.
			List<MstClassChangeMaterialData> all = new List<MstClassChangeMaterialData>(data.Where( u => u.Rarity == rarity ).ToList());
			List<MstClassChangeMaterialData> newList = new List<MstClassChangeMaterialData>();
			foreach( MstClassChangeMaterialData u in all ) {
				// Null entries are skipped rather than copied, because the copy constructor reads
				// the fields of its source.
				if( u == null ) {
					continue;
				}
				MstClassChangeMaterialData ccMData = new MstClassChangeMaterialData(u);
				ccMData.MaterialKind = GetValueEnum.toAttributeCcMaterial(ccMData.MaterialKind,attribute);
				newList.Add(ccMData);
			}
			
			return newList;
		}
	}
}
