/*
 * Holds one parameter-effect row: a name and one float per CharaParameterAttribute slot. The
 * values are stored in JSON as integers a hundred times larger, divided by 100 on load and
 * multiplied back on output.
 */
using System.Collections.Generic;
using System.Text;
using pot;

namespace pot {
	/// <summary>
	/// MstParameterEffectのデータ
	/// </summary>
	public class MstParameterEffectData {
		string name;
		/// <summary>
		/// Sized by CharaParameterAttribute.Length, and the named getters index it by that enum.
		/// Slots not given in the JSON stay 0.
		/// </summary>
		float[] values = new float[(int)CharaParameterAttribute.Length];

		public MstParameterEffectData(Dictionary<string, object> json){
			loadJson (json);
		}

		public string Disposition {
			get { return this.name; } 
		}

		public float[] Values{
			get{ return this.values;}
		}

		/// <summary>
		/// The setter writes into the same array that Values returns, so every holder of that array
		/// sees the change.
		/// </summary>
		public float this[int n]{
			get{ return this.values[n];}
			set{ values[n] = value; }
		}

		public float attack{
			get{ return this.values[(int)CharaParameterAttribute.Attack];}
		} 
		public float difence{
			get{ return this.values[(int)CharaParameterAttribute.Difence];}
		}
		public float hp{
			get{ return this.values[(int)CharaParameterAttribute.Hp];}
		}
		public float recuperate{
			get{ return this.values[(int)CharaParameterAttribute.Recuperate];}
		}
		public float attackSpeed{
			get{ return this.values[(int)CharaParameterAttribute.AttackSpeed];}
		}

		#region JSON
		public void loadJson(Dictionary<string, object> json)
		{
			this.name = JsonValue.get<string>(json, "name", this.name);
			
			List<object> values = (List<object>)json["values"];
			for(int i = 0; i < values.Count; i++){
				// Each element must be a boxed long, or unboxing throws InvalidCastException. For
				// example, 150 becomes 1.5. A list longer than the array throws
				// IndexOutOfRangeException.
				this.values[i] = (float)((long)values[i])/100;
			}
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("name" ,this.name));sb.Append(",");
			sb.Append("\"values\":[");
			for(int i = 0; i < (int)CharaParameterAttribute.Length; i++){
				if (i > 0) sb.Append(",");
				// Every slot is written, scaled back by 100, so 1.5 is printed as 150.
				sb.AppendFormat("{0}", this.values[i]*100);
			}
			sb.Append("]");
			sb.Append("}");
			return sb.ToString();
		}

		public string Json{
			get{ return this.toJson(); }
		}
		#endregion
	}
	
}
