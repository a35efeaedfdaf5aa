/*
 * A counter badge that stays hidden until it first gets a value other than zero. On that first
 * change it shows the number and its two marker sprites, and after that it only updates the
 * number.
 */
using UnityEngine;

public class DropItemCheck : MonoBehaviour {

	[SerializeField] private ShowValueNumberPrefab numberPrefab = null;
	[SerializeField] private SpriteRenderer nomal = null;
	[SerializeField] private SpriteRenderer mark = null;
	
	private     int     val  = 0;

	private void Start() {
		numberPrefab.ShowHidden = true;
		numberPrefab.ValueChange(0);
		nomal.enabled = false;
		mark.enabled = false;
		// val is already 0, so this call returns at once and the badge stays hidden.
		ValCheck(0);
	}
	private void Update() {
	}
	public void ValCheck(int num) {
		// Repeated values are skipped, so the number is only pushed when it changes.
		if(val == num) {
			return;
		}
		val = num;
		numberPrefab.SetValue(num);
		if(numberPrefab.ShowHidden) {
			numberPrefab.ShowHidden = false;
			nomal.enabled = true;
			mark.enabled = true;
		}
	}

}
