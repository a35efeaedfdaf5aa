/*
 * Holds a profile plate's sprite and text references, and ProfileInfo rewrites its player_name.
 */
using UnityEngine;


public class ProfilePlate : MonoBehaviour {
	public SpriteRenderer unit_card;
	public TextMesh player_name;
	public TextMesh player_id;
	public TextMesh rank;
	public TextMesh cost;
	public SpriteRenderer vip_icon;
}
