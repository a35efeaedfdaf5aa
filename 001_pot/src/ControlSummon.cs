/*
 * Keeps the list of summoned objects in battle, creating them under this object and retiring them
 * in phases. SummonAdd spawns and initialises a summon with the stored map and enemy-creation
 * callback, so Init must run first. AllDelete only marks summons for erasure, and doCleanup later
 * removes and destroys every marked one.
 */
using System.Collections.Generic;
using pot;
using UnityEngine;
using Calrivio;

// バトル中の召喚オブジェクトを管理
public class ControlSummon : MonoBehaviour {
  public GameObject battle_summon_object_prefab;
  private ResMap res_map;
  public MainUpdate.CreateEenemy onCreateEnemey = null;

  //召喚物リスト
  private List< BattleSummonObject > battleSummonObjectList = new List< BattleSummonObject >();

  public void Init( ResMap res_map ){
    this.res_map = res_map;
  }

  public void GameOverReset(){
  }

  /// <summary>
  /// True when no summon is still alive; null and erase-flagged entries do not count, so an empty
  /// list also reads as finished.
  /// </summary>
  public bool isSummonEnd{
    get{
      int num = 0;
      foreach( BattleSummonObject obj in battleSummonObjectList ){

        if( obj == null )
          continue;

        if( obj.isErase )
          continue;

        num++;
      }

      return num <= 0;
    }
  }

  // 召喚物追加
  public BattleSummonObject SummonAdd( Vector3 pos, string tag, BaseCharaPrefab generation, bool generation_erase, CharaSprite chara_sprite ){
    BattleSummonObject summonObj = BattleSummonObject.show( battle_summon_object_prefab, pos );
    GameObjectCommon.ObjectParent( this.gameObject, summonObj.gameObject );

    Vector3 local_pos = summonObj.transform.localPosition;
    // Only z is replaced, by the draw order computed from the requested pos.
    local_pos.z = GameObjectCommon.CharaDrawOrder(pos);
    summonObj.transform.localPosition = local_pos;

    summonObj.Init(res_map, tag, onCreateEnemey, generation, generation_erase, chara_sprite);
    battleSummonObjectList.Add( summonObj );
    
    return summonObj;
  }


  public void doUpdateCondition(){
    foreach( BattleSummonObject bso in battleSummonObjectList )
      bso.doUpdateCondition();
  }

  public void doUpdateReference(){
    foreach( BattleSummonObject bso in battleSummonObjectList ){
      bso.doUpdateReference();
    }
  }

  public void doCleanup(){

    // Marked entries are collected first, since removing from the list during its own foreach
    // would throw.
    List< BattleSummonObject > erase_list = new List< BattleSummonObject >();

    foreach( BattleSummonObject bso in battleSummonObjectList ){
      if( bso.isErase ){
        erase_list.Add( bso );
      }
    }

    foreach( BattleSummonObject bso in erase_list ){
      battleSummonObjectList.Remove( bso );
      GameObject.Destroy( bso.gameObject );
    }
  }
  public void AllDelete(){
    foreach( BattleSummonObject boc in battleSummonObjectList ){
      if( boc == null )
        continue;

      boc.Cond = BattleSummonObject.ECond.erase;
    }
  }
}
