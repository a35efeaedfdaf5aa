/*
 * Spawns balloon cut-ins above map positions, moves them into UI space and tracks them in a list.
 * Each doUpdate drops balloons that are gone or finished, and when the first touch moves it
 * destroys every balloon still shown.
 */
using UnityEngine;
using System.Collections.Generic;

using Calrivio.peripheral;

public class CharaBalloonManager : MonoBehaviour {
    [SerializeField]
    private Transform child_parent;
	[SerializeField]
	private GameObject charaBalloonPrefab;

	[SerializeField]
	private GameObject noMoveCutinPrefab;

    [SerializeField]
    private Camera mapCameraObject;

    private List<CharaBalloon> chara_balloon_list = new List<CharaBalloon>();

    public Camera uiCamera { get { return ui_root.instance.controlCamera; } }

    public void Init()
    {

    }

	/// <summary>
	/// Raises the point by 1.5 and sets z to -1. It then turns the point into a map-camera screen
	/// point and then into a UI-camera world point under child_parent.
	/// </summary>
	public void AddItemCutin( Vector3 world_pos, pot.ItemKind kind, bool crystal_use ) {
		world_pos.y += 1.5f;
		world_pos.z = -1.0f;
		CharaBalloon charaBalloon = CharaBalloon.show(	charaBalloonPrefab, world_pos,
		                                              	CharaBalloon.ItemSpriteNumber(kind, crystal_use));
	   
        charaBalloon.transform.parent = this.child_parent;
		charaBalloon.transform.localPosition = mapCameraObject.camera.WorldToScreenPoint(world_pos);
        charaBalloon.transform.position = uiCamera.ScreenToWorldPoint(charaBalloon.transform.position);
        chara_balloon_list.Add(charaBalloon);
	}

	/// <summary>
	/// Same placement as AddItemCutin, but raised by 1 instead of 1.5.
	/// </summary>
	public void AddNoMoveCutin( Vector3 world_pos, CharaBalloon.CharaDir dir ) {
		world_pos.y++;
		world_pos.z = -1.0f;
		CharaBalloon charaBalloon = CharaBalloon.show(	noMoveCutinPrefab, world_pos,
		                                              	CharaBalloon.NoMoveSpriteNumber(dir));
	    
        charaBalloon.transform.parent = this.child_parent;
		charaBalloon.transform.localPosition = mapCameraObject.camera.WorldToScreenPoint(world_pos);
        charaBalloon.transform.position = uiCamera.ScreenToWorldPoint(charaBalloon.transform.position);
        chara_balloon_list.Add(charaBalloon);
	}

	/// <summary>
	/// Finished balloons are pruned before a touch move can destroy the rest.
	/// </summary>
	public void doUpdate() {
		doRelease();

		Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
		if( touch.isMoved(0) )
		{
			ScrollRelease();
		}
	}

	/// <summary>
	/// Removal is done in a second pass because changing a List inside its own foreach throws
	/// InvalidOperationException.
	/// </summary>
	private void doRelease() {
		List<CharaBalloon> removeCB = new List<CharaBalloon>();

		foreach( CharaBalloon balloon in chara_balloon_list )
		{
			if( balloon == null || balloon.isEnd )
			{
				removeCB.Add( balloon );
			}
		}
		foreach( CharaBalloon remove in removeCB )
		{
			chara_balloon_list.Remove( remove );
		}
	}
	
	//スクロール時追加分のキャラバルーン削除
	public void ScrollRelease()
	{
        foreach (CharaBalloon balloon in chara_balloon_list)
        {
            if (balloon == null)
            {
                continue;
            }
            balloon.destroy();
        }
		chara_balloon_list.Clear();
	}

}
