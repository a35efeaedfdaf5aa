using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component currently does nothing at runtime.
/// </summary>
public class cv_sound : MonoBehaviour {

    public AudioSource audioSource;
    AudioClip cv;
    private string cv_directory = "sound/cv/";

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
