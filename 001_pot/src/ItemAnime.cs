/*
 * Instantiates a prefab and returns its ItemAnime component; unlike DisplayFlash.show, it starts
 * no animation.
 */
using UnityEngine;

public class ItemAnime : MonoBehaviour {

	[SerializeField] private Animator animator = null;

	public static ItemAnime show( GameObject prefab ) {
		GameObject g = GameObject.Instantiate( prefab ) as GameObject;
		ItemAnime anime = g.GetComponent<ItemAnime>();
		return anime;
	}
}
