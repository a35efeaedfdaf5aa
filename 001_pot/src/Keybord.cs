using UnityEngine;

/// <summary>
/// Opens the on-screen keyboard at start and copies the typed text into nameText when input is
/// done.
/// </summary>
public class Keybord : MonoBehaviour {

    
    TouchScreenKeyboard keyboard;
    public Transform nameText;
	private string inputtedName = "Name";

    // Use this for initialization
    void Start () {
        
        // "Name" is the initial text in the keyboard.
        keyboard = TouchScreenKeyboard.Open(inputtedName);
		
    }
	
	// Update is called once per frame
	void Update () {
        if(keyboard.done)
	{
		   inputtedName = keyboard.text;
	       nameText.guiText.text = inputtedName;
		}
            
	}
}
