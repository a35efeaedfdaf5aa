/*
 * Value-type circle with a centre, a radius and an overlap test.
 */
using UnityEngine;

namespace calrivio.math
{
	/// <summary>
	/// 当たり判定用の円。値型なので、コピーを動かしても元は動かない。
	/// </summary>
	public struct Circle2D
	{
		public Vector2 point;
		public float radius;

		public Circle2D( Vector2 point, float radius ) {
			this.point = point;
			this.radius = radius;
		}

		/// <summary>
		/// 二つの円が重なる(接する場合を含む)。
		/// </summary>
		public bool overlaped( Circle2D other ) {
			// Compares squared lengths to avoid a square root: radii 1 and 2 with centres 3 apart
			// give 9 <= 9, so touching counts as overlap.
			float r = radius + other.radius;
			return ( point - other.point ).sqrMagnitude <= r * r;
		}
	}
}
