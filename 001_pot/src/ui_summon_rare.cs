/*
 * Shows the rare summon confirmation dialog and charges for the confirmed draws. onInit pays with
 * rare gacha tickets when the player has enough for one draw, and with stones otherwise. It caps
 * the draws at 10 and at the free space in the unit box, flagging a warning when the box is what
 * limits them. onUpdate polls the dialog on every frame: yes takes the total cost and moves on to
 * ui_summon_result, and buy opens the shop. In the tutorial, a finger prompt is placed at
 * finger_pos.
 */
using UnityEngine;
using pot;
using static ApiService;

public class ui_summon_rare : ui_template {
    [SerializeField]
    GameObject dialog_prefab;
    [SerializeField]
    GameObject impossible_dialog_prefab;

    [SerializeField]
    GameObject fingerPrefab;
    [SerializeField]
    Transform finger_pos;
    CommonDialog finger_dialog;

    SummonDialog summon_dialog;
    int draw;
    int continuity_point;
    bool limit_warning = false;

    int needStone;
    int needTicket;
    int havePoint;

    protected override bool onInit() {
        Debug.Log("石:" + UsrData.Status.Stone);
        Debug.Log("チケット:" + UsrData.Status.RaregachaTicket);

        needTicket = MstData.LibraryIndividualsValueData.Get(IndividualsValueType.rareSummon_needTicket).Value;
        needStone = MstData.LibraryUseStoneData.Get(UseStoneType.rare_summon).SpendValue;
        // Tickets are used whenever they cover one draw, even when stones could buy more.
        if (UsrData.Status.RaregachaTicket >= needTicket)
        {
            havePoint = UsrData.Status.RaregachaTicket;
            // Each draw costs needTicket tickets, so the draw count is the ticket count divided
            // by that cost.
            draw = havePoint / needTicket;
            continuity_point = needTicket;
            if (draw > 10)
            {
                draw = 10;
            }
        }
        else
        {
            havePoint = UsrData.Status.Stone;
            // Example: 50 stones at 15 per draw gives 3 draws.
            draw = (int)havePoint / needStone;
            continuity_point = needStone;
            if (draw >= 10)
            {
                draw = 10;
            }
        }
        // Example: a box size of 100 with 98 units leaves room for 2, so 5 affordable draws become
        // 2 and limit_warning is set; a full box gives 0 draws and the impossible dialog.
        int room = UsrData.Status.MainboxSize - UsrData.Unit.Data.Count;	//キャパシティ
		if(draw > room){
			draw = room;
			limit_warning = true;
		}
		
        // The per-draw cost becomes the total here; for example, 3 draws at 15 stones give 45.
        continuity_point = continuity_point * draw;
        if (draw >= 1)
        {
            //聖魂石ガチャ
            summon_dialog = SummonDialog.show(dialog_prefab, SummonDialog.PointTypes.ticket, 1, draw, continuity_point, havePoint, limit_warning);
            summon_dialog.transform.parent = gameObject.transform;
        }
        else
        {
            summon_dialog = SummonDialog.show(impossible_dialog_prefab);
            summon_dialog.transform.parent = gameObject.transform;
        }


        if (UsrData.LocalSettings.isTutorial)
        {
            finger_dialog = CommonDialog.show(fingerPrefab);
            finger_dialog.transform.parent = transform;
            finger_dialog.transform.localPosition = finger_pos.localPosition;
        }
        return base.onInit();
    }

    protected override bool onUpdate() {
        TapCheck();
        return base.onUpdate();
    }

    void TapCheck() {
        if (summon_dialog == null) {
            return;
        }

        if (summon_dialog.isEnd) {
            switch (summon_dialog.result)
            {
                case SummonDialog.eResult.yes:
						//お金引く
						if (UsrData.Status.RaregachaTicket >= continuity_point)
						{
							UsrData.Status.RaregachaTicket -= (int)continuity_point;
						}
						else
						{
							UsrData.Status.Stone -= (int)continuity_point;
						}
                    break;
                case SummonDialog.eResult.buy:
                    fadeToEnd("ui_shop");
                    // Returns before the destroy below, so the dialog is not destroyed on the way
                    // to the shop.
                    return;
            }
            summon_dialog.destroy();
            summon_dialog = null;
            fadeToEnd("ui_summon_result");
        }
    }
}
