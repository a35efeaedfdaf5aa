using UnityEngine;

public class fit_width : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		// Scale is relative to a 0.6 aspect: a 0.5 aspect gives a scale of about 0.833.
		float asp = Camera.main.aspect / 0.6f;

		gameObject.transform.localScale	= new Vector3( asp, asp, 1.0f );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
