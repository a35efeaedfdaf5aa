/*
 * Runs a character's skill use as a set of per-frame state machines. onSkillHerald plays the skill
 * animation, waits HeraldWait seconds, spawns an effect and reports done once the animation ends.
 * The two condition handlers move CondStep from intro through a cut-in or the herald, then to the
 * attack and end steps. During the attack step, onSkilAction picks one attack-logic handler and
 * one movement handler by the skill's ActionId. Both handlers read and write the shared
 * _cond_step_skil, so each one advances sub-states that the other waits on. Targets live in
 * skil_target and are used up by removal or clearing; damage is dealt directly or queued as
 * projectiles, and at skil_end the character goes back to moving or standing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pot;

public partial class BaseCharaPrefab : MonoBehaviour
{
    /// <summary>
    /// Runs one frame of the pre-skill herald and returns true only when it has finished. The shown
    /// condition handlers set skill_herald_pahse to init in skil_intro before polling. The init
    /// frame only primes the flag, timer, delay and animation, and it returns false without
    /// advancing the animation.
    /// </summary>
    public bool onSkillHerald() {
        switch (skill_herald_pahse) {
        case SkillHeraldPahse.init:
            {
                var skilData = baseData.charaParameter.mstUnit.SkillData;
                skill_herald_effect = false;
                skill_herald_timer = 0.0f;
                // HeraldWait is measured in seconds, because the main phase adds Time.deltaTime to
                // the timer that is compared against it.
                skill_herald_delay = skilData.HeraldWait;
                charaSprite.AnimId = getAnim(EAnimSet.skil, Direction.down);
                skill_herald_pahse = SkillHeraldPahse.main;
            }
            break;
        case SkillHeraldPahse.main:
            doUpdateAnimation();
            // The main phase has two halves. Before the effect spawns, the timer counts up. After
            // it spawns, the code only waits for the skill animation to report isEnd.
            if(skill_herald_effect == true)
            {
                if(charaSprite.isEnd == true){
                    skill_herald_pahse = SkillHeraldPahse.end;
                }
                
            }else{
                // The comparison runs before the increment, so the effect spawns one frame after
                // the timer passes the delay. With delay 0.05 and deltaTime 0.02, the timer reads
                // 0.02, 0.04 and 0.06, and the effect spawns on the fourth frame. With delay 0,
                // the first main frame only increments, because 0 > 0 is false.
                if(skill_herald_timer > skill_herald_delay){
                    // The flag is set in the same frame as the spawn, so the effect is created
                    // only once per herald.
                    skill_herald_effect = true;
                    onBattleEffectCreator(gameObject, 10, disposition, EffectPos, false);
                    
                }else{
                    skill_herald_timer += Time.deltaTime;
                }
            }
            break;
        case SkillHeraldPahse.end:
            // The end phase returns true on every call until something resets the phase to init,
            // so a caller that keeps polling keeps getting true.
            return true;
        }
        return false;
    }

    /// <summary>
    /// Passes the unit's skill data to SkillFunction and uses its return value as the next
    /// CondStep. That is where the step after the herald is decided.
    /// </summary>
    public void SkillAttackStart() {
        var skilData = baseData.charaParameter.mstUnit.SkillData;
        CondStep = SkillFunction(skilData);
    }
    /// <summary>
    /// This variant has no cut-in: intro goes straight to skil_wait, where the herald is polled
    /// every frame. The skil_cutin, skil_effect and skil_outro steps do nothing here, so CondStep
    /// only leaves them through other code.
    /// </summary>
    protected virtual void Multi_onConditionSkil() {
            var skilData = baseData.charaParameter.mstUnit.SkillData;
            switch(CondStep){
            case ECondStep.skil_intro:
                {
                    CondStep = ECondStep.skil_wait;
                    skill_herald_pahse = SkillHeraldPahse.init;
                }
                break;
            case ECondStep.skil_cutin:
                break;
            case ECondStep.skil_wait:
                // If SkillFunction leaves CondStep at skil_wait, onSkillHerald keeps returning
                // true from its end phase, and SkillAttackStart runs again on the next frame.
                if(onSkillHerald() == true)
                {
                    SkillAttackStart();
                }
                break;
            case ECondStep.skil_effect:
                break;
            case ECondStep.skil_attack:
                // onSkilAction runs every frame in this step until the sub-state machine reaches
                // skil_attack_end and sets CondStep to skil_outro.
                onSkilAction(skilData);	
                break;
            case ECondStep.skil_outro:
                break;
            case ECondStep.skil_end:
                // This cleanup removes the temporary skill-attack status and restores the stored
                // standing animation and direction. Changing Cond then hands control away from
                // skill handling: enemies resume moving and everyone else stands.
                BattleStatusEffectRemoveLogAppend(BattleStatusEffect.StatusEffectKind.skill_attack_temp);
                charaSprite.AnimId = getAnim(_stand_anime, _stand_dir);
			    if(isEnemy){
				    Cond = ECond.move;
			    }else{
				    Cond = ECond.stand;
			    }
                break;
            }
    }
    /// <summary>
    /// This variant has a cut-in. Intro spawns it and keeps the returned object in cutinObj. The
    /// cutin step checks cutinObj each frame and moves on to skil_wait once it reads null. This
    /// handler never advances skil_wait itself.
    /// </summary>
    protected virtual void onConditionSkil() {
        var skilData = baseData.charaParameter.mstUnit.SkillData;
        switch(CondStep){
        case ECondStep.skil_intro:
            {	
                CondStep = ECondStep.skil_cutin;
                cutinObj = onSkill_CharaCutin(this, null);
                skill_herald_pahse = SkillHeraldPahse.init;
            }
            break;
        case ECondStep.skil_cutin:
            if(cutinObj == null){
                CondStep = ECondStep.skil_wait;
            }
            break;
        case ECondStep.skil_wait:
            break;
        case ECondStep.skil_effect:
            break;
        case ECondStep.skil_attack:
            // Called every frame of the attack step; the shared sub-state decides what actually
            // happens.
            onSkilAction(skilData);	
            break;
        case ECondStep.skil_outro:
            break;
        case ECondStep.skil_end:
            BattleStatusEffectRemoveLogAppend(BattleStatusEffect.StatusEffectKind.skill_attack_temp);
            charaSprite.AnimId = getAnim(_stand_anime, _stand_dir);
		    if(isEnemy){
			    Cond = ECond.move;
		    }else{
			    Cond = ECond.stand;
		    }
            break;
        }
    }

    // スキルアニメ
    protected virtual void onSkilAction (MstSkillData skil) {
        // Picks a logic handler and a movement handler by ActionId and calls both once per frame,
        // logic first. Because they share _cond_step_skil, the movement handler acts on a state
        // the logic handler set in the same frame. Any ID not listed falls back to the same pair
        // as 60004.
        switch (skil.ActionId) {
        case 60001:			//至近範囲全体攻撃
            onConditionSkilProximityAllAttack(skil);
            onSkilApproach();
            break;
        case 60002:			//遠距離範囲全体攻撃
        case 60003:			//遠距離全体攻撃
            onConditionSkilFarAllAttack(skil);
            onSkilApproach();
            break;
        case 60004:			//遠距離単独攻撃
            onConditionSkilNomarlAttack(skil);
            onSkilApproach();
            break;
        case 60006:			//大型単独攻撃
            onConditionSkilBigAttack();
            onSkilBigger();
            break;
        case 60007:			//貫通攻撃
            onConditionSkilDashAttack(skil);
            onSkilDash();
            break;
        case 60008:			//遠距離単独攻撃(通常敵用)
            onConditionSkilPierceAttack(skil);
            onSkilApproach();
            break;
        case 60009:			//効果飛ばし
            onConditionSkilEffectAttack(skil);
            onSkilApproach();
            break;
        case 100001:		//連射
            onConditionSkilRapidFireAttack(skil);
            onSkilApproach();
            break;
        case 100002:		//テレポート攻撃
            onConditionSkilTeleportAttack(skil);
            onSkilTeleport();
            break;
        case 100003:		//プチコピー攻撃
            onConditionSkilCopyAttack(skil);
            onSkilTeleport();
            break;
        default:
            onConditionSkilNomarlAttack(skil);
            onSkilApproach();
            break;
        }
    }
    // スキルアニメ（動き＞近づく）
    protected virtual void onSkilApproach() {
        // The movement handler for approaching skills acts only in the foward and return
        // sub-states. Every other sub-state is advanced by the logic handler.
        switch(_cond_step_skil){
        case ECondStepSkil.skil_attack_foward:		//攻撃手前移動中
            if(skil_target == null){
                break;
            }
            if(skil_target.Count < 1){
                break;
            }
            if(skil_target[0] != null){
                Vector2 sp1 = Vector2.zero;
                float actDist = 0.0f;
                // The step length is deltaTime times attackmove_speed, so the speed is per second.
                // On arrival, the attack animation restarts from time 0 and the sub-state becomes
                // attacking. While still moving, the current sprite time is passed through, so
                // re-aiming each frame does not restart the animation.
                if(moveTo(location, skil_target[0].location, 1.0f, Time.deltaTime * attackmove_speed, ref sp1, ref actDist) == true){
                    location = sp1;
                    Direction dir = directionTo(skil_target[0].location);
                    charaSprite.setAnim(getAnim(EAnimSet.attack, dir), 0.0f);
                    _cond_step_skil = ECondStepSkil.skil_attack_attacking;
                }else{
                    location = sp1;
                    Direction dir = directionTo(skil_target[0].location);
                    charaSprite.setAnim(getAnim(EAnimSet.attack, dir), charaSprite.Time);
                }
            }
            break;
        case ECondStepSkil.skil_attack_return:		//攻撃位置に戻っていく
            Vector2 sp = Vector2.zero;
            float dist = 0.0f;
            // Walks back to _locationCenter. On arrival it sets skil_attack_little, which the
            // logic handlers turn into skil_attack_end and then into the skil_outro CondStep.
            if(moveTo(location, _locationCenter, 0.0f, Time.deltaTime * attackmove_speed, ref sp, ref dist) == true){
                _cond_step_skil = ECondStepSkil.skil_attack_little;
            }else{
                location = sp;
                Direction returnDir = directionTo(_locationCenter);
                charaSprite.setAnim(getAnim(EAnimSet.attack, returnDir), charaSprite.Time);
            }
            break;
        }
    }
    // スキルアニメ（動き＞大きくなる）
    protected virtual void onSkilBigger() {
        switch(_cond_step_skil){
        // Growth happens only while a first target exists. The scale is multiplied by 1.05 each
        // frame, so the timing is counted in frames, not seconds. Starting from scale 1, 1.05^22
        // is about 2.93 and 1.05^23 is about 3.07, so the switch to foward comes on the 23rd
        // frame.
        case ECondStepSkil.skil_attack_bigger:		//大きくなる
            if(skil_target == null){
                break;
            }
            if(skil_target.Count < 1){
                break;
            }
            if(skil_target[0] != null){
                transform.localScale *= 1.05f;
                if (transform.localScale.y > 3.0f) {
                    Direction dir = directionTo(skil_target[0].location);
                    _cond_step_skil = ECondStepSkil.skil_attack_foward;
                }
                break;
            }
            break;
        case ECondStepSkil.skil_attack_little:			//スケール戻し
            // Shrinks by a factor of 0.95 per frame until y drops below 1. From 3.07 this takes 22
            // frames and ends near 0.99, not exactly 1. It needs no target.
            transform.localScale *= 0.95f;
            if (transform.localScale.y < 1.0f) {
                _cond_step_skil = ECondStepSkil.skil_attack_end;
            }
            break;
        }
    }

    // スキルアニメ（動き＞ダッシュ）
    protected virtual void onSkilDash() {
        // The dash uses a fixed step of deltaTime times 4 rather than attackmove_speed. dashTo
        // writes the remaining distance back into the dashDist field, so the pass ends once that
        // value reaches zero or below. dashTargetPos and dashDir are read here as they were
        // prepared before the dash.
        switch(_cond_step_skil){
        case ECondStepSkil.skil_attack_foward:		//通過
            Vector2 sp2 = Vector2.zero;
            Vector2 pos = dashTargetPos;
            dashTo(location, pos, Time.deltaTime * 4.0f, ref sp2, ref dashDist);
            if(dashDist <= 0.0f){
                location = sp2;
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else{
                location = sp2;
                charaSprite.setAnim(getAnim(EAnimSet.attack, dashDir), charaSprite.Time);
            }
            break;
        case ECondStepSkil.skil_attack_return:		//攻撃位置に戻っていく
            Vector2 sp = Vector2.zero;
            float dist = 0.0f;
            if(moveTo(location, _locationCenter, 0.0f, Time.deltaTime * attackmove_speed, ref sp, ref dist) == true){
                _cond_step_skil = ECondStepSkil.skil_attack_little;
            }else{
                location = sp;
                Direction dir = directionTo(_locationCenter);
                charaSprite.setAnim(getAnim(EAnimSet.attack, dir), charaSprite.Time);
            }
            break;
        default:
            break;
        }
    }
    // スキルアニメ（動き＞テレポート）
    protected virtual void onSkilTeleport() {
        // Every frame, before the switch, the character snaps to the first target's transform
        // localPosition shifted 0.35 along x while that target exists. For example, a target at
        // (2, 1) places the character at (2.35, 1).
        if(skil_target != null && skil_target.Count >= 1)
        {
            if(skil_target[0] != null){
                location = skil_target[0].gameObject.transform.localPosition;
                Vector2 pp = location;
                pp.x += 0.35f;
                location = pp;
            }
        }
        switch(_cond_step_skil){
        case ECondStepSkil.skil_attack_foward:		//ターゲット位置まで
            if(skil_target == null){
                break;
            }
            if(skil_target.Count < 1){
                break;
            }
            if(skil_target[0] != null){
                Vector2 sp1 = Vector2.zero;
                float actDist = 0.0f;
                // A step of 999 lets moveTo cover any distance under 999 in one call. Arrival sets
                // the attack animation from time 0 and switches the sub-state to attacking.
                if(moveTo(location, skil_target[0].location, 1.0f, 999.0f, ref sp1, ref actDist) == true){
                    location = sp1;
                    Direction dir = directionTo(skil_target[0].location);
                    charaSprite.setAnim(getAnim(EAnimSet.attack, dir), 0.0f);
                    charaSprite.setAnim(getAnim(EAnimSet.attack, Direction.left), 0.0f);
                    _cond_step_skil = ECondStepSkil.skil_attack_attacking;
                }else{
                    location = sp1;
                    Direction dir = directionTo(skil_target[0].location);
                    charaSprite.setAnim(getAnim(EAnimSet.attack, dir), charaSprite.Time);
                }
            }
            break;
        case ECondStepSkil.skil_attack_return:		//攻撃位置に戻っていく
            Vector2 sp = Vector2.zero;
            float dist = 0.0f;
            // The return trip also uses the 999 step, so it usually completes in a single call and
            // then hands over to skil_attack_little.
            if(moveTo(location, _locationCenter, 0.0f, 999.0f, ref sp, ref dist) == true){
                _cond_step_skil = ECondStepSkil.skil_attack_little;
            }else{
                location = sp;
                Direction returnDir = directionTo(_locationCenter);
                charaSprite.setAnim(getAnim(EAnimSet.attack, returnDir), charaSprite.Time);
            }
            break;
        }
    }

    //至近範囲全体攻撃
    protected virtual void onConditionSkilProximityAllAttack(MstSkillData skil){
	    // Close-range logic runs init, then movechk, then foward, where the movement handler walks
	    // to the first target and sets attacking. In foward this handler only watches for an empty
	    // list, which sends it to return, or a dead first target, which sends it to search.
	    switch(_cond_step_skil){
        case ECondStepSkil.skil_attack_init:			//攻撃エフェクト
            _cond_step_skil = ECondStepSkil.skil_attack_movechk;
            break;
        case ECondStepSkil.skil_attack_movechk:
            _cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;
        case ECondStepSkil.skil_attack_bigger:		//大きくなる
            _cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;

        case ECondStepSkil.skil_attack_foward:		//攻撃手前移動中
            if(skil_target == null){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target.Count < 1){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target[0].isDead == true){
                _cond_step_skil = ECondStepSkil.skil_attack_search;
            }
            break;
        case ECondStepSkil.skil_attack_attacking:		//攻撃中
            if(skil_target == null){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target.Count < 1){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(charaSprite.AttackTrigger == true && AttackTriggerEnd == false){
                onAttackSE(this);
                AttackTriggerEnd = true;
                // A target that is dead or picked up skips damage and goes straight to search. A
                // live target is damaged, and the state then stays attacking until the animation
                // reports isEnd.
                if(skil_target[0].isDead == true || skil_target[0].isPickup == true)
                {
                    _cond_step_skil = ECondStepSkil.skil_attack_search;
                }else{
                    skil_target[0].PuppetDamageLogAppend(this);
                }
            }else if(charaSprite.isEnd == true){
                _cond_step_skil = ECondStepSkil.skil_attack_search;
            }
            break;
        case ECondStepSkil.skil_attack_search:		//次を選ぶ
            AttackTriggerEnd = false;
            if(skil_target == null){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target.Count < 1){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else{
                // Drops the target just handled and goes back through movechk to foward, so the
                // character walks to the next target. Once the list is empty, the state goes to
                // return.
                skil_target.RemoveAt(0);
                _cond_step_skil = ECondStepSkil.skil_attack_movechk;
            }
            // For bow, fireball and spel attack types, the step is overridden to return after the
            // removal, so those types strike only the first target.
            switch(baseData.charaParameter.attackType){
            case pot.AttackType.bow:
            case pot.AttackType.fireball:
            case pot.AttackType.spel:
                _cond_step_skil = ECondStepSkil.skil_attack_return;
                break;
            }
            break;
        case ECondStepSkil.skil_attack_return:		//攻撃位置に戻っていく
            break;
        
        case ECondStepSkil.skil_attack_little:			//スケール戻し
            _cond_step_skil = ECondStepSkil.skil_attack_end;
            break;

        case ECondStepSkil.skil_attack_end:			//終了
            CondStep = ECondStep.skil_outro;
            break;
        }
    }

    //遠距離範囲全体攻撃
    protected virtual void onConditionSkilFarAllAttack(MstSkillData skil){
	    // Far-range logic has no forward walk: movechk sets the attack animation, carrying the
	    // sprite time over with the last call facing down, and goes straight to attacking.
	    switch(_cond_step_skil){
        case ECondStepSkil.skil_attack_init:			//攻撃エフェクト
            _cond_step_skil = ECondStepSkil.skil_attack_movechk;
            break;
        case ECondStepSkil.skil_attack_movechk:
            if(skil_target != null && skil_target.Count >= 1){
                charaSprite.AnimId = getAnim(EAnimSet.attack, Direction.up);
                charaSprite.setAnim(getAnim(_stand_anime, Direction.up), charaSprite.Time);
                charaSprite.setAnim(getAnim(EAnimSet.attack, Direction.down), charaSprite.Time);
            }
            _cond_step_skil = ECondStepSkil.skil_attack_attacking;
            break;
        case ECondStepSkil.skil_attack_bigger:		//大きくなる
            _cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;
        case ECondStepSkil.skil_attack_foward:		//攻撃手前移動中
            if(skil_target == null){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target.Count < 1){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target[0].isDead == true){
                _cond_step_skil = ECondStepSkil.skil_attack_search;
            }
            break;
        case ECondStepSkil.skil_attack_attacking:		//攻撃中
            if(skil_target == null){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target.Count < 1){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(charaSprite.AttackTrigger == true){
                onAttackSE(this);
                // On the trigger frame, one projectile is queued for each living target and the
                // list is cleared. With A alive, B dead and C alive, projectiles go to A and C. On
                // the next frame the count is 0, so the state becomes return and onSkilApproach
                // walks back to _locationCenter.
                foreach(var hit in skil_target){
                    if(hit.isDead == true){
                        continue;
                    }
                    SkillProjectleAdd(hit);
                }
                skil_target.Clear();
            }else if(charaSprite.isEnd == true){
                _cond_step_skil = ECondStepSkil.skil_attack_search;
            }
            break;
        case ECondStepSkil.skil_attack_search:		//次を選ぶ
            // Search always ends at return, so the volley is fired only once.
            _cond_step_skil = ECondStepSkil.skil_attack_return;
            break;
        case ECondStepSkil.skil_attack_return:		//攻撃位置に戻っていく
            break;
        
        case ECondStepSkil.skil_attack_little:			//スケール戻し
            _cond_step_skil = ECondStepSkil.skil_attack_end;
            break;

        case ECondStepSkil.skil_attack_end:			//終了
            CondStep = ECondStep.skil_outro;
            break;
        }
    }

    //遠距離全体攻撃
    protected virtual void onConditionSkilNomarlAttack(MstSkillData skil){
        // Follows the same flow as the far-range handler, except that damage is applied at once
        // with PuppetDamageLogAppend instead of through projectiles.
        switch(_cond_step_skil){
        case ECondStepSkil.skil_attack_init:			//攻撃エフェクト
            _cond_step_skil = ECondStepSkil.skil_attack_movechk;
            break;
        case ECondStepSkil.skil_attack_movechk:
            DollAttackType attackType = baseData.charaParameter.dollAttackType;
            if(skil_target != null && skil_target.Count >= 1){
                charaSprite.AnimId = getAnim(EAnimSet.attack, Direction.up);
                charaSprite.setAnim(getAnim(_stand_anime, Direction.up), charaSprite.Time);
                charaSprite.setAnim(getAnim(EAnimSet.attack, Direction.down), charaSprite.Time);
            }
            _cond_step_skil = ECondStepSkil.skil_attack_attacking;
            break;
        case ECondStepSkil.skil_attack_bigger:		//大きくなる
            _cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;
        case ECondStepSkil.skil_attack_foward:		//攻撃手前移動中
            if(skil_target == null){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target.Count < 1){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target[0].isDead == true){
                _cond_step_skil = ECondStepSkil.skil_attack_search;
            }
            break;
        case ECondStepSkil.skil_attack_attacking:		//攻撃中
            if(skil_target == null){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target.Count < 1){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(charaSprite.AttackTrigger == true){
                onAttackSE(this);
                attackType = baseData.charaParameter.dollAttackType;

                foreach(var hit in skil_target){
                    // Null and dead entries are skipped; every other entry is damaged once, and
                    // then the whole list is cleared.
                    if(hit == null || hit.isDead == true){
                        continue;
                    }
                    hit.PuppetDamageLogAppend(this);
                }
                skil_target.Clear();
            }else if(charaSprite.isEnd == true){
                _cond_step_skil = ECondStepSkil.skil_attack_search;
            }
            break;
        case ECondStepSkil.skil_attack_search:		//次を選ぶ
            if(skil_target == null){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target.Count < 1){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else{
                // The first entry is removed when present, but the block after it sets return in
                // every case, so search always ends at return.
                skil_target.RemoveAt(0);
                _cond_step_skil = ECondStepSkil.skil_attack_movechk;
            }
            {
                var attack_type = baseData.charaParameter.attackType;
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }
            break;
        case ECondStepSkil.skil_attack_return:		//攻撃位置に戻っていく
            break;
        
        case ECondStepSkil.skil_attack_little:			//スケール戻し
            _cond_step_skil = ECondStepSkil.skil_attack_end;
            break;

        case ECondStepSkil.skil_attack_end:			//終了
            CondStep = ECondStep.skil_outro;
            break;
        }
    }

    //効果付き単独
    protected virtual void onConditionSkilEffectAttack(MstSkillData skil){
        switch(_cond_step_skil){
        case ECondStepSkil.skil_attack_init:			//攻撃エフェクト
            _cond_step_skil = ECondStepSkil.skil_attack_movechk;
            break;
        case ECondStepSkil.skil_attack_movechk:
            // Runs onSkillSearch again here and replaces skil_target with its result. If that
            // result is empty, the state still enters attacking, and the empty-list check there
            // sends it to return.
            skil_target = onSkillSearch(this, skil);
            if(skil_target != null && skil_target.Count >= 1){
                charaSprite.AnimId = getAnim(EAnimSet.attack, Direction.up);
                charaSprite.setAnim(getAnim(_stand_anime, Direction.up), charaSprite.Time);
                charaSprite.setAnim(getAnim(EAnimSet.attack, Direction.down), charaSprite.Time);
            }
            _cond_step_skil = ECondStepSkil.skil_attack_attacking;
            break;
        case ECondStepSkil.skil_attack_bigger:		//大きくなる
            _cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;
        case ECondStepSkil.skil_attack_foward:		//攻撃手前移動中
            if(skil_target == null){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target.Count < 1){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target[0].isDead == true){
                _cond_step_skil = ECondStepSkil.skil_attack_search;
            }
            break;
        case ECondStepSkil.skil_attack_attacking:		//攻撃中
            if(skil_target == null){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target.Count < 1){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(charaSprite.AttackTrigger == true){
                onAttackSE(this);
                // The put position of dollAttackType chooses the branch. Any position other than
                // forward queues hidden projectiles and places the effect at a depth derived from
                // the character. Forward applies damage immediately and places the effect at
                // EffectPos.
                PutPosition putPosition = MstData.GetPutPosition(baseData.charaParameter.dollAttackType);

                if(putPosition != PutPosition.forward){
                    foreach(var hit in skil_target){
                        if(hit.isDead == true){
                            continue;
                        }
                        HideProjectleAdd(hit);
                    }
                    skil_target.Clear();
                    {
                        Vector3 pos = EffectPos;
                        // The effect depth follows the character's own depth. For example, a local
                        // z of 2 gives an effect z of -103.
                        pos.z = -(101.0f + transform.localPosition.z);
                        onBattleEffectCreator(gameObject, skil.HitEffectID, disposition, pos, false);
                        onUnderAttackSE(skil.Se);
                    }

                }else{
                    foreach(var hit in skil_target){
                        if(hit.isDead == true){
                            continue;
                        }
                        hit.PuppetDamageLogAppend(this);
                    }
                    skil_target.Clear();
                    // Both branches spawn skil.HitEffectID and then play skil.Se through
                    // onUnderAttackSE.
                    onBattleEffectCreator(gameObject, skil.HitEffectID, disposition, EffectPos, false);
                    onUnderAttackSE(skil.Se);
                }
            }else if(charaSprite.isEnd == true){
                _cond_step_skil = ECondStepSkil.skil_attack_search;
            }
            break;
        case ECondStepSkil.skil_attack_search:		//次を選ぶ
            if(skil_target == null){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target.Count < 1){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else{
                skil_target.RemoveAt(0);
                _cond_step_skil = ECondStepSkil.skil_attack_movechk;
            }
            // Search works as in the close-range handler: remove the handled target, then return
            // early for bow, fireball and spel types.
            switch(baseData.charaParameter.attackType){
            case pot.AttackType.bow:
            case pot.AttackType.fireball:
            case pot.AttackType.spel:
                _cond_step_skil = ECondStepSkil.skil_attack_return;
                break;
            }
            break;
        case ECondStepSkil.skil_attack_return:		//攻撃位置に戻っていく
            break;
        
        case ECondStepSkil.skil_attack_little:			//スケール戻し
            _cond_step_skil = ECondStepSkil.skil_attack_end;
            break;

        case ECondStepSkil.skil_attack_end:			//終了
            CondStep = ECondStep.skil_outro;
            break;
        }
    }

    //連射
    protected virtual void onConditionSkilRapidFireAttack(MstSkillData skil){
        // Rapid fire makes up to 100 shot attempts, each aimed at whichever target is nearest when
        // the shot is taken.
        switch(_cond_step_skil){
        case ECondStepSkil.skil_attack_init:			//攻撃エフェクト
            _cond_step_skil = ECondStepSkil.skil_attack_movechk;
            // Search decrements skill_rapid, so starting at 100 gives exactly 100 passes through
            // movechk before return, and attempts that found no target still count.
            skill_rapid = 100;
            break;
        case ECondStepSkil.skil_attack_movechk:
            // Shots are spaced at least 0.1 seconds apart, with the check running before the
            // increment. With deltaTime 0.03, the timer reads 0.03, 0.06, 0.09 and 0.12, and the
            // search happens on the fifth frame. The timer is reset each time an attempt starts.
            if(attack_timer > 0.1f){
                attack_timer = 0;
                SkilTarget = new List<BaseCharaPrefab>();
                SkilTarget = onSkillSearch(this, skil);
                // When no usable target is found, the state goes straight to search, which uses up
                // one attempt.
                if(skil_target == null){
                    _cond_step_skil = ECondStepSkil.skil_attack_search;
                }else if(skil_target.Count < 1){
                    _cond_step_skil = ECondStepSkil.skil_attack_search;
                }else if(skil_target[0] == null){
                    _cond_step_skil = ECondStepSkil.skil_attack_search;
                }else if(skil_target[0].isDead == true){
                    _cond_step_skil = ECondStepSkil.skil_attack_search;
                }else{
                    // anime_motion_speed is 10 during a shot, and search and end set it back to 1.
                    anime_motion_speed = 10;

                    //射出順番確定
                    skil_target.Sort((a, b) => {
                        float aa = Vector2.Distance(location, a.location);
                        float bb = Vector2.Distance(location, b.location);
						aa *= 1000.0f;
						bb *= 1000.0f;
                        int ret = (int)(aa - bb);
                        ret *= 1;
                        return ret;
                    });


                    charaSprite.setAnim(getAnim(_stand_anime, Direction.up), charaSprite.Time);
                    charaSprite.AnimId = getAnim(EAnimSet.attack, directionTo(skil_target[0].location));
                    _cond_step_skil = ECondStepSkil.skil_attack_attacking;
                }
            }else{
                attack_timer += Time.deltaTime;
            }
            break;
        case ECondStepSkil.skil_attack_bigger:		//大きくなる
            _cond_step_skil = ECondStepSkil.skil_attack_foward;
            break;
        case ECondStepSkil.skil_attack_foward:		//攻撃手前移動中
            if(skil_target == null){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target.Count < 1){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target[0].isDead == true){
                _cond_step_skil = ECondStepSkil.skil_attack_search;
            }
            break;
        case ECondStepSkil.skil_attack_attacking:		//攻撃中
            if(skil_target == null){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(skil_target.Count < 1){
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }else if(charaSprite.AttackTrigger == true){
                onAttackSE(this);
                // Each trigger fires at most one projectile, at the nearest target if it is alive
                // and not picked up. The rest of the list is ignored until the next search
                // rebuilds it.
                if(skil_target[0].isDead == true || skil_target[0].isPickup == true){
                    _cond_step_skil = ECondStepSkil.skil_attack_search;
                }else{
                    SkillProjectleAdd(skil_target[0]);
                    _cond_step_skil = ECondStepSkil.skil_attack_search;
                }

            }else if(charaSprite.isEnd == true){
                _cond_step_skil = ECondStepSkil.skil_attack_search;
            }
            break;
        case ECondStepSkil.skil_attack_search:		//次を選ぶ
            // While attempts remain, the standing animation is restored and the state goes back to
            // movechk to wait out the timer. At zero, it goes to return.
            skill_rapid--;
            if(skill_rapid > 0){
                anime_motion_speed = 1;
                charaSprite.setAnim(getAnim(_stand_anime, Direction.up), charaSprite.Time);
                _cond_step_skil = ECondStepSkil.skil_attack_movechk;
            }else{
                _cond_step_skil = ECondStepSkil.skil_attack_return;
            }
            break;
        case ECondStepSkil.skil_attack_return:		//攻撃位置に戻っていく
            break;
        
        case ECondStepSkil.skil_attack_little:			//スケール戻し
            _cond_step_skil = ECondStepSkil.skil_attack_end;
            break;

        // Restores anime_motion_speed to 1 so the outro does not keep the shot speed.
        case ECondStepSkil.skil_attack_end:			//終了
            CondStep = ECondStep.skil_outro;
            anime_motion_speed = 1;
            break;
        }
    }
}
