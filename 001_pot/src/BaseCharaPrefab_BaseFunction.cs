/*
 * Drives a battle unit's skill attacks and its normal target search as state machines that are
 * called once per frame. Each onConditionSkil method is a switch on _cond_step_skil that changes
 * the step at most once per call. These methods read the shared skil_target list and keep time in
 * attack_timer and stay_timer by adding Time.deltaTime. Their end step hands control back by
 * setting CondStep to skil_outro. onConditionAutoSkil moves CondStep from intro to effect to
 * attack, and SkillFunction applies the skill by its type. NormalAttackSearch, BlockAttackSearch
 * and BlockAttackTargetList fill attack_target from blocking units and range searches, then filter
 * the result by side.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using pot;

//ベースクラスのアタック等動作に関する関数クラス
public partial class BaseCharaPrefab : MonoBehaviour {

    /// <summary>
    /// Teleport skill attack. Init resets the timers and moves to movechk. When the list has a live
    /// first target, init also sorts the list nearest first and stores that target's position in
    /// dashTargetPos. movechk goes to foward. Wait starts an attack at 0.3-second intervals.
    /// Attacking deals the hit at once, without waiting for an animation trigger, and goes back to
    /// wait.
    /// </summary>
    protected virtual void onConditionSkilTeleportAttack(MstSkillData skil) {
        switch (this._cond_step_skil) {
            //共通処理開始
        case ECondStepSkil.skil_attack_init:
            //アタック動作用遅延タイマー設定
            this.stay_delay = 15.0f;
            //アタック開始（プレイヤーに到達した）
            this.stay_timer = 0.0f;
            this.attack_timer = 0.0f;
            // The step is set before the target checks, so init moves on to movechk even when no
            // valid target exists; in that case the sort is skipped.
            this._cond_step_skil = ECondStepSkil.skil_attack_movechk;
			if (skil_target == null) {
				break;
			}
			if ( skil_target.Count < 1 ) {
				break;
			}
			if ( skil_target[0] == null ) {
				break;
			}
			if (skil_target[0].isDead) {
				break;
			}
            // Sorts nearest first. Distances are scaled by 1000 and the difference is truncated to
            // int, so targets less than 0.001 apart in distance compare equal: 1.2345 against
            // 1.2340 gives (int)0.5, which is 0.
            skil_target.Sort((a, b) => (int)(1000f * Vector2.Distance(this.location, a.location) - 1000f * Vector2.Distance(this.location, b.location))*1);
            this.dashTargetPos = new Vector2( skil_target[0].location.x, skil_target[0].location.y );
            break;
        case ECondStepSkil.skil_attack_wait:
            // attack_timer is zeroed on every 0.3-second tick, whether or not an attack starts. A
            // null list leaves the step in wait. An empty list, a null first entry or a dead first
            // target ends the attack through return.
            if (this.attack_timer>0.3f) {
                this.attack_timer = 0.0f;
                if (skil_target == null) {
                    break;
                }
                if ( skil_target.Count < 1 ) {
                    _cond_step_skil = ECondStepSkil.skil_attack_return;
                    break;
                }
                if ( skil_target[0] == null ) {
                    _cond_step_skil = ECondStepSkil.skil_attack_return;
                    break;
                }
                if (skil_target[0].isDead) {
                    _cond_step_skil = ECondStepSkil.skil_attack_return;
                    break;
                }
                // The swing plays at ten times the normal animation speed; attacking sets it back
                // to 1.
                this.anime_motion_speed = 10.0f;
                Direction attack_direction = this.directionTo(skil_target[0].location);
                this.charaSprite.setAnim(getAnim(EAnimSet.attack, attack_direction), 0 );
                _cond_step_skil = ECondStepSkil.skil_attack_attacking;
            } else {
                // Time is added only on frames without a tick, so stay_timer roughly measures time
                // spent waiting; at 60 fps about 900 such frames pass before the 15-second limit
                // sends the unit to return.
                this.attack_timer = this.attack_timer + Time.deltaTime;
                this.stay_timer = this.stay_timer + Time.deltaTime;
                if ( this.stay_timer > this.stay_delay ) {
                    _cond_step_skil = ECondStepSkil.skil_attack_return;
                }
            }
            break;
        //共通処理終わり
        //移動系動作開始
        case ECondStepSkil.skil_attack_movechk:
            _cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;
        case ECondStepSkil.skil_attack_bigger:
            _cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;
        case ECondStepSkil.skil_attack_foward:
			if (skil_target == null) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
			if ( skil_target.Count < 1 ) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
			if (skil_target[0].isDead) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
            // With a live first target the step stays in foward; this method does not move it on
            // from here. It falls to wait only when the list is null or empty, or its first target
            // is dead.
            break;
        case ECondStepSkil.skil_attack_attacking:
			if (skil_target == null) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
			if ( skil_target.Count < 1 ) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
			if ( skil_target[0] == null ) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
            // Bow and fireball attack types launch a projectile at the nearest target; every other
            // type logs the damage on that target directly.
            onAttackSE(this);
            switch (baseData.charaParameter.attackType) {
            case AttackType.bow:
            case AttackType.fireball:
                SkillProjectleAdd(skil_target[0]);
                break;
            default:
                skil_target[0].PuppetDamageLogAppend(this);
                break;
            }
            this.anime_motion_speed = 1.0f;
            // Goes back to the standing animation facing up, keeping the sprite's current time,
            // until the next tick in wait.
            this.charaSprite.setAnim(getAnim(this._stand_anime, Direction.up), charaSprite.Time);
            _cond_step_skil = ECondStepSkil.skil_attack_wait;
            break;
        // return has no action in this method. little moves to end, and end hands control back by
        // setting CondStep to skil_outro.
        case ECondStepSkil.skil_attack_return:
            break;
        case ECondStepSkil.skil_attack_little:
            _cond_step_skil = ECondStepSkil.skil_attack_end;
            break;
        //移動系動作終わり
        //エンド処理開始
        case ECondStepSkil.skil_attack_end:
            CondStep = ECondStep.skil_outro;
            this.anime_motion_speed = 1.0f;
            break;
        //エンド処理終わり
        }
    }

    /// <summary>
    /// Copy skill. Init hides the unit and, when there is a live first target, takes on the sprite
    /// of the nearest target's unit. Attacking strikes on the sprite's attack trigger. The end step
    /// rebuilds this unit's parameters from the target's master unit and level, keeps its own user
    /// unit record, and shows the unit again.
    /// </summary>
    protected virtual void onConditionSkilCopyAttack(MstSkillData skil) {
        switch (this._cond_step_skil) {
            //共通処理開始
        case ECondStepSkil.skil_attack_init:
            //アタック動作用遅延タイマー設定
            this.stay_delay = 15.0f;
            //アタック開始（プレイヤーに到達した）
            this.stay_timer = 0.0f;
            this.attack_timer = 0.0f;
            this._cond_step_skil = ECondStepSkil.skil_attack_movechk;
            // The object is deactivated before the target checks, so it stays hidden even when no
            // target is found; in this method only the end step turns it back on.
            this.gameObject.SetActive(false);
			if (skil_target == null) {
				break;
			}
			if ( skil_target.Count < 1 ) {
				break;
			}
			if ( skil_target[0] == null ) {
				break;
			}
			if (skil_target[0].isDead) {
				break;
			}
            skil_target.Sort((a, b) => (int)(1000f * Vector2.Distance(this.location, a.location) - 1000f * Vector2.Distance(this.location, b.location))*1);
            this.dashTargetPos = new Vector2( skil_target[0].location.x, skil_target[0].location.y );
            // Swaps in the sprite registered for the nearest target's master unit Id.
            charaSprite.ResSprite = RuntimeData.GetUnitSprite(skil_target[0].getCharaParameter().mstUnit.Id);
            break;
        case ECondStepSkil.skil_attack_wait:
            // Unlike the teleport version, wait has no timer here and goes straight to return.
            this._cond_step_skil = ECondStepSkil.skil_attack_return;
            break;
        //共通処理終わり
        //移動系動作開始
        case ECondStepSkil.skil_attack_movechk:
            this._cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;
        case ECondStepSkil.skil_attack_bigger:
            _cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;
        case ECondStepSkil.skil_attack_foward:
			if (skil_target == null) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
			if ( skil_target.Count < 1 ) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
			if (skil_target[0].isDead) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
            break;
        case ECondStepSkil.skil_attack_attacking:
			if (skil_target == null) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
			if ( skil_target.Count < 1 ) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
			if ( skil_target[0] == null ) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
            // The hit lands only on the frame the sprite reports AttackTrigger. If the animation
            // ends without a trigger, the step drops back to wait and no damage is dealt.
            if ( charaSprite.AttackTrigger ) {
                onAttackSE(this);
                int skil_attack = this.attack+ skil_target[0].getCharaParameter().MaxHp + skil_target[0].getCharaParameter().defense;
                switch (baseData.charaParameter.attackType) {
                case AttackType.bow:
                case AttackType.fireball:
                    SkillProjectleAdd(skil_target[0]);
                    break;
                default:
                    skil_target[0].PuppetDamageLogAppend(this);
                    break;
                }

                this.charaSprite.setAnim(getAnim(_stand_anime, Direction.up), charaSprite.Time);
                _cond_step_skil = ECondStepSkil.skil_attack_wait;
            } else if (charaSprite.isEnd) {
                _cond_step_skil = ECondStepSkil.skil_attack_wait;
            }
            break;
        case ECondStepSkil.skil_attack_return:
            break;
        case ECondStepSkil.skil_attack_little:
            _cond_step_skil = ECondStepSkil.skil_attack_end;
            break;
        //移動系動作終わり
        //エンド処理開始
        case ECondStepSkil.skil_attack_end:
            CondStep = ECondStep.skil_outro;
            // The end step reads skil_target[0] for the copied unit. With no target left it only
            // turns the unit back on.
            if (skil_target == null || skil_target.Count < 1 || skil_target[0] == null) {
                this.gameObject.SetActive(true);
                break;
            }
            // The new parameters use the target's master unit at the target's level. This unit's
            // own user record is set on cp before cp is wrapped in a fresh CharaParameter, and
            // StatusInit is called before the unit is shown again.
            MstUnitData unit_data = skil_target[0].baseData.charaParameter.mstUnit;
            UsrUnitData unit_record = baseData.charaParameter.usrUnit;
            CharaParameter cp = new CharaParameter(unit_data, skil_target[0].baseData.charaParameter.level);
            cp.usrUnit = unit_record;
            baseData.charaParameter = new CharaParameter(cp);
            StatusInit();
            this.gameObject.SetActive(true);
            break;
        //エンド処理終わり
        }
    }
    /// <summary>
    /// Stay skill: the unit attacks from where it stands. At each AttackDelayWait interval, wait
    /// runs a new search with onAttackSearch, turns toward the first result and starts the attack
    /// animation. On AttackTrigger the unit hits that target and clears the list, so the next
    /// attack needs a fresh search. After stay_delay seconds of waiting, the step moves to return.
    /// </summary>
    protected virtual void onConditionSkilStayAttack(MstSkillData skil) {
        switch (this._cond_step_skil) {
            //共通処理開始
        case ECondStepSkil.skil_attack_init:
            //アタック動作用遅延タイマー設定
            this.stay_delay = 15.0f;
            //アタック開始（プレイヤーに到達した）
            this.stay_timer = 0.0f;
            this.attack_timer = 0.0f;
            this._cond_step_skil = ECondStepSkil.skil_attack_movechk;
            break;
        case ECondStepSkil.skil_attack_wait:
            if (this.attack_timer>this.AttackDelayWait) {
                this.attack_timer = 0.0f;
                // The search runs again at each interval, so targets that entered range during the
                // wait are found. A null or empty result, a null first entry or a dead first
                // target keeps the step in wait until the next interval.
                SkilTarget = new List<BaseCharaPrefab>();
                SkilTarget = onAttackSearch(this);
                if (skil_target == null) {
                    break;
                }
                if ( skil_target.Count < 1 ) {
                    break;
                }
                if ( skil_target[0] == null ) {
                    break;
                }
                if (skil_target[0].isDead) {
                    break;
                }
                Direction attack_direction = this.directionTo(skil_target[0].location);
                this.charaSprite.setAnim(getAnim(EAnimSet.attack, attack_direction), 0 );
                _cond_step_skil = ECondStepSkil.skil_attack_attacking;
            } else {
                this.attack_timer = this.attack_timer + Time.deltaTime;
                this.stay_timer = this.stay_timer + Time.deltaTime;
                if ( this.stay_timer > this.stay_delay ) {
                    _cond_step_skil = ECondStepSkil.skil_attack_return;
                }
            }
            break;
        //共通処理終わり
        //移動系動作開始
        case ECondStepSkil.skil_attack_movechk:
            _cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;
        case ECondStepSkil.skil_attack_bigger:
            _cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;
        case ECondStepSkil.skil_attack_foward:
			if (skil_target == null) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
			if ( skil_target.Count < 1 ) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
			if (skil_target[0].isDead) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
            break;
        case ECondStepSkil.skil_attack_attacking:
			if (skil_target == null) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
			if ( skil_target.Count < 1 ) {
				_cond_step_skil = ECondStepSkil.skil_attack_wait;
				break;
			}
            if ( charaSprite.AttackTrigger ) {
                onAttackSE(this);
                switch (baseData.charaParameter.attackType) {
                case AttackType.bow:
                case AttackType.fireball:
                    SkillProjectleAdd(skil_target[0]);
                    break;
                default:
                    skil_target[0].PuppetDamageLogAppend(this);
                    break;
                }
                // After the list is cleared, a later call in this step sees Count < 1 and goes to
                // wait; the next target comes only from the search in wait.
                skil_target.Clear();
                this.charaSprite.setAnim(getAnim(_stand_anime, Direction.up), charaSprite.Time);
                _cond_step_skil = ECondStepSkil.skil_attack_wait;
            } else if (charaSprite.isEnd) {
                _cond_step_skil = ECondStepSkil.skil_attack_wait;
            }
            break;
        case ECondStepSkil.skil_attack_return:
            break;
        case ECondStepSkil.skil_attack_little:
            _cond_step_skil = ECondStepSkil.skil_attack_end;
            break;
        //移動系動作終わり
        //エンド処理開始
        case ECondStepSkil.skil_attack_end:
            CondStep = ECondStep.skil_outro;
            break;
        //エンド処理終わり
        }
    }
    /// <summary>
    /// Big attack, which takes no skill data. Init goes to bigger. bigger holds while the first
    /// target lives and goes to return otherwise. From foward the unit plays the downward attack
    /// animation and moves to attacking. On the AttackTrigger frame, attacking hits every live
    /// target in the list that is not picked up, all at once. return goes to little, and little
    /// holds; this method never reaches end on its own.
    /// </summary>
    protected virtual void onConditionSkilBigAttack() {
        switch (this._cond_step_skil) {
            //共通処理開始
        case ECondStepSkil.skil_attack_init:
            this._cond_step_skil = ECondStepSkil.skil_attack_bigger;
            break;
        //共通処理終わり
        //移動系動作開始
        case ECondStepSkil.skil_attack_bigger:
			if (skil_target == null) {
				_cond_step_skil = ECondStepSkil.skil_attack_return;
				break;
			}
			if ( skil_target.Count < 1 ) {
				_cond_step_skil = ECondStepSkil.skil_attack_return;
				break;
			}
			if (skil_target[0].isDead) {
				_cond_step_skil = ECondStepSkil.skil_attack_return;
				break;
			}
            break;
        case ECondStepSkil.skil_attack_foward:
            // After AnimId and the two setAnim calls, the last animation set is the attack
            // animation facing down.
            this.charaSprite.AnimId = getAnim(EAnimSet.attack, Direction.up);
            this.charaSprite.setAnim(getAnim(_stand_anime, Direction.up), charaSprite.Time);
            this.charaSprite.setAnim(getAnim(EAnimSet.attack, Direction.down), charaSprite.Time);
            _cond_step_skil = ECondStepSkil.skil_attack_attacking;
            break;
        case ECondStepSkil.skil_attack_attacking:
			if (skil_target == null) {
				_cond_step_skil = ECondStepSkil.skil_attack_return;
				break;
			}
			if ( skil_target.Count < 1 ) {
				_cond_step_skil = ECondStepSkil.skil_attack_return;
				break;
			}
            if ( charaSprite.AttackTrigger ) {
                onAttackSE(this);
                foreach (var target in skil_target) {
                    // Dead or picked-up units take no damage, but they are cleared from the list
                    // with the rest after the hit.
                    if (target.isDead || target.isPickup ) {continue;}
                    target.PuppetDamageLogAppend(this);
                }
                skil_target.Clear();
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            } else if (charaSprite.isEnd) {
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }
            break;
        case ECondStepSkil.skil_attack_return:
            _cond_step_skil = ECondStepSkil.skil_attack_little;
            break;
        case ECondStepSkil.skil_attack_little:
            break;
        //移動系動作終わり
        //エンド処理開始
        case ECondStepSkil.skil_attack_end:
            
            CondStep = ECondStep.skil_outro;
            break;
        //エンド処理終わり
        }
    }
    /// <summary>
    /// Dash skill. Init sorts the targets nearest first, sets dashDist and starts an empty
    /// PierceAttackList. It stores in dashTargetPos and dashDir a direction toward the nearest
    /// target. foward searches for units in contact on each call and logs damage on each live unit
    /// it finds. Each hit unit is recorded in PierceAttackList, which is passed back to
    /// onContactSearch on later calls. attacking and return have no action here.
    /// </summary>
    protected virtual void onConditionSkilDashAttack(MstSkillData skil) {
        switch (this._cond_step_skil) {
            //共通処理開始
        case ECondStepSkil.skil_attack_init:
			if (skil_target == null) {
				_cond_step_skil = ECondStepSkil.skil_attack_return;
				break;
			}
			if ( skil_target.Count < 1 ) {
				_cond_step_skil = ECondStepSkil.skil_attack_return;
				break;
			}
            skil_target.Sort((a, b) => (int)(1000f * Vector2.Distance(this.location, a.location) - 1000f * Vector2.Distance(this.location, b.location))*1);
            // dashDist is half the skill range radius; for example, a radius of 4 gives a dash
            // distance of 2.
            this.dashDist = this.skilRange.radius / 2.0f;
            this.PierceAttackList = new List<BaseCharaPrefab>();
            // Here dashTargetPos holds an offset, not a position, and it is scaled so that no
            // component exceeds 1 in size. Offset (4, 2): |x| = 4 > 1, so both parts are divided
            // by 4, giving (1, 0.5). Offset (1, 3): x passes, |y| = 3, giving (0.33, 1). Offsets
            // already within 1, such as (0.5, 0.2), stay as they are.
            this.dashTargetPos = skil_target[0].location - this.location;
            if (Math.Abs( this.dashTargetPos.x ) > 1.0f) {
                float abs_x = Math.Abs(this.dashTargetPos.x);
                this.dashTargetPos.x /= abs_x;
                this.dashTargetPos.y /= abs_x;
            }
            if (Math.Abs( this.dashTargetPos.y ) > 1.0f) {
                // x is divided first, so both divisions use |y| as it was before y changes.
                this.dashTargetPos.x /= Math.Abs(this.dashTargetPos.y);
                this.dashTargetPos.y /= Math.Abs(this.dashTargetPos.y);
            }
            this.dashDir = this.directionTo(skil_target[0].location);
            this._cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;
        //共通処理終わり
        //移動系動作開始
        case ECondStepSkil.skil_attack_bigger:
            this._cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;
        case ECondStepSkil.skil_attack_foward:
            // Searches contact range on every call of this step. An empty result leaves the step
            // unchanged, so the dash goes on.
            this.SkilTarget = onContactSearch( contactRange, isEnemy, PierceAttackList );
            if (skil_target == null) {
                break;
            }
			if ( skil_target.Count < 1 ) {
                break;
            }
            onAttackSE(this);
            foreach (var target in skil_target) {
                if (target.isDead || target.isPickup ) {continue;}
                this.PierceAttackList.Add( target );
                target.PuppetDamageLogAppend( this );
            }
            skil_target.Clear();
            break;
        case ECondStepSkil.skil_attack_attacking:
            break;
        case ECondStepSkil.skil_attack_return:
            break;
        case ECondStepSkil.skil_attack_little:
            _cond_step_skil = ECondStepSkil.skil_attack_end;
            break;
        //移動系動作終わり
        //エンド処理開始
        case ECondStepSkil.skil_attack_end:
            CondStep = ECondStep.skil_outro;
            break;
        //エンド処理終わり
        }
    }
    /// <summary>
    /// Pierce skill. Init sorts the targets, resets PierceAttackList, stores the nearest target's
    /// local position, starts the attack animation and moves straight to attacking. On
    /// AttackTrigger the unit launches a projectile at the nearest target and clears the list, so
    /// the next call finds the list empty and goes to return. If the animation ends first, the step
    /// passes through search to return.
    /// </summary>
    protected virtual void onConditionSkilPierceAttack(MstSkillData skil) {
        switch (this._cond_step_skil) {
            //共通処理開始
        case ECondStepSkil.skil_attack_init:
			if (skil_target == null) {
				_cond_step_skil = ECondStepSkil.skil_attack_return;
				break;
			}
			if ( skil_target.Count < 1 ) {
				_cond_step_skil = ECondStepSkil.skil_attack_return;
				break;
			}
            skil_target.Sort((a, b) => (int)(1000f * Vector2.Distance(this.location, a.location) - 1000f * Vector2.Distance(this.location, b.location))*1);
            this.PierceAttackList = new List<BaseCharaPrefab>();
            // Unlike in the dash skill, dashTargetPos here is the target's transform
            // localPosition, not an offset from this unit.
            this.dashTargetPos = skil_target[0].gameObject.transform.localPosition;
            this.charaSprite.AnimId = getAnim(EAnimSet.attack, Direction.up);
            this.charaSprite.setAnim(getAnim(_stand_anime, Direction.up), charaSprite.Time);
            this.charaSprite.setAnim(getAnim(EAnimSet.attack, Direction.down), charaSprite.Time);
            _cond_step_skil = ECondStepSkil.skil_attack_attacking;
            break;
        //共通処理終わり
        //移動系動作開始
        case ECondStepSkil.skil_attack_bigger:
            _cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;
        case ECondStepSkil.skil_attack_foward:
            _cond_step_skil = ECondStepSkil.skil_attack_attacking;
            break;
        case ECondStepSkil.skil_attack_attacking:
			if (skil_target == null) {
				_cond_step_skil = ECondStepSkil.skil_attack_return;
				break;
			}
			if ( skil_target.Count < 1 ) {
				_cond_step_skil = ECondStepSkil.skil_attack_return;
				break;
			}
            if ( charaSprite.AttackTrigger ) {
                onAttackSE(this);
                SkillProjectleAdd( skil_target[0] );
                skil_target.Clear();
            } else if (charaSprite.isEnd) {
                _cond_step_skil = ECondStepSkil.skil_attack_search;
            }
            break;
        case ECondStepSkil.skil_attack_search:
            _cond_step_skil = ECondStepSkil.skil_attack_return;
            break;
        case ECondStepSkil.skil_attack_return:
            break;
        case ECondStepSkil.skil_attack_little:
            _cond_step_skil = ECondStepSkil.skil_attack_end;
            break;
        //移動系動作終わり
        //エンド処理開始
        case ECondStepSkil.skil_attack_end:
            CondStep = ECondStep.skil_outro;
            break;
        //エンド処理終わり
        }
    }

    /// <summary>
    /// Applies the skill according to its type and returns the next CondStep. Attack skills add a
    /// temporary status effect built from the skill data, collect targets with onSkillSearch and
    /// start the attack state machine at init, returning skil_attack. Recovery, Defense, Disability
    /// and Support log skill damage with -1 on every non-null target found and return skil_end. The
    /// last three also log a success line for each target. CostGet logs skill damage on this unit
    /// itself.
    /// </summary>
    protected virtual ECondStep SkillFunction( MstSkillData skil ) {
        switch ( skil.Type ) {
        case SkillType.Attack:
            // onConditionAutoSkil removes the skill_attack_temp effect kind at skil_end.
            BattleStatusEffectAppend(BattleStatusEffect.GetTempSkillData(skil), false);
            SkilTarget = onSkillSearch(this, skil);
            _cond_step_skil = ECondStepSkil.skil_attack_init;
            return ECondStep.skil_attack;
        case SkillType.Recovery:
            SkilTarget = onSkillSearch(this, skil);
            if ( SkilTarget != null ) {
                foreach (var target  in SkilTarget) {
                    if (target == null) continue;
                    target.PuppetSkillDamageLogAppend(this, -1);
                }
            }
            return ECondStep.skil_end;
        case SkillType.Defense:
        case SkillType.Disability:
        case SkillType.Support:
            SkilTarget = onSkillSearch(this, skil);
            if ( SkilTarget != null ) {
                foreach (var target  in SkilTarget) {
                    if (target == null) continue;
                    Logger.battle.log(skil.SkillName + ":能力変化成功");
                    target.PuppetSkillDamageLogAppend(this, -1);
                }
            }
            return ECondStep.skil_end;
        case SkillType.CostGet:
            PuppetSkillDamageLogAppend(this, -1);
            return ECondStep.skil_end;
        // CoinAdvent has no action here and ends the skill at once.
        case SkillType.CoinAdvent:
            return ECondStep.skil_end;
        default:
            Logger.battle.log("スキルがない");
            // An unknown type is logged, then Debug.Break pauses the Unity editor, and the skill
            // ends.
            UnityEngine.Debug.Break();
            return ECondStep.skil_end;
        }
    }

    /// <summary>
    /// Runs the unit's auto skill, which is read from its master unit on every call, as a state
    /// machine on CondStep. intro waits for the sprite animation to end, and cutin waits until
    /// cutinObj is gone. effect applies the skill, and attack runs onSkilAction. end removes the
    /// temporary skill_attack_temp effect and returns the unit to move if it is an enemy, or to
    /// stand if it is an ally.
    /// </summary>
    protected virtual void onConditionAutoSkil() {
        MstSkillData skill = baseData.charaParameter.mstUnit.AutoSkillData;
        
        switch (CondStep) {
        case ECondStep.skil_intro:
            if (charaSprite.isEnd) {
                CondStep = BaseCharaPrefab.ECondStep.skil_effect;
            }
            break;
        case ECondStep.skil_cutin:
            if (cutinObj == null) {
                CondStep = BaseCharaPrefab.ECondStep.skil_effect;
            }
            break;
        case ECondStep.skil_wait:
            break;
        case ECondStep.skil_effect:
            // CondStep is set to skil_attack before SkillFunction runs, and SkillFunction's return
            // value is not used, so non-attack skills also enter the attack step from here.
            CondStep = BaseCharaPrefab.ECondStep.skil_attack;
            SkillFunction( skill );
            break;
        case ECondStep.skil_attack:
            onSkilAction( skill );
            break;
        // Neither wait nor outro advances in this method.
        case ECondStep.skil_outro:
            break;
        case ECondStep.skil_end:
            BattleStatusEffectRemoveLogAppend(BattleStatusEffect.StatusEffectKind.skill_attack_temp);
            if (isEnemy) {
                Cond = BaseCharaPrefab.ECond.move;
            } else {
                Cond = BaseCharaPrefab.ECond.stand;
            }
            break;
        }
    }

    /// <summary>
    /// Adds experience for cp to this unit's user record through MainUpdate. Nothing happens for
    /// enemies, for units without a user record, for a null or summoned cp, or when there is no
    /// MainUpdate instance.
    /// </summary>
    public void ExpAdd( CharaParameter cp ) {
        if (isEnemy || baseData.charaParameter.usrUnit == null) return;
        if (cp == null || cp.summon) return;
            if ( MainUpdate.Instance != null ) {
                MainUpdate.Instance.Experience.ExpAdd( cp, baseData.charaParameter.usrUnit.UnitID );
            }
    }

    /// <summary>
    /// Chooses the idle animation and facing. The current animation set is kept as _stand_anime
    /// only when it is stand or astand. Enemies that are not free use astand and face the main
    /// target, then return before the sprite is touched. Other units use stand when there is no
    /// main target, or astand facing it. The sprite's AnimId changes only when the chosen set
    /// differs from the one at the start.
    /// </summary>
    public void CheckStayAnime() {
        switch ( this.currentAnimSet ) {
        case EAnimSet.stand:
        case EAnimSet.astand:
            _stand_anime = this.currentAnimSet;
            break;
        default:
            break;
        }
        EAnimSet orig_anime = _stand_anime;
        if ( isEnemy && !isFree ) {
            // attack_target holds the block_lock list only while AttackMainTarget is read, and it
            // is restored afterwards, so the stored targets stay as they were.
            var original_targets = attack_target;
            attack_target = block_lock.ListCharaPrefab;
            if (AttackMainTarget != null) {
                _stand_dir = this.directionTo(AttackMainTarget.location);
            }
            attack_target = original_targets;
            _stand_anime = EAnimSet.astand;
            return;
        }
        else {
            if (AttackMainTarget == null) {
                _stand_anime = EAnimSet.stand;
            } else {
                _stand_dir = this.directionTo(AttackMainTarget.location);
                _stand_anime = EAnimSet.astand;
            }
        }
        if (orig_anime == _stand_anime) {
        } else {
            charaSprite.AnimId = getAnim(EAnimSet.stand, _stand_dir);
            charaSprite.AnimId = getAnim(_stand_anime, _stand_dir);
        }
    }

    /*
        攻撃ターゲットの探査
     */
    public void NormalAttackSearch() {
        // No search runs while teleporting, or while ninja mode has a teleport target. Blocking
        // units come first: if BlockAttackSearch finds a valid target, its list stands. Otherwise
        // special mode searches with onAttackSearch and returns at once, so only far mode gets the
        // raptores override and the battle-area check below.
        if (isNowTeleport ) {
            return;
        }
        if (isNinjaActive && teleport_target != null) {
            return;
        }
        if ( BlockAttackSearch() ) {
            return;
        }
        if ( isSpecialAttack ) {
            AttackMode = eAttackMode.special;
            if (SpecialAttackData == null) {
                attack_target = null;
            }
            else {
                attack_target = onAttackSearch(this);
            }
            return;
        } else {
            AttackMode = eAttackMode.far;
            if ( FarAttackData == null ) {
                attack_target = null;
            }
            else {
	            AttackMeans am = FarAttackData.AttackMeans;
        	    attack_target = onAttackSearch( this );
            }
        }
        // With free-run search on and the raptores target alive, the list is replaced by that
        // single unit. Outside the battle area no target is kept.
        if (isFreeRanSearch && !isRaptoresAttackTargetDead) {
            attack_target = new List<BaseCharaPrefab>();
            attack_target.Add(raptores_attack_target);
        }
        if (!isBattleAreaExistence) {
            attack_target = null;
        }
    }

    /// <summary>
    /// Picks the attack mode, then fills attack_target from blocking units. Special mode stays
    /// special. Otherwise proximity mode is used, falling back to far when there is no proximity
    /// data. With neither kind of data it returns false and leaves attack_target unchanged.
    /// </summary>
    public bool BlockAttackSearch() {
        if ( isSpecialAttack ) {
            AttackMode = eAttackMode.special;
            if ( BlockAttackTargetList()) {
                return true;
            }
            return false;
        }
        AttackMode = eAttackMode.proximity;
        if ( ProximityAttackData == null ) {
            AttackMode = eAttackMode.far;
            if ( FarAttackData == null ) {
                return false;
            }
        }
        if ( BlockAttackTargetList()) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds attack_target from block_target, or else from a copy of the block_lock list. In far
    /// or special mode it also adds any onAttackSearch results not already present. Each live entry
    /// is then checked against AttackData.TargetEnemy. Null and dead entries are skipped by the
    /// check and stay in the list.
    /// </summary>
    private bool BlockAttackTargetList() {
        attack_target = null;
        if ( block_target.BlockCharaCount >= 1 ) {
            attack_target = block_target.ListCharaPrefab;
        }
        if ( attack_target == null ) {
            if ( block_lock.BlockCharaCount >= 1 ) {
                attack_target = new List<BaseCharaPrefab>();
                foreach ( var lockUnit in block_lock.ListCharaPrefab ) {
                    attack_target.Add( lockUnit );
                }
            }
        }
        if (AttackMode == eAttackMode.far || AttackMode == eAttackMode.special) {
            if (attack_target == null) {
                attack_target = onAttackSearch(this);
            }
            else {
                var addTargets = new List<BaseCharaPrefab>();
                addTargets = onAttackSearch(this);
                if (addTargets != null) {
                    foreach (var t in addTargets) {
                        if (t == null) continue;
                        if (!attack_target.Contains(t)) {
                            attack_target.Add(t);
                        }
                    }
                }
            }
        }
        if (attack_target == null) {
            return false;
        }
        bool teki_flag = false;
        List<BaseCharaPrefab> isteki_list = new List<BaseCharaPrefab>();
        foreach ( var obj in attack_target) {
            if (obj == null || obj.isDead) {
                continue;
            }
            // A unit counts when its same-side result equals TargetEnemy. Example: when this unit
            // and obj both have isEnemy false, the same-side result is true, so obj is kept only
            // if TargetEnemy is true and is removed otherwise.
            bool o_teki = ( ( obj.isEnemy == isEnemy ) == AttackData.TargetEnemy );
            if ( o_teki ) {
                teki_flag = true;
            } else {
                isteki_list.Add(obj);
            }
        }
        // Units are removed after the loop ends, because removing from attack_target while a
        // foreach walks it would throw.
        foreach (var tr in isteki_list) {
            attack_target.Remove( tr );
        }

        // When no unit matches, the list is set to null and false is returned, and
        // NormalAttackSearch then goes on to its own search.
        if ( !teki_flag ) {
            attack_target = null;
        }
        return teki_flag;
    }


    /// <summary>
    /// Passes the damage to the handler registered on onTotalUnderDamage; with no handler, the call
    /// does nothing.
    /// </summary>
    public void TotalDamageSave( int damage ) {
        if ( onTotalUnderDamage != null ) {
            onTotalUnderDamage( damage );
        }
    }

    /// <summary>
    /// Unpacks the attacker's attribute, attack type and rarity, looks up its doll type data, and
    /// passes these to the fuller overload.
    /// </summary>
    public bool inside_underAttack( int attack, CharaParameter cp, MstAttackData attack_data, bool skil_attack, BaseCharaPrefab lastUnit, bool evade ) {
        return inside_underAttack( attack,
                                 cp.attribute, //attribute属性
                                 cp.attackType,  //attackType
                                 cp.rarity,
                                 attack_data,  //AttackData
                                 MstData.LibraryDollTypeData.Get( cp.mstUnit.DollType ),  //人形タイプ
                                 skil_attack, //スキル攻撃か
                                 lastUnit,
                                 evade);
    }
}
