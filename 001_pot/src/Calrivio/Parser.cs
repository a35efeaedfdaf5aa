using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Calrivio {
	/// <summary>
	/// Parses the value texts of the map XML.
	/// </summary>
	public static class Parser {
		static readonly char[] separators = { ',', ' ', '\t', '\r', '\n' };

		/// <summary>"x,y" (or "x y") to a Vector2.</summary>
		public static Vector2 ParseVector2( string text ) {
			string[] v = text.Split( separators, StringSplitOptions.RemoveEmptyEntries );
			return new Vector2( float.Parse( v[0], CultureInfo.InvariantCulture ), float.Parse( v[1], CultureInfo.InvariantCulture ) );
		}

		/// <summary>A list of numbers split by commas or white space; "0x" marks hex.</summary>
		public static uint[] ParseUint( string text ) {
			string[] v = text.Split( separators, StringSplitOptions.RemoveEmptyEntries );
			uint[] data = new uint[ v.Length ];
			for ( int i = 0; i < v.Length; ++i ) {
				if ( v[i].StartsWith( "0x" ) || v[i].StartsWith( "0X" ) ) {
					data[i] = uint.Parse( v[i].Substring( 2 ), NumberStyles.HexNumber );
				} else {
					data[i] = uint.Parse( v[i] );
				}
			}
			return data;
		}
	}
}
