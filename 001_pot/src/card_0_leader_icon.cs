/*
 * Card icon control whose onMoved override only passes the move to the base Control.
 */
using UnityEngine;
using _SPELL_V03_VIEW_SCRIPTS__SCENES;


/// <summary>
/// カード一枚一枚のクラス
/// </summary>
public class card_0_leader_icon : Control
{
    public override void onMoved(Control sender, Vector2 pos, Vector2 dif)
    {

        base.onMoved(sender, pos, dif);

    }
}
