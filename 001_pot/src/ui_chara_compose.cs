/*
 * Shows a unit acquisition display: setUnit fills unitAcquire and the card sprite, and Update
 * calls ShowMain each frame until it returns true. Only the first button gets the tap handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class ui_chara_compose : MonoBehaviour {
    public UnitAcquire unitAcquire;
    public Control[] bottons;
    public SpriteRenderer card;

    private bool showFlag = false;

    void Update() {
        ShowUnit();
    }

    public void setUnit( List<pot.UsrUnitData> unit, pot.UsrUnitData self ) {
        unitAcquire.Init( unit );
        card.sprite = RuntimeData.GetCardSprite( self.MstID ).Sprite;
    }

    //ボタン押下。
    public void setTapedEvent( Control.Event onTapedEvent )
    {
        bottons[0].onTapedEvent += onTapedEvent.Invoke;
    }

    public void ShowUnit() {
        if (showFlag) {
            return;
        }
        showFlag = unitAcquire.ShowMain();
    }
}
