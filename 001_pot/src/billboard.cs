using UnityEngine;

public class billboard : MonoBehaviour {

	[SerializeField]	Camera		lookat	= null;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns to face the camera every frame; lookat must be set in the inspector.
		transform.LookAt( lookat.transform );

	}
}
