/*
 * Manages enemy characters kept in the inherited baseCharaPrefab list. Add builds each enemy from
 * its parameters and registers it, the lookup and count helpers read the list, and GameOverReset
 * tears every entry down. An enemy joins the list only after Add passes its enemyWaveManager
 * check.
 */
using UnityEngine;

public class ControlEnemyChara : ControlBaseChara {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//ゲームオーバー時のリセット
	public void GameOverReset(){
		// Walking from the end keeps RemoveAt from shifting entries that have not been visited
		// yet.
		for (int i = baseCharaPrefab.Count-1; i > -1; i--) {
			baseCharaPrefab[i].GameOverReset();
			PrefabDelete(baseCharaPrefab[i]);
			baseCharaPrefab.RemoveAt(i);
		}
	}
	
	//リストからデータを取り出しているだけ
	public BaseCharaPrefab getEnemyCharaPrefab(int i){
		// An index at or past the end yields null instead of throwing.
		if (baseCharaPrefab.Count <= i)
			return null;
		
		return (baseCharaPrefab[i]);
	}

	//チュートリアル用のエネミーの位置データ取得
	public bool tutorialEnemyCharaPos( int i ){
		if( getEnemyCharaPrefab(i) != null ){
			// True only when the enemy exists and its local position has x below 10 and y of at
			// least 4.
			if( getEnemyCharaPrefab(i).transform.localPosition.x < 10.0f ){
				if( getEnemyCharaPrefab(i).transform.localPosition.y >= 4.0f ){
					return true;
				}
			}
			return false;
		}
		return false;
	}
	
	public void DebugAttack(){
		foreach(BaseCharaPrefab prefab in baseCharaPrefab){
			Debug.Log("DebugAttack2");
			Debug.Log("DebugAttac3" + prefab.getCharaParameter().Hp);
			if(prefab.getCharaParameter().Hp > 1){
			}
		}
	}

	public int SurvivorBossChk(){
		int retval = 0;
		foreach (BaseCharaPrefab prefab in baseCharaPrefab) {
			if( prefab.getBaseData().charaParameter.boss ){
				retval++;
			}
		}
		return retval;
	}

	public BaseCharaPrefab Add(Calrivio.ResMap res_map , Calrivio.Point2 pos, CharaParameter cp){
		// Converts the grid point to a world position through the map's attribute data, then
		// defers to the full overload.
		return Add (res_map, pos, cp, res_map.Attribute.convertLocation (pos.x, pos.y));
	}

	public BaseCharaPrefab Add(Calrivio.ResMap res_map , Calrivio.Point2 pos, CharaParameter cp, Vector3 position){
		CreateFuncInitParameter CFIP = new CreateFuncInitParameter();
		// An enemy that is already on its way spawns at the route point indexed by onTheWayNumber.
		// This overrides both pos and the passed position.
		if(cp.onTheWay == true){
			pos = cp.route.points[cp.onTheWayNumber];
			position = res_map.Attribute.convertLocation ( pos.x, pos.y );
		}


		CFIP.posX = pos.x;
		CFIP.posY = pos.y;
		CFIP.charaNumber = cp.id;
		CFIP.vec = position;
		CFIP.goObj = Instantiate (charaObject, CFIP.vec, Quaternion.identity) as GameObject;
		GameObjectCommon.ObjectParent (this.gameObject, CFIP.goObj);
		CFIP.goObj.transform.localScale = Vector3.one;

		//エネミーのサイズをボスならサイズアップ
		float ChangeScale = 1f;
		pot.MstDollTypeData mstDollTypeData = pot.MstData.LibraryDollTypeData.Get( cp.dollAttackType );
		// With no doll type entry or a zero BossScale, bosses grow 0.02 per five levels and others
		// shrink to 0.7; for example, level 10 gives 1 + 2 * 0.02 = 1.04. Otherwise BossScale
		// applies to bosses and non-bosses alike.
		if( mstDollTypeData == null || mstDollTypeData.BossScale == 0 ) 
		{
			if(cp.boss){
				ChangeScale = 1f + ((cp.level / 5) * 0.02f);
			}else{
				ChangeScale = 0.7f;
			}
		} 
		else 
		{
			ChangeScale = mstDollTypeData.BossScale;
		}
		CFIP.goObj.GetComponent<BaseCharaPrefab>().CharaScale = ChangeScale;
	
		CFIP.goObj.transform.localPosition = CFIP.vec;
		CFIP.charaPara = cp;
		CFIP.allSprite = RuntimeData.GetUnitSprite( cp.mstUnit.Id ).Sprites;

		BaseCharaData bcd = new BaseCharaData ();
		bcd.EnemyInit( CFIP );
		CFIP.goObj.GetComponent<BaseCharaPrefab> ().setBaseData ( bcd );

		if (enemyWaveManager == null) {
			Debug.Log("エラー");
			return null;
		}

		setDelegateCommonInit (CFIP.goObj.GetComponent<BaseCharaPrefab> ());
		CFIP.goObj.GetComponent<BaseCharaPrefab> ().Init (controlSoulCrystal, false);

		// The handler is bound to this class's current onDropEvent delegate, so that delegate must
		// be set before Add runs.
		CFIP.goObj.GetComponent<BaseCharaPrefab>().onDropEvent = new MainBattleChara.DropEvent (this.onDropEvent.Invoke);

		baseCharaPrefab.Add ((BaseCharaPrefab)CFIP.goObj.GetComponent<EnemyCharaPrefab>());
		CFIP.goObj.GetComponent<EnemyCharaPrefab> ().Position = position;
		return CFIP.goObj.GetComponent<EnemyCharaPrefab>();
	}
}
