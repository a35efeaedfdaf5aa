using UnityEngine;
using pot;

/// <summary>
/// Holds references to the sale bar's buttons and number displays for other scripts; it has no
/// behaviour of its own.
/// </summary>
public class SaleBar : MonoBehaviour {
    public Control   okButton;
    public Control   clearButton;
    public headerNum salePricel_text;
    public headerNum selectVal_text;
    public TextMesh  unitVal_text;
    
    // Use this for initialization
	void Start () {
	
    }
	// Update is called once per frame
	void Update () {
	
    }
}
