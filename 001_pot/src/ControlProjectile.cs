/*
 * Spawns, tracks and retires projectiles for battle characters. Add instantiates the
 * projectileObject template at the shooter's position and initialises its ProjectilePrefab with
 * target and attack data. It then hooks the four battle callbacks into it, parents it under this
 * object and appends it to projectilePrefab. BaseMain advances every tracked projectile and drops
 * those whose own BaseMain returns true. doUpdateCondition, doUpdateReference and doCleanup split
 * a frame into phases, and the last of these destroys entries flagged isErase. The four callback
 * fields must be assigned before the first Add.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using pot;

public class ControlProjectile : MonoBehaviour {
  public MainBattleChara.ContactSearchEvent onContactSearch = null;
  public MainBattleChara.RangeAttackSearch onRangeAttackSearch = null;
  public MainBattleChara.BattleEffectCreator onEffect = null;
  public MainBattleChara.onUnderAttackSE_Event onAttackSE = null;

  public delegate void ProjectileEvent( 
      GameObject target, 
      BaseCharaPrefab selfData,
      Sprite sprite,
      int attack, 
      MstAttackData attack_data, 
      float ball_speed, 
      int effect_id, 
      Vector3 effectPos, 
      ProjectilePrefab.ProjectileType type = ProjectilePrefab.ProjectileType.homing_straight,
      MstSkillData skil = null );
  
  public GameObject projectileObject = null;
  public List<ProjectilePrefab> projectilePrefab = new List<ProjectilePrefab>();

	public void Init(){
	}
	
	/// <summary>
	/// Passes bcp to AttackCancel on every non-null projectile; destroyed entries compare equal to
	/// null in Unity and are skipped.
	/// </summary>
	public void ProjectileCancel( BaseCharaPrefab bcp ){
		foreach( ProjectilePrefab pb in projectilePrefab ){
			if( pb == null )
				continue;
			pb.AttackCancel( bcp );
		}
	}
	
	/// <summary>
	/// Destroys the game objects but leaves the entries in the list, where they then compare equal
	/// to null.
	/// </summary>
	public void AllProjectileDelete(){
		foreach( ProjectilePrefab pb in projectilePrefab ){
			if( pb == null )
				continue;
			GameObject.Destroy( pb.gameObject );
		}
	}
	
	public void GameOverReset(){
		// Walks backwards so RemoveAt never shifts an entry that has not been visited yet; each
		// projectile refreshes its references before its object is destroyed.
		for( int i = projectilePrefab.Count - 1 ; i > -1 ; i-- ){
      projectilePrefab[ i ].doUpdateReference();
			GameObject.Destroy( projectilePrefab[ i ].gameObject );
			projectilePrefab.RemoveAt( i );
		}
	}
	
	public void Add( 
      GameObject target, 
      BaseCharaPrefab selfData, 
			Sprite sprite,
			int attack, 
			MstAttackData attack_data,
      float ball_speed, 
			int effect_id,
			Vector3 effectPos,
			ProjectilePrefab.ProjectileType type,
      MstSkillData skil ){

    // A missing target logs, pauses the editor through Debug.Break and spawns nothing.
    if( target == null ){
			UnityEngine.Debug.Log( "nullObjectcheck" );
			UnityEngine.Debug.Break();
			return;
		}
    
    // The spawn point is the shooter's local position plus its ProjectileShowPos offset, e.g.
    // (2,1,0) + (0,0.5,0) gives (2,1.5,0).
    Vector3 tmp = selfData.gameObject.transform.localPosition;
		tmp += selfData.ProjectileShowPos;
		GameObject obj = Instantiate(
				projectileObject,
				tmp,
				Quaternion.identity ) as GameObject;
		
				if( obj == null )
						UnityEngine.Debug.Log( "instantiate,sura,saretenai" );
		
		var tmpPP = obj.GetComponent< ProjectilePrefab >();

		// When the shooter holds target data, the newest entry (the last in targetData) becomes
		// the projectile's target character; otherwise the target object's own BaseCharaPrefab is
		// used.
		if( selfData.getBaseData().targetData.Count > 0 ){
			tmpPP.Init( 
					target,
					selfData,
					selfData.getBaseData().targetData[ selfData. getBaseData(). targetData.Count - 1 ],
					attack, 
					attack_data,
					effectPos,
					skil,
					type,
          ball_speed,
          selfData.AlreadyTakenSkill );
		}
		else{
			tmpPP.Init( 
					target,
					selfData,
					target.GetComponent<BaseCharaPrefab>(),
					attack, 
					attack_data,
					effectPos,
					skil,
					type,
          ball_speed,
          selfData.AlreadyTakenSkill );
		}


		// Each subscription binds the delegate held in the field at this moment, so reassigning a
		// field later does not change projectiles already spawned.
		tmpPP.onContactSearch				+= onContactSearch.Invoke;
		tmpPP.onRangeAttackSearch		+= onRangeAttackSearch.Invoke;
		tmpPP.onBattleEffect				+= onEffect.Invoke;
		tmpPP.onAttackSE						+= onAttackSE.Invoke;
		
    // Targets carrying a ControlSoulCrystal get crystal-specific setup on top of the normal Init.
    if( target.GetComponent< ControlSoulCrystal >() != null ){
      tmpPP.SoulCrystalAttackInit(
          target.GetComponent< ControlSoulCrystal >(),
          selfData,
          attack,
          skil );
    }
    
    GameObjectCommon.ObjectParent( this.gameObject, obj );
    
		
		// A positive effect_id attaches a battle effect to the projectile's effect transform,
		// using the shooter's attribute; bow attacks keep the sprite visible alongside it, other
		// types hide the sprite.
		if( effect_id > 0 ){
			tmpPP.effect.rotation = Quaternion.identity;
      onEffect( 
          tmpPP.effect.gameObject, 
          effect_id,
          selfData.getCharaParameter().attribute,
          Vector3.zero,
          false );

      if( attack_data.AttackType == AttackType.bow )
        tmpPP.selfSprite.sprite = sprite;
      else
        tmpPP.selfSprite.enabled = false;
		}
		else{
			tmpPP.selfSprite.sprite = sprite;
		}
    
    // Shrinks the spawned object to three quarters of its current scale.
    obj.transform.localScale *= 0.75f;
		projectilePrefab.Add( tmpPP );
	}


	public void BaseMain(){
		
		// Iterates backwards so removals do not disturb unvisited indices; indices that fail
		// CommonFunction.ChkFiled against the current Count are skipped.
		for( int i = projectilePrefab.Count ; i >= 0 ; i-- ){
			if( !CommonFunction.ChkFiled( i, projectilePrefab.Count) )
				continue;

			// A projectile whose BaseMain returns true is dropped from the list here; its game
			// object is not destroyed in this method.
			if( !projectilePrefab[ i ].BaseMain() )
				continue;

			projectilePrefab.RemoveAt( i );
		}
	}


  /// <summary>
  /// Makes the same per-projectile BaseMain call as BaseMain, but the result is ignored and nothing
  /// is removed.
  /// </summary>
  public void doUpdateCondition(){
    foreach( ProjectilePrefab p in projectilePrefab )
      p.BaseMain();
  }

  public void doUpdateReference(){
    foreach( ProjectilePrefab p in projectilePrefab ){
      p.doUpdateReference();
    }
  }

  public void doCleanup(){

    // Finished entries are gathered first because removing from the list inside the foreach over
    // it would throw.
    List< ProjectilePrefab > list = new List< ProjectilePrefab >();

    foreach( ProjectilePrefab p in projectilePrefab ){
      if( p.isErase )
        list.Add( p );
    }

    foreach( ProjectilePrefab p in list ){
      projectilePrefab.Remove( p );
      MonoBehaviour.Destroy( p.gameObject );
    }
  }
}
