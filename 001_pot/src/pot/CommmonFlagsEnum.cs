/*
 * Maps a character attribute to its target-attribute flag and reports whether the given mask has
 * that flag set.
 */
using UnityEngine;

namespace pot {
	public static class CommmonFlagsEnum
	{
		public static bool TargetAttributeHasFlag(TargetAttribute cmpk,CharaAttributeKind attribute)
		{
			TargetAttribute t = 0; 
			switch(attribute)
			{
			case CharaAttributeKind.Fire:		t = TargetAttribute.fire; break;
			case CharaAttributeKind.Water:		t = TargetAttribute.water; break;
			case CharaAttributeKind.Wood:		t = TargetAttribute.wood; break;
			case CharaAttributeKind.Light:		t = TargetAttribute.light; break;
			case CharaAttributeKind.Darkness:	t = TargetAttribute.darkness; break;
			}
			// An attribute outside the five cases leaves t at 0, and then the test is true for any
			// mask.
			return (cmpk & t) == t;
		}
	}
}
