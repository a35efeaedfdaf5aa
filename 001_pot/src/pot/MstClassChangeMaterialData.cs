/*
 * Holds one master-data row giving the amount of a material kind that a given rarity needs; it is
 * filled from a parsed JSON dictionary and written back by toJson. A copy constructor lets callers
 * take an independent row and change its MaterialKind without touching the loaded original.
 */
using System.Text;
using System.Linq;
using System.Collections.Generic;

namespace pot
{
	/** NC職業変更に必要な素材 */
	public class MstClassChangeMaterialData
	{
		private RarityKind rarity;						//	rarity	RarityKind
		private CC_Material material_kind;				//	material_kind	IDENTIFIER
		private int amount;								//	amount	INT
		
		public MstClassChangeMaterialData( Dictionary<string, object> json )
		{
			loadJson( json );
		}
		
		/// <summary>
		/// Copies all three fields member by member; src must not be null, because its fields are
		/// read directly.
		/// </summary>
		public MstClassChangeMaterialData( MstClassChangeMaterialData src )
		{
			this.rarity = src.rarity;
			this.material_kind = src.material_kind;
			this.amount = src.amount;
		}
		
		public RarityKind Rarity {
			get {
				return this.rarity;
			}
		}
		public CC_Material MaterialKind {
			get {
				return this.material_kind;
			}
			// The setter lets a copied row have its material kind remapped, as
			// MstLibraryClassChangeMaterialData.GetAll does for an attribute.
			set {
				this.material_kind = value;
			}
		}
		public int Amount {
			get {
				return this.amount;
			}
		}

		public void loadJson( Dictionary<string, object> json )
		{
			rarity = JsonValue.get( json, "rarity", this.rarity );
			material_kind = JsonValue.get( json, "material_kind", this.material_kind );
			amount = JsonValue.get( json, "amount", this.amount );
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "{");
			sb.Append( JsonValue.encode( "rarity", this.rarity ) );
			sb.Append( "," );
			sb.Append( JsonValue.encode( "material_kind", this.material_kind ) );
			sb.Append( "," );
			sb.Append( JsonValue.encode( "amount", this.amount ) );
			sb.Append( "}");

			return sb.ToString();
		}

		public string Json {
			get {
				return toJson();
			}
		}
	}
}
