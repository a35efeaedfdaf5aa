/*
 * Acts as the battle screen's front for the local player's hand of cards and cost. Init wires a
 * ControlCard's tap, hold, select, escape, skill, skill-check and blink callbacks to the handlers
 * here. Those handlers filter the input by card phase, use state and cost, then raise this class's
 * own public delegates. It also owns a ControlCost: doUpdate passes cost changes on to the cards,
 * and cost increases are logged only on the master client. Init installs the handlers and the log
 * manager, so it must run before any handler or log call.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainCardScreen : MonoBehaviour {
	public ControlCard			contorlCard;
	public ControlCost			contorlCost;

	public delegate void HoldEvent (pot.UsrUnitData unit);
	public HoldEvent onHold;
	public delegate void CardSelectEvent (BattleCardPrefab cp);
	public CardSelectEvent onCardSelect;
	public delegate void EscapeEvent (long serial_id);
	public EscapeEvent onEscape;
	public delegate void SkillEvent (long serial_id);
	public SkillEvent onSkill;
	public delegate bool SkillCheck (long serial_id);
	public SkillCheck onSkillCheck;
	public delegate void BlinkEvent (long serial_id, bool blink);
	public BlinkEvent onBlink;
	public delegate void CardCostChkEvent (int cost);
	public CardCostChkEvent onCardCostChkEvent;
	public delegate void CostAllAddEvent (int cost);

	public void DollUsedActive(BaseCharaPrefab bcp)
	{
		contorlCard.DollUsed_onActive(bcp);
	}

	public void DollUsedDelete(BaseCharaPrefab bcp)
	{
		contorlCard.DollUsed_onDelete(bcp);
	}

	private bool master_cliant = false;
	/// <summary>
	/// Setting this also pushes the flag to the cost control so both agree. Init writes the field
	/// directly and hands the flag over through the cost control's own Init instead.
	/// </summary>
	public bool isMasterCliant {
		get{ return master_cliant; }
		set{
			contorlCost.isMasterCliant = value;
			master_cliant = value;
		}
	}
	private bool MultiMode {
		get{ return multi_mode;}
	}

	private CommandoLogManager	commando_log_manager;

	/// <summary>
	/// player_number defaults to 0 and goes only to the card control.
	/// </summary>
	public void Init(List<CharaParameter> cp, int cost, int costMax, CommandoLogManager commando_log_manager, bool master_cliant, bool multi_mode, int player_number = 0){
		this.commando_log_manager = commando_log_manager;
		this.multi_mode = multi_mode;
		this.master_cliant = master_cliant;

		contorlCard.Init(cp, player_number);
		contorlCard.onTap = controlCard_onTap;
		contorlCard.onHold = controlCard_onHold;
		contorlCard.onSelect = controlCard_onSelect;
		contorlCard.onEscape = controlCard_onEscape;
		contorlCard.onSkill = controlCard_onSkill;
		contorlCard.onSkillCheck = controlCard_onSkillCheck;
		contorlCard.onBlink = controlCard_onBlink;

		// Registers AllCostLogAppend as the cost control's callback, then refreshes the cost
		// display once.
		contorlCost.Init(cost, costMax, multi_mode, master_cliant, AllCostLogAppend );
		// The delegate is copied after the card control's Init, so doUpdate calls whatever
		// onCostChk holds at this moment.
		onCardCostChkEvent = contorlCard.onCostChk;
		contorlCost.doUpdate_show();

	}

	public void AllCostLogAppend(int cost)
	{
		// Non-master clients ignore the call, so nothing is written to the log on them.
		if(isMasterCliant == true)
		{
			commando_log_manager.CostCountUpLogAppend(cost);
		}
	}

	public void			GameOverReset(){
		contorlCard.GameOverReset();
		contorlCost.GameOverReset();
	}

	public void			ActiveChk(bool flag){
		gameObject.SetActive(flag);
	}
	
	void Update () {
	}

	private int cost = 0;
	private bool multi_mode;

	/// <summary>
	/// Forwards the cost to the cards only when it differs from the last value sent. The cache
	/// starts at 0, so a cost still at 0 is never sent. For example, cost going 0, 2, 2 fires once,
	/// with 2.
	/// </summary>
	public void doUpdate(){
		if (onCardCostChkEvent != null) {
			if (cost != contorlCost.CostValue) {
				cost = contorlCost.CostValue;
				onCardCostChkEvent (contorlCost.CostValue);
			}
		}
	}


	public void SortieMaxCheck(bool flag){
		contorlCard.SortieMaxCheck(flag);
	}

	public void controlCard_onTap(BattleCardPrefab cp){
		if( cp == null){
			return;
		}
		
		if( cp.Phase != BattleCardPrefab.ePhase.sortie){
			//	出撃中以外のコマンド表示はしない.
			return;
		}

		// Without unit data the skill button is disabled; otherwise onSkillCheck decides, using
		// the unit's ID.
		if (cp.charaData != null) {
			cp.SkillActive = onSkillCheck (cp.charaData.usrUnit.UnitID);
		} else {
			cp.SkillActive = false;
		}

		cp.CommandObjActive = true;
	}

	public void controlCard_onHold(BattleCardPrefab cp){
		if (cp == null || cp.charaData == null) {
			return;
		}
		// Holding is ignored while CardUse is true, the reverse of the condition selection
		// requires.
		if (cp.CardUse == true) {
			//	まだカード配置中.
			return;
		}

		onHold (cp.charaData.usrUnit);
	}

	public void controlCard_onSelect(BattleCardPrefab cp){
		if (cp == null) {
			return;
		}
		// コスト足りない.
		if (contorlCost.CostValue < cp.Cost) {
			return;
		}
		// カード使用中.
		if (cp.CardUse == false) {
			return;
		}

		cp.Selected = true;
		onCardSelect (cp);
	}

	public void controlCard_onEscape(long serial_id){
		onEscape (serial_id);
	}

	public void controlCard_onSkill(long serial_id){
		onSkill (serial_id);
	}

	public bool controlCard_onSkillCheck(long serial_id){
		return onSkillCheck (serial_id);
	}

	public void controlCard_onBlink(long serial_id, bool blink)
	{
		onBlink (serial_id, blink);
	}

	/// <summary>
	/// カード配置.
	/// </summary>
	public void CardReset(){
		contorlCard.CardReset ();
	}

	public void CostCalculation(int add){
		contorlCost.CostCalculation (add);
	}

	public List<BattleCardPrefab> CardList {
        get{ return contorlCard.CardList; }
	}

	public bool isExterminated{
		get{ return contorlCard.isExterminated;}
	}
}
