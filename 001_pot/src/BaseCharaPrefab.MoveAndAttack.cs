/*
 * Runs the per-frame behaviour of a battle character: falling, walking a route with an optional
 * jump arc, the normal attack cycle, bomb countdown and explosion, gate summoning, teleporting and
 * attacking the crystal. Each onCondition/onMove handler reads the current Cond and its sub-step
 * CondStep, does one frame of work, and hands over by assigning CondStep or Cond, usually back to
 * stand. On an attack hit, NoramlAttackEvent picks a handler by AttackType and AttackMeans, and
 * most handlers end in baseAttackDamage, which applies a per-target callback to attack_target.
 * Timers such as falling_timer, attack_wait_timer, herald_effect_timer and blast_timer add
 * Time.deltaTime each frame and are reset in the branch that fires.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Calrivio;

public partial class BaseCharaPrefab : MonoBehaviour
{
    //=========================================================================
    // 状態系

    //--------------------------------
    // 落下

    protected void onConditionFalling()
    {
        // Fall sequence: falling_start hides the shadow and moves to falling_down, which changes
        // nothing, so the handler stays there until CondStep is set to falling_stand. From
        // falling_stand it waits, plays the return animation, and passes through falling_return to
        // falling_end.
        switch (CondStep)
        {
            case ECondStep.falling_start:
                {
                    AnimeStart_Falling();
                    //スプライト描画を無効にする
                    kageSpriteRenderer.enabled = false;

                    // The shadow stays hidden until falling_end or FallingReset turns it back on.
                    CondStep = ECondStep.falling_down;
                }
                break;
            case ECondStep.falling_down:
                {
                }
                break;
            case ECondStep.falling_stand:
                {
                    // Waits falling_delay seconds. The timer grows on frames below the delay and
                    // fires on the first frame at or above it. For example, a 0.5 s delay at 60
                    // fps fires after about 30 frames.
                    if (falling_timer >= falling_delay) { 
                        falling_timer = 0.0f;
                        
                        AnimeStart_FallingReturn();
                        
                        CondStep = ECondStep.falling_return;
                    } else {
                        falling_timer += Time.deltaTime;
                    }
                }
                break;
            // One extra frame passes before falling_end restores the standing state.
            case ECondStep.falling_return:
                {
                    CondStep = ECondStep.falling_end;
                }
                break;
            case ECondStep.falling_end:
                {
                    // Undoes everything the fall changed: block refresh, shadow, idle animation
                    // set, and finally Cond.
                    block_refresh = false;
                    //スプライト描画を有効にする
                    kageSpriteRenderer.enabled = true;
                    //待機状態を立ち状態に
                    _stand_anime = EAnimSet.stand;

                    Cond = ECond.stand;
                }
                break;
        }
    }

    /// <summary>
    /// 落下条件をリセット
    /// </summary>
    private void FallingReset() { 
        // Does nothing while Cond is pos_change_move, so a position-change move is not cut short.
        // Otherwise it cancels the animation and restores the same state falling_end restores.
        if (Cond != ECond.pos_change_move) {
            AnimeCancel();
            block_refresh = false;
            //スプライト描画を有効にする
            kageSpriteRenderer.enabled = true;
            //待機状態を立ち状態に
            _stand_anime = EAnimSet.stand;
            
            Cond = ECond.stand;
        }
    }

    //--------------------------------
    // 移動

    protected virtual void onMoveMove()
    {
        //ゴール済みなら
        if (goal) { return; }

        // moveTo writes the distance left over after passing the target into rest. On arrival that
        // value is handed to onMoveArrival so it can carry on toward the next node.
        float rest = 0.0f;

        // Distance covered this frame, in map units: seconds elapsed times the character's move
        // speed.
        float move_speed = (Time.deltaTime * baseData.charaParameter.moveSpeed);

        //ジャンプ中なら
        if (isJump)
        {
            move_speed = (Time.deltaTime * baseData.charaParameter.moveSpeed);

            // While jumping, the step is scaled by JumpRangeL; the division by 1.0f leaves it
            // unchanged. Example: dt 0.016, moveSpeed 2, JumpRangeL 3 gives 0.032 * 3 = 0.096.
            move_speed *= (JumpRangeL / 1.0f);

            // Clamps the last step so jump_measure lands exactly on JumpRangeL. Example: measure
            // 2.95 plus step 0.096 would exceed 3, so the step becomes 0.05.
            if ((jump_measure + move_speed) > JumpRangeL)
            {
                move_speed = (JumpRangeL - jump_measure);
            }

            jump_measure += move_speed;

            Vector3 ls = charaNode.transform.localPosition;
            // rate is jump progress from 0 to 1. sval rises linearly from 0 to 1 over the first
            // half and falls back to 0 over the second half (rate 0.25 gives 0.5, and rate 0.75
            // becomes 0.25 and gives 0.5). At exactly 0.5 neither branch runs, and sval keeps its
            // initial 1.0, the peak.
            float rate = jump_measure / JumpRangeL;
            float sval = 1.0f;
            
            if (rate < 0.5f)
            {
                sval = 1.0f * ((rate * 2.0f) / 1.0f);
            }
            else if (rate > 0.5f)
            {
                rate = 1.0f - rate;
                
                sval = 1.0f * ((rate * 2.0f) / 1.0f);
            }

            // Height is set relative to baseCharaNodePos each frame rather than added on, so the
            // arc cannot drift.
            ls.y = (baseCharaNodePos.y + sval);
            
            charaNode.transform.localPosition = ls;
        }

        //指定地へ移動
        Vector2 location_center_result = _locationCenter;
        // On arrival the moved position is not copied here; onMoveArrival decides the new
        // _locationCenter. Otherwise the center advances by this frame's step.
        if (moveTo(_locationCenter, _targetLocation, 0.0f, move_speed, ref location_center_result, ref rest))
        {
            //指定地へ到着

            onMoveArrival(rest);
        }
        else
        {   
            _locationCenter = location_center_result;
        }

        //ジャンプ中なら
        if (isJump)
        {
            // A jump also ends early once the goal is reached, even if jump_measure is short of
            // JumpRangeL.
            if ((jump_measure >= JumpRangeL) || goal)
            {
                JumpEnd();
            }
        }

        // Checked only while the flag is false, so BattleAreaExistence is set once. That happens
        // on the first frame the local position, scaled by spritePixelsPerUnit, lies inside the
        // map attribute's view bounds.
        if (!isBattleAreaExistence &&
            resMap.Attribute.inboundView(base.transform.localPosition * spritePixelsPerUnit)) {
            BattleAreaExistence = true;
        }
    }

    /// <summary>
    /// 移動侵入状態のアップデート
    /// </summary>
    protected virtual void onMovechangeMove() {
        // Uses the same jump arc and step as onMoveMove. On arrival, though, it clears
        // block_refresh and returns to stand instead of picking the next node, and it does not
        // check goal or the battle area.
        float rest = 0.0f;

		float move_speed = (Time.deltaTime * baseData.charaParameter.moveSpeed);

        //ジャンプ中なら
        if (isJump)
        {
            move_speed = (Time.deltaTime * baseData.charaParameter.moveSpeed);

            move_speed *= (JumpRangeL / 1.0f);

            if ((jump_measure + move_speed) > JumpRangeL)
            {
                move_speed = (JumpRangeL - jump_measure);
            }

            jump_measure += move_speed;

            Vector3 ls = charaNode.transform.localPosition;
            float rate = jump_measure / JumpRangeL;
            float sval = 1.0f;
            
            if (rate < 0.5f)
            {
                sval = 1.0f * ((rate * 2.0f) / 1.0f);
            }
            else if (rate > 0.5f)
            {
                rate = 1.0f - rate;
                
                sval = 1.0f * ((rate * 2.0f) / 1.0f);
            }

            ls.y = (baseCharaNodePos.y + sval);
            
            charaNode.transform.localPosition = ls;
        }

        //指定地へ移動
        Vector2 location_center_result = _locationCenter;
        if (moveTo(_locationCenter, _targetLocation, 0.0f, move_speed, ref location_center_result, ref rest))
        {
            //移動完了
            block_refresh = false;
            Cond = ECond.stand;
        }
        else
        {   
            _locationCenter = location_center_result;
        }

        //ジャンプ中なら
        if (isJump)
        {
            // Here a jump ends only when the full JumpRangeL has been covered.
            if (jump_measure >= JumpRangeL)
            {
                JumpEnd();
            }
        }
    }

    /// <summary>
    /// 移動において対象地に到着した時のアップデート
    /// </summary>
    /// <param name="rest">余りの移動距離。使うべき距離</param>
    private void onMoveArrival(float rest) { 

        //移動した回数を増やす
        if(isBattleAreaExistence) { 
        // Arrivals count toward TotalMoveSquare only after the character has entered the battle
        // area.
        TotalMoveSquare ++;
        }

        // free_ran characters chase a target by grid points; every other pattern follows route
        // nodes through nextNode.
        switch (MovePattern)
        {
            case EMovePattern.free_ran:
                {
                    if (isFreeRanSearch)
                    {
                        //人形を再ターゲット
                        RaptoresSearch();
                    }

                    // With no living target, reaching a tile whose attribute has 2 in its low 8
                    // bits makes the character face _targetLocation and log a crystal goal.
                    if (isRaptoreTargetDead)
                    {
                        //ターゲットがいない
                        if ((resMap.Attribute[location] & 255u) == 2u)
                        {
                            //水晶が最優先事項
                            //向き変更
                            directionTo(_targetLocation);

                            //水晶のAI処理
                            PuppetCrystalGoalLogAppend();
                        }
                        // crystal_goal triggers the crystal goal log on its own, independent of
                        // the tile check above.
                        if (crystal_goal) {
                            //水晶行動選択が終わっていたなら
                            PuppetCrystalGoalLogAppend();
                        }
                    }
                    else
                    {
                        //両者が出会ったら
                        Point2 my_point, target_point;
                        // Both locations are reduced to grid points by RaptoresPoint, so "met"
                        // means sharing a cell, not sharing an exact position.
                        my_point = RaptoresPoint(location);
                        target_point = RaptoresPoint(RaptoresTargetLocation);

                        // Same cell: the chased target becomes the attack target, and its current
                        // location is stored.
                        if (my_point.x == target_point.x && my_point.y == target_point.y)
                        {
                            raptores_attack_target = raptores_target;
                            raptores_targetLocation = raptores_attack_target.location;
                        }
                        else
                        {
                            //前回と同じ場所ならターゲットの位置へ
                            if (before_this_point.x == my_point.x && before_this_point.y == my_point.y)
                            {
                                // No progress since the last arrival, so the character is placed
                                // straight onto the target's location. Otherwise the current cell
                                // is remembered for the next comparison.
                                location = RaptoresTargetLocation;
                            }
                            else
                            {
                                before_this_point = RaptoresPoint(location);
                            }
                        }
                    }
                }
                break;
            default:
                //次の目的地へ

                _locationCenter = location;

                // nextNode advances _targetLocation to the next route node and fills vector_result
                // with the direction toward it.
                Vector2 vector_result = Vector2.zero;
                nextNode(_targetLocation, ref _targetLocation, ref vector_result);

                // If the new node's attribute has 2 in its low 8 bits, a crystal goal is logged
                // instead of moving. Otherwise the leftover distance is spent along the new
                // direction, so no speed is lost at corners. Example: rest 0.02 and vector (1,0)
                // put the center 0.02 past the node toward the next one.
                uint attribute_type = resMap.Attribute[_targetLocation] & 255u;
                if(attribute_type == 2u) {
                    PuppetCrystalGoalLogAppend();
                }else{
					_locationCenter = _locationCenter + vector_result * rest;
				}
                break;
        }
    }

    /// <summary>
    /// 移動時のアップデート
    /// </summary>
    protected virtual void onConditionMove()
    {
        // Runs block passing before the animation and location updates in this frame.
        BlockPassingUpdate();

        //ターゲット位置へのアニメーション方向を所得
        Direction dir = directionTo(_targetLocation);

        //すり抜け状態なら
        if (slip_through) { } else { 
        //アニメーション
        charaSprite.setAnim(getAnim(EAnimSet.move, dir), charaSprite.Time);
        }

        // location follows _locationCenter, which the move handler updated earlier in the frame.
        location = _locationCenter;


        //ゴール条件
        if (goal && isFree)
        {
            // These assignments do not return, so the free-run check, BlockGhostUpdate and
            // StandAttack below can still change Cond in the same frame.
            Cond = ECond.attack_crystal;
        }
        else if (isEnemy && !isFree)
        {
            Cond = ECond.stand;
        }

        // In free-run search the handler always stops here. It switches to stand only while the
        // attack target is alive, and ghost and attack checks are skipped.
        if (isFreeRanSearch) { 
            //ターゲットが生存していれば立ち状態に
            if (!isRaptoresAttackTargetDead)
            {
                Cond = ECond.stand;
            }
            return;
        }

        //ジャンプ中ならここで終わる
        if (isJump) { return; }

        // Reached only when not jumping and not in free-run search.
        BlockGhostUpdate();

        //通常攻撃が出来るなら攻撃状態に
        StandAttack();
    }

    //--------------------------------
    // 攻撃


    /// <summary>
    /// アタック・モーション開始
    /// </summary>
    protected virtual void onConditionAttackMotion()
    {
    }

    /// <summary>
    /// アタック時の動き
    /// </summary>
    protected virtual void onMoveAttack()
    {
        // Handles the turning points of the attack motion; onConditionAttack leaves attack_foward
        // and attack_return alone. attack_foward waits until a main target exists, then goes to
        // attack_fly_up. attack_return faces back to _locationCenter and goes to attack_fly_down.
        switch (CondStep)
        {
            case ECondStep.attack_foward:
                {
                    if (AttackMainTarget != null)
                    {
                        Direction dir = directionTo(AttackMainTarget.location);
                        charaSprite.setAnim(getAnim(EAnimSet.attack, dir), charaSprite.Time);

                        // The second call sets the attack clip's time to 0.0f, so the swing starts
                        // from its beginning.
                        charaSprite.setAnim(getAnim(EAnimSet.attack, dir), 0.0f);

                        CondStep = ECondStep.attack_fly_up;
                    }
                }
                break;
            case ECondStep.attack_return:
                {
                    // Faces home while keeping the clip at its current time.
                    Direction dir = directionTo(_locationCenter);
                    charaSprite.setAnim(getAnim(EAnimSet.attack, dir), charaSprite.Time);

                    CondStep = ECondStep.attack_fly_down;
                }
                break;
        }
    }

    /// <summary>
    /// アタック状態のアップデート
    /// </summary>
    protected virtual void onConditionAttack()
    {
        // The attack cycle: fly_up hovers, attacking waits for the sprite's hit trigger, breath
        // (if any) runs, wait pauses, then fly_down hovers and end picks the next state.
        switch (CondStep)
        {
            case ECondStep.attack_foward:
                {
                }
                break;
            case ECondStep.attack_fly_up:
                {
                    UpdateHovering();
                }
                break;
            case ECondStep.attack_attacking:
                {
                    //宣言エフェクト
                    HeraldEffect(new HeraldEffectFunction(NoramlAttackHeraldEffectEvent));

                    //攻撃対象が死んでいたらストップ
                    //これはマスター端末専用の処理である
                    if (isMasterClient)
                    {
                        // Only the master client checks whether the target is gone. When it is,
                        // break leaves the switch at once, so no step-in and no hit happen this
                        // frame; the herald effect above has already been advanced.
                        if (AttackMainTarget == null || AttackMainTarget.isDead || AttackMainTarget.isPickup)
                        {
                            //ターゲットが死んだorPickUP状態に
                            CondStep = ECondStep.attack_wait;
                            break;
                        }
                    }
						
				//=================================================================		
				//前衛は攻撃方向へ少し踏み込む

				if(!offset_set_flag && charaOffset != null &&
					pot.MstData.GetPutPosition(baseData.charaParameter.dollAttackType) == pot.PutPosition.forward){
					// Forward-placed attackers step their sprite offset 0.3 toward currentDir once
					// per attack. offset_pos keeps the original offset so attack_wait can restore
					// it. Example: down_left moves the offset by (-0.3, -0.3).
					offset_set_flag = true;
					
					offset_pos	= charaOffset.localPosition;
					Vector3 trg = new Vector3(offset_pos.x,offset_pos.y,offset_pos.z);

					float a_x = 0.0f;
					float a_y = 0.0f;
					float d = 0.3f;
					// Diagonals move 0.3 on both axes, not 0.3 along the diagonal. A direction not
					// listed leaves the offset unchanged.
					switch(currentDir){
						case Direction.up://上
							a_y = d;
						break;
						case Direction.up_left://左上
							a_x = -d;
							a_y =  d;
						break;
						case Direction.left://左
							a_x = -d;
						break;
						case Direction.down_left://左下
							a_x = -d;
							a_y = -d;
						break;
						case Direction.down://下
							a_y = -d;
						break;
						case Direction.down_right://右下
							a_x =  d;
							a_y = -d;
						break;
						case Direction.right://右
							a_x =  d;
						break;
						case Direction.up_right://右上
							a_x =  d;
							a_y =  d;
						break;
					}
					trg.x += a_x;
					trg.y += a_y;
					charaOffset.localPosition = trg;

				}
				//=================================================================
                
                    //アタックトリガー
                    if (charaSprite.AttackTrigger)
                    {
                        //通常攻撃効果が発動した
                        AttackTriggerEnd = true;

                        onAttackSE.Invoke(this);

                        // With a twice-search attack, targets are searched again at the moment of
                        // the hit. If none remain, the attack ends in attack_wait without dealing
                        // damage.
                        if (isTwiceAttackSearch) {
                            NormalAttackSearch();

                            if(AttackMainTarget == null) {
                                CondStep = ECondStep.attack_wait;
                                break;
                            }
                        }

                        //ターゲットがいる時は、攻撃方向をターゲットの方向に
                        if (AttackMainTarget != null)
                        {
                            // Stores the facing so the stand pose after the attack still looks at
                            // the target.
                            _stand_dir = directionTo(AttackMainTarget.location);

                            charaSprite.AnimId = getAnim(EAnimSet.attack, directionTo(AttackMainTarget.location));
                        }
                        
                        //攻撃終了
                        CondStep = ECondStep.attack_wait;

                        // Runs after CondStep is set to attack_wait, so a breath attack can
                        // overwrite the step with attack_breath. Swapping these two lines would
                        // skip the breath phase.
                        NoramlAttackEvent();
                    }
                    else if(charaSprite.isEnd) {
                        // The clip finished without ever firing the trigger, so the attack ends
                        // with no effect.
                        CondStep = ECondStep.attack_wait;
                        AttackTriggerEnd = false;
                    }
                }
                break;
            case ECondStep.attack_breath:
                {
                    // Every live breath is updated each frame. Once every entry reports isEnd, all
                    // of them are destroyed, the list is cleared, and the attack moves to
                    // attack_wait.
                    if (breath_prefab != null)
                    {
                        foreach(BreathPrefab p in breath_prefab)
                        {
                            if (p == null) { continue; }
                            p.doUpdate();
                        }

                        //終了確認
                        bool breath_end_flag = true;
                        foreach (BreathPrefab breath in breath_prefab)
                        {
                            if (breath.isEnd) { }else{ breath_end_flag = false; }
                        }

                        //全て終了で次へ
                        if (breath_end_flag)
                        {
                            BreathDelete();
                            CondStep = ECondStep.attack_wait;
                        }
                    }
                }
                break;
            case ECondStep.attack_wait:
				
				// Pauses attack_wait_delay seconds after the hit; the comparison is strict. It
				// then resets the timer, moves to attack_return, and undoes the forward step-in if
				// one was applied.
				if(attack_wait_timer > attack_wait_delay) {
					
					attack_wait_timer = 0.0f;
					
                    CondStep = ECondStep.attack_return;
					if(offset_set_flag){
						offset_set_flag = false;
						charaOffset.localPosition = offset_pos;
					}
				} else {
					attack_wait_timer += Time.deltaTime;
				}
                
                
                break;
            // attack_return is advanced by onMoveAttack, not here.
            case ECondStep.attack_return:
                break;
            case ECondStep.attack_fly_down:
                {
                    //上下するアニメーションを更新
                    UpdateHovering();
                }
                break;
            case ECondStep.attack_end:
                {
                    // The master and non-master branches run the same sequence. The ninja flag is
                    // set, targets are re-searched, the after-image check runs, and then enemies
                    // end their move pattern while allies return to stand.
                    if (isMasterClient)
                    {
                        if (isNinja)
                        {
                            ninja_attack_end = true;
                        }

                        //ターゲットを切り替える
                        NormalAttackSearch();

                        //攻撃終了した後に残像チェック
                        CheckStayAnime();

                        if (isEnemy)
                        {
                            MovePatternEnd();

                            //サモナーで召喚物が残っていたら
                            if (DollType == pot.DollAttackType.summoner && summon_obj != null)
                            {
                                // Set after MovePatternEnd, so it takes precedence over any Cond
                                // that call set, while this summoner's summon_obj still exists.
                                Cond = ECond.summoner_stay;
                            } 
                        }
                        else
                        {
                            Cond = ECond.stand;
                        }
                    }
                    else
                    {
                        if (isNinja)
                        {
                            ninja_attack_end = true;
                        }

                        //ターゲットを切り替える
                        NormalAttackSearch();

                        //攻撃終了した後に残像チェック
                        CheckStayAnime();

                        if (isEnemy)
                        {
                            MovePatternEnd();

                            //サモナーで召喚物が残っていたら
                            if (DollType == pot.DollAttackType.summoner && summon_obj != null)
                            {
                                Cond = ECond.summoner_stay;
                            } 
                        }
                        else
                        {
                            Cond = ECond.stand;
                        }
                    }
                }
                break;
        }
	}
	
	/// <summary>
	/// Counts toward the special attack first, then dispatches. blazeball and poison_breath attack
	/// types always take the breath path, whatever isAllAttack or AttackMeans say. Means with no
	/// case below do nothing beyond the count.
	/// </summary>
	protected void NoramlAttackEvent(){
		
		//特殊攻撃のカウント
		SpecialAttackCount();
		
		switch (AttackData.AttackType) {

			case pot.AttackType.blazeball:
			case pot.AttackType.poison_breath:
				Breath_NormalAttackEvent();
				break;

			default:
				                        
				if (AttackData.isAllAttack)
				{
					//全体攻撃属性を吐いた時
					AllAttack_NormalAttackEvent();
				}else{
					switch (AttackData.AttackMeans) {
						case pot.AttackMeans.ProximityPhysicsAttack://近接物理攻撃
                        case pot.AttackMeans.Range1TongueAttack://+範囲
						case pot.AttackMeans.Range2TongueAttack://+範囲
							ProximityPhysicsAttack_NormalAttackEvent();
							break;
						case pot.AttackMeans.FarPhysicsAttack://遠距離物理攻撃
							FarPhysicsAttack_NormalAttackEvent();
							break;
						case pot.AttackMeans.FarMagicAttack://遠距離魔法攻撃
							FarMagicAttack_NormalAttackEvent();
							break;
						case pot.AttackMeans.FarMagicAttackSlow://遠距離魔法攻撃のろのろ
							FarMagicAttackSlow_NormalAttackEvent();
							break;
						case pot.AttackMeans.HpRecovery://回復
							HpRecovery_NormalAttackEvent();
							break;
						case pot.AttackMeans.Support://補助
							Support_NormalAttackEvent();
							break;
						case pot.AttackMeans.Blast://ボン
							Blast_NoramlAttackEvent();
							break;
						case pot.AttackMeans.GateSummon://ゲート生成
							GateSummon_NoramlAttackEvent();
							break;
						case pot.AttackMeans.PsiAttack://念動力
							PsiAttack_NormalAttackEvent();
							break;
						case pot.AttackMeans.HariteAttack://張り手
							HariteAttack_NormalAttackEvent();
							break;
						case pot.AttackMeans.JumpAttack:
                        {
							// The effect depth is -(101 + character z); for example z = 0 gives
							// -101.
							Vector3 picr = Vector3.zero;
							picr.z = -(101.0f+base.transform.localPosition.z);
                            GameObject effobjpic = onBattleEffectCreator.Invoke(this.gameObject, AttackData.BallEffectID, pot.CharaAttributeKind.Fire, picr, false);
                            if (effobjpic != null) {
								// Parented to the character's parent, not the character, so the
								// effect stays where it was spawned if the character moves.
								effobjpic.transform.parent = base.transform.parent;
							}
							JumpAttack_NormalAttackEvent();
                            break;
                        }
						// Thunder, hail and icicle share one handler, which uses the proximity
						// damage path.
						case pot.AttackMeans.ThunderboltAttack://雷攻撃
						case pot.AttackMeans.HailAttack://雹攻撃
						case pot.AttackMeans.IcicleAttack://氷柱攻撃
							ThunderboltAttack_NormalAttackEvent();
							break;
						case pot.AttackMeans.PoisonBreathAttack://毒吐き攻撃
							PoisonBreathAttack_NoramlAttackEvent();
							break;
						// Uses the same damage as a jump attack, but spawns no effect.
						case pot.AttackMeans.WieldAttack:
                            JumpAttack_NormalAttackEvent();
							break;
                        default:
						break;
					}
				}
				break;
		}
	}
	
	//============================================
	//通常攻撃
	
	//近接攻撃
	protected void ProximityPhysicsAttack_NormalAttackEvent(){
        // Each *_NormalAttackEvent forwards to a *Damage method, and several of those end in the
        // same target-logging callback. Changing a shared Damage method changes every attack means
        // routed to it.
        ProximityAttackDamage();
	}
	//遠距離物理攻撃
	protected void FarPhysicsAttack_NormalAttackEvent(){
        ProjectileAttackDamage();
    }
	//遠距離魔法攻撃
	protected void FarMagicAttack_NormalAttackEvent(){
        ProjectileAttackDamage();
    }
	//遠距離魔法攻撃のろのろ
	protected void FarMagicAttackSlow_NormalAttackEvent(){
        //遠距離魔法攻撃と同じ
        ProjectileAttackDamage();
    }
	//回復
	protected void HpRecovery_NormalAttackEvent(){
        HpRecoveryAttackDamage();
    }
	//補助
	protected void Support_NormalAttackEvent(){
        SupportAttackDamage();
    }
	//ブレス
	protected void Breath_NormalAttackEvent(){
        BreathAttackDamage();
    }
    //全体攻撃
    protected void AllAttack_NormalAttackEvent() {
        // Spawns the all-attack effect with the Water attribute kind at the character's depth
        // offset. It is stored in blast_effect and parented beside the character before damage is
        // applied.
        Vector3 pos = EffectPos;
        pos.z = -(101.0f + transform.localPosition.z);
        blast_effect =
            onBattleEffectCreator.Invoke(this.gameObject, AttackData.BallEffectID, pot.CharaAttributeKind.Water, pos, false);
        blast_effect.transform.parent = this.transform.parent;

        AllAttackDamage();
    }
    //爆発
    protected void Blast_NoramlAttackEvent(){
        // Replaces attack_target with the result of a range search over CharacteristicAttackRange
        // before damage, so the blast hits what is around it rather than the earlier targets.
        attack_target = onRangeAttackSearch(AttackData, CharacteristicAttackRange, isEnemy);
    
        ProximityAttackDamage();
    }
    //ゲート召喚
    protected void GateSummon_NoramlAttackEvent(){
        // Runs only when a summon callback is set. The returned object is kept in summon_obj,
        // which attack_end checks to choose summoner_stay.
        if (onSummonGate != null) {
			summon_obj = onSummonGate.Invoke(this.gameObject.transform.localPosition, FarAttackData.SummonWave, this, true, null);
        }
    }
    //念動力
    protected void PsiAttack_NormalAttackEvent(){
        //エフェクト作成
        psychics_attack_effect = onBattleEffectCreator.Invoke(this.gameObject, AttackData.HitEffectID, pot.CharaAttributeKind.Fire, EffectPos, false);

        PsiAttackDamage();
    }
    protected void HariteAttack_NormalAttackEvent(){
        HariteAttackDamage();
    }
    protected void JumpAttack_NormalAttackEvent(){
        JumpAttackDamage();
    }
    //雷攻撃
    protected void ThunderboltAttack_NormalAttackEvent(){
        ThunderboltAttackDamage();
    }
    protected void PoisonBreathAttack_NoramlAttackEvent(){
        // Same effect setup as the all-attack, but with the Fire attribute kind.
        Vector3 pos = EffectPos;
        pos.z = -(101.0f + transform.localPosition.z);
        blast_effect =
            onBattleEffectCreator.Invoke(this.gameObject, AttackData.BallEffectID, pot.CharaAttributeKind.Fire, pos, false);
        blast_effect.transform.parent = this.transform.parent;

        PoisonBreathAttackDamage();
	}
    
    private void baseAttackDamage(AttackDamageEvent onNomarlAttackEvent) {
        // Returns at once when there is no target list. Null entries are skipped without using up
        // a slot, and the loop stops once SimultaneousNum targets have been handled. Example: [A,
        // null, B, C] with SimultaneousNum 2 applies the callback to A and B only; 0 or less
        // applies it to none.
        if (attack_target == null) { return; }

        int same_attack = 0;
        int simultaneous_attck_number = AttackData.SimultaneousNum;
        
        foreach (BaseCharaPrefab target in attack_target){
            //ターゲットが空なら飛ばす
            if (target == null) { continue; }

            //指定人数に到達したら
            if (same_attack >= simultaneous_attck_number) { break; }

            //ダメージ処理を実行
            onNomarlAttackEvent(target);

            same_attack ++;
        }
    }

    //==============================================
    //ダメージ処理

	//近接攻撃
    protected void ProximityAttackDamage(){
        // Damage is not computed here; the attacker is recorded in the target's damage log.
        baseAttackDamage((traget) => {
            traget.PuppetDamageLogAppend(this);
        });
	}
	
	//遠距離攻撃
    protected void ProjectileAttackDamage(){
        // One projectile per target, using the attack's ball effect.
        baseAttackDamage((traget) => {
            ProjectileAdd(traget, AttackData.BallEffectID);
        });
	}
	
	//ブレス
	protected void BreathAttackDamage(){
        baseAttackDamage((traget) => {
            // Each target gets its own breath object and moves the attack into attack_breath,
            // overriding the attack_wait set just before NoramlAttackEvent.
            CondStep = ECondStep.attack_breath;

            //ブレスのエフェクトを生成
            Vector3 pos = Vector3.zero;
            pos.y += SkyHeight;
            // The breath starts at the shot offset for _stand_dir plus EffectPos, raised by
            // SkyHeight. It receives this character, the target and the range search callback.
            BreathPrefab breath = BreathPrefab.show(breathPrefab, onBattleEffectCreator.Invoke(this.gameObject, AttackData.BallEffectID, disposition, ShotRevPosition(_stand_dir) + EffectPos + pos, false), this, traget, this.onRangeAttackSearch);

            //出来たブレスを子にする
            breath.transform.parent = this.transform;

            //リストに登録
            breath_prefab.Add(breath);
        });
	}
	
	//回復
	protected void HpRecoveryAttackDamage(){
        baseAttackDamage((traget) => {
            traget.PuppetDamageLogAppend(this);
        });
	}
	
	//補助
    protected void SupportAttackDamage(){
        baseAttackDamage((traget) => {
            traget.PuppetDamageLogAppend(this);
        });
    }
	
	//念動力
	protected void PsiAttackDamage(){
        baseAttackDamage((target) =>
		{
			target.PuppetDamageLogAppend(this);
		});
	}
	
	//張り手
	protected void HariteAttackDamage(){
		baseAttackDamage((target) => {
			target.PuppetDamageLogAppend(this);
		});
	}
	
	//ジャンプ攻撃
	protected void JumpAttackDamage(){
        baseAttackDamage((traget) => {
            traget.PuppetDamageLogAppend(this);
        });
	}

	/// <summary>
	/// Thunderbolt, poison breath and all-attack damage all go through the proximity logging path.
	/// </summary>
	protected void ThunderboltAttackDamage(){
        ProximityAttackDamage();
    }
	protected void PoisonBreathAttackDamage(){
        ProximityAttackDamage();
    }
	protected void AllAttackDamage(){
        ProximityAttackDamage();
    }

    
    
    //撃破時のパラメータ処理
	protected void OverthrowParameter()
    {
        // 撃破時パラメータがあればバフを付与する
        pot.MstDollTypeData doll = pot.MstData.LibraryDollTypeData.Get(DollType);
        // With no doll-type entry this returns before the scale check. A nonzero
        // OverthrowParameter grants a buff built from that value, and the scale check always
        // follows when the entry exists.
        if (doll == null)
            return;

        if (doll.OverthrowParameter != 0.0f)
        {
            this.BattleStatusEffectAppend(BattleStatusEffect.GetOverthrowParameterData(doll.OverthrowParameter), false);
        }
        //サイズリセット
        OverthrowCharaScaleCheck();
    }
    
    public void EnemyOverthrow(bool exp_get)
    {
        // Experience is added only when exp_get is true; the overthrow buff and scale check run
        // either way.
        CharaParameter charaParam = this.getCharaParameter();
        
		if(exp_get)
		{
			ExpAdd(charaParam);
		}
        
        OverthrowParameter();
    }

    public void BreathEndEvent()
    {}

    public void BreathDelete()
    {
        // Destroys every breath object and clears the list, so the same list is reused by the next
        // breath attack.
        if (breath_prefab == null) { return; }

        foreach(BreathPrefab b in breath_prefab){
            GameObject.Destroy(b.gameObject);
        }

        breath_prefab.Clear();
    }

    /// <summary>
    /// 宣言エフェクトまでの遅延を設定
    /// </summary>
    /// <param name="delay">遅延時間</param>
    public void SetHeraldEffect(float delay){
        // Arms the herald effect. HeraldEffect, called every frame during attack_attacking, moves
        // through init to main and then to end, firing once.
        _phase_herald_effect = ePhaseHeraldEffect.init;

        herald_effect_delay = delay;
    }

    /// <summary>
    /// 遅延後に宣言エフェクトを実行します。
    /// </summary>
    /// <param name="onEvent">イベント</param>
    private void HeraldEffect(HeraldEffectFunction onEvent) {
        // init spends one frame resetting the timer. main counts until the timer strictly exceeds
        // the delay and then fires onEvent. end, and _none_, do nothing until SetHeraldEffect arms
        // it again. Example: a delay of 0.2 s fires roughly 0.2 s after the first frame spent in
        // main.
        switch(_phase_herald_effect) {
            case ePhaseHeraldEffect._none_:{ break; }
            case ePhaseHeraldEffect.init:{
                herald_effect_timer = 0.0f;
                _phase_herald_effect = ePhaseHeraldEffect.main;

                break;
            }
            case ePhaseHeraldEffect.main:{
                if(herald_effect_timer > herald_effect_delay) {
                    //後の処理
                    onEvent();

                    _phase_herald_effect = ePhaseHeraldEffect.end;
                }else{
                    herald_effect_timer += Time.deltaTime;
                }
                
                break;  
            }
            case ePhaseHeraldEffect.end:{
                break;  
            }
        }
    }

    private void NoramlAttackHeraldEffectEvent() {
        //宣言エフェクト演出
        //IDが0ならリターン
		if(AttackData.HeraldEffectId==0){
			return;
		}
        
        // The herald effect appears SkyHeight above EffectPos and is made a child of the
        // character, so it follows the character. The herald sound then plays.
        Vector3 pos = Vector3.zero;
        pos.y = SkyHeight;
        //演出のオブジェクト作成
        GameObject obj = onBattleEffectCreator.Invoke(this.gameObject, AttackData.HeraldEffectId, disposition, EffectPos + pos, false);
        //キャラの子にして、座標変換
        obj.transform.parent = this.transform;
        
        //宣言音を再生
        onUnderAttackSE.Invoke(AttackData.HeraldSe);
	}

	protected virtual void onConditionBlast(){
        // Waits for the current clip to end. Blast strength then depends on blast_timer: above 6 s
        // gives half the attack ratio, a -0.5 range buff and Fire; above 3 s gives 0.75, -0.25 and
        // Water; otherwise the full ratio, no range change, and Wood. Example: blast_timer 4 gives
        // 0.75 times AttackRaito and -0.25 range.
        if (!charaSprite.isEnd) { return; }

        Vector3 pos = EffectPos;
        pos.z = -(101.0f + transform.localPosition.z);
        pot.CharaAttributeKind eff_kind = pot.CharaAttributeKind.Fire;
        float knock_buf = 0f;
        float knock_range = 0;

        if(blast_timer > 6.0f){
            knock_range = -0.5f;
            knock_buf = AttackData.AttackRaito * 0.5f;
            eff_kind = pot.CharaAttributeKind.Fire;
        }else if(blast_timer > 3.0f){
            knock_range = -0.25f;
            knock_buf = AttackData.AttackRaito * 0.75f;
            eff_kind = pot.CharaAttributeKind.Water;
        }else{
            knock_range = 0f;
            knock_buf = AttackData.AttackRaito * 1.0f;
            eff_kind = pot.CharaAttributeKind.Wood;
        }

        // The temporary buffs are applied before NoramlAttackEvent so that this attack uses them.
        // A zero AttackRaito adds no attack buff.
        if (knock_buf != 0.0f)
        {
            this.BattleStatusEffectAppend(BattleStatusEffect.GetAttackTempData(knock_buf), false);
        }
        if (knock_range != 0.0f)
        {
            this.BattleStatusEffectAppend(BattleStatusEffect.GetRangeTempData(knock_range), false);
        }

        NoramlAttackEvent();

        blast_effect =
            onBattleEffectCreator.Invoke(this.gameObject, AttackData.BallEffectID, eff_kind, pos, false);

        if (blast_effect != null) {
            blast_effect.transform.parent = this.transform.parent;
        }
        
        // The character hides and waits in blast_stay until its explosion effect is gone.
        CharaHide();
        Cond = ECond.blast_stay;
    }

    protected virtual void onConditionBlastStay(){
        // Unity treats a destroyed GameObject as equal to null, so the character is erased once
        // the blast effect has been destroyed.
        if(blast_effect == null){
            Cond = ECond.erase;
        }
    }

    public bool BlastCountdownBeforeUpdate(){
        // Pre-countdown delay. Returns true only on the frame the real countdown starts, once
        // blast_countdown_timer strictly exceeds blast_countdown_delay.
        if (!BlastCountdownBefore) { return false; }

        if (blast_countdown_timer > blast_countdown_delay){
            blast_countdown_timer = 0.0f;
            blast_coutdown_before = false;
            
            BlastCountdownStart();

            return true;
        }else{
            blast_countdown_timer += Time.deltaTime;
        }

        return false;
    }

    public bool BlastCountdownUpdate(){
        if (!BlastCountdown) { return false; }
        
        // When the countdown ends, blast_timer is clamped to blast_delay, and that is the value
        // onConditionBlast grades. For example, a 5 s delay lands in the above-3-s tier.
        if (blast_timer > blast_delay){
            blast_timer = blast_delay;
            Cond = ECond.blast;
            return true;
        }else{
            blast_timer += Time.deltaTime;
        }
        
        // The display truncates toward zero. Example: delay 5 and timer 2.3 show Count 2 and
        // bombRate 3.
        count_down.Count = (int)(blast_delay - blast_timer);
        charaSprite.bombRate = (int)(blast_timer + 1.0f);

        return false;
    }

    protected virtual void onConditionGateCreate() {
        // attack_timer loops around AttackDelayWait and only grows while CanAttackUsed is true.
        // Separately, after summon_delay the gate is created at the character's location.
        if (attack_timer > AttackDelayWait) {
            attack_timer = 0.0f;
        } else if(CanAttackUsed) {
            attack_timer += Time.deltaTime;
        }

        if (summon_timer > summon_delay) {
            //ゲートを生成
            summon_timer = 0.0f;

			if(onSummonGate != null){
            	onSummonGate.Invoke(this.location, FarAttackData.SummonWave, this, false, charaSprite); 
			}

			// An enemy that turns into a gate reports the all-crushing achievement flag and logs
			// that 100% enemy defeat can no longer be achieved. The character is then erased.
			if (isEnemy) {
                onAchievementCheck.Invoke(MainUpdate.AchievementFlag.allCrushing);

				Logger.battle.log("敵撃破１００％達成不可能");
			}

			Cond = ECond.erase;
        } else {
            summon_timer += Time.deltaTime;
        }
    }
    

    protected virtual void onConditionSummonerStay() {
        // Does nothing while isSummonGate is true. Otherwise any leftover summon effect is
        // destroyed and the move pattern is ended.
        if (isSummonGate) { } else { 
        if(summon_effect_obj != null){
            //サモン系エフェクトが残っていたらそれを消す
            GameObject.Destroy(summon_effect_obj);
            summon_effect_obj = null;
        }

        MovePatternEnd();
        }
    }

    protected virtual void onConditionPsychicsMove() {
		
		// Completes in one frame: the psychic move is applied, then the character stands.
		PsychicsMove();
		Cond = ECond.stand;
    }

    protected virtual void onConditionTeleportMove() {
        // Acts once the teleport clip has ended. If the target is gone or picked up, the character
        // jumps to the second-to-last route point and heads for the crystal; a 10-point route
        // gives route_pos 8.
        if (charaSprite.isEnd) {
            if (teleport_target == null ||(teleport_target != null && (teleport_target.isDead || teleport_target.isPickup))) {
                //終了
                ResRoute song = getCharaParameter().route;
                route_pos = song.points.Length-2;
                Point2 point = song.points[route_pos];
                
                Vector2 loc = resMap.Attribute.convertLocation(point.x, point.y);
                location = loc;
                
                Vector2 vector_result = Vector2.zero;
                nextNode(_targetLocation, ref _targetLocation, ref vector_result);
                
                Cond = ECond.attack_crystal;
            } else {
                //攻撃対象をテレポート先のターゲットにする
                attack_target = new List<BaseCharaPrefab>();
                // The teleport target becomes the only attack target.
                attack_target.Add(teleport_target);

                //距離を少しずらす
                Vector2 telepo_back_targetpos = AttackMainTarget.location;
                // The character lands half a unit left and half a unit up from AttackMainTarget's
                // location instead of on top of it.
                telepo_back_targetpos.x -= 0.5f;
                telepo_back_targetpos.y += 0.5f;

                //場面転換
                location = telepo_back_targetpos;
                Cond = ECond.teleport_back;
            }
        }
    }

    protected virtual void onConditionTeleportBack() {
        //帰還は瞬間なのですぐ終える
        TeleportAttackEnd();
        // The return is instant, so teleport end and move pattern end run in the same frame.
        MovePatternEnd();
    }

    protected virtual void onConditionAttackCrystal() {
        // crystal_stand counts attack_timer only while CanAttackUsed is true, then starts the
        // crystal attack clip from time 0. Any unknown step is forced back to crystal_stand.
        switch (CondStep) {
        case ECondStep.crystal_stand:
            //敵でフリーでなかったのなら
            if (isEnemy && !isFree) {
                // This does not return, so the timer and animation logic below still run this
                // frame.
                Cond = ECond.stand;
            }
            if (attack_timer > AttackDelayWait) {
                attack_timer = 0.0f;
                
                if (ExclusiveCrystalAttackAnime) {
                    charaSprite.setAnim(getAnim(EAnimSet.attack_crystal, directionTo(_targetLocation)), 0.0f);
                } else {
                    charaSprite.setAnim(getAnim(EAnimSet.attack, directionTo(_targetLocation)), 0.0f);
                }
                
                CondStep = ECondStep.crystal_attacking;
            } else if(CanAttackUsed) {
                attack_timer += Time.deltaTime;
            }
            break;
        case ECondStep.crystal_attacking:
            // The attack sound plays once per swing, on the first trigger frame; AttackTriggerEnd
            // stops repeats.
            if (charaSprite.Trigger >= 1 && !AttackTriggerEnd) {
                onAttackSE.Invoke(this);
                AttackTriggerEnd = true;
            } else if (charaSprite.isEnd) {
                switch (AttackData.AttackMeans) {
                    case pot.AttackMeans.HpRecovery://回復
                    {
                        PuppetCrystalAttackLogAppend();
                        break;
                    }
                    default:
                    {
                        PuppetCrystalAttackLogAppend();
                        break;
                    }
                }

                // After the clip ends, the crystal attack is logged and the timer restarts. A
                // non-boss then logs its own removal, while a boss returns to its stand pose and
                // keeps attacking.
                CondStep = ECondStep.crystal_stand;
                attack_timer = 0.0f;
                                
                if (!baseData.charaParameter.boss) {
                    PuppetSuicideLogAppend();
                } else {
                    charaSprite.setAnim(getAnim(_stand_anime, directionTo(_targetLocation)), 0.0f);
                }
            }
            break;
        default:
            CondStep = ECondStep.crystal_stand;
            break;
        }
    }

    protected virtual void onMoveSkil() {
        switch (CondStep) {
            case ECondStep.skil_outro: {
                //ターゲットへ単純移動
                Vector2 result_location = Vector2.zero;
                    
                float rest = 0.0f;

                // During skil_outro the character walks from location back to _locationCenter at
                // attackmove_speed and reaches skil_end on arrival. Other steps are ignored here.
                if (moveTo(location, _locationCenter, 0.0f, (Time.deltaTime * attackmove_speed), ref result_location, ref rest)) {
                    CondStep = ECondStep.skil_end;
                } else {
                    location = result_location;

                    Direction dir = directionTo(_locationCenter);
                    charaSprite.setAnim(getAnim(EAnimSet.attack, dir), charaSprite.Time);
                }
                break;
            }
            default: {
                break;
            }
        }
    }
}
