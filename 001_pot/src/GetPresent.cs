using UnityEngine;
using System.Collections.Generic;
using pot;

/// <summary>
/// A row of reward chests on a result screen. Each tap during ChestUpdate opens the next chest;
/// the tap after the last one raises onEndEvent.
/// </summary>
public class GetPresent : MonoBehaviour {

	public delegate void EndEvent();

	[SerializeField] private GameObject treasureBoxPrefab;
	[SerializeField] private Transform box_parent;
	[SerializeField] private float box_pitch = 9f;

	public EndEvent onEndEvent;

	private List<AcquireTreasureBox> boxes = new List<AcquireTreasureBox>();
	private bool chest_show = false;
	private int open_count = 0;
	private bool skip_tap = false;

	public int AcquireNum {
		get { return boxes.Count; }
	}

	public void baseInit( UsrGameResult result ) {
		Init( result.RewardDrop );
	}

	/// <summary>
	/// A null list or null entries give no chest.
	/// </summary>
	public void Init( List<UsrItemContainer> items ) {
		foreach( AcquireTreasureBox box in boxes ) {
			Destroy( box.gameObject );
		}
		boxes.Clear();
		open_count = 0;
		if( items == null ) {
			return;
		}
		foreach( UsrItemContainer item in items ) {
			if( item == null ) {
				continue;
			}
			AcquireTreasureBox box = AcquireTreasureBox.show( treasureBoxPrefab, item, null );
			box.transform.parent = box_parent;
			box.transform.localPosition = new Vector3( boxes.Count * box_pitch, 0f, 0f );
			boxes.Add( box );
		}
	}

	public void ChestTransform( bool show ) {
		chest_show = show;
		box_parent.gameObject.SetActive( show );
	}

	public bool isChestShow() {
		return chest_show;
	}

	public ItemKind isContentItemKind( int index ) {
		return boxes[index].ItemData.itemKind;
	}

	public void OpenAnime( int index ) {
		boxes[index].AnimeStart();
	}

	public bool isOpenAnime( int index ) {
		return boxes[index].isEnd;
	}

	public void ChestUpdate() {
		if( skip_tap ) {
			skip_tap = false;
			return;
		}
		if( !Calrivio.peripheral.Touch.Instance.isTaped( 0 ) ) {
			return;
		}
		if( open_count < boxes.Count ) {
			OpenAnime( open_count );
			open_count++;
		} else if( onEndEvent != null ) {
			onEndEvent();
		}
	}

	/// <summary>
	/// Back from a unit's status screen: the tap that closed it opens no chest.
	/// </summary>
	public void DollStatusEnd() {
		skip_tap = true;
	}
}
