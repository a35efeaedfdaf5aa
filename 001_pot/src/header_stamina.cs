/*
 * Each frame copies the user's current and maximum stamina into two header displays, cast to int,
 * and skips frames while the status is null.
 */
using UnityEngine;

public class header_stamina : MonoBehaviour {

	[SerializeField]
	private headerNum stamina_value = default;
	[SerializeField]
	private headerNum stamina_max = default;

	// Update is called once per frame
	void Update () {
		if ( pot.UsrData.Status != null ) {
			this.stamina_value.value = (int)pot.UsrData.Status.Stamina; 
			this.stamina_max.value = (int)pot.UsrData.Status.StaminaMax;
		}
	}
}
