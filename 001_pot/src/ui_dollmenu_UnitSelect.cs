/*
 * A unit-select screen built on ui_template's lifecycle: onLoad queues card resources for box 0,
 * and onLoading waits for them. Taps are routed by ui_phase. The first tap picks a base card and
 * grays it, later taps toggle up to five material cards, and the compose tap needs at least one
 * material before fading to the enhance scene. A long press opens the status view, which hides
 * this screen and its template until its end button shows them again.
 */
using UnityEngine;
using System.Collections.Generic;
using pot;

public class ui_dollmenu_UnitSelect : ui_template
{
    [SerializeField]
    private ui_material_select uiMaterialSelect;		//素材キャラクターカードを選択する場所
	[SerializeField]
    protected ui_dollstatus_coll dollStatusColl;
    [SerializeField]
    private GameObject uiTemplate;
	//選択した素材カード
    private List<unitBoxCard> materiaCard = new List<unitBoxCard>();
    /// <summary>
    /// Starts in base selection; material_onTaped resets it there before leaving the screen.
    /// </summary>
    private UIPhase ui_phase = UIPhase.baseCharaSelect;
	
	protected override bool onInit()
	{
		//カード選択時のイベント
        uiMaterialSelect.setUnitBoxEvent( new unitBox.CardEvent( card_selectTaped ), 6);
		//合成ボタン
        uiMaterialSelect.setTapedEvent( material_onTaped );
		//カードを長押ししたらステータス確認画面を表示
        uiMaterialSelect.unitBox.onPressedCardEvent = new unitBox.CardEvent( UnitCard_onPressed );
		//statusからの終了するボタン
        dollStatusColl.onEndEvent = backButton_onTaped;
		dollStatusColl.onStatusShowEvent = new ui_dollstatus_coll.StatusShowEvent(Hidden);
		return base.onInit();
	}
	

    protected override bool onLoad()
    {
		//強化できるキャラクターのカードを読み込む
        List<UsrUnitData> userUnitList = UsrData.GetUnitBox(0);
            foreach( UsrUnitData data in userUnitList ){
                RuntimeData.requestLoadCard( data.MstUnitData );
        	}
        StartCoroutine(RuntimeData.loadResource());
        return true;
    }
    

	protected override bool onLoading()
    {
        // True once RuntimeData has finished the loads started in onLoad.
        return !RuntimeData.isLoading;
    }


    protected override bool onUpdate()
    {
        this.dollStatusColl.doUpdate();
		return base.onUpdate();
    }


	public void card_selectTaped( long idCard, unitBoxCard objCard ){
		switch( ui_phase ){
		case UIPhase._none:
			break;
		case UIPhase.baseCharaSelect:
			baseChara_card_onSelected( idCard, objCard );
			break;
		case UIPhase.materialSelect:
			material_card_onSelected( idCard, objCard );
			break;
		case UIPhase.end:
			break;
		}
	}
	public void baseChara_card_onSelected( long idCard, unitBoxCard objCard )
	{
		Debug.Log("強化する・進化させるキャラを選択");
		objCard.Grayed = true;
		ui_phase = UIPhase.materialSelect;
	}
	public void material_card_onSelected( long idCard, unitBoxCard objCard ){
		Debug.Log("素材キャラを選択");
		// A selected card is removed and the rest are renumbered from 0: removing B from A, B, C
		// leaves A as 0 and C as 1.
		if( objCard.isSelect ){
			materiaCard.Remove( objCard );
			objCard.SelectNumberHidden();
			int index = 0;
			foreach ( unitBoxCard _card in this.materiaCard ) {
				_card.SelectNumberShow( index );
				index++;
			}
		}else{
            // A sixth material is ignored; otherwise the card is appended and all shown numbers
            // are refreshed.
            if( this.materiaCard.Count <5){
            	//強化素材のリストに格納
            	this.materiaCard.Add(objCard);
                int index=0;
                foreach ( unitBoxCard _card in this.materiaCard ) {
                  	_card.SelectNumberShow( index );
                  	index++;
                }
            }
		}
	}
	public void material_onTaped( Control sender, int id, int status ){
        // With no material chosen, the tap does nothing and the phase is kept.
        if (this.materiaCard.Count < 1)
        {
            return;
        }
		ui_phase = UIPhase.baseCharaSelect;
		this.compose_onTaped(sender, id, status);
	}
	
	//強化シーンへ移動
	public virtual void compose_onTaped(Control sender, int id, int status){
        fadeToEnd("ui_dollmenu_enhance");
	}
	//カードのステータスを表示
    public void UnitCard_onPressed(long idCard, unitBoxCard objCard)
    {
        this.dollStatusColl.setUnitBoxCard(idCard, objCard);
    }

	private void backButton_onTaped(Control sender, int id, int status)
	{
		gameObject.SetActive(true);
		uiTemplate.SetActive(true);
        this.commonButtons.showState();
	}
	
	private void Hidden()
	{
		gameObject.SetActive(false);
        uiTemplate.SetActive(false);
	}
	
	enum UIPhase
	{
		_none,
		baseCharaSelect,
		materialSelect,
		end
	}
}
