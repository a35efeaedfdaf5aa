using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Placeholder component. None of its methods does any work.
/// </summary>
public class SmaADAdvertiserSampleScript : MonoBehaviour
{
    void Sample()
    {
    }
	// Use this for initialization
	void Start () {
    
	}
	
	// Update is called once per frame
	void Update () {

	}
}
