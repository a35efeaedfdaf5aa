/*
 * Spawns a flash effect from a prefab and starts it by setting the animator's "flash" flag. isEnd
 * turns true once FlashEnd clears that flag, and DisplayFlashManager checks it to decide when to
 * destroy the effect.
 */
using UnityEngine;

public class DisplayFlash : MonoBehaviour {

	[SerializeField] private Animator animator = null;
	private bool flash_end = false;

	public static DisplayFlash show( GameObject prefab ) {
		GameObject g = GameObject.Instantiate( prefab ) as GameObject;
		// If the prefab has no DisplayFlash component, GetComponent returns null and the
		// FlashStart call throws a NullReferenceException.
		DisplayFlash flash = g.GetComponent<DisplayFlash>();
		flash.FlashStart();
		return flash;
	}

	public void FlashStart() {
		animator.SetBool( "flash", true );
	}

	public bool isEnd {
		get {
			return flash_end;
		}
	}

	private void FlashEnd() {
		flash_end = true;
		animator.SetBool( "flash", false );
	}
}
