/*
 * Fronts a ControlMap for the battle map. Init builds the map from the map data and effect
 * creator, then routes the control's select, move, focus-release, off-map release and hand-drop
 * events to forwarding methods. Those methods raise this class's public delegates, so listeners
 * must be assigned before the map raises events. The class also ends the map's placement displays
 * on refresh and converts a grid location into a world position.
 */
using UnityEngine;
using System.Collections.Generic;

using pot;

public class MainMap : MonoBehaviour {
	public delegate void MapSelectEvent (MapPrefab mp);
	public MapSelectEvent 			onMapSelect;
	public MapSelectEvent 			onMapMove;
	public delegate void MapFocusReleaseEvent ();
	public MapFocusReleaseEvent		onMapFocusRelease;
	public delegate void MapOutofReleaseEvent ();			// マップ外グリッドリリース.
	public MapOutofReleaseEvent		onMapOutofRelease;
	public delegate void MapHandDropEvent();				// ホールドドロップ.
	public MapHandDropEvent			onMapHandDrop;

	public ControlMap					contorlMap;

	public void Init(Calrivio.ResMap map_data, MainBattleChara.BattleEffectCreator effect_creator){
		// MAP生成.
		contorlMap.Init (map_data, effect_creator);
		contorlMap.onSelect = controlMap_onSelect;
		contorlMap.onMove = controlMap_onMove;

		contorlMap.onFocusRelease = controlMap_onFocusRelease;
		contorlMap.onOutofRelease = controlMap_onOutofRelease;
		contorlMap.onMapHandDrop = controlMap_onHandDrop;
	}
		

	/// <summary>
	/// MAPの表示管理
	/// </summary>
	/// <param name="flag">
	/// true = ON. false = OFF.
	/// </param>
	public void ActiveChk(bool flag){
		gameObject.SetActive (flag);
	}

	void Start () {
	}

	void Update () {
	}

	public void GameRefresh(){
		// Calls both end steps on the map control, in this order, when the game is refreshed.
		contorlMap.PutShowEnd ();
		contorlMap.CharaPutPosEnd ();
	}

	public void HoldCharaRelease(HoldCharaPrefab hcp){
		contorlMap.HoldCharaRelese(hcp);
	}

	/// <summary>
	/// マップイベント.
	/// </summary>
	/// <param name="mp"></param>
	public void controlMap_onSelect(MapPrefab mp){
		onMapSelect (mp);
	}

	public void controlMap_onMove(MapPrefab mp){
		// Both branches pass the value through, so onMapMove receives null as well as tiles and
		// its listeners must handle null.
		if( mp == null){
			onMapMove(null);
		}else{
			onMapMove(mp);
		}
	}

	public void controlMap_onFocusRelease(){
		onMapFocusRelease ();
	}

	public void controlMap_onOutofRelease(){
		onMapOutofRelease ();
	}
	
	public void controlMap_onHandDrop(){
		onMapHandDrop ();
	}


	/// <summary>
	/// マップの"x,y"で、マップの世界座標を獲得.
	/// </summary>
	/// <returns>The world position.</returns>
	/// <param name="pos">The map location.</param>
	public Vector3 MapWorldPos(Vector2 pos){
		// Linear search over every tile using Unity's approximate Vector2 equality; the first
		// matching tile wins.
		List<MapPrefab> mpd = contorlMap.MapPrefabData;
		foreach (MapPrefab mp in mpd) {
			if( mp.location == pos ){
				return mp.transform.position;
			}
		}

		// No matching tile gives Vector3.zero, the same result a tile at the world origin would
		// give.
		return Vector3.zero;
	}
}
