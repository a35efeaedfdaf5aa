using UnityEngine;

/// <summary>
/// Empty MonoBehaviour; it only marks the object it is attached to.
/// </summary>
public class UnitRender : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
