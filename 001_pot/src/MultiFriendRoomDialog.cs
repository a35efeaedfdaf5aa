/*
 * Runs a popup for entering a friend's numeric ID on the touch keyboard. show() instantiates the
 * prefab and seeds the ID and its label. It also keeps the host-select screen, so the OK button
 * can pass the entered ID back through OnTappedFriendOkButton. Update strips non-digits from the
 * open keyboard each frame and, once the keyboard is done, copies at most 12 characters into the
 * stored ID and label. OK and back both start the close animation, but only OK reports the ID.
 */
using UnityEngine;

public class MultiFriendRoomDialog : MonoBehaviour {
    private eStatus		status = eStatus._none;
    public	Animator	animator;

    [SerializeField]
    TextMesh			numLabel;
    [SerializeField]
    Control				clearButton;
    [SerializeField]
    Control				okButton;
    [SerializeField]
    Control				textBox;
    [SerializeField]
    Control				backButton;
    [SerializeField]
    public TextMesh		friend_text;
    [SerializeField]
    UnityEngine.Canvas			canvas;
    [SerializeField]
    UnityEngine.UI.InputField	inputFields;

    private ui_multi_host_select _ui_multi_host_select;
    
    private TouchScreenKeyboard keyboard;
    private string inputtedStr = string.Empty;
    
    public enum eStatus
    {
        _none,
        open_in,
        stay,
        close_out,
        end
    }
    
    public eStatus AnimeState
    {
        get
        {
            return status;
        }
        set
        {
            // Repeating the current state does nothing; otherwise the state maps to animator
            // values 0 to 3, with end reusing the 0 of _none.
            if (status == value) return;
            status = value;
            
            // override animation speed
            if (animator.speed != 1f) {
                animator.speed = 1f;
            }
            
            switch (status)
            {
                case eStatus._none:
                    animator.SetInteger("state", 0);
                    break;
                case eStatus.open_in:
                    animator.SetInteger("state", 1);
                    break;
                case eStatus.stay:
                    animator.SetInteger("state", 2);
                    break;
                case eStatus.close_out:
                    animator.SetInteger("state", 3);
                    break;
                case eStatus.end:
                    animator.SetInteger("state", 0);
                    break;
                    
            }
        }
    }
    
    public void Show()
    {
        AnimeState = eStatus.open_in;
    }
    public void ShowEnd()
    {
        AnimeState = eStatus.stay;
    }
    public void Close()
    {
        AnimeState = eStatus.close_out;
    }
    public void CloseEnd()
    {
        AnimeState = eStatus.end;
    }

    void Start()
    {
        textBox.onTapedEvent += this.textBox_onTaped;
        clearButton.onTapedEvent += this.onTapedClearEvent;
        okButton.onTapedEvent += this.onTapedOkEvent;
        backButton.onTapedEvent += this.onTapedBackEvent;
        AnimeState = eStatus.open_in;

        KeyBoardTextCheck( ref inputtedStr );
    }

    void Update()
    {
        if (keyboard != null)
        {
            string text = keyboard.text;
            KeyBoardTextCheck( ref text );
            // Writing the filtered text back makes non-digits disappear from the keyboard as they
            // are typed; no length cap applies here, since the 12-character limit is applied only
            // when the keyboard is done.
            keyboard.text = text;
        }

        if (keyboard != null && keyboard.done) 
        {
            inputtedStr = keyboard.text;
            // Example: "1234567890123" becomes "123456789012" both in inputtedStr and on the
            // label.
            if( inputtedStr.Length > 12 )
            {
                inputtedStr = inputtedStr.Substring( 0 , 12 );
            }
            numLabel.text = inputtedStr;
        }
      
    }
    
    /*	テキストボックス処理	*/
    
    public void textBox_onTaped(Control sender,int id,int status)
    {
        // Opens the number pad seeded with the current ID and replaces any keyboard reference held
        // before.
        keyboard = TouchScreenKeyboard.Open(inputtedStr, TouchScreenKeyboardType.NumberPad, false, false);
        Debug.Log("テキストボックスをタップ");
    }
    
    /// <summary>
    /// Rewrites str in place with only its ASCII digits, in order; a string with no digits becomes
    /// empty.
    /// </summary>
    public void KeyBoardTextCheck( ref string str )
    {
        string buf = string.Empty;
        
        foreach( char c in str )
        {
            if( c >= '0' && c <= '9' )
            {
                buf += c;
            }
        }
        
        str = buf;
    }
    
    public static MultiFriendRoomDialog show(GameObject prefab, ui_multi_host_select multi_host_select, string friend_id)
    {
        var obj = GameObject.Instantiate(prefab) as GameObject;
        var script = obj.GetComponent<MultiFriendRoomDialog>();

        // Set here, before Start runs, so Start's digit filter is applied to the friend_id passed
        // in.
        script.inputtedStr = friend_id;
        script.numLabel.text = script.inputtedStr;
        script._ui_multi_host_select = multi_host_select;

        return script;
    }
    
    public void destroy()
    {
        GameObject.Destroy( this.gameObject );
    }



    public bool isEnd
    {
        get
        {
            return status == eStatus.end;
        }
    }

    /*	clearボタン処理	*/

    private void onTapedClearEvent(Control sender,int id,int status)
    {
        inputtedStr = string.Empty;
        numLabel.text = inputtedStr;
        
        if ( keyboard != null )
        {
            // Pushing the empty text into an open keyboard keeps Update, which reads from the
            // keyboard every frame, from bringing the old text back.
            keyboard.text = inputtedStr;
        }
    }

	/*	OKボタン処理	*/

    private void onTapedOkEvent(Control sender,int id,int status)
    {
        // Sends the digits held when OK is tapped, which may be empty after a clear; the
        // host-select screen receives them before the close animation starts.
        _ui_multi_host_select.OnTappedFriendOkButton( inputtedStr );

        AnimeState = eStatus.close_out;
    }
        
	/*	backボタン処理	*/

    private void onTapedBackEvent(Control sender,int id,int status)
    {
        AnimeState = eStatus.close_out;
    }

}
