/*
 * Wraps a CardPrefab child in battle and tracks one doll's card through three phases: deployed,
 * standing by, and recovering. Init must run before anything else, because it creates the child
 * card that most setters write to, reads the cost cap and redeploy tuning from master data, and
 * starts the card in stay. Each frame an owner calls doUpdate, which either mirrors the deployed
 * unit's HP or refills timer_hp and returns the card to stay once full. The flags doll_used,
 * sortie_max, doll_sortie and cost_check decide, together with the phase, whether the card can be
 * played and whether it is drawn dimmed.
 */
using UnityEngine;
using sound;
using pot;

public class BattleCardPrefab : MonoBehaviour {
	public int cardNumber;

	[SerializeField]
	private GameObject cardPrefabObject;
	[SerializeField]
	private headerNum	life_num;
	[SerializeField]
	private BoxCollider2D	collider2d;
	[SerializeField]
	private GameObject	status_bar;
	[SerializeField]
	private BarGage		hp_gauge;
	[SerializeField]
	private GameObject command_obj;
	[SerializeField]
	private SpriteRenderer plate_image;
	[SerializeField]
	private Sprite[] plate_kind_image;
	[SerializeField]
	private SpriteRenderer skill_image;
	[SerializeField]
	private TextButton escape_button;
	[SerializeField]
	private TextButton skill_button;

	private int cost = 10;
	/// <summary>
	/// Number of returns since the last Reset; RevivalStart multiplies the cost increase by it.
	/// </summary>
	private int revival = 0;

	/// <summary>
	/// Fraction of max HP from 0 to 1 while recovering; 1 means full.
	/// </summary>
	private float timer_hp = 1;
	/// <summary>
	/// Fraction of HP regained per second in doRevival; RevivalStart replaces it with
	/// reput_hp_recovery / 100.
	/// </summary>
	private float timer_add_hp = 1f*0.05f;

	private bool doll_sortie = false;
	private bool doll_used = false;
	private bool sortie_max = false;
	private bool cost_check = false;
	private bool selected = false;
	private ePhase _phase = ePhase._none_;

	private CardPrefab card_prefab;
	private BaseCharaPrefab sortie_unit = null;

	/// <summary>
	/// These three defaults are overwritten from master data in Init.
	/// </summary>
	private int doll_cost_max = 99;
	private int reput_cost_add = 50;
	private int reput_hp_recovery = 5;

	public enum ePhase {
		_none_ = 0,
		sortie,		// 出撃中
		stay,		// 控え中
		revival,	// 待機中
	}

	public float TimerHp {
		get{return timer_hp;}
		// Setting this also picks the phase: below 1 goes to revival, 1 or more goes to stay.
		set{
			timer_hp = value;
			if(timer_hp < 1){
				Phase = ePhase.revival;
			}else{
				Phase = ePhase.stay;
			}
		}
	}

	public TextButton EscapeButton {
		get { return escape_button; }
	}
	public TextButton SkillButton {
		get { return skill_button; }
	}

	public bool isDead {
		get { return CardActive==false; }
	}

	/// <summary>
	/// The card counts as on hand only in stay, except for doll attack types with Haste set, which
	/// may also be played while still recovering.
	/// </summary>
	private bool isExist {
		get {
			MstDollTypeData dolltype = MstData.LibraryDollTypeData.Get(charaData.dollAttackType);
			if(dolltype != null && dolltype.Haste){
				return Phase==ePhase.stay || Phase==ePhase.revival;
			}
			return Phase==ePhase.stay;
		}
	}

	public int Cost {
		get{return cost;}
		set{
			cost = value;
			card_prefab.stateShow.SetCostValue(value);
		}
	}

	public bool SortieMax {
		get{return sortie_max;}
		set{
			sortie_max = value;
			CardAlphaCheck();
		}
	}

	private bool DollSortie {
		get{return doll_sortie;}
		set{
			doll_sortie = value;
			CardAlphaCheck();
			SelectCheck();
		}
	}
	public bool isDollSortie {
		get{return doll_sortie;}
	}
	/// <summary>
	/// A null unit leaves the phase alone and only sets the deployed flag, which still highlights
	/// the card and blocks CardUse.
	/// </summary>
	public void DollSorite(BaseCharaPrefab bcp) {
		sortie_unit = bcp;
		if(sortie_unit != null){
			Phase = ePhase.sortie;
		}
		DollSortie = true;
	}
	/// <summary>
	/// Clears the unit and deployed flag but does not change Phase.
	/// </summary>
	public void DollRetreat() {
		sortie_unit = null;
		DollSortie = false;
		if(ui_root.instance.checkTutorial_quest_2_now && UsrData.LocalSettings.TutorialSubStep==38){
			ui_root.instance.isTutorialTap = true;
		}
	}
	public bool DollUsed {
		get{return doll_used;}
		set{
			doll_used = value;
			CardAlphaCheck();
		}
	}

	/// <summary>
	/// Playable only when cost_check is set and no blocking flag holds; the setter stores
	/// cost_check and refreshes the dimming.
	/// </summary>
	public bool CardUse {
		get{
			if(doll_used || sortie_max || doll_sortie || isExist==false){
				return false;
			}
			return cost_check;
		}
		set{
			cost_check = value;
			CardAlphaCheck();
		}
	}
	public Vector2 CardSize {
		get{return card_prefab.CardSize;}
	}
	public bool CardActive {
		get{return gameObject.activeSelf;}
		set{gameObject.SetActive(value);}
	}

	public bool Selected {
		get{return selected;}
		set{
			selected = value;
			SelectCheck();
		}
	}
	/// <summary>
	/// With its own collider this card takes the taps and keeps the child's collider off; without
	/// one the value goes to the child.
	/// </summary>
	public bool ColliderHit {
		set{
			if( collider2d != null ){
				collider2d.enabled = value;
				card_prefab.ColliderHit = false;
			}else{
				card_prefab.ColliderHit = value;
			}
		}
	}

	public long CardUnitId {
		get{return card_prefab.charaData.usrUnit.UnitID;}
	}

	/// <summary>
	/// Returns a copy whose Hp is scaled from timer_hp in whole percent, e.g. timer_hp 0.456 and
	/// MaxHp 250 give 45 * 250 / 100 = 112.
	/// </summary>
	public CharaParameter charaData {
		get {
			CharaParameter cp = new CharaParameter(card_prefab.charaData);
			int hp = (int)(timer_hp * 100);
			hp *= cp.MaxHp;
			hp /= 100;
			cp.Hp = hp;
			return cp;
		}
	}

	public bool CommandObjActive {
		get{return command_obj.activeSelf;}
		set{
			command_obj.SetActive(value);
			if(value){
				Vector3 command_pos = command_obj.transform.localPosition;
				// Only card numbers 0 and 8 move the command panel and swap the plate sprite;
				// other cards keep both as they are.
				if(cardNumber == 0){
					command_pos.x = 2.5f;
					plate_image.sprite = plate_kind_image[1];
				}else if(cardNumber == 8){
					command_pos.x = -2.5f;
					plate_image.sprite = plate_kind_image[2];
				}
				command_obj.transform.localPosition = command_pos;
			}

		}
	}

	public bool SkillActive {
		get{ return skill_button.enabled; }
		set{
			skill_button.enabled = value;
			float alpha = 1.0f;
			if(skill_button.enabled == false){
				alpha = 0.5f;
			}
			// A disabled skill button shows its image at half alpha.
			skill_image.color = new Color(1f, 1f, 1f, alpha);
		}
	}

	public ePhase Phase {
		get{return _phase;}
		set{
			_phase = value;
			// Deployed and recovering cards show the life number and status bar, stay hides them,
			// _none_ leaves them as they were.
			switch(_phase){
				case ePhase.sortie:
					life_num.gameObject.SetActive(true);
					status_bar.gameObject.SetActive(true);
					break;
				case ePhase.stay:
					life_num.gameObject.SetActive(false);
					status_bar.gameObject.SetActive(false);
					break;
				case ePhase.revival:
					life_num.gameObject.SetActive(true);
					status_bar.gameObject.SetActive(true);
					break;
			}
			CardAlphaCheck();
		}
	}

	public static BattleCardPrefab show(GameObject prefab,CharaParameter cp) {
		GameObject go = Instantiate(prefab,Vector3.zero,Quaternion.identity) as GameObject;
		BattleCardPrefab bc = go.GetComponent<BattleCardPrefab>();
		bc.Init(cp);
		return bc;
	}

	public void Init( CharaParameter cp ){
		if( cp==null ){
			return;
		}
		// The child card is made once; later Init calls reuse it and only re-initialise its data.
		if( card_prefab==null ){
			card_prefab = CardPrefab.show(cardPrefabObject,cp.usrUnit,false);
			card_prefab.transform.parent = transform;
			card_prefab.transform.localPosition = Vector3.zero;
			card_prefab.ColliderHit = false;
		}

		card_prefab.Init(cp);

		doll_cost_max = MstData.LibraryLimitData.Get(LimitType.doll_cost_max).LimitValue;
		reput_cost_add = MstData.LibraryIndividualsValueData.Get(IndividualsValueType.reput_doll_addCost).Value;
		reput_hp_recovery = MstData.LibraryIndividualsValueData.Get(IndividualsValueType.reput_doll_hpRecovery).Value;

		Cost = cp.cost;

		Phase = ePhase.stay;
	}

	public void Reset(){
		// A deployed card that still has its deployed flag keeps the sortie phase; every other
		// card goes back to stay.
		if(Phase==ePhase.sortie){
			if(DollSortie){
			}else{
				Phase = ePhase.stay;
			}
		}else{
			Phase = ePhase.stay;
		}
		revival = 0;
		// Restores the base cost from the child data, undoing the increases from RevivalStart.
		Cost = charaData.cost;
	}

	public void RevivalStart( BaseCharaPrefab bcp ) {
		Phase = ePhase.revival;
		revival++;
		CharaParameter cp = bcp.getCharaParameter();
		// The cost grows by reput_cost_add percent per return, e.g. cost 20, add 50, second
		// return: 20 * 50 * 2 / 100 = 20, so Cost becomes 40, then capped at doll_cost_max.
		float fCost = cp.cost*reput_cost_add*revival;
		fCost /= 100f;
		Cost = cp.cost + (int)fCost;
		if(Cost>doll_cost_max){
			Cost = doll_cost_max;
		}

		// Written to the field, not TimerHp, so the phase stays revival until the check below.
		timer_hp = (float)cp.Hp/(float)cp.MaxHp;

		// 回復がいらないなら退場
		if( timer_hp >= 1 ) {
			timer_hp = 1;
			Phase = ePhase.stay;
			return;
		}

		// 回復させる
		timer_add_hp = (float)reput_hp_recovery/100f;
	}


	public void doUpdate() {
		switch(Phase){
			case ePhase.sortie:
				doSortie();
				break;
			case ePhase.revival:
				doRevival();
				break;
		}
	}

	public void doSortie(){
		// Needs both a gauge and a unit; the life number shows the HP percent truncated.
		if( hp_gauge!=null && sortie_unit!=null ){
			hp_gauge.value = (float)sortie_unit.isNowHp/(float)sortie_unit.isNowMaxHp;
			life_num.setValue((int)(hp_gauge.value*100));
		}
	}

	public void doRevival() {
		// 回復するなら
		if( timer_hp < 1 ) {
			// With a rate of 0.05, an empty card refills in 20 seconds; an overshoot past 1 is not
			// clamped here, and the next call switches to stay.
			timer_hp += timer_add_hp * Time.deltaTime;
			life_num.setValue( (int)(timer_hp * 100) );
			// ゲージあるならゲージのほう
			if( hp_gauge!=null ){
				hp_gauge.value = timer_hp;
			}
		}else{
			Phase = ePhase.stay;
		}
	}

	public void CardAlphaSet(bool flag){
		card_prefab.CardAlphaChange(flag);
	}

	private void CardAlphaCheck() {
		// Dimmed when used, when the deploy limit is reached or when not on hand; otherwise
		// brightness follows cost_check.
		if(doll_used || sortie_max || isExist==false){
			card_prefab.CardAlphaChange(false);
			return;
		}
		card_prefab.CardAlphaChange(cost_check);
	}
	private void SelectCheck() {
		// Highlighted while deployed or selected.
		if(doll_sortie || selected){
			card_prefab.Selected = true;
		}else{
			card_prefab.Selected = false;
		}
	}


}
