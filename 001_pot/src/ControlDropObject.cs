/*
 * Spawns pickup objects as children of this transform and hands their item to the addItem delegate
 * when one is tapped. Init must run first, because TouchMain converts the tap through the stored
 * map camera. Each doUpdate handles the tap, prunes the tracking list, then updates every object
 * left in it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlDropObject : MonoBehaviour {
	[SerializeField]
	GameObject dropObjectPrefab;

	Camera map_camera;		// マップカメラ

	public MainUpdate.AddItem addItem;	// アイテムが増えたことを伝えるデリゲート

	// 落し物
	List<DropObjectPrefab> drop_obj = new List<DropObjectPrefab>();

	public void Init( Camera mapCamera, MainUpdate.AddItem add_event ){
		map_camera = mapCamera;
		addItem = add_event;
	}

	/// <summary>
	/// The prefab is created at the origin and then moved to world_pos. Parenting it here is what
	/// lets TouchMain find it among this transform's children.
	/// </summary>
	public void Add(Vector3 world_pos, pot.UsrItemContainer item, pot.CharaAttributeKind attribute=pot.CharaAttributeKind._none_){
		GameObject obj = Instantiate(dropObjectPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		obj.transform.position = world_pos;
		obj.transform.parent = this.transform;

		DropObjectPrefab dop = obj.GetComponent<DropObjectPrefab> ();
		dop.Init (item, attribute);
		drop_obj.Add (dop);
	}

	public void dropObj_onTapedEvent( DropObjectPrefab dop ){
		if (dop == null) {
			return;
		}

		if (addItem != null) {
			addItem( dop.ChipItem, dop.Attribute );
		}
		Destroy (dop.gameObject);
		Debug.Log ("落し物獲得");
	}

	public void TouchMain(){
		Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
		if (touch.isTaped(0)) {
			Vector2 touch_pos = map_camera.ScreenToWorldPoint (touch.getPosition (0));

			// Only the first child whose 2D collider contains the tap is taken, so overlapping
			// drops are picked up one per tap.
			foreach (Transform child in this.transform) {
				if (child.gameObject.collider2D.OverlapPoint (touch_pos)) {
					dropObj_onTapedEvent( child.gameObject.GetComponent<DropObjectPrefab>() );
					break;
				}
			}
		}
	}

	public void doUpdate(){
		TouchMain ();
		doUpdateReference ();
		foreach (DropObjectPrefab d in drop_obj) {
			d.doUpdate ();
		}
	}

	public void doUpdateReference(){
		// Removals are gathered first because changing drop_obj inside its own foreach throws.
		// Destroyed Unity objects compare equal to null, so they are pruned here too.
		List<DropObjectPrefab> rm_list = new List<DropObjectPrefab>();

		foreach (DropObjectPrefab d in drop_obj) {
			if( d == null || d.isDelete ){
				rm_list.Add( d );
			}
		}

		foreach (DropObjectPrefab v in rm_list) {
			drop_obj.Remove( v );
		}
	}
}
