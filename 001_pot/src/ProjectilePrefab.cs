/*
 * Moves a projectile from its firing character toward a target object each frame, then records the
 * hit through the characters' damage-log methods. Init picks a movement mode and an after-impact
 * handler (one target, an area around the target, or piercing contacts along the path) and binds
 * that handler to a delegate. The caller then drives BaseMain once per frame; it runs the phase
 * machine, and when Avd or PierceAdv reports arrival the bound handler runs and its result is
 * returned. The per-frame state is the remaining distance, the movement vector objForward, the
 * target reference and the erase flag. Callers read isErase to know when to remove the projectile,
 * and AttackCancel and doUpdateReference can set it at any time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ProjectilePrefab : MonoBehaviour {

	public enum MainPhase{
		_none = 0,
		init = 1,
		main = 2,
		wait = 3,
		end = 4,
	}

	public enum ProjectileType{
		_none_ = 0,
		homing_straight =1,
		homing_bow =2,
		pierce = 3,
	}

	public enum AfterImpact{
		_none_ = 0,
		single = 1,
		bomb =2,
		pierce = 3,
	}

	/// <summary>
	/// Handler run when the projectile is due to resolve; true means it has finished, and BaseMain
	/// returns that value to its caller.
	/// </summary>
	private delegate bool AfterInpactFunction();
    
    public float speed = 5.0f;
	/// <summary>
	/// HomingInit sets this to homing_straight, bow shots included, so bows run the straight loop;
	/// their arc comes from attack_data.AttackType in Avd.
	/// </summary>
	private ProjectileType projectile_type = ProjectileType.homing_straight;
	/// <summary>
	/// Starts as single, becomes bomb when AfterImpactCheck sees a nonzero AttackRange, and pierce
	/// when Init gets the pierce type; it must be final before initAfterInpactFunctionEvent binds
	/// the handler.
	/// </summary>
	private AfterImpact after_impact = AfterImpact.single;
	/// <summary>
	/// Starts at init, so the first BaseMain frame only sets things up and does not move the
	/// projectile.
	/// </summary>
	private MainPhase main_pahse = MainPhase.init;
	public SpriteRenderer selfSprite;
	public Transform effect;

	private WeaponAnimeFlag weaponAnime;
	private GameObject targetObj;
	private Vector3 objForward;
	private Vector3 effect_pos;

	/// <summary>
	/// Remaining travel distance; the homing path re-measures it to the target every frame, while
	/// the pierce path sets it once and counts it down.
	/// </summary>
	private float distance;
	/// <summary>
	/// Distance to the aim point measured once at launch; Avd uses it as the full span of the bow
	/// arc.
	/// </summary>
	private float total_distance;
	private float skill_distance;

	private BaseCharaPrefab selfCharaData;
	private BaseCharaPrefab targetCharaData;

	private int _attack;
	private pot.CharaAttributeKind attribute;
	/// <summary>
	/// Set by every path that ends or cancels the projectile; exposed through isErase.
	/// </summary>
	private bool erase = false;
	private bool soulCrystalAttack;
	private ControlSoulCrystal control_soul_crystal;

	private pot.MstAttackData attack_data;
	private pot.MstSkillData skil_data;
	private bool skill_attack;
	private CharaParameter self_charaParam;

	public MainBattleChara.ContactSearchEvent onContactSearch;
	public MainBattleChara.RangeAttackSearch onRangeAttackSearch;
	public MainBattleChara.BattleEffectCreator onBattleEffect;
	public MainBattleChara.onUnderAttackSE_Event onAttackSE;

	private AfterInpactFunction onAfterInpactFunctionEvent;

	/// <summary>
	/// Aim point: the target's local x and y plus the effect_pos offset, with the projectile's own
	/// z, so depth never affects distance or direction; targetObj must be set.
	/// </summary>
	public Vector3 AdvPos{
		get{
			Vector3 pos = targetObj.transform.localPosition;
			pos.x += effect_pos.x;
			pos.y += effect_pos.y;
			pos.z = this.transform.localPosition.z;
			return pos;
		}
	}

	private int setAttackDamage{
		set {
			_attack = value;
		}
		get{
			return _attack;
		}
	}

	public bool isErase{
		get { return erase; }
	}

	private int battleeffectid{
		get{ return 1; }
	}

	/// <summary>
	/// Binds the handler that matches after_impact, and any other value falls back to the
	/// single-target handler; HomingInit and PierceInit call it last, after after_impact is
	/// settled.
	/// </summary>
	public void initAfterInpactFunctionEvent()
	{
		switch (after_impact) {
		case AfterImpact.single:
			this.onAfterInpactFunctionEvent = new AfterInpactFunction (this.onAfterImpactSingle);
			break;
		case AfterImpact.bomb:
			this.onAfterInpactFunctionEvent = new AfterInpactFunction (this.onAfterImpactBomb);
			break;
		case AfterImpact.pierce:
			this.onAfterInpactFunctionEvent = new AfterInpactFunction (this.onAfterImpactPierce);
			break;
		default:
			this.onAfterInpactFunctionEvent = new AfterInpactFunction (this.onAfterImpactSingle);
			break;
		}
	}

	/// <summary>
	/// Logs a crystal hit first if this is a crystal attack, damages the target only if it is still
	/// set and alive, then always flags erase and returns true, so the projectile ends even with no
	/// target left.
	/// </summary>
	private bool onAfterImpactSingle()
	{
		if (soulCrystalAttack) {
			underSoulCrystalAttack();
		}

		if (targetCharaData == null) {
			Logger.battle.log("toottenai,tobidoug,dameda");
			this.erase = true;
		}
		
		if (targetCharaData != null && !targetCharaData.isDead) {
			underAttack(targetCharaData);
		}


		this.erase = true;
		return true;
	}

	/// <summary>
	/// Area hit: searches a circle centred on the target's scoutingBound point with radius
	/// AttackRange, passing the negation of the target's isEnemy flag, and damages every character
	/// returned. A null result is tolerated, and the projectile always ends here.
	/// </summary>
	private bool onAfterImpactBomb()
	{
		if (soulCrystalAttack) {
			underSoulCrystalAttack();
		}

		if (targetCharaData == null) {
			Logger.battle.log("toottenai,tobidoug,dameda");
			this.erase = true;
		}
		
		if (targetCharaData != null && !targetCharaData.isDead) {

			calrivio.math.Circle2D rangeArea = new calrivio.math.Circle2D( targetCharaData.scoutingBound.point, this.attack_data.AttackRange );
			List<BaseCharaPrefab> targets =  this.onRangeAttackSearch( this.attack_data, rangeArea, !targetCharaData.isEnemy );

			if( targets != null )
			{
				foreach( BaseCharaPrefab target in targets){
					underAttack( target );
				}
			}

		}
		this.erase = true;
		return true;
	}

	/// <summary>
	/// Searches the projectile's small contact rectangle, passing the firer's isEnemy flag and the
	/// list of characters already hit. Each live, non-pickup result is added to that list and
	/// damaged. It returns false in every case, so flight continues until PierceAdv uses up the
	/// distance.
	/// </summary>
	private bool onAfterImpactPierce()
	{
		bcp_target = onContactSearch( contactRange , selfCharaData.isEnemy , PierceAttackList );
		
		if( bcp_target == null ){
			return false;
		}
		
		if( bcp_target.Count < 1 ){
			return false;
		}
		
		foreach( var item in bcp_target ){
			if( item.isDead ){
				continue;
			}
			
			if( item.isPickup ){
				continue;
			}
			
			this.PierceAttackList.Add( item );
			underAttack( item );
		}
		
		// リストクリアはやめない
		// レンジ攻撃はhitオブジェクトを何個でも返すので1フレームの瞬間に
		// 最大２回の物理bound接触が発生することになる
		bcp_target.Clear();

		return false;
	}

	/// <summary>
	/// Characters already hit by a piercing shot; PierceMain creates a new list in its init phase,
	/// and the list goes to the contact search.
	/// </summary>
	protected List<BaseCharaPrefab> pierce_attack_list;
	protected List<BaseCharaPrefab> bcp_target;

	public List<BaseCharaPrefab>  PierceAttackList{
		get{
			return this.pierce_attack_list;
		}
		
		set{
			this.pierce_attack_list = value;
		}
	}
	

	/// <summary>
	/// Contact box of 0.25 by 0.25 units; contactRange moves a copy to the current location, so at
	/// (3, 1) it spans x 2.875 to 3.125 and y 0.875 to 1.125.
	/// </summary>
	protected Rect _boundLayout = new Rect( 0.0f , 0.0f , 0.25f , 0.25f );
	
	public Rect contactRange
	{
		get{
			var temp = this._boundLayout;
			temp.center = this.location;
			return temp;
		}
	}
	
	/// <summary>
	/// Only the local x and y are used; z holds the draw order set by DrawOrder.
	/// </summary>
	public virtual Vector2 location
	{
		get{
			return new Vector2( this.gameObject.transform.localPosition.x , this.gameObject.transform.localPosition.y );
		}
	}

	/// <summary>
	/// Only bow maps to homing_bow; fireball, blazeball, magicball and any unlisted type all give
	/// homing_straight.
	/// </summary>
	public static ProjectileType getProjectileType(pot.AttackType attack_type)
	{
		switch(attack_type)
		{
		case pot.AttackType.bow:
			return ProjectileType.homing_bow;
		case pot.AttackType.fireball:
			return ProjectileType.homing_straight;
		case pot.AttackType.blazeball:
		case pot.AttackType.magicball:
			return ProjectileType.homing_straight;
		}

		return ProjectileType.homing_straight;
	}

	/// <summary>
	/// A null record or an AttackRange of exactly 0 leaves after_impact as it is; any other range
	/// turns the shot into an area hit.
	/// </summary>
	private void AfterImpactCheck( pot.MstAttackData attackData )
	{
		if( attackData == null ){
			return;	// なぜきたんだ
		}

		if( attackData.AttackRange == 0.0f ){
			return;	// これは単発攻撃
		}
		
		this.after_impact = AfterImpact.bomb;
	}

	/// <summary>
	/// Order matters: the offset and attack data are stored first, AfterImpactCheck may pick bomb,
	/// and the pierce case overrides that with pierce before PierceInit binds the handler. Returns
	/// true.
	/// </summary>
	public bool Init(GameObject target, BaseCharaPrefab selfChara, BaseCharaPrefab targetChara, int self_attack, pot.MstAttackData self_attack_data, Vector3 effectPos, pot.MstSkillData skil, ProjectileType type, float ball_speed , bool skill_attack)
	{
		effect_pos = effectPos;
		this.attack_data = self_attack_data;
		this.skill_attack = skill_attack;

		self_charaParam = selfChara.getCharaParameter().Clone();

		AfterImpactCheck( self_attack_data );
		this.speed = ball_speed;
		switch (type){
		case ProjectileType.homing_straight:
			HomingInit(target,selfChara, targetChara, self_attack ,skil);
			break;
		case ProjectileType.homing_bow:
			HomingBowInit(target,selfChara, targetChara, self_attack ,skil);
			break;
		case ProjectileType.pierce:
			this.after_impact = AfterImpact.pierce;
			PierceInit(target,selfChara, targetChara, self_attack ,skil);
			break;
		default:
			HomingInit(target,selfChara, targetChara, self_attack ,skil);
			break;
		}
		return true;
	}

	private bool HomingInit(GameObject target, BaseCharaPrefab selfChara, BaseCharaPrefab targetChara, int self_attack, pot.MstSkillData skil)
	{
		this.gameObject.name = selfChara.gameObject.name;
		weaponAnime = new WeaponAnimeFlag ();
		weaponAnime.end = false;
		selfCharaData = selfChara;
		targetCharaData = targetChara;

		if ( target == null) {
			return false;
		}

		targetObj = target;
		// Taken before RotationChk resets distance, so it keeps the launch span that the bow arc
		// is scaled to.
		total_distance = Vector3.Distance (gameObject.transform.localPosition, AdvPos);
		RotationChk (AdvPos);
		setAttackDamage = self_attack;
		attribute = selfChara.getBaseData ().charaParameter.mstUnit.Zokusei;
		projectile_type = ProjectileType.homing_straight;
		skil_data = skil;
		this.initAfterInpactFunctionEvent();
		
		return true;
	}

	/// <summary>
	/// Takes the target character from the target object's BaseCharaPrefab component instead of the
	/// targetChara argument.
	/// </summary>
	private bool HomingBowInit(GameObject target, BaseCharaPrefab selfChara, BaseCharaPrefab targetChara, int self_attack, pot.MstSkillData skil)
	{
		return HomingInit(target, selfChara, target.GetComponent<BaseCharaPrefab>(), self_attack, skil);
	}

	private bool HomingBombInit(GameObject target, BaseCharaPrefab selfChara, BaseCharaPrefab targetChara, int self_attack, pot.MstSkillData skil)
	{
		this.gameObject.name = selfChara.gameObject.name;
		weaponAnime = new WeaponAnimeFlag ();
		weaponAnime.end = false;
		selfCharaData = selfChara;
		targetCharaData = targetChara;

		if ( target == null) {
			return false;
		}

		targetObj = target;
		RotationChk (AdvPos);
		setAttackDamage = self_attack;
		attribute = selfChara.getBaseData ().charaParameter.mstUnit.Zokusei;
		projectile_type = ProjectileType.homing_straight;
		skil_data = skil;
		this.initAfterInpactFunctionEvent();

		return true;
	}

	/// <summary>
	/// The pierce shot aims at the target but flies a fixed 5 units instead of stopping at it;
	/// PierceMain re-aims and applies that distance.
	/// </summary>
	public bool PierceInit(GameObject target, BaseCharaPrefab selfChara, BaseCharaPrefab targetChara, int self_attack, pot.MstSkillData skil)
	{
		this.gameObject.name = selfChara.gameObject.name;
		weaponAnime = new WeaponAnimeFlag ();
		weaponAnime.end = false;
		selfCharaData = selfChara;
		targetCharaData = targetChara;

		if ( target == null) {
			return false;
		}

		targetObj = target;
		setAttackDamage = self_attack;
		attribute = selfChara.getBaseData ().charaParameter.mstUnit.Zokusei;
		skill_distance = 5.0f;
		RotationChk ( AdvPos );
		projectile_type = ProjectileType.pierce;
		skil_data = skil;
		this.initAfterInpactFunctionEvent();
		
		return true;
	}

	//ソウルクリスタルの攻撃
	public bool SoulCrystalAttackInit(ControlSoulCrystal cSoulCrystal, BaseCharaPrefab selfChara, int attack, pot.MstSkillData skil)
	{
		soulCrystalAttack = true;
		control_soul_crystal = cSoulCrystal;
		return HomingInit(cSoulCrystal.soulCreystalObjcet, selfChara, null, attack, skil);
	}

	//進度による弧曲線
	float curve( float distance, float travel)
	{
		float k = travel * 4.0f / distance - 2.0f;
		return (4.0f - k * k) / (speed / distance) / 2.0f;
	}

	/// <summary>
	/// Acts only when bcp is this projectile's current target; it then drops the target and flags
	/// erase.
	/// </summary>
	public void AttackCancel( BaseCharaPrefab bcp )
	{
		if( targetCharaData != bcp ){
			return;
		}

		targetCharaData = null;
		this.erase = true;
	} 

	public void doUpdateReference()
	{
		if( targetCharaData != null && targetCharaData.isDead == true ){
			erase = true;
			targetCharaData = null;
		}
	}

	//描画順上げ
	private void DrawOrder()
	{
		Vector3 position = gameObject.transform.localPosition;
		position.z = GameObjectCommon.CharaDrawOrder(gameObject.transform.localPosition);
		gameObject.transform.localPosition = position;
	}

	/// <summary>
	/// Per-frame entry point; returns true once the projectile has resolved. Any type that is not
	/// listed runs the straight homing loop.
	/// </summary>
	public bool BaseMain () {

		this.DrawOrder();


		switch (projectile_type) {
		case ProjectileType.homing_straight:
			return HomingStraightMain ();
		case ProjectileType.homing_bow:
			return HomingBowMain ();
		case ProjectileType.pierce:
			return PierceMain ();
		}
		return HomingStraightMain ();
	}
    /*
	 * 
	 * 攻撃ストレートホーミング
	 */
	private bool HomingStraightMain()
	{

		// Phases other than init and main return false and do nothing.
		switch(main_pahse)
			{
			case MainPhase.init:
				main_pahse = MainPhase.main;
				break;
			case MainPhase.main:
				if(Avd())
				{
					return this.onAfterInpactFunctionEvent();
				}
				break;
			}
			
		return false;
	}

	/*
	 * 
	 * 弾の攻撃ストレートホーミング
	 */
	private bool HomingBowMain()
	{
		return HomingStraightMain();
	}

	/// <summary>
	/// The init phase re-aims, creates the hit list and then sets distance to skill_distance; this
	/// must follow RotationChk, which overwrites distance with the distance to the target. On the
	/// frame the travel runs out it ends without a contact check; on earlier frames the pierce
	/// handler runs.
	/// </summary>
	private bool PierceMain()
	{
		switch (main_pahse) 
		{
		case MainPhase.init:
			RotationChk( AdvPos );
			PierceAttackList =  new List<BaseCharaPrefab>();
			distance = skill_distance;
			main_pahse = MainPhase.main;
			break;
		case MainPhase.main:
			if(PierceAdv())
			{
				this.erase = true;
				return true;
			}
			return this.onAfterInpactFunctionEvent();
		}
		return false;
	}

	/// <summary>
	/// Pickups are never damaged; with skill data the attack value goes into the skill damage log,
	/// otherwise only the attacker is logged.
	/// </summary>
	private void underAttack(BaseCharaPrefab unit)
	{
		if(unit.isPickup){ return; }
		if ( skil_data != null )
		{
			unit.PuppetSkillDamageLogAppend( selfCharaData, _attack );
		}
		else
		{
			unit.PuppetDamageLogAppend( selfCharaData );
		}

		return;
	}

	private void underSoulCrystalAttack()
	{
		selfCharaData.PuppetCrystalAttackLogAppend();
		this.erase = true;
	}

    /*
	 * 
	 * 移動
	 */
	public bool Avd () {

		// Captured before moving so the bow sprite can be turned along the direction it actually
		// travelled this frame.
		Vector3 pre_effect_pos = effect.position;

		float advance;

		if(targetObj == null)
		{
			weaponAnime.end = true;
			EndChk ();
			return true;
		}

		advance = Time.deltaTime * speed;

		RotationChk(AdvPos);

		gameObject.transform.localPosition += objForward * advance;
		
		if (distance < advance)
			distance = 0;
		else
			distance -= advance;
		
		// Lifts the effect child along the arc, then points it along its world motion; the sign of
		// the cross product's z picks clockwise or anticlockwise, because Vector3.Angle alone only
		// goes up to 180.
		if (attack_data.AttackType == pot.AttackType.bow)
		{
			Vector3 pos = effect.localPosition;
			pos.y = curve (total_distance, distance);
			effect.localPosition = pos;


			Vector3 moveDirection = effect.position - pre_effect_pos;
			moveDirection.Normalize();

			float angle = Vector3.Angle(Vector3.right , moveDirection);
			
			// 回転方向判定
			if( Vector3.Cross(Vector3.right , moveDirection).z < 0){
				angle = -angle;
			}

			effect.rotation = Quaternion.Euler( 0.0f , 0.0f , angle );
		}
		
		// 到着しているか距離で判定している 速度が速いと狂う( 愛剣剣士) 2014/11/19
		if ( distance > 0.01f ) {
			return false;
		}
		
		weaponAnime.end = true;
		this.EndChk ();
		
		return true;
	}

	/// <summary>
	/// Moves in a fixed straight line without re-aiming, and the last step is shortened to exactly
	/// the remaining distance.
	/// </summary>
	public bool PierceAdv()
	{
		float advance;

		advance = Time.deltaTime * speed;

		if (distance < advance)
		{
			advance = distance;
		}


		gameObject.transform.localPosition += objForward * advance;
		distance -= advance;

		// 到着しているか距離で判定している 速度が速いと狂う( 愛剣剣士) 2014/11/19
		if( distance > 0.01f ){
			return false;
		}

		weaponAnime.end = true;
		this.EndChk ();
		return true;
	}

	/// <summary>
	/// The argument is replaced by AdvPos. The object is turned fully toward the target only to
	/// read its forward vector and is then reset to identity, so only objForward keeps the
	/// direction. Atan2 of self minus target points away from the target; adding 180 makes the
	/// effect face it, and 57.29578 converts radians to degrees.
	/// </summary>
	public void RotationChk (Vector3 targetPos)
	{
		targetPos = AdvPos;
		distance = Vector3.Distance ( gameObject.transform.localPosition, targetPos);
		gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.LookRotation(targetPos - gameObject.transform.localPosition), 1f);
		objForward = gameObject.transform.forward;
		gameObject.transform.rotation = Quaternion.identity;
		
		float anime_angle = (float)Math.Atan2 ((double)(gameObject.transform.localPosition.y - targetPos.y), (double)(gameObject.transform.localPosition.x - targetPos.x));
		anime_angle = anime_angle * 57.29578f;
		effect.rotation = Quaternion.Euler (0, 0, 180 + anime_angle);
		
	}

	/// <summary>
	/// Uses the given point, then reverses objForward so the projectile moves away from it; with no
	/// 180 added, the effect also faces away.
	/// </summary>
	public void RotationDis (Vector3 targetPos)
	{
		distance = Vector3.Distance ( gameObject.transform.localPosition, targetPos);
		gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.LookRotation(targetPos - gameObject.transform.localPosition), 1f);
		objForward = gameObject.transform.forward;

		objForward = -objForward;

		gameObject.transform.rotation = Quaternion.identity;

		float anime_angle = (float)Math.Atan2 ((double)(gameObject.transform.localPosition.y - targetPos.y), (double)(gameObject.transform.localPosition.x - targetPos.x));
		anime_angle =  anime_angle * 57.29578f;
		effect.rotation = Quaternion.Euler (0, 0, anime_angle);
	}

	float spin_rota;
	/// <summary>
	/// spd is in radians per second; the accumulated angle is turned into degrees for the sprite's
	/// z rotation.
	/// </summary>
	public void Spin(float spd)
	{

		spin_rota += Time.deltaTime * spd;

		selfSprite.transform.rotation = Quaternion.Euler (0f, 0f, spin_rota * 57.29578f);
	}

	public void EndChk ()
	{
	}

}
