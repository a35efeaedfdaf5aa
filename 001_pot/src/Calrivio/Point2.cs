/*
 * Integer cell coordinate parsed from the map data, with value equality so it can be compared and
 * hashed.
 */
using System;
using System.Globalization;

namespace Calrivio
{
	/// <summary>
	/// マップ配列上の座標(セル単位)。X は右、Y は下へ増える。
	/// </summary>
	public struct Point2 : IEquatable<Point2>
	{
		public int x;
		public int y;

		public Point2( int x, int y ) {
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// "x,y" の形式(空白可)を読む。
		/// </summary>
		public static Point2 Parse( string s ) {
			// A text with no comma throws IndexOutOfRangeException, and a part that is not a
			// number throws FormatException; anything after a second comma is ignored.
			string[] v = s.Split( ',' );
			return new Point2( int.Parse( v[0].Trim(), CultureInfo.InvariantCulture ),
			                   int.Parse( v[1].Trim(), CultureInfo.InvariantCulture ) );
		}

		public bool Equals( Point2 other ) {
			return x == other.x && y == other.y;
		}

		public override bool Equals( object obj ) {
			return obj is Point2 && Equals( (Point2)obj );
		}

		public override int GetHashCode() {
			return x * 397 ^ y;
		}

		public override string ToString() {
			return string.Format( "{0},{1}", x, y );
		}
	}
}
