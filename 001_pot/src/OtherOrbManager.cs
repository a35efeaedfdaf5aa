/*
 * Forwards orb operations to a list of SkillOrbManager instances chosen by index, and passes
 * initialisation, per-frame updates and cleanup on to each of them.
 */
using UnityEngine;
using System.Collections.Generic;
using pot;

public class OtherOrbManager : MonoBehaviour
{
    [SerializeField]
    List<SkillOrbManager> orb_manager = new List<SkillOrbManager>();

    public void Init()
    {
        foreach (SkillOrbManager om in orb_manager)
        {
            if (om == null)
            {
                continue;
            }
            om.OtherInit();
        }
    }

	public void OrbAdd(int number, CharaAttributeKind att)
	{
        // An index at or beyond the list size is ignored here, and GetOrbCount returns 0 for it.
        // Only Init, doUpdate and doCleanup skip null entries.
        if (orb_manager == null || orb_manager.Count <= number)
        {
            return;
        }
		orb_manager[number].OrbAdd(att);
	}

	public void OrbDelete(int number, CharaAttributeKind att, int num)
	{
        if (orb_manager == null || orb_manager.Count <= number)
        {
            return;
        }
		orb_manager[number].OrbDelete(att, num);
	}

	public int GetOrbCount(int number)
	{
        if (orb_manager == null || orb_manager.Count <= number)
        {
            return 0;
        }
		return orb_manager[number].OrbCount();
	}

	public void doUpdate()
	{
        foreach (SkillOrbManager om in orb_manager)
        {
            if (om == null)
            {
                continue;
            }
            om.doUpdate();
        }
	}

	public void doCleanup()
	{
        foreach (SkillOrbManager om in orb_manager)
        {
            if (om == null)
            {
                continue;
            }
            om.doCleanup();
        }
	}
}
