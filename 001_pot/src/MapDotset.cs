/*
 * Toggles the stops (basePoint) and dots (dotRoute) of a map route. MapHide reactivates all of
 * them, then hides each stop from id onward along with dotRoute[i-1]; with four stops and id 2,
 * stops 2 and 3 and dots 1 and 2 are hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapDotSet : MonoBehaviour {

	[SerializeField]
	List< Transform > basePoint = new List<Transform>();
	[SerializeField]
	List< GameObject > dotRoute = new List< GameObject>();

	public static MapDotSet show( GameObject prefab ){
		GameObject obj = Instantiate( prefab ) as GameObject;
		MapDotSet instance = obj.GetComponent< MapDotSet >();
		return instance;
	}
	/// <summary>
	/// Returns this object's own transform when the list is null or number is at or past its end.
	/// </summary>
	public Transform getBasePoint(int number){
		if (basePoint == null) {
			return this.transform;
		}
		if (basePoint.Count <= number) {
			return this.transform;
		}
		return basePoint[number];
	}

	void MapShow(){
		foreach (Transform t in basePoint) {
			t.gameObject.SetActive(true);
		}
		foreach (GameObject g in dotRoute) {
			g.SetActive(true);
		}
	}

	public void MapHide( int id ){
		MapShow();
		for (int i = id; i < basePoint.Count; i++) {
			basePoint[i].gameObject.SetActive(false);
			if(i -1 >= 0){
				dotRoute[i - 1].SetActive(false);
			}
		}
	
	}
	void Start () {
	
	}
	
	void Update () {
	
	}
}
