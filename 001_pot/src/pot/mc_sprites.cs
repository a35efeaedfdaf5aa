/*
 * Holds two fixed tables of pixel rectangles that callers read by index through two static
 * properties. Each table has 47 entries. The first 39 are large cells (96x128 in one table,
 * 128x128 in the other) laid out row by row from high y downward. The last 8 are the same 64x64
 * cells along y 192 in both tables, so indexes 39 to 46 give equal results from either table.
 */
using UnityEngine;

namespace pot {
	internal static class mc_sprites {
		/// <summary>
		/// Within a row, cells run left to right, and rows step down by 128 in y. Index 0 stands
		/// alone at (0, 896), and index 1 starts the next row at (0, 768). Rows hold different
		/// counts, for example nine cells each at y 512 and y 384.
		/// </summary>
		static Rect[] _rects_96x128 = new Rect [] {
			new Rect(0, 896, 96, 128), new Rect(0, 768, 96, 128), new Rect(96, 768, 96, 128),
			new Rect(192, 768, 96, 128), new Rect(288, 768, 96, 128), new Rect(0, 640, 96, 128),
			new Rect(96, 640, 96, 128), new Rect(192, 640, 96, 128), new Rect(288, 640, 96, 128),
			new Rect(384, 640, 96, 128), new Rect(480, 640, 96, 128), new Rect(576, 640, 96, 128),
			new Rect(672, 640, 96, 128), new Rect(0, 512, 96, 128), new Rect(96, 512, 96, 128),
			new Rect(192, 512, 96, 128), new Rect(288, 512, 96, 128), new Rect(384, 512, 96, 128),
			new Rect(480, 512, 96, 128), new Rect(576, 512, 96, 128), new Rect(672, 512, 96, 128),
			new Rect(768, 512, 96, 128), new Rect(0, 384, 96, 128), new Rect(96, 384, 96, 128),
			new Rect(192, 384, 96, 128), new Rect(288, 384, 96, 128), new Rect(384, 384, 96, 128),
			new Rect(480, 384, 96, 128), new Rect(576, 384, 96, 128), new Rect(672, 384, 96, 128),
			new Rect(768, 384, 96, 128), new Rect(0, 256, 96, 128), new Rect(96, 256, 96, 128),
			new Rect(192, 256, 96, 128), new Rect(288, 256, 96, 128), new Rect(384, 256, 96, 128),
			new Rect(480, 256, 96, 128), new Rect(0, 0, 96, 128), new Rect(96, 0, 96, 128),
			new Rect(0, 192, 64, 64), new Rect(64, 192, 64, 64), new Rect(128, 192, 64, 64),
			new Rect(192, 192, 64, 64), new Rect(256, 192, 64, 64), new Rect(320, 192, 64, 64),
			new Rect(384, 192, 64, 64), new Rect(448, 192, 64, 64),
		};

		/// <summary>
		/// Has the same 47-entry shape as the 96x128 table, but rows from y 512 down hold six
		/// 128-wide cells instead of nine. An index below 39 can therefore fall on a different row
		/// here than in the other table.
		/// </summary>
		static Rect[] _rects_128x128 = new Rect [] {
			new Rect(0, 896, 128, 128), new Rect(0, 768, 128, 128), new Rect(128, 768, 128, 128),
			new Rect(256, 768, 128, 128), new Rect(384, 768, 128, 128), new Rect(0, 640, 128, 128),
			new Rect(128, 640, 128, 128), new Rect(256, 640, 128, 128), new Rect(384, 640, 128, 128),
			new Rect(512, 640, 128, 128), new Rect(640, 640, 128, 128), new Rect(768, 640, 128, 128),
			new Rect(896, 640, 128, 128), new Rect(0, 512, 128, 128), new Rect(128, 512, 128, 128),
			new Rect(256, 512, 128, 128), new Rect(384, 512, 128, 128), new Rect(512, 512, 128, 128),
			new Rect(640, 512, 128, 128), new Rect(0, 384, 128, 128), new Rect(128, 384, 128, 128),
			new Rect(256, 384, 128, 128), new Rect(384, 384, 128, 128), new Rect(512, 384, 128, 128),
			new Rect(640, 384, 128, 128), new Rect(0, 256, 128, 128), new Rect(128, 256, 128, 128),
			new Rect(256, 256, 128, 128), new Rect(384, 256, 128, 128), new Rect(512, 256, 128, 128),
			new Rect(640, 256, 128, 128), new Rect(0, 128, 128, 128), new Rect(128, 128, 128, 128),
			new Rect(256, 128, 128, 128), new Rect(384, 128, 128, 128), new Rect(512, 128, 128, 128),
			new Rect(640, 128, 128, 128), new Rect(0, 0, 128, 128), new Rect(128, 0, 128, 128),
			new Rect(0, 192, 64, 64), new Rect(64, 192, 64, 64), new Rect(128, 192, 64, 64),
			new Rect(192, 192, 64, 64), new Rect(256, 192, 64, 64), new Rect(320, 192, 64, 64),
			new Rect(384, 192, 64, 64), new Rect(448, 192, 64, 64),
		};

		/// <summary>
		/// Returns the shared array itself, so a write to one of its elements changes that entry
		/// for every later reader. Valid indexes run from 0 to 46.
		/// </summary>
		public static Rect[] rects_96x128 {
			get { return _rects_96x128; }
		}

		/// <summary>
		/// Shares the array in the same way as rects_96x128 and has the same index range.
		/// </summary>
		public static Rect[] rects_128x128 {
			get { return _rects_128x128; }
		}
	}
}
