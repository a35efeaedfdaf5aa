/*
 * Gives each puppet character its hit, damage, movement and special-type behaviour, and every
 * piece follows the same pattern. Damage and event entry points check MultiMode: in a multiplayer
 * game only the master client records the event through commando_log_manager, and in single play
 * the effect is applied at once. Type-specific behaviour (bombs, ninjas, ghosts, raptors,
 * vampires, bosses, hovering flyers) is switched by DollType and by the master doll-type data.
 * That behaviour runs through flags that a start method sets and that per-frame update or refresh
 * methods consume later. The range properties return stored circles moved to the character's
 * current position.
 */
using UnityEngine;
using System.Collections.Generic;

// キャラプレハブベースクラス
public partial class BaseCharaPrefab : MonoBehaviour {
    /// <summary>
    /// 傀儡のスキルダメージログ追加
    /// </summary>
    public void PuppetSkillDamageLogAppend(BaseCharaPrefab attacker, int attack) {
        if (MultiMode) {
            if (isMasterClient) {
                int damage = attack;
                if (damage <= -1) {
                    damage = SkillDamageSwitch(attacker);
                }
                commando_log_manager.PuppetSkillDamageLogAppend(this, attacker, damage, attacker.SkillId);
            }
        } else {
            int damage = attack;
            if (damage <= -1) {
                damage = SkillDamageSwitch(attacker);
            }
            // Single play applies the skill at once, and when UnderSkill reports a kill, the
            // attacker is credited through EnemyOverthrow(true).
            if (UnderSkill(attacker, damage, attacker.SkillId)) {
                attacker.EnemyOverthrow(true);
            }
        }
    }

    /// <summary>
    /// Crystal attack by a puppet: in multiplayer only the master client logs it, and in single
    /// play CrystalAttack runs directly.
    /// </summary>
    public void PuppetCrystalAttackLogAppend() {
        if (MultiMode) {
            if (isMasterClient) {
                commando_log_manager.PuppetCrystalAttackLogAppend(this);
            }
        } else {
            CrystalAttack();
        }
    }

    /// <summary>
    /// Same routing as the crystal attack, but for a puppet reaching the crystal goal, which runs
    /// CrystalGoal in single play.
    /// </summary>
    public void PuppetCrystalGoalLogAppend()
    {
        if (MultiMode) {
            if (isMasterClient) {
                commando_log_manager.PuppetCrystalGoalLogAppend(this);
            }
        } else {
            CrystalGoal();
        }
    }

    /// <summary>
    /// バトルステータスエフェクトを削除
    /// </summary>
    public void BattleStatusEffectRemoveLogAppend(BattleStatusEffect.StatusEffectKind kind) {
        if (MultiMode) {
            if (isMasterClient) {
                commando_log_manager.BattleStatusEffectRemoveLogAppend(this, kind);
            }
        } else {
            UnderBattleStatusEffectRemove(kind);
        }
    }

    /// <summary>
    /// 設置物からのダメージログ追加
    /// </summary>
    public void ItemDamageLogAppend(InstallationItemPrefab attacker) {
        if (MultiMode) {
            if (isMasterClient) {
                commando_log_manager.PuppetItemDamageLogAppend(this, attacker);
            }
        } else {
            UnderItem(attacker);
        }
    }

    /// <summary>
    /// 回避判定
    /// </summary>
    /// <returns><c>true</c> if this instance evade check the specified attack_data; otherwise, <c>false</c>.</returns>
    /// <param name="attack_data">Attack data.</param>
    private bool EvadeCheck(pot.MstAttackData attack_data) {
        bool ret = false;

        // 回避
        int dice = pot.Env.Random.Next(1, 100);
        // The roll succeeds when evade_rate is at least the dice value, so a rate of 30 evades on
        // dice values 1 to 30, and a rate of 0 never evades by roll.
        if (evade_rate >= dice) {
            ret = true;
        }

        // 物理攻撃無効
        pot.MstDollTypeData doll_type = pot.MstData.LibraryDollTypeData.Get(DollType);
        if (null != doll_type) {
            if (true == doll_type.isPhysicsInvalid) {
                if (attack_data.DamageType == pot.DamageType.physics) {
                    ret = true;
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Applies damage and returns true only when this call brings HP to 0 or below. Negative damage
    /// heals, and the result is capped at MaxHp. For example, with Hp 10 and damage 15, Hp becomes
    /// 0, the killing attribute, the killer's doll type and the killer's serial are recorded, and
    /// the death is logged. With Hp 95, MaxHp 100 and damage -10, Hp is capped at 100.
    /// </summary>
    private bool BattleHpCalculation(int damage, pot.CharaAttributeKind last_under_attack, pot.MstDollTypeData doll_type = null, long last_serial = -1L) {
        baseData.charaParameter.Hp -= damage;	    // ダメージ反映
        if (baseData.charaParameter.Hp <= 0)				// 破壊
        {
            baseData.charaParameter.Hp = 0;
            LastUnderAttribute = last_under_attack;	// 倒した時の攻撃属性
            LastUnderDollTypeData = doll_type;        //とどめをさした人形
            MurderedSerialId = last_serial; 
            PuppetDeadLogAppend();
            return true;
        } 
        else if(baseData.charaParameter.Hp >= baseData.charaParameter.MaxHp)	// HP回復しすぎ
        {
            baseData.charaParameter.Hp = baseData.charaParameter.MaxHp;
        }
        // Runs only when the character survives; a death returns before the condition check.
        checkCondistion();
        return false;
    }

	// プロパティ
	public calrivio.math.Circle2D attackRange {
		get {
            calrivio.math.Circle2D ret = _attackRange; 
            ret.point = locationPrimitivePos;

            if (0 != AttackData.CharacteristicRange)
            {
                return CharacteristicAttackRange;
            }
            return ret; 
        }
		// Storing a new range also redraws the range circle when the battle window is shown.
		set {
            _attackRange = value; 
            if (BattleWindowShow){
                CircleCreate();
            }
        }
	}
    public calrivio.math.Circle2D blockRange {
        get { 
            calrivio.math.Circle2D ret = _blockRange; 
            ret.point = locationPrimitivePos; 
            return ret; 
        }
    }
    public calrivio.math.Circle2D scoutingBound {
        get { 
            calrivio.math.Circle2D ret = _scoutingBound; 
            ret.point = locationPrimitivePos; 
            return ret; 
        }
    }
    //ゴールセット中は索敵範囲が変わると人を掘り続ける症状が起きたので
    //通常の索敵範囲はそのまま
    public calrivio.math.Circle2D CharacteristicAttackRange{
        get{
            calrivio.math.Circle2D circle = new calrivio.math.Circle2D(scoutingBound.point,AttackData.CharacteristicRange);
            return circle;
        }
    }
	public calrivio.math.Circle2D hitBound {
		get { 
            calrivio.math.Circle2D ret = _hitBound; 
            ret.point = locationPrimitivePos; 
            return ret; 
        }
	}
    public calrivio.math.Circle2D skilRange {
        get { 
            calrivio.math.Circle2D ret = _skilRange; 
            ret.point = locationPrimitivePos; 
            return ret; 
        }
    }
	protected Vector2 _locationCenter {
		get { return _boundLayout.center; }
		set { _boundLayout.center = value; }
	}

    public void setResMapData(Calrivio.ResMap res_map){
        res_map_data = res_map;
    }
    /// <summary>
    /// A map assigned with setResMapData wins, and otherwise the shared map from
    /// MainUpdate.Instance is used.
    /// </summary>
    protected Calrivio.ResMap resMap {
        get {
            if (null == res_map_data) {
                return MainUpdate.Instance.resMapData;                
            }
            return res_map_data; }
    }

	/// <summary>
	/// Returns the first target in the list that is non-null, alive and not picked up. It returns
	/// null if the list is null or no entry qualifies.
	/// </summary>
	public BaseCharaPrefab AttackMainTarget {
		get {
			if (null == attack_target) {
				return null;
			}
			
			BaseCharaPrefab ret = null;
			foreach (BaseCharaPrefab attack in attack_target) {
				if (null == attack) {
					continue;
				}
				if (attack.isDead || attack.isPickup) {
					continue;
				}
				ret = attack;
				break;
			}
			return ret;
		}
	}

	/// <summary>
	/// True when some current target is itself attacking something and is still alive and not
	/// picked up.
	/// </summary>
	public bool LastAttackTraget {
		get {
			if (null == attack_target) {
				return false;
			}
			foreach (BaseCharaPrefab attack in attack_target) {
				if (null != attack.attackTarget) {
					if (!(attack.isDead || attack.isPickup)) {
                        return true;
					}
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Dropping the whole list makes AttackMainTarget return null until new targets are assigned.
	/// </summary>
	public void AttackCancel(){
		attack_target = null;
	}

	//設置位置プロパティ(Air, Field）
	public pot.PutPosition PutPos
	{
		// A doll type missing from the master data reports _none_ instead of a position.
		get {
			pot.MstDollTypeData type_data = pot.MstData.LibraryDollTypeData.Get(DollType);
			if (null == type_data) {
				return pot.PutPosition._none_;
			}
			return type_data.PutPosition;
		}
	}

	//爆弾か
	public bool isBalst
	{
		get {
			return (DollType == pot.DollAttackType.itme_bomb);
		}
	}
	/// <summary>
	/// Starts the visible countdown once, and only for bombs. Repeated calls while it runs are
	/// ignored.
	/// </summary>
	private void BlastCountdownStart()
	{
		if (BlastCountdown || !isBalst)
		{
			return;
		}
		
		blast_countdown = true;
		count_down.show();
	}
	/// <summary>
	/// Splits the explosion time into a countdown and a fixed 9-unit blast animation. For example,
	/// explosionTime 12 gives countdown 3 and blast delay 9. explosionTime 5 gives countdown -4, so
	/// the blast delay shrinks to 5 and the whole wait still equals the explosion time.
	/// </summary>
	public void BlastInit()
	{
		if (!isBalst) {
			return;
		}
		blast_countdown_delay = baseData.charaParameter.explosionTime;
		const int spriteAnimTime = 9;
		float blast_animation_length = spriteAnimTime;
		blast_delay = blast_animation_length;
		blast_countdown_delay -= blast_animation_length;
		if (0 > blast_countdown_delay)
		{
			blast_delay += blast_countdown_delay;
		}
		blast_coutdown_before = true;
	}
	
	public bool BlastCountdownBefore
	{
		get { return blast_coutdown_before; }
	}
	public bool BlastCountdown
	{
		get { return blast_countdown; }
	}

	/// <summary>
	/// The effective jump distance depends on the ratio that JumpStart chooses: jump_range 1.5
	/// gives 1.5 when free and 3 otherwise.
	/// </summary>
	public float JumpRangeL
	{
		get { return jump_range * jump_raito; }
	}
	/// <summary>
	/// Doubles the jump reach unless the character is free. It also releases any enemy it blocks
	/// and switches into the jump move state. block_refresh stays true until JumpEnd.
	/// </summary>
	public void JumpStart()
	{
		if (isFree) {
			jump_raito = 1.0f;
		} else {
			jump_raito = 2.0f;
		}
		block_refresh = true;
		EnemyBlockCancel();
		Cond = ECond.move;
		MoveCond = ECondMove.jump;
	}
	/// <summary>
	/// Puts the sprite node back to its base height, since the jump only moved it vertically, and
	/// returns the character to standing and walking.
	/// </summary>
	public void JumpEnd()
	{
		Vector3 pos = charaNode.localPosition;
		pos.y = baseCharaNodePos.y;
		charaNode.localPosition = pos;
		block_refresh = false;
		Cond = ECond.stand;
		MoveCond = ECondMove.walk;
	}

    public bool isEnemyPosFix{
        get{ return enemy_pos_fix; }
    }

    public bool isSummonGate{
        get{ return (null != summon_obj); }
    }

    public MapRect AfterMapRect{
        get { return _after_map_rect;}
        set { _after_map_rect = value; }
    }
    public bool isUnderPsychics{
        get { return _under_psychics;}
    }
    /// <summary>
    /// A character can be caught by psychics only when it is alive, not picked up, not changing
    /// position and not already held.
    /// </summary>
    public bool isSearchPsychics{
        get {
            if (
                    !isDead &&
                    !isPickup &&
                    !isChangeMove &&
                    !isUnderPsychics
                )
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Marks the character as held and stops its movement and attacks before the psychics handler
    /// runs. Without a handler those flags stay set but the condition is not changed, and false is
    /// returned.
    /// </summary>
    public bool inside_underPsychics(){
        
        if(!isSearchPsychics) {
            return false;
        }
        _under_psychics = true;
        MoveRefresh();
        if (null != onPsychicsAttack){
            onPsychicsAttack(this);
            Cond = ECond.psychics_move;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Clears the psychics hold only after PsychicsMove has requested it, so the hold lasts until
    /// the relocation is done.
    /// </summary>
    private void PsychicsRefresh(){
        if (!_under_psychics_refresh)
        {
            return;
        }
        _under_psychics = false;
        _under_psychics_refresh = false;
        block_refresh = false;
    }
    /// <summary>
    /// Moves the character to the rect chosen in AfterMapRect. The old cell's CharaPut is set
    /// first, the new cell is occupied, the pending rect is consumed, and the new cell's CharaPut
    /// is cleared. The logical position and the bound centre then take the new cell's location.
    /// </summary>
    private void PsychicsMove()
    {
        _under_psychics_refresh = true;
        if (null != OccupyMap) {
            OccupyMap.CharaPut = true;
        }
        SetOccupyMap(AfterMapRect);
        AfterMapRect = null;
        OccupyMap.CharaPut = false;
        location = OccupyMap.location;
        _locationCenter = location;
    }
	/// <summary>
	/// Takes the pending rect as the walk target and clears it, so each rect is used only once.
	/// </summary>
	private void InitChangeMove()
	{
		_targetLocation = AfterMapRect.location;
		AfterMapRect = null;
	}
    private bool isNinja{
        get{return (DollType == pot.DollAttackType.ninja);}
    }
    private bool isNinjaActive{
        get{return ninja_active;}
    }
	public bool isNowTeleport
	{
		get {return now_teleport;}
	}
	/// <summary>
	/// There are two ways to qualify for a teleport attack when no teleport is active. One is a
	/// previous teleport attack that has ended. The other is having been hit by some unit, which
	/// also sets the flag used by the first way.
	/// </summary>
	public bool isTeleportAttack
	{
		get {
			if (!now_teleport
			    && ninja_teleport_attack
				&& ninja_attack_end)
			{
				return true;
			}
			if(!now_teleport
			   && null != LastUnderAttackUnit)
			{
				ninja_teleport_attack = true;
				return true;
			}
			return false;
			}
	}
	/// <summary>
	/// Order matters here: targets are chosen by the ninja search, and the main target is fixed
	/// before MoveRefresh clears attack_target. The start position is kept for returning later, and
	/// any move pattern is dropped so the teleport state is not overridden.
	/// </summary>
	public void TeleportAttackStart()
	{
		if (!isTeleportAttack)
		{
			return;
		}

        if(!ninja_active){
            ninja_active = true;
        }
		//アクティブ変更
		ninja_attack_end = false;
		//ターゲット設定
		attack_target = onNinjaAttackSearch(this);
		teleport_target = AttackMainTarget;
		// 移動を止める
		MoveRefresh();
		//リポジション用に初期ポジ
		before_pos = location;
		//テレポート発動
		now_teleport = true;
		if (MovePattern != EMovePattern._none_) {
			MovePattern = EMovePattern._none_;
		}
		Cond = BaseCharaPrefab.ECond.teleport_move; 
	}
    /// <summary>
    /// テレポート
    /// テレポートリセットフラグオン
    /// </summary>
    private void TeleportAttackEnd(){
        teleport_refresh = true;
    }
	// 
	// ・テレポートの初期化
	// ・ファンクションフラグリセット
	// ・テレポートパラメータリセット
	private void TeleportRefresh()
	{
		if (!teleport_refresh)
			return;
		
		teleport_timer = 0.0f;
		now_teleport = false;
		teleport_refresh = false;
		block_refresh = false;
		lastUnderAttackUnit = null;
	}
	
	//スパーク用エフェクト初期化
	public void InitSparkleEffect(){
		//人形種別の特殊エフェクトのスパーク周期に関わる
		pot.MstDollTypeData type_data = pot.MstData.LibraryDollTypeData.Get(DollType);
		if (null == type_data || 0 >= type_data.RewardTime) {
			return;
		}
		sparkle_active = true;
		sparkle_delay = type_data.RewardTime;
		if (null == effect_root) {
			effect_root = new GameObject();
		}
		effect_root.transform.parent = this.transform;
		effect_root.transform.localPosition = Vector3.zero;
		sparkle_effect_object = onBattleEffectCreator(effect_root, sparkle_effect_id, pot.CharaAttributeKind.Fire, this.EffectPos);
	}
	
	//スパーク中の時間の更新
	public void doUpdateSparkle(){
		if (!sparkle_active) {
			return;
		}
		if (sparkle_timer >= sparkle_delay) {
			//スパーク終了
			sparkle_active = false;
			Object.Destroy(sparkle_effect_object);
		}else {
			sparkle_timer += Time.deltaTime;
		}
	}
	
	//死亡までの時間のflag
	public bool isCreateTimeActive{ get { return create_timer_active; }}
	//死亡までの時間の更新
	private void CreateTimeUpdate(){
		if(!isCreateTimeActive){
			return;
		}
		create_timer += Time.deltaTime;
	}
	//死亡までの時間が開始した場合に呼ぶ
	private void CreateTimeStart(){
		create_timer_active = true;
	}
	//死亡までの時間をリセットする場合呼ぶ
	private void CreateTimeEnd(){
		create_timer_active = false;
	}
	//すり抜けか
	public bool isSlipThrough{get { return slip_through; }}
	
	/// <summary>
	/// gostか
	/// </summary>
	public bool isGhost
	{ 
        get { return (DollType == pot.DollAttackType.ghost); } 
    }

    /// <summary>
    /// ブロック中のゴーストのすり抜け更新
    /// </summary>
	private void BlockGhostUpdate()
	{
        if (!isGhost)
        {
            return;
        }

        List<BaseCharaPrefab> block = onBlockSearch(this);
        if ((null == block) ||
            (0 >= block.Count))
        {
            SlipThroughEnd();
        }
        else
        {
            SlipThroughStart();
        }
	}
	
	/// <summary>
	/// Entering slip-through cancels attacks and blocking and plays the pass-through animation
	/// once. A call while already passing through changes nothing.
	/// </summary>
	public void SlipThroughStart()
	{
		if (isSlipThrough)
		{
			return;
		}
		MoveRefresh();

        slip_through = true;
		charaSprite.AnimId = getAnim(BaseCharaPrefab.EAnimSet.through, BaseCharaPrefab.Direction.down);
	}
	public void SlipThroughEnd()
	{
        if (!isSlipThrough)
        {
            return;
        }
        
        slip_through = false;
	}

    /// <summary>
    /// Always succeeds. The hit effect is created only when attack data is given, and the harite
    /// condition is entered either way.
    /// </summary>
    public bool inside_underHariteAttack(pot.MstAttackData attack_data, pot.CharaAttributeKind attribute)
    {
        if (null != attack_data)
        {
            harite_effect = onBattleEffectCreator(this.gameObject, attack_data.HitEffectID, attribute, EffectPos);
        }
        Cond = ECond.harite;
        return true;
    }

	//フュージョンバグのため
	public void FusionDelete()
	{
		occupy_map = null;
		DeadFucntion();
		Cond = BaseCharaPrefab.ECond.erase; 
	}

    /// <summary>
    /// A raptor must search again when either its chosen target or its current attack target is
    /// missing or dead.
    /// </summary>
    private bool isRaptoresAttackResearch{
        get{
            if(isRaptoreTargetDead){
                return true;
            }
            if (isRaptoresAttackTargetDead){
                return true;
            }
            return false;
        }
    }
    //攻撃対象がターゲットではない（死亡しているか否か)
    private bool isRaptoreTargetDead{
        get{
            if (null == raptores_target || (null != raptores_target && raptores_target.isDead)){
                return true;
            }
            return false;
        }
    }
    private bool isRaptoresAttackTargetDead{
        get{
            if (null == raptores_attack_target 
                || (
                       null != raptores_attack_target 
                    && raptores_attack_target.isDead)
                ){
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Has side effects: it re-aims at the attack target and, if that target has left the map cell
    /// being flown to, clears it. For example, if the target cell is (3,2) and the attacker now
    /// stands in cell (4,2), the attack target is dropped and true is returned.
    /// </summary>
    private bool isRaptoresStandToMove{
        get{
            if (isRaptoresAttackTargetDead){
                return true;
            }
            SetRaptoresTarget(raptores_attack_target);
            Calrivio.Point2 targetMap = RaptoresPoint(raptores_targetLocation);
            Calrivio.Point2 attackMap = RaptoresPoint(raptores_attack_target.location);
            if (targetMap.x == attackMap.x && targetMap.y == attackMap.y){
                return false;
            }
            raptores_attack_target = null;
            return true;
        }
    }
    /// <summary>
    /// Only MOUKINRUI and dark_clouds_drifting roam freely when searching.
    /// </summary>
    private bool isFreeRanSearch{
        get{
            switch(DollType){
                case pot.DollAttackType.MOUKINRUI:
                case pot.DollAttackType.dark_clouds_drifting:
                    return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Returns a sentinel of (-10,-10) with no target, and otherwise the target's position shifted
    /// by SkyHeight so that it matches the flying height.
    /// </summary>
    private Vector2 RaptoresTargetLocation{
        get{
            if(null == raptores_target){
                return new Vector2(-10,-10);
            }
            Vector2 raptor_target_location = raptores_target.location;
            raptor_target_location.y -= SkyHeight;
            return raptor_target_location;
        }
    }
    /// <summary>
    /// Finds the resource-map cell whose centre is nearest to the given position by checking every
    /// cell. The flat index becomes x = index % width and y = index / width, so width 10 and index
    /// 23 give cell (3,2). On equal distances the first cell wins. A null attribute array returns
    /// (-1,-1), and an empty one returns (0,0).
    /// </summary>
    private Calrivio.Point2 RaptoresPoint(Vector2 value){
        Vector2 target_location = value;
        uint[] res_atri = resMap.Attribute.Data;
        if (null == res_atri)
        {
            return new Calrivio.Point2(-1,-1);
        }
        float range = 9999999f;
        Vector2 location_first = Vector2.zero;
        Calrivio.Point2 retPoint = new Calrivio.Point2(0,0);
        int set_num = 0;
        int hit_num = 0;
        foreach (uint atribute in res_atri)
        {
            //リソースマップ座標
            Calrivio.Point2 mapPoint = new Calrivio.Point2((hit_num)%(int)resMap.Attribute.Width,(hit_num)/(int)resMap.Attribute.Width);
            //移動対象からの座標XYを取得
            Vector2 now_location = resMap.Attribute.convertLocation(mapPoint.x, mapPoint.y);
            // 空いている地盤か計算
            float p = Vector2.Distance(now_location, target_location);
            //前データよりも近い距離だったらセット
            if (range > p)
            {
                retPoint.x = mapPoint.x;
                retPoint.y = mapPoint.y;
                location_first = now_location;
                range = p;
                set_num = hit_num;
            }
            hit_num++;
        }
        return retPoint;
    }
    /// <summary>
    /// Replaces the target with a fresh search result and drops the attack target when the new one
    /// is missing or dead. Then it aims, and when no target was found it aims at the goal. It
    /// always returns true.
    /// </summary>
    private bool RaptoresSearch(){
        raptores_target = onRaptoresSearch(this);
        if (isRaptoreTargetDead) {
            raptores_attack_target = null;            
        }
        SetRaptoresTarget(raptores_target);
        return true;
    }
    //プロパティにターゲットをセットする
    protected void SetRaptoresTarget(BaseCharaPrefab bcp){
        Vector3 vec;
        bool crystal = false;
        //nullだったらゴール
        if (null == bcp) {
            Calrivio.Point2 bcp_route_L = getCharaParameter().route.points[getCharaParameter().route.points.Length-2];
            vec = resMap.Attribute.convertLocation(bcp_route_L.x, bcp_route_L.y);
            crystal = true;
        } else {
            vec = bcp.location;
        }
        advRaptoresPos(vec,crystal);
    }

    private float absFloat(float f){
        if(0 > f){
            return -f;
        }
        return f;
    }

    //タゲロケーションプロパティをアップデートする
    private void advRaptoresPos(Vector3 free_target, bool crystal){
        float up_down = location.y;
        float left_right = location.x;
        float check_float = 0.5f;
        float free_adv_x = 1f;
        float free_adv_y = 1f;
        
        crystal_goal = false;
        
        free_target.y -= SkyHeight;
        _targetLocation = free_target;
        //水晶だったら場所固定(一ドッドづつに上下左右に回る)
        if (crystal) {
            crystal_goal = true;
            //ゴールヤジルシの時は上-0.5(ゴールの分のスカイ再加算)
            _targetLocation.y += SkyHeight;
            up_down = location.y;
            check_float = 0.05f;
            
            float freeXF = absFloat(_targetLocation.x- location.x);
            if(freeXF < free_adv_x){
                free_adv_x = freeXF;
            }
            float freeYF = absFloat(_targetLocation.y- location.y);
            if(freeYF < free_adv_y){
                free_adv_y = freeYF;
            }
        }
        //左右の Z(y)軸補正
        if (absFloat(_targetLocation.x - left_right) > check_float) {
            crystal_goal = false;
            if ((_targetLocation.x - location.x) > 0.0f) {
                _targetLocation = new Vector2(left_right + free_adv_x, up_down);
            } else {
                _targetLocation = new Vector2(left_right - free_adv_x, up_down);
            }
        }
        //上下の X軸補正
        if (absFloat(_targetLocation.y - up_down) > check_float) {
            crystal_goal = false;
            if ((_targetLocation.y - location.y) > 0.0f) {
                _targetLocation = new Vector2(left_right, up_down + free_adv_y);
            } else {
                _targetLocation = new Vector2(left_right, up_down - free_adv_y);
            }
        }
    }

    // 吸血鬼か
    public bool isVampire { get { return (DollType == pot.DollAttackType.vampire); } }

    /// <summary>
    /// 吸血鬼チェック
    /// </summary>
    protected void OverthrowCharaScaleCheck() {
        if (isVampire) {
            if (chara_scale_count >= 4) {
                return;
            }
            if (chara_scale_count <= 0) {
                onBattleEffectCreator(this.gameObject, big_scale_effect_id, pot.CharaAttributeKind.Fire, EffectPos);
            }
            CharaScale += CharaScaleValue;
            chara_scale_count++;
        }
    }

    /// <summary>
    /// ボスは致命傷を受けたら半透明
    /// </summary>
    public void BossInvisible() {
		pot.MstDollTypeData doll_type = pot.MstData.LibraryDollTypeData.Get(DollType);
		if (null == doll_type) {
			return;
		}
        if (!(doll_type.isBigBoss)) {
            return;
        }
        boss_invisible = true;
        boss_invisible_timer = 0.0f;
        charaSprite.trasparency = 0.5f;
    }

    /// <summary>
    /// Transparency is restored once the timer passes boss_invisible_delay, and the timer goes back
    /// to zero for the next use.
    /// </summary>
    public void BossInvisibleUpdate() {
        if (!boss_invisible) { 
            return; 
        }
        if (boss_invisible_timer > boss_invisible_delay) {
            boss_invisible_timer = 0.0f;
            boss_invisible = false;
            charaSprite.trasparency = 1.0f;
            return;
        }
        boss_invisible_timer += Time.deltaTime;        
    }

    /// <summary>
    /// Applies the normal attack first, and only a survivor falls for the attack's ApraxiaTime. A
    /// dead target returns false without changing condition.
    /// </summary>
    public bool inside_underShock(int attack, CharaParameter cp, pot.MstAttackData attack_data, bool skil_attack, BaseCharaPrefab lastUnit, bool evade){
		inside_underAttack(attack, cp, attack_data, skil_attack, lastUnit, evade);
		if (isDead) {
			return false;
		}
        falling_delay = attack_data.ApraxiaTime;
		Cond = ECond.falling;    
		return true;
	}

	//ベースとなるノードのホバリング計算
	private float HoveringHeight{
		get{return hovering_height;}
		set{hovering_height = value;}
	}
	public bool isHoveringEnd{
		get{return _hovering_cond == eHoveringCond.end;}
	}
	//別攻撃中か？
	public bool AttackHovering{
		get{return attack_hovering;}
	}

	//位置計算
	private void HoveringStart(float moveY)
	{
		_hovering_cond = eHoveringCond.init;
		//ポジションを取得
		before_hovering_pos = charaNode.localPosition;
		after_hovering_pos = before_hovering_pos;
		//moveYの値分ずらす
		after_hovering_pos.y += moveY;
		//y軸の座標が大きくなる(地上に近づく)値か減少する(上空に行く）
		if (after_hovering_pos.y > before_hovering_pos.y) {
			_hovering_kind = eHoveringKind.fly_up;
		} else {
			_hovering_kind = eHoveringKind.fly_down;
		}
	}
	//初めに行く状態を登録
	public bool AttackFlyUpStart(){
		//指定情報取り出し
		pot.MstDollTypeData type_data = pot.MstData.LibraryDollTypeData.Get(DollType);
		if (null == type_data || 0.0f == type_data.HoveringHeight) {
			return false;
		}
		//高さを取り出して補正をかける
		float moveY = type_data.HoveringHeight/spritePixelsPerUnit;
		float adjustment = 1.0f/transform.lossyScale.y;
		moveY *= adjustment;
		//ポジション取得の判定
		HoveringStart(moveY);
		return true;
	}
	//初めに行く状態を登録
	public bool AttackFlyDownStart(){
		_hovering_kind = eHoveringKind.fly_down;
		//指定情報取り出し
		pot.MstDollTypeData type_data = pot.MstData.LibraryDollTypeData.Get(DollType);
		if (null == type_data || 0.0f == type_data.HoveringHeight) {
			return false;
		}
		//高さを取り出して補正をかける
		float moveY = type_data.HoveringHeight/spritePixelsPerUnit;
		float adjustment = 1.0f/transform.lossyScale.y;
		moveY *= adjustment;
		//ポジション取得の判定
		HoveringStart(-moveY);
		return true;
	}

	//内部状態を動かす(update使用推奨)
	public void UpdateHovering()
	{
		switch (_hovering_cond) {
		case eHoveringCond.none:
			break;
		case eHoveringCond.init:
			HoveringInit();
			break;
		case eHoveringCond.main:
			HoveringMain();
			break;
		case eHoveringCond.end_event:
			HoveringEndEvent();
			break;
		case eHoveringCond.end:
			// do nothing!!
			break;
		}
	}
	// 各状態用関数
	private void HoveringInit()
	{
		switch (_hovering_kind) {
		case eHoveringKind.fly_up:
			//戻すときは戻すのやる
			befoer_target = new List<BaseCharaPrefab>(attack_target);
			//別攻撃中を与える
			attack_hovering = true;
			EnemyBlockCancel();
			_stand_anime = EAnimSet.rise;
			//対象がなければ次のステップでアニメが終わるので何もしないｗ
			charaSprite.AnimId = getAnim(_stand_anime, _stand_dir);
			break;
		case eHoveringKind.fly_down:
			//別攻撃しないので何もしない
			break;
		default:
			break;
		}
		_hovering_cond = eHoveringCond.main;
	}
	private void HoveringMain()
	{
		switch (_hovering_kind) {
		case eHoveringKind.fly_up:
			//条件判定
			if(charaNode.localPosition.y >= after_hovering_pos.y){
				//超えちゃったので終わりのﾌﾟﾛｾｽに当てはめる
				_hovering_cond = eHoveringCond.end_event;
			}else{
				// Each frame moves hovering_speed * deltaTime, clamped so the node stops exactly
				// at the end height instead of passing it.
				float up = Time.deltaTime * hovering_speed;//Y分の移動距離スライス取得
				if(charaNode.localPosition.y + up >after_hovering_pos.y){
					//アニメは次に進んだから終わるので何もしないｗ
					up = after_hovering_pos.y - charaNode.localPosition.y;
				}
				HoveringHeight += up;
				Vector3 v = charaNode.localPosition;
				v.y += up;//移動を加算
				charaNode.localPosition = v;
			}
			break;
		case eHoveringKind.fly_down:
			//条件判定
			if(charaNode.localPosition.y <= after_hovering_pos.y)
			{
				//超えちゃったので終わりのﾌﾟﾛｾｽに当てはめる
				_hovering_cond = eHoveringCond.end_event;
			}else{
				float down = Time.deltaTime * hovering_speed;
				if(charaNode.localPosition.y - down < after_hovering_pos.y){
					down = charaNode.localPosition.y - after_hovering_pos.y;
				}
				HoveringHeight -= down;
				Vector3 v = charaNode.localPosition;
				v.y -= down;
				charaNode.localPosition = v;
			}
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// After rising, the saved targets return and the attack proceeds. After landing, the standing
	/// animation and attack_end are set and attack_hovering is cleared.
	/// </summary>
	private void HoveringEndEvent()
	{
		switch (_hovering_kind) {
		case eHoveringKind.fly_up:
			//戻す
			attack_target = befoer_target;
			CondStep = ECondStep.attack_attacking;
			break;
		case eHoveringKind.fly_down:
			//落ちる
			attack_hovering = false;
			//着地ﾓｰｼｮﾝの更新
			_stand_anime = EAnimSet.stand;
			charaSprite.AnimId = getAnim(_stand_anime, _stand_dir);
			CondStep = ECondStep.attack_end;
			break;
		default:
			break;
		}
		_hovering_cond = eHoveringCond.end;
	}
	/// <summary>
	/// 座標移動する
	/// </summary>
	/// <param name="after">移動したいマップ配置区画</param>
	public void PosChange(MapRect after){
		if(null == after){
			return;
		}
		//死んでいたらスルー
		if(isDead){
			return;
		}
		_after_map_rect = after;
		//強制的にブロック戻し
		_under_psychics = true;
		//攻撃中だった場合も攻撃解除を挟んで強制ブロック戻し
		MoveRefresh();
		Cond = ECond.pos_change;
	}
    /// <summary>
    /// Same reset as PsychicsRefresh; it waits for the refresh request before releasing the hold.
    /// </summary>
    private void PosChangeRefresh(){
        if (!_under_psychics_refresh){
            return;
        }
        _under_psychics = false;
        _under_psychics_refresh = false;
        block_refresh = false;
    }
    /// <summary>
    /// Only golem has its own crystal attack animation.
    /// </summary>
    public bool ExclusiveCrystalAttackAnime{
        get{
            switch(DollType){
                case pot.DollAttackType.golem:
                    return true;
                default:
                    return false;
            }
        }
    }
    /// <summary>
    /// The same five types have their own damage-move animations and their own death animations.
    /// </summary>
    public bool ExclusiveDamageMoveAnime{
        get{
            switch(DollType){
                case pot.DollAttackType.golem:
                case pot.DollAttackType.dark_clouds_drifting:
                case pot.DollAttackType.devil:
                case pot.DollAttackType.club_man:
                case pot.DollAttackType.wyburn:
                    return true;
            }
            return false;
        }
    }
    public bool ExclusiveDeadAnime{
        get{
            switch(DollType){
                case pot.DollAttackType.golem:
                case pot.DollAttackType.dark_clouds_drifting:
                case pot.DollAttackType.devil:
                case pot.DollAttackType.club_man:
                case pot.DollAttackType.wyburn:
                    return true;
            }
            return false;
        }
    }

    //エフェクトを全部消す
    public void EffectRefresh(){
        if (null!=blast_effect){
            Destroy(blast_effect);
        }
        if (null!=summon_effect_obj){
            Destroy(summon_effect_obj);
        }
        if (null!=psychics_attack_effect){
            Destroy(psychics_attack_effect);
        }
        if (null!=psychics_effect){
            Destroy(psychics_effect);
        }
        if (null!=teleport_effect){
            Destroy(teleport_effect);
        }
        if (null!=sparkle_effect_object){
            Destroy(sparkle_effect_object);
        }
        if (null != harite_effect){
            Destroy(harite_effect);
        }
    }
    // メタルスライム判定
    public bool isDropGet
    {
        get
        {
           	pot.MstDollTypeData data;
            switch (DollType)
            {
                case pot.DollAttackType.metal_slime:
                	data = pot.MstData.LibraryDollTypeData.Get(DollType);
                    if (null == data) {
                        return true;
                    }
                    return (data.RewardTime >= create_timer);
                default:
                    return true;
            }
        }
    } 
	/// <summary>
	/// Clears targets, cancels in-flight projectiles through the handler when one exists, and
	/// releases blocking. Movement, teleport, psychics and ghost code all call this before changing
	/// state.
	/// </summary>
	public void MoveRefresh()
	{
		AttackCancel();
		if (null != onProjectileCancel) {
			onProjectileCancel(this);
		}
		block_refresh = true;
		//ブロック行動していたらブロックを解除する
		NoEnemyBlockCancel();
	}

    /// <summary>
    /// Connects the falling animation phases to the sprite and condition steps. Each call adds
    /// another subscription to each event.
    /// </summary>
    public void CharaAnimeInit(){
        if(null != charaAnimator){
            charaAnimator.onFallingStart += onAnimeFallingStart;
            charaAnimator.onFallingStay += onAnimeFallingStand;
            charaAnimator.onFallingStandUp += onAnimeFallingStandUp;
            charaAnimator.onFallingEnd += onAnimeFallingEnd;
        }
    }

    public void AnimeStart_Falling(){
    	if(null != charaAnimator) {
            charaAnimator.AnimeStart_Falling(CharaPrefabAnime.eAnimeState.left_down);
        }
    }
	public void AnimeStart_FallingReturn(){
		if(null != charaAnimator){
			charaAnimator.AnimeStart_FallingReturn();
		}
	}
    /// <summary>
    /// Both this method and AnimeReset reset the animator when one exists.
    /// </summary>
    public void AnimeCancel()
    {
        if (null != charaAnimator)
        {
            charaAnimator.AnimeReset();
        }
    }
    public void AnimeReset()
    {
        if (null != charaAnimator)
        {
            charaAnimator.AnimeReset();
        }
    }

    public void GameRefresh()
    {
        EffectRefresh();
        CutinStart();
    }

    /// <summary>
    /// Falling shows the damage frame, and standing up shows the stand frame. The stay and end
    /// phases advance CondStep so that the falling condition can go on.
    /// </summary>
    public void onAnimeFallingStart(Direction dir){
        charaSprite.AnimId = getAnim(EAnimSet.damage, dir);
    }
    public void onAnimeFallingStand(Direction dir){
        CondStep = ECondStep.falling_stand;
    }
    public void onAnimeFallingStandUp(Direction dir){
        charaSprite.AnimId = getAnim(EAnimSet.stand, dir);
    }
    public void onAnimeFallingEnd(Direction dir){
        CondStep = ECondStep.falling_end;
    }
    /// <summary>
    /// 攻撃時の遅延を設定する
    /// </summary>
    public float AttackDelay{
        set{ attack_delay = value; }
    }
    /// <summary>
    /// 攻撃時の遅延割合を掛けた時間をゲットする
    /// 攻撃までの時間を遅延させる
    /// </summary>
    public float AttackDelayWait{
        // Multiplies the delay by the wait ratio: 1.5 with a ratio of 0.8 waits 1.2.
        get{ return (attack_delay * attack_wait_time);}
    }
    public int TotalMoveSquare{
        get{ return total_move_square ;}
        // Latches the interval timing: once a move count hits a multiple of the interval it stays
        // true, whatever later counts are.
        set{ 
            total_move_square = value;
            if (!attack_interval_square_timing){
                attack_interval_square_timing = AttackIntervalSquareCheck();
            }
        }
    }
    public bool AttackIntervalSquareTiming{
        get{ return attack_interval_square_timing;}
    }
    /// <summary>
    /// With attack_interval_square_max 3, counts 3 and 6 return true and 4 returns false. A count
    /// of 0 also divides evenly. A missing type or a non-positive interval returns false.
    /// </summary>
    private bool AttackIntervalSquareCheck(){
		pot.MstDollTypeData type_data = pot.MstData.LibraryDollTypeData.Get(DollType);
		if (null == type_data || 0 >= attack_interval_square_max) {
        	return false;
   		}
        if(0 == total_move_square % (attack_interval_square_max)){
            return true;
        }
        return false;
    }
    /// <summary>
    /// 修正された攻撃間隔を音沙汰するプロパティ
    /// </summary>
    public float FixingAttackDelay{
        get{ return _fixingAttackDelay;}
    }
    // 攻撃タイマー
    private float attack_timer
    {
        get { return _attack_timer; }
        set { _attack_timer = value; }
    }
    // 攻撃可能フラグ
    public bool CanAttackUsed
    {
        get { return can_attack_used; }
        set { 
        	can_attack_used = value; 
        }
    }
    /// <summary>
    /// 攻撃中断(エフェクト)
    /// </summary>
    public bool AttackTriggerEnd{
        get{
            return attack_trigger_end;
        }
        set{
            attack_trigger_end = value;
        }
    }
    // ダメージポイント
    public bool AttackDamageTrigger(){
        // Damage lands on frames whose sprite trigger is 1 or more, unless the attack was already
        // ended.
        if (1 <= charaSprite.Trigger && !AttackTriggerEnd){
            return true;
        }
        return false;
    }

    //現在位置から着弾BOUND
    public Rect contactRange{
        get{
            Rect retRect = _boundLayout;
            retRect.center = location;
            return retRect;
        }
    }

    //現在位置から殴る用BOUND
    //動物園車以外は現在の位置なので、一個分ずれることが攻撃不能の原因
    public calrivio.math.Circle2D moveAttackRange{
        // Uses the logical location instead of locationPrimitivePos, which attackRange uses.
        get{
            calrivio.math.Circle2D retCircle = _attackRange;
            retCircle.point = location;
            return retCircle;
        }
    }

    public List<BaseCharaPrefab> attackTarget{
        get{ return attack_target; }
        set{ attack_target = value; }
    }

    //ロケーションだね
    public Vector2 logicalLocation{
        // Reads the same bound centre that _locationCenter writes.
        get{
             return  _boundLayout.center;
        }
    }
}
