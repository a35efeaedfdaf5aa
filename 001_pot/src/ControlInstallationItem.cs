/*
 * Tracks installation items placed on the map. ItemAdd creates and registers each item, the
 * doUpdate methods forward per-frame calls to every item, and doCleanup removes and destroys items
 * that have set isErase.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlInstallationItem : MonoBehaviour {
	public GameObject installationItemObject;

	long create_serial_id;

	public MainBattleChara.ItemSearchEvent onItemSearchEvent;
	public MainBattleChara.BattleEffectCreator onBattleEffectCreator;
	List<InstallationItemPrefab> installationItemList = new List<InstallationItemPrefab>();

	/// <summary>
	/// This value is only stored here; ItemAdd takes its serial id from the caller, not from this
	/// counter.
	/// </summary>
	public long CreateSerialId{
		get{ return create_serial_id; }
		set{ create_serial_id = value; }
	}

	public List<InstallationItemPrefab> InstallationItemList{
		get{ return installationItemList; }
	}

	public void Init(){
	}
	
	public void GameOverReset(){
	}
	
	public void ItemAdd( long id/*SerialId*/, Vector3 pos, pot.MstItemData item_data, MapRect mapRect )
	{
		InstallationItemPrefab obj = InstallationItemPrefab.show(installationItemObject,pos);
		GameObjectCommon.ObjectParent( this.gameObject, obj.gameObject);
		// Both handlers wrap the delegates currently set on this class, so those delegates must be
		// assigned before ItemAdd runs.
		obj.onItemSearchEvent = new MainBattleChara.ItemSearchEvent (this.onItemSearchEvent.Invoke);
		obj.onBattleEffectCreator = new MainBattleChara.BattleEffectCreator( this.onBattleEffectCreator.Invoke );
		obj.Init(item_data, id );
		// The occupied map rect has CharaPut cleared before the item keeps it as OccupyMap.
		mapRect.CharaPut = false;
		obj.OccupyMap = mapRect;

		installationItemList.Add( obj );
	}


	public void doUpdateCondition(){
		foreach (InstallationItemPrefab ip in installationItemList) {
			ip.doUpdateCondition();
		}
	}

	public void doUpdateReference(){
		foreach(InstallationItemPrefab ip in installationItemList) {
			ip.doUpdateReference();
		}
	}

	public void doCleanup(){
		// Erased items are collected first because removing them from the list inside its own
		// foreach throws.
		List<InstallationItemPrefab> remove_ii = new List<InstallationItemPrefab>();
		foreach (InstallationItemPrefab ip in installationItemList) {
			if(ip.isErase){
				remove_ii.Add( ip );
			}
		}

		foreach (InstallationItemPrefab proc in remove_ii) {
			installationItemList.Remove( proc );
			Destroy(proc.gameObject);
		}
	}
}
