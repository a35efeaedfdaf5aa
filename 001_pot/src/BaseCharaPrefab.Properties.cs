/*
 * Exposes a battle unit's state through properties and helpers. Attack records are picked by the
 * current attack mode and by skill overrides. A counter cycles the special attack. Flags decide
 * whether the unit may search, block or use a skill. The Cond setter drives the main state
 * machine: on each change it cleans up the old state, may redirect or refuse the new one, resets
 * CondStep and then sets the animation and side effects. CondStep can chain into further steps.
 * Moving the unit through the location setter also moves every range circle, and taking a map cell
 * reapplies that cell's status effects.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using pot;
using UnityEngine;

public partial class BaseCharaPrefab : MonoBehaviour
{
    /// <summary>
    /// 攻撃モードの定義
    /// </summary>
    public BaseCharaPrefab.eAttackMode AttackMode
    {
        get
        {
            return _attack_mode;
        }

        set
        {
            // The stored mode is what AttackData and FarAttackData read, so changing it changes
            // which attack record the unit uses from then on.
            _attack_mode = value;

            switch(_attack_mode)
            {
                case eAttackMode.far:
                    break;

                case eAttackMode.proximity:
                    break;

                case eAttackMode.blast:
                    break;

                case eAttackMode.special:
                    break;
            }
        }
    }

    /// <summary>
    /// 攻撃モードごとのattackdata
    /// </summary>
    public pot.MstAttackData AttackData
    {
        // Maps the mode to a record; blast reuses the far-attack record. Any null result falls
        // back to the unit master's own FarAttackData. For example, far mode with a Blast far
        // attack returns null from FarAttackData and so ends up on the master's record.
        get
        {
            MstAttackData ret = null;

            switch(_attack_mode)
            {
                case eAttackMode.far:
                    ret = FarAttackData;
                    break;

                case eAttackMode.proximity:
                    ret = ProximityAttackData;
                    break;

                case eAttackMode.blast:
                    // Blast mode deliberately reads FarAttackData; because AttackMode is blast
                    // here, the Blast-means filter in FarAttackData does not apply.
                    ret = FarAttackData;
                    break;

                case eAttackMode.special:
                    ret = SpecialAttackData;
                    break;
            }

            if (ret == null)
            {
                return baseData.charaParameter.mstUnit.FarAttackData;
            }
            return ret;
        }
    }

    /// <summary>
    /// 遠距離攻撃
    /// </summary>
    public pot.MstAttackData FarAttackData
    {
        get
        {
            // A far attack set by a skill overrides the master id lookup until that field is
            // cleared.
            if(skill_far_attack_data != null)
            {
                return skill_far_attack_data;
            }

            MstAttackData attack = MstData.LibraryAttack[baseData.charaParameter.mstUnit.FarAtkId];
            if (attack != null)
            {
                // FarAttackData depends on AttackMode: in far mode a far attack whose means is
                // Blast is hidden (null), while in any other mode the same record is returned.
                if( AttackMode == eAttackMode.far )
                {
                    if( attack.AttackMeans == pot.AttackMeans.Blast)
                    {
                        return null;
                    }
                }
            }
            return attack;
        }
    }

    /// <summary>
    /// 遠距離攻撃の型判定
    /// </summary>
    public pot.AttackMeans FarAttackMeans
    {
        // Returns _none_ whenever FarAttackData is null, which includes the far-mode Blast case,
        // so callers see no far attack type then.
        get
        {
            MstAttackData attack = FarAttackData;
            if (attack == null)
            {
                return AttackMeans._none_;
            }
            return attack.AttackMeans;
        }
    }

    /// <summary>
    /// 近距離攻撃
    /// </summary>
    MstAttackData ProximityAttackData
    {
        get
        {
            // As with the far attack, a skill-set proximity attack takes priority over the master
            // record.
            if(skill_proximity_attack_data != null)
            {
                return skill_proximity_attack_data;
            }

            // An id of 0 means the unit has no proximity attack; returning null here makes
            // AttackData fall back to the master far attack in proximity mode.
            if (baseData.charaParameter.mstUnit.ProximityAtkId == 0)
            {
                return null;
            }

            var wk = MstData.LibraryAttack[baseData.charaParameter.mstUnit.ProximityAtkId];
            return wk;
        }
    }

    /// <summary>
    /// 固有攻撃
    /// </summary>
    MstAttackData SpecialAttackData
    {
        get
        {
            // The special attack belongs to the doll type rather than to the unit; a missing type
            // entry or a SpecialAttackId of 0 both mean none, and AttackData then uses its
            // fallback.
            var typedata = MstData.LibraryDollTypeData.Get(this.DollType);
            if( typedata == null )
            {
                return null;
            }

            if( typedata.SpecialAttackId == 0 )
            {
                return null;
            }
            var wk = MstData.LibraryAttack[typedata.SpecialAttackId];
            return wk;
        }
    }
    /// <summary>
    /// Looks up a fixed attack record by id in the same attack library.
    /// </summary>
    MstAttackData SoulCreystalAttack
    {
        get
        {
            return MstData.LibraryAttack[32001];
        }
    }
    MstAttackData SuicideDelete
    {
        get
        {
            return MstData.LibraryAttack[32011];
        }
    }

    /// <summary>
    /// 固有攻撃の有無
    /// </summary>
    public bool isSpecialAttack
    {
        // Reflects next_special_attack, which only SpecialAttackCount changes in this code.
        get
        {
            return next_special_attack;
        }
    }

    /// <summary>
    /// Advances the special-attack cycle by one call. With special_attack_num N, the flag turns on
    /// once count reaches N-1; the next call only clears it without counting. For N=3 starting at
    /// 0: calls 1-2 count to 2, call 3 sets the flag, call 4 clears it, and call 7 sets it again.
    /// With N=1 every call sets it.
    /// </summary>
    public void SpecialAttackCount()
    {
        // A num of 0 turns the special attack off entirely; the counter and flag stay as they are.
        if( special_attack_num == 0 )
        {
            return;
        }

        if( special_attack_count >= special_attack_num-1 )
        {
            special_attack_count = 0;
            next_special_attack  = true;
        }
        else
        {
            // Clearing the flag uses up this call, so the count restarts only on the call after
            // the special attack.
            if( next_special_attack )
            {
                next_special_attack = false;
            }
            else
            {
                special_attack_count++;
            }
        }
    }

    /// <summary>
    /// 配置タイプ、陸上or水上
    /// </summary>
    public pot.PlaceType placeType
    {
        get
        {
            // Reads the move type from the doll type entry keyed by dollAttackType, not by
            // DollType.
            return MstData.LibraryDollTypeData.Get(baseData.charaParameter.dollAttackType).MoveType;
        }
    }

    /// <summary>
    /// バトルエリア陽性
    /// </summary>
    protected bool BattleAreaExistence
    {
        set
        {
            // Only the entry case has follow-up work: setting false just records that the unit has
            // left the area.
            this.battleAreaExistence = value;
            if (this.battleAreaExistence == false)
            {
                return;
            }

            // ランダム移動の場合もう一度
            if( this.isFreeRanSearch )
            {
                // Assigning MovePattern runs its setter, which restores the free_ran pattern for a
                // unit that searches by random movement.
                this.MovePattern = EMovePattern.free_ran;
            }
        }
    }
    public bool isBattleAreaExistence
    {
        get
        {
            return this.battleAreaExistence;
        }
    }

    public bool isTwiceAttackSearch
    {
        get
        {
            // A hovering attacker or a free-range searcher never searches for a second attack.
            if (this.AttackHovering || this.isFreeRanSearch)
            {
                return false;
            }
            return true;
        }
    }

    public List<BaseCharaPrefab> PierceAttackList
    {
        // Hands out the list reference itself, so callers that change it change this unit's pierce
        // list.
        get{ return this.pierce_attack_list; }
        set{ this.pierce_attack_list = value; }
    }

    public bool isPossibleAction
    {
        get
        {
            // Only standing or attacking units count as able to act.
            return (Cond == ECond.stand) || (Cond == ECond.attack);
        }
    }

    public bool isSearchAttack
    {
        get
        {
            // A unit is searchable for attack unless it is dead (dead, erase or blast_stay), being
            // picked up or blown off, changing position, outside the battle area, slipping
            // through, or teleporting. Support and explosion searches reuse this rule.
            if (isDead || isPickup || isChangeMove || !isBattleAreaExistence || isSlipThrough || isNowTeleport)
            {
                return false;
            }
            return true;
        }
    }

    public bool isSearchSupport
    {
        get
        {
            return isSearchAttack;
        }
    }

    public bool isSearchRecovery
    {
        get
        {
            // Recovery searches also skip units already at full HP, but unlike isSearchAttack they
            // do not exclude slip-through or teleporting units.
            if (isDead || isPickup || isChangeMove || isHpMax || !isBattleAreaExistence)
            {
                return false;
            }

            return true;
        }
    }

    public bool isSearchNinja
    {
        get
        {
            // Ninja, raptores, all-attack and jump checks share the same four exclusions and
            // ignore slip-through and teleport state.
            if (isDead || isPickup || isChangeMove || !isBattleAreaExistence)
            {
                return false;
            }
            return true;
        }
    }

    public bool isSearchRaptores
    {
        get
        {
            if (isDead || isPickup || isChangeMove || !isBattleAreaExistence)
            {
                return false;
            }
            return true;
        }
    }

    public bool isAllAttack
    {
        get
        {
            if (isDead || isPickup || isChangeMove || !isBattleAreaExistence)
            {
                return false;
            }
            return true;
        }
    }

    public bool isSearchExplosion
    {
        get
        {
            return isSearchAttack;
        }
    }

    public bool isSearchJump
    {
        get
        {
            if (isDead || isPickup || isChangeMove || !isBattleAreaExistence)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// スキル時のKill対象の定義
    /// </summary>
    public List<BaseCharaPrefab> SkilTarget
    {
        get{ return this.skil_target; }
        set{ this.skil_target = value; }
    }

    /// <summary>
    /// スキル発動のリクエスト
    /// </summary>
    public void SkilActiveBooking()
    {
        // While booked, canCondSkil returns false, so a second skill cannot be started for this
        // unit.
        this.skil_booking = true;
    }

    public void SkilActiveBookingCancel()
    {
        // Cancelling refunds the reserved cost by creating one orb per unit of SpendSkillOrbSelf.
        // Because the flag is cleared afterwards, a second cancel refunds nothing.
        if( this.skil_booking == true )
        {
            for( int i = 0 ; i < this.SpendSkillOrbSelf ; i++ )
            {
                this.onOrbCreate( this, this.disposition, false );
            }
            this.skil_booking = false;
        }
    }

    public bool isSkillUsages
    {
        get
        {
            // A maximum of 0 means no limit; otherwise a charge must remain, and entering
            // ECond.skil uses one.
            if( this.skil_usages_max == 0 )
            {
                return true;
            }
            return (0 < this.skil_usages);
        }
    }

    public bool CanSkillsUsed
    {
        get { return this.can_skills_used; }
        set { this.can_skills_used = value; }
    }

    /// <summary>
    /// オートスキル時のKill対象の定義
    /// </summary>
    public List<BaseCharaPrefab> AuotSkilTarget
    {
        get{ return this.auto_skil_target; }
        set{ this.auto_skil_target = value; }
    }

    public bool canCondSkil
    {
        get
        {
            // Blocked while a skill is booked, while falling, while already in skil, or when dead;
            // auto_skil and other states do not block it.
            if (skil_booking)
            {
                return false;
            }
            if (_cond == ECond.falling)
            {
                return false;
            }
            if (_cond == ECond.skil)
            {
                return false;
            }
            if (isDead)
            {
                return false;
            }

            return true;
        }
    }

    public bool AlreadyTakenSkill
    {
        get
        {
            // Only a manual skill counts here; auto_skil does not.
            return Cond == ECond.skil;
        }
    }

    public void CutinStart()
    {
        // Stops and resumes the animator around a cut-in; units without an animator are left as
        // they are.
        if(this.charaAnimator != null)
        {
            this.charaAnimator.AnimeStop();
        }
    }

    public void CutinEnd()
    {
        if(this.charaAnimator != null)
        {
            this.charaAnimator.AnimeRePlay();
        }
    }

    /// <summary>
    /// コストべースのオーブ消費量
    /// </summary>
    public List<int> SpendSkillOrb
    {
        get{ return this.spendSkillOrb; }
    }

    public int SpendSkillOrbSelf
    {
        get
        {
            // The attribute enum value is shifted down by one to index the per-attribute cost
            // list, so an attribute of 1 reads element 0.
            return this.spendSkillOrb[(int)baseData.charaParameter.attribute-1];
        }
    }

    public CharaAttributeKind LastUnderAttribute
    {
        get { return this.lastUnderAttribute; }
        set { this.lastUnderAttribute = value; }
    }
    /// <summary>
    /// A partner can stay in a block relationship only if it exists, is alive and is not itself in
    /// block refresh.
    /// </summary>
    static bool ToBlock(BaseCharaPrefab bcp)
    {
        if( bcp == null )
        {
            return false;
        }
        if( bcp.isDead )
        {
            return false;
        }
        if( bcp.isBlockRefresh )
        {
            return false;
        }
        return true;
    }

    public BattleBlockManager BlockTarget
    {
        get { return this.block_target; }
    }

    public bool isBlocker
    {
        get{ return this.blocker; }
    }

    public bool isFree
    {
        get
        {
            // When blocking does not apply to this unit, it is always free; otherwise it is free
            // only while nothing is recorded in block_lock.
            if(this.block_lnvalid)
            {
                return true;
            }
            int count = this.block_lock.BlockCharaCount;
            return (count <= 0);
        }
    }

    public bool isBlock
    {
        get
        {
            // Another unit can be taken on while the count is below block_max and no refresh is
            // pending; for block_max 2, a count of 1 gives true and a count of 2 gives false.
            int count = this.block_target.BlockCharaCount;

            return ( this.block_max > count )&&( this.block_refresh == false );
        }
    }

    public bool isBlockRefresh
    {
        get
        {
            // Falling and attack hovering count as refresh too, so units in those states cannot
            // hold or be held in a block.
            return (this.block_refresh)||(Cond == ECond.falling)||(this.attack_hovering);
        }
    }

    /// <summary>
    /// 敵のブロック解除
    /// </summary>
    public void EnemyBlockCancel()
    {
        // Entries in block_lock are logged with the entry first and this unit second;
        // NoEnemyBlockCancel logs block_target entries the other way round.
        foreach( BaseCharaPrefab work in this.block_lock.ListCharaPrefab )
        {
            if( work == null )
            {
                continue;
            }
            this.BlockRemoveLogAppend(work,this);
        }
    }

    /// <summary>
    /// 自身のブロック解除
    /// </summary>
    public void NoEnemyBlockCancel()
    {
        foreach( BaseCharaPrefab work in this.block_target.ListCharaPrefab )
        {
            if( work == null )
            {
                continue;
            }
            this.BlockRemoveLogAppend(this,work);
        }
    }

    public void BlockPassingUpdate()
    {
        // The passing check only runs for units whose blocking does not apply; other units keep
        // their block_lock untouched.
        if( this.block_lnvalid == false )
        {
            return;
        }
        this.BlockPassingCheck();
    }

    public void BlockPassingCheck()
    {
        if( this.block_lock == null )
        {
            return;
        }
        if( this.block_lock.BlockCharaCount <= 0 )
        {
            return;
        }

        foreach( BaseCharaPrefab work_bcp in this.block_lock.ListCharaPrefab )
        {
            if( work_bcp == null )
            {
                continue;
            }
            // Units that are attacking keep their block while attacking.
            if( work_bcp.isAttack == true )
            {
                continue;
            }

            // A null search result drops the pair. Otherwise a removal is logged once for each
            // unit found that is not this one, matched by SerialId.
            List<BaseCharaPrefab> list = this.onBlockSearch(work_bcp);
            if( list == null )
            {
                this.BlockRemoveLogAppend(work_bcp,this);
                continue;
            }

            foreach( BaseCharaPrefab work_bcp2 in list )
            {
                if( work_bcp2 == null )
                {
                    continue;
                }
                if( work_bcp2.SerialId == this.SerialId )
                {
                    continue;
                }

                this.BlockRemoveLogAppend(work_bcp,this);
            }
        }
    }

    public bool DollOverlaidHanging(BaseCharaPrefab bcp)
    {
        return this.battle_status_effect_manager.DollOverlaidHanging(bcp);
    }

    /// <summary>
    /// スリップダメージ処理
    /// </summary>
    public void underStatusEffectContinuation(BattleStatusEffect bse)
    {
        if (bse == null)
        {
            return;
        }
        if ( this.isDead == true )
        {
            return;
        }
        // A negative ratio is skipped at full HP; positive ratios always apply to a living unit.
        if ((bse.Damage < 0)&&(this.isHpMax == true))
        {
            return;
        }
        // The effect's Damage is a ratio of MaxHp, truncated toward zero when converted to int;
        // MaxHp 200 with 0.05 gives 10, but 0.004 gives 0.8 and so 0.
        float hpsabun = baseData.charaParameter.MaxHp;

        hpsabun = hpsabun * bse.Damage;

        if (this.status_effect != null)
        {
            // The earlier continuation effect object is destroyed before the new one is made, so
            // at most one is attached through status_effect.
            UnityEngine.Object.Destroy(this.status_effect);

            this.status_effect = null;
        }
        this.status_effect = this.onBattleEffectCreator(this.gameObject, (int)bse.ActiveEffectId, this.disposition, this.EffectPos, false);

        this.onUnderAttackSE (bse.ActiveSeId);

        // 攻撃を受けた時の処理
        charaSprite.shake  = true;
        charaSprite.blink  = true;
        if( this.isEnemy == false )
        {
            charaSprite.damage = true;
        }

        int hpsabun_int = (int)hpsabun;

        damageNum.DamageNumberType damageType = damageNum.DamageNumberType.normal;
        // The number shown is always the absolute amount, while BattleHpCalculation receives the
        // signed value.
        if (hpsabun_int < 0)
        {
            onDamageNum(this, damageType , -hpsabun_int);
        }
        else
        {
            onDamageNum(this, damageType , hpsabun_int);
        }

        BattleHpCalculation( hpsabun_int , CharaAttributeKind._none_ , null , -1 );

        // HP changes can end the unit's life, so the condition is re-evaluated right after the
        // calculation.
        checkCondistion();
    }

    public void BattleStatusEffectAppend(BattleStatusEffect bse , bool effect = false )
    {
        if (bse == null)
        {
            return;
        }
        // The effect is always registered; the flag only controls the on-screen effect, which
        // exists just for status_up and status_down.
        this.battle_status_effect_manager.DataApepend(bse);

        if( effect == false )
        {
            return;
        }
        switch( bse.ActiveEffect )
        {
            case BattleStatusEffect.eActiveEffect.status_up:
                this.onBattleEffectCreator(this.gameObject, 64, CharaAttributeKind.Fire, Vector3.zero, false);
                break;

            case BattleStatusEffect.eActiveEffect.status_down:
                this.onBattleEffectCreator(this.gameObject, 63 , CharaAttributeKind.Fire , this.EffectPos , false );
                break;
        }
    }

    private void NoramlAttackEffectAppend(MstAttackData attack_data)
    {
        if (attack_data == null)
        {
            return;
        }
        // Each nonzero field of the attack adds its own timed effect, with no visual effect since
        // the flag is left false.
        if (attack_data.AttackSpeedSlow != 0)
        {
            this.BattleStatusEffectAppend(BattleStatusEffect.GetAttackSpeedSlowData(attack_data.AttackSpeedSlow, attack_data.AttackSpeedSlowTime));
        }
        if (attack_data.MoveSpeedSlow != 0)
        {
            this.BattleStatusEffectAppend(BattleStatusEffect.GetWitchMoveSpeedSlowData(attack_data.MoveSpeedSlow, attack_data.MoveSpeedSlowTime));
        }
        if (attack_data.SlipDamageValue != 0)
        {
            this.BattleStatusEffectAppend(BattleStatusEffect.GetSlipDamageData(attack_data.SlipDamageValue, attack_data.SlipDamageTime));
        }
    }


    public long MurderedSerialId
    {
        get{return this.murderedSerialId;}
        set{this.murderedSerialId = value;}
    }


    public MstDollTypeData LastUnderDollTypeData
    {
        get{return this.lastUnderDollTypeData;}
        set{this.lastUnderDollTypeData = value;}
    }


    public BaseCharaPrefab LastUnderAttackUnit
    {
        get{return this.lastUnderAttackUnit;}
        set{this.lastUnderAttackUnit = value;}
    }

    public void FullRecoverHp()
    {
        // Setting HP directly bypasses BattleHpCalculation, so checkCondistion is called to update
        // the state.
        baseData.charaParameter.Hp = baseData.charaParameter.MaxHp;
        checkCondistion();
    }

    public ECond Cond
    {
        get
        {
            return this._cond;
        }

        set
        {
            // Reassigning the current state does nothing, so per-state work such as animation
            // resets or using up a skill charge cannot run twice.
            if (this._cond == value)
            {
                return;
            }

            if (value == ECond.stand)
            {
                // The skill mark is visible only in stand and is hidden for every other state.
                this.SkillMarkShow();
            }
            else
            {
                this.SkillMarkHide();
            }

            // This switch acts on the state being left: it cleans up after it and may redirect or
            // refuse the requested state.
            switch( this._cond )
            {
                // 何にでも遷移できるステート
                case ECond.stand:
                case ECond.move:
                case ECond.skil:
                case ECond.auto_skil:
                case ECond.pickup:

                    break;

                // 攻撃中からの遷移
                case ECond.attack:
                    this.BreathDelete();
                    break;

                // 落下中からの遷移
                case ECond.falling:
                    this.AnimeCancel();
                    break;

                case ECond.dead:
                    // Leaving dead on a blasting unit turns any request into blast, once only,
                    // because entering blast sets blast_cut_once.
                    if( this.isBalst == true )
                    {
                        if( this.blast_cut_once == false )
                        {
                            value = ECond.blast;
                        }
                    }
                    break;

                case ECond.harite:
                    // From harite only blow_off and erase are accepted; any other request returns
                    // here and leaves the state unchanged.
                    switch( value )
                    {
                        case ECond.blow_off:
                        case ECond.erase:
                            break;
                        default:
                            return;
                    }
                    break;
            }

            // The new state is stored and CondStep is reset before the per-state setup, so the
            // steps set below start fresh.
            this._cond = value;
            this.CondStep = ECondStep._none_;

            switch (value)
            {
                case ECond.pickup:
                    this.CondStep = ECondStep._none_;
                    this.charaSprite.AnimId = ResUnitSprite.EAnim.PICK_ANIM;
                    break;

                case ECond.waiting:
                    this.CondStep = ECondStep._none_;
                    this.charaSprite.AnimId = ResUnitSprite.EAnim.WALK_F_ANIM;
                    break;

                case ECond.apear:
                    this.CondStep = ECondStep._none_;
                    this.charaSprite.AnimId = ResUnitSprite.EAnim.WALK_F_ANIM;
                    break;

                case ECond.advent:
                    this.CondStep = BaseCharaPrefab.ECondStep.advent_;
                    break;

                case ECond.advent_gate:
                    this.charaSprite.AnimId = this.getAnim( EAnimSet.advent_gate, Direction.down );
                    break;

                case ECond.crawl_out:
                    this.charaSprite.AnimId = this.getAnim( EAnimSet.crawl_out, Direction.down );
                    this.CondStep = ECondStep.crawl_out_;
                    break;

                case ECond.stand:
                    this.CondStep = ECondStep.stand_;
                    // Temporary attack buffs from the attack state end here, and the stand
                    // animation reuses the last _stand_anime and _stand_dir, which attack sets to
                    // the attack pose facing its target.
                    this.BattleStatusEffectRemoveLogAppend(BattleStatusEffect.StatusEffectKind.attack_temp);
                    this.charaSprite.AnimId = getAnim(this._stand_anime,this._stand_dir);
                    break;

                case ECond.falling:
                    // Falling releases the units this one blocks and refunds any booked skill,
                    // since a falling unit cannot block or use the skill.
                    this.block_refresh = true;
                    this.NoEnemyBlockCancel();
                    this.CondStep = ECondStep.falling_start;
                    // 予約してあるスキルの消費リソースの考慮
                    this.SkilActiveBookingCancel();
                    break;

                case ECond.move:
                    this.CondStep = ECondStep.move_;
                    Direction dir = this.directionTo(this._targetLocation);
                    this.BattleStatusEffectRemoveLogAppend(BattleStatusEffect.StatusEffectKind.attack_temp);
                    this.charaSprite.AnimId = getAnim(EAnimSet.move, dir);
                    break;

                case BaseCharaPrefab.ECond.attack_crystal:
                    this.CondStep = BaseCharaPrefab.ECondStep._none_;
                    Direction dir2 = this.directionTo(this._targetLocation);
                    this.charaSprite.AnimId = getAnim(EAnimSet.move, dir2);
                    break;

                case ECond.attack:
                    // The attack setup runs only on the master client; on other clients entering
                    // attack only stores the state and resets CondStep.
                    if (this.isMasterClient == true)
                    {
                        if( this.isEnemy == false )
                        {
                            // Allied units get temporary attack buffs: cost times
                            // ScAttackRiseRaito, orb count times OrbAttackRiseRaito, and the
                            // attack record's own AttackRaito; all are checked only when a doll
                            // type entry exists.
                            MstDollTypeData type_data = MstData.LibraryDollTypeData.Get(this.DollType);
                            if (type_data != null)
                            {
                                if (type_data.ScAttackRiseRaito != 0)
                                {
                                    this.BattleStatusEffectAppend(BattleStatusEffect.GetAttackTempData(onGetCost(this) * type_data.ScAttackRiseRaito));
                                }
                                if (type_data.OrbAttackRiseRaito != 0)
                                {
                                    this.BattleStatusEffectAppend(BattleStatusEffect.GetAttackTempData(onGetOrb(this) * type_data.OrbAttackRiseRaito));
                                }
                                if (this.AttackData.AttackRaito != 0)
                                {
                                    this.BattleStatusEffectAppend(BattleStatusEffect.GetAttackTempData(this.AttackData.AttackRaito));
                                }
                            }
                        }
                        this.NormalAttackSearch();

                        this._stand_anime = EAnimSet.attack;
                       	if (this.AttackMainTarget != null) {
                            this._stand_dir = this.directionTo(this.AttackMainTarget.location);

                            // 特殊アニメーション
                            float dist = Vector2.Distance(this.location, this.AttackMainTarget.location);
                            // A frog whose main target is more than one unit of distance away uses
                            // the second attack animation.
                            if (this.DollType == pot.DollAttackType.frog && dist > 1f) {
                                this._stand_anime = EAnimSet.attack_2;
                            }

                       	    this.charaSprite.AnimId = getAnim(this._stand_anime, this._stand_dir);
                       	}
                        this.SetHeraldEffect(this.AttackData.HeraldWait);
                        // Setting attack_fly_up runs the CondStep setter, which either starts the
                        // fly-up or goes straight on to attack_attacking.
                        this.CondStep = ECondStep.attack_fly_up;

                        // 此処でアニメーション開始
                        this.commando_log_manager.AttackAnimeStartLogAppend( this , this._stand_anime , this._stand_dir );
                    }
                    break;

                case ECond.blast:
                    // Switching to blast mode makes AttackData return the far-attack record for
                    // the explosion.
                    this.AttackMode = eAttackMode.blast;
                    this.block_refresh = true;
                    this.blast_cut_once = true;
                    this.count_down.hide();
                    this.charaSprite.AnimId = getAnim(EAnimSet.explosion, Direction.down);
                    this.CondStep = ECondStep.blast_;
                    break;

                case ECond.blast_stay:
                    this.CondStep = ECondStep.blast_;
                    break;

                case ECond.summoner_stay:
                    // The summon effect is parented to this unit so it moves with it.
                    this.summon_effect_obj = onBattleEffectCreator( this.gameObject , AttackData.HitEffectID , CharaAttributeKind.Fire , Vector3.zero , false );
                    if(this.summon_effect_obj != null)
                    {
                        this.summon_effect_obj.transform.parent = this.transform;
                    }
                    this.charaSprite.AnimId = this.getAnim( EAnimSet.summon_stay , Direction.down );
                    break;

                case ECond.psychics_move:
                    break;

                case ECond.teleport_move:
                    this.charaSprite.AnimId = this.getAnim( EAnimSet.teleport , Direction.down );
                    // The teleport effect is created under the parent object, not under this unit.
                    this.teleport_effect = this.onBattleEffectCreator( this.transform.parent.gameObject , 69 , this.disposition , this.EffectPos , false );
                    break;

                case ECond.teleport_back:
                    this.onBattleEffectCreator( this.gameObject , 69 , this.disposition , this.EffectPos , false );
                    break;

                case ECond.skil:
                    this.CondStep = ECondStep.skil_intro;
                    if(this.skillCircleObj != null)
                    {
                        this.skillCircleObj.Close();
                    }
                    // A manual skill uses one charge from skil_usages, which isSkillUsages checks;
                    // auto skills count on autoSkil_usages.
                    this.skil_usages--;
                    break;

                case ECond.auto_skil:
                    this.CondStep = ECondStep.skil_intro;
                    this.charaSprite.AnimId = this.getAnim( EAnimSet.attack , Direction.down );
                    this.autoSkil_usages--;
                    break;

                case ECond.dead:
                    this.DeadFucntion();
                    // An ally's death marks the notDeath achievement as failed and frees its map
                    // cell; an enemy's death adds to the kill count.
                    if( this.isEnemy == false )
                    {
                        this.onAchievementCheck(MainUpdate.AchievementFlag.notDeath);
                        Logger.battle.log("味方死亡０達成不可能");

                        if( this.OccupyMap != null )
                        {
                            this.OccupyMap.CharaPut = true;
                        }
                    }
                    else
                    {
                        this.onEnemyKillAdd();
                    }
                    break;

                case ECond.suicide_attack:
                    this.CondStep = ECondStep.dead_intro;
                    // An enemy that attacks by self-destruction marks the allCrushing achievement
                    // as failed.
                    if( this.isEnemy == true )
                    {
                        this.onAchievementCheck(MainUpdate.AchievementFlag.allCrushing);
                        Logger.battle.log("敵撃破１００％達成不可能");
                    }
                    break;

                case ECond.blow_off:
                    CharaHide();
                    break;

                case ECond.erase:
                    this.CreateTimeEnd();
                    this.SkillMarkDelete();
                    // Erasing frees the cell in AfterMapRect rather than OccupyMap.
                    if( this.AfterMapRect != null )
                    {
                        this.AfterMapRect.CharaPut = true;
                    }
                    this.CondStep = ECondStep._none_;
                    CharaHide();
                    break;

                case ECond.win_anime:
                    // Damage shake, blink and tint are cleared so they do not carry into the win
                    // pose.
                    this.charaSprite.shake  = false;
                    this.charaSprite.blink  = false;
                    this.charaSprite.damage = false;
                    this.SkillCircleActive  = false;
                    this.charaSprite.AnimId = this.getAnim( EAnimSet.win , Direction.down );
                    this.CondStep = ECondStep.win_intro;
                    break;
                case ECond.win:
                    this.CondStep = ECondStep._none_;
                    this.charaSprite.shake  = false;
                    this.charaSprite.blink  = false;
                    this.charaSprite.damage = false;
                    break;

                case ECond.harite:
                    this.charaSprite.AnimId = getAnim(EAnimSet.damage,_stand_dir);
                    break;
            }

        }
    }

    /// <summary>
    /// アニメーション用のステート
    /// </summary>
    private BaseCharaPrefab.ECondStep CondStep
    {
        get
        {
            return this._cond_step;
        }
        set
        {
            this._cond_step = value;

            // Each attacking step resets AttackTriggerEnd so the step waits for a new trigger.
            switch( this._cond_step)
            {
                case ECondStep.crystal_attacking:
                case ECondStep.attack_attacking:
                case ECondStep.attack_end:
                case ECondStep.skil_attack:
                    this.AttackTriggerEnd = false;
                    break;
            }

            switch (this._cond_step)
            {
                case ECondStep.attack_attacking:
                    if (this.AttackMainTarget != null)
                    {
                        // Only WieldAttack spawns its ball effect when the strike starts.
                        switch( this.AttackData.AttackMeans )
                        {
                            case pot.AttackMeans.WieldAttack:
                                 this.onBattleEffectCreator( this.gameObject , this.AttackData.BallEffectID , CharaAttributeKind.Fire , this.EffectPos , false );
                                break;

                            default:
                                break;
                        }

                        this.charaSprite.AnimId = this.getAnim(EAnimSet.attack, this.directionTo(this.AttackMainTarget.location));
                    }
                    break;

                case BaseCharaPrefab.ECondStep.attack_fly_up:
                    // When no fly-up starts, the setter calls itself with attack_attacking, so in
                    // one assignment the unit goes on to the strike.
                    if( this.AttackFlyUpStart() == false )
                    {
                        this.CondStep = BaseCharaPrefab.ECondStep.attack_attacking;
                    }
                    break;

                case ECondStep.attack_fly_down:
                    // In the same way, a fly-down that does not start goes straight to attack_end.
                    if( this.AttackFlyDownStart() == false )
                    {
                        this.CondStep = BaseCharaPrefab.ECondStep.attack_end;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 天空の状態、どの状態か
    /// </summary>
    public ECondMove MoveCond
    {
        get
        {
            return this._cond_move;
        }
        set
        {
            this._cond_move = value;
            switch (this._cond_move)
            {
                case ECondMove.sky:
                    {
                        // Each assignment of sky raises charaNode by SkyHeight again, so the
                        // offset adds up if sky is set twice.
                        Vector3 pos = this.charaNode.position;
                        pos.y += this.SkyHeight;
                        this.charaNode.position = pos;
                        this.charaSprite.AirEnable = true;
                    }
                    break;

                case ECondMove.walk:
                    break;

                case ECondMove.jump:
                    // Entering a jump restarts its timer and progress from zero.
                    this.jump_timer = 0.0f;
                    this.jump_measure = 0.0f;
                    break;
            }
        }
    }


    private EMovePattern MovePattern
    {
        get
        {
            return this._move_pattern;
        }
        set
        {
            this._move_pattern = value;
            switch( this._move_pattern )
            {
                case EMovePattern._none_:
                    break;

                case EMovePattern.jump:
                    MstDollTypeData type_data = MstData.LibraryDollTypeData.Get(this.DollType);
                    if (type_data != null)
                    {
                        // Range and wait come from the doll type only when they are positive;
                        // otherwise the earlier jump_range and jump_delay stay.
                        if (type_data.JumpRange > 0)
                        {
                            this.jump_range = type_data.JumpRangeFloat;
                        }
                        if (type_data.JumpWait > 0)
                        {
                            this.jump_delay = type_data.JumpWait;
                        }
                    }
                    break;

                case EMovePattern.free_ran:
                    break;
            }
        }
    }

    public void MovePatternEnd()
    {
        if (this.Cond == ECond.attack)
        {
            // A teleported attacker first goes to teleport_back before any pattern-based state.
            if( this.isNowTeleport == true )
            {
                this.Cond = ECond.teleport_back;
                return;
            }
        }

        switch( this.MovePattern )
        {
            case EMovePattern._none_:
            case EMovePattern.jump:
                this.Cond = ECond.stand;
                break;
            case EMovePattern.free_ran:
                // A free-range unit goes back to moving only after its raptores target has died;
                // otherwise it stands.
                if( this.isRaptoresAttackTargetDead == false )
                {
                    this.Cond = ECond.stand;
                }
                else
                {
                    this.Cond = ECond.move;
                }
                break;

            default:
                // For other patterns an enemy that is not blocked keeps moving, and anything else
                // stands.
                if( (this.isEnemy == true)&&(this.isFree == true ) )
                {
                    this.Cond = ECond.move;
                }
                else
                {
                    this.Cond = ECond.stand;
                }
                break;
        }
    }

    /// <summary>
    /// 空から降りてきたかのチェック
    /// </summary>
    public bool isSky
    {
        get
        {
            return this.MoveCond == ECondMove.sky;
        }
    }

    /// <summary>
    /// ジャンプ中かどうか
    /// </summary>
    public bool isJump
    {
        get
        {
            return this.MoveCond == ECondMove.jump;
        }
    }

    private void BlockRefreshUpdate()
    {
        foreach( BaseCharaPrefab work in this.block_lock.ListCharaPrefab )
        {
            // Pairs are dropped when the partner is no longer a valid block partner or when this
            // unit is itself in block refresh.
            if( (ToBlock(work) == false)||(this.isBlockRefresh == true) )
            {
                this.BlockRemoveLogAppend(work,this);
            }
        }

        foreach( BaseCharaPrefab work in this.block_target.ListCharaPrefab )
        {
            if( (ToBlock(work) == false)||(this.isBlockRefresh == true) )
            {
                this.BlockRemoveLogAppend(this,work);
            }
        }

        // Both holders are released after the removals have been logged.
        this.block_target.doRelease();
        this.block_lock.doRelease();
    }

    /// <summary>
    /// 拾う敵かどうか
    /// </summary>
    /// <value><c>true</c> if pickup; otherwise, <c>false</c>.</value>
    public bool isPickup
    {
        get
        {
            // Being blown off counts as being picked up for the search checks.
            return (this._cond == ECond.pickup)||(this._cond == ECond.blow_off);
        }
    }

    /// <summary>
    /// 拾える状態かどうか
    /// </summary>
    /// <value><c>true</c> if can pickup; otherwise, <c>false</c>.</value>
    public bool canPickup
    {
        get
        {
            return (this.Cond == ECond.stand);
        }
    }

    /// <summary>
    /// 変形できる状態かどうか
    /// </summary>
    public bool canPosChange
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// 変形中
    /// </summary>
    public bool isChangeMove
    {
        get
        {
            return (this.Cond == ECond.pos_change_move);
        }
    }

    /// <summary>
    /// 攻撃中かどうか
    /// </summary>
    public bool isAttack
    {
        get
        {
            return this._cond == ECond.attack;
        }
    }

    /// <summary>
    /// 死んでいるかどうか
    /// </summary>
    public bool isDead
    {
        get
        {
            // dead, erase and blast_stay all count as dead.
            return (this._cond == ECond.dead)||(this._cond == ECond.erase)||(this._cond == ECond.blast_stay);
        }
    }

    public bool isErase
    {
        get
        {
            return this._cond == ECond.erase;
        }
    }

    public bool isHpMax
    {
        get
        {
            if( baseData.charaParameter.Hp == baseData.charaParameter.MaxHp )
            {
                return true;
            }
            return false;
        }
    }

    public bool DeadHp
    {
        get{ return this.deadHp; }
        set{ this.deadHp = value; }
    }
    public int isNowHp
    {
        get
        {
            // With deadHp set the unit reports 0 of 1, so an HP ratio reads 0 whatever the stored
            // values are.
            if( this.deadHp )
            {
                return 0;
            }
            return baseData.charaParameter.Hp;
        }
    }

    public int isNowMaxHp
    {
        get
        {
            if( this.deadHp )
            {
                return 1;
            }
            return baseData.charaParameter.MaxHp;
        }
    }

    /// <summary>
    /// キャラ位置情報
    /// </summary>
    public virtual Vector2 location
    {
        get
        {
            Vector3 pos_a = this.gameObject.transform.localPosition;
            return new Vector2( pos_a.x , pos_a.y );
        }
        set
        {
            // Depth is derived from position: z = -1 + y/10 + x/100, so x=2, y=3 gives -0.68.
            this.gameObject.transform.localPosition = new Vector3( value.x , value.y , -1.0f + (value.y/10.0f+value.x/100.0f) );
            // All five range circles share one point, raised by HitRadiusY from the foot position;
            // locationPrimitivePos computes the same point.
            Vector2 point = new Vector2( value.x , value.y + this.HitRadiusY );
            this._hitBound.point = point;
            this._scoutingBound.point = point;
            this._attackRange.point = point;
            this._skilRange.point = point;
            this._blockRange.point = point;
        }
    }

    public virtual Vector2 locationPrimitivePos
    {
        get
        {
            Vector2 result = new Vector2( this.location.x , this.location.y + this.HitRadiusY );
            return result;
        }
    }

    public virtual Rect boundLayout
    {
        get
        {
            return this._boundLayout;
        }
    }

    /// <summary>
    /// 攻撃バウンディング
    /// </summary>
    /// <value>The bound attack.</value>
    public virtual calrivio.math.Circle2D boundAttack
    {
        get
        {
            return this._attackRange;
        }
    }

    /// <summary>
    /// マップデータの取得
    /// </summary>
    public MapRect OccupyMap
    {
        get{ return this.occupy_map; }
    }
    public bool OccupyMapCharaPut
    {
        set
        {
            // Without a cell, there is nothing to update.
            if( this.occupy_map == null )
            {
                return;
            }
            this.occupy_map.CharaPut = value;
        }
    }

    /// <summary>
    /// マップデータのセット
    /// </summary>
    /// <param name="map_rect">Map rect.</param>
    public void SetOccupyMap(MapRect map_rect)
    {
        // The cell is stored before the effect check, so it is kept even when no effect manager
        // exists yet.
        this.occupy_map = map_rect;

        if( this.battle_status_effect_manager == null )
        {
            return;
        }

        // Effects of the previous cell are removed before the new cell's effects are added, so map
        // effects never build up from cell to cell.
        this.UnderBattleStatusEffectRemove(BattleStatusEffect.StatusEffectKind.map);

        foreach( MstMapSpecialEffect mmse in map_rect.MapSpecialEffectList )
        {
            if( mmse == null)
            {
                continue;
            }
            this.SetMapSpecialEffect(mmse.Id);
        }
    }

    public void SetOccupyOnlyMap(MapRect map_rect)
    {
        // Changes the cell without touching map status effects.
        this.occupy_map = map_rect;
    }


    private void SetMapSpecialEffect(int id)
    {
        // The effect entry is chosen by id and this unit's disposition.
        MstMapSpecialEffect mmse = MstData.LibraryMapSpecialEffect.Get(id,this.disposition);
        if( mmse == null )
        {
            // When no entry exists, map-kind effects are removed instead of added.
            this.BattleStatusEffectRemoveLogAppend(BattleStatusEffect.StatusEffectKind.map);
            return;
        }

        this.BattleStatusEffectAppend(BattleStatusEffect.GetMapSpecialEffectData(mmse));
    }
}
