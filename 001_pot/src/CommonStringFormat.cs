/*
 * Formats a skill as name, full-width colon and description, or a fixed placeholder when missing.
 */
using UnityEngine;

public static class CommonStringFormat {
	static public	string	SkillNameTextMesh( pot.MstSkillData skill ) {

		if( skill == null || skill.SkillName == string.Empty ) {
			return "無し";
		}

		return string.Format("{0}：{1}", skill.SkillName, skill.Description );
	}
}
