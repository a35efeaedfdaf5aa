/*
 * Manages tower characters placed on map cells and runs touch handling every frame through the
 * base class. Add builds a character from the charaObject template, wires the shared delegates,
 * loads tower data, occupies its map rect and reports it through the activation callback.
 * GameOverReset restores every character's HP for a retry.
 */
using UnityEngine;
using pot;

public class ControlTowerChara : ControlBaseChara {

	void Start () {
	
	}
	
	void Update () {
    TouchMain();
	}

	public void GameOverReset(){
    foreach( BaseCharaPrefab cp in baseCharaPrefab ){
    
      if( cp == null )
        continue;

      // Erased characters only get their HP refilled; live ones are also reset and put back to
      // standing unless they are in the middle of a position-change move.
      if( cp.isErase ){
        cp.FullRecoverHp();
      }
      else{
		    cp.DeadHp = false;
      
        cp.GameOverReset();
			
  		  if( cp.Cond != BaseCharaPrefab.ECond.pos_change_move )
            cp.Cond = BaseCharaPrefab.ECond.stand;
            
		    cp.FullRecoverHp();
      }
		}
		SupportAction();
	}
	
  public void Add( 
      MapRect mapRect,
      CharaParameter cp,
      ControlCard.DollActive active_event,
      bool touch,
      BattleStatusEffect fusion_status = null ){
    
    CreateFuncInitParameter init = new CreateFuncInitParameter();
    init.charaNumber = cp.id;
    init.vec = (Vector3)mapRect.rect.center;
		init.goObj = Instantiate(
				charaObject,
				init.vec,
				Quaternion.identity ) as GameObject;
		
		GameObjectCommon.ObjectParent( this.gameObject, init.goObj );
		
		init.goObj.transform.localScale = Vector3.one;
    init.goObj.GetComponent< BaseCharaPrefab >().CharaScale = 0.8f;
		init.goObj.transform.localPosition = init.vec;
    
    // move speed 振り直し
    cp.moveSpeed = MstData.GetUnit( cp.mstUnit.Id ).MoveSpeedValue * 1.5f;
    
    init.charaPara = cp;

		BaseCharaData baseCharaData = new BaseCharaData();


		// Delegates are set before the data and Init calls below, and SetOccupyMap follows Init.
		setDelegateCommonInit( init.goObj.GetComponent< BaseCharaPrefab >() );
		
   // 初期データ格納
		baseCharaData.TowerInit( init );
    
    // baseCharaData设置到baseCharaPrefab
		init.goObj.GetComponent< BaseCharaPrefab >().setBaseData( baseCharaData );
    init.goObj.GetComponent< BaseCharaPrefab >().Init( null, touch, fusion_status );
    init.goObj.GetComponent< BaseCharaPrefab >().SetOccupyMap( mapRect );
    
    BaseCharaPrefab c = init.goObj.GetComponent< TowerCharaPrefab >();
    baseCharaPrefab.Add( c );
    active_event(c);
    		
		SupportAction();
	}

	private void SupportAction(){
	}
}
