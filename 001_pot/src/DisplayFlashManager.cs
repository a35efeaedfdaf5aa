/*
 * Keeps a list of red flash effects spawned as children of this object. Each doUpdate call
 * destroys and drops the entries that report isEnd or whose object is already gone.
 */
using UnityEngine;
using System.Collections.Generic;

public class DisplayFlashManager : MonoBehaviour {

	[SerializeField] private GameObject redflash_prefab = null;
	private List<DisplayFlash> display_flash_list = new List<DisplayFlash>();

	public void RedFlashAdd() {
		DisplayFlash flash = DisplayFlash.show( redflash_prefab );
		flash.transform.parent = transform;
		display_flash_list.Add( flash );
	}

	public void doUpdate() {
		// Entries are removed in a second loop because changing a List inside a foreach over it
		// throws InvalidOperationException.
		List<DisplayFlash> removes = new List<DisplayFlash>();
		foreach( DisplayFlash flash in display_flash_list ) {
			// A destroyed Unity object compares equal to null, so such an entry is only removed
			// from the list and Destroy is not called on it again.
			if( flash == null || flash.isEnd ) {
				removes.Add( flash );
			}
		}
		foreach( DisplayFlash flash in removes ) {
			if( flash != null ) {
				Destroy( flash.gameObject );
			}
			display_flash_list.Remove( flash );
		}
	}

	void Start () {
	
	}

	void Update () {
	
	}
}
