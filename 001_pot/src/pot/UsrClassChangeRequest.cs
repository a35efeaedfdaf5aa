/*
 * Request for a class change that carries only the base unit's id; UsrClassChangeResult reads
 * BaseUnitId to fetch the unit being changed.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace pot
{
	public class UsrClassChangeRequest
	{
		private Int64 baseUnit_id;
		
        public UsrClassChangeRequest() { }
		
		public UsrClassChangeRequest (Int64 base_id)
		{
			baseUnit_id = base_id;
		}

		public UsrClassChangeRequest (Dictionary<string, object> json)
		{
			loadJson (json);
		}
	
		public Int64 BaseUnitId
		{
			get {return baseUnit_id;}
			set {baseUnit_id = value;}
		}
		
		public static UsrClassChangeRequest createRequest(Int64 base_id)
		{
			UsrClassChangeRequest request = new UsrClassChangeRequest (base_id);
			return request;
		}

        /// <summary>
        /// Reads no keys, and toJson always returns {}, so BaseUnitId is not carried through JSON.
        /// </summary>
        public void loadJson(System.Collections.Generic.Dictionary<string, object> json)
        {
        }
        public string toJson()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.Append("{");
            builder.Append("}");

            return builder.ToString();
        }
        public string Json
        {
            get { return toJson(); }
        }
	}
}
