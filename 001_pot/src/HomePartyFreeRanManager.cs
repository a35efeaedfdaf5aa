/*
 * Wires up a list of wandering party units. Init gives each non-null unit a tap id equal to its
 * list index, routes its taps to UnitTapedEvent and hands it the shared run-area collider. A tap
 * plays that unit's attack animation, except during the tutorial.
 */
using System.Collections.Generic;
using UnityEngine;
using pot;

public class HomePartyFreeRanManager : MonoBehaviour
{
    [SerializeField]
    private Camera camera3d;
    [SerializeField]
    private BoxCollider2D ran_range;
    [SerializeField]
    List<HomePartyFreeRanUnit> free_ran_unit = new List<HomePartyFreeRanUnit>();

    public List<HomePartyFreeRanUnit> FreeRanUnit
    {
        get { return free_ran_unit; }
        set { free_ran_unit = value; }
    }

    public void Init()
    {
        // 各ユニットのタップイベントを登録する
        int i = 0;
        foreach (HomePartyFreeRanUnit unit in free_ran_unit)
        {
            if (unit != null)
            {
                unit.TapControl.Id = i;
                unit.TapControl.onTapedEvent = new Control.Event(UnitTapedEvent);
                unit.RanRange = ran_range;
            }
            // Incremented even for null slots, so each id stays equal to the unit's index in
            // free_ran_unit.
            i++;
        }
    }

    // ユニットがタップされたときの処理
    public void UnitTapedEvent(Control sender, int id, int status)
    {
        if (!UsrData.LocalSettings.isTutorial)
        {
            free_ran_unit[id].AnimId = ResUnitSprite.EAnim.ATACK_F_ANIM;

        }
    }
}
