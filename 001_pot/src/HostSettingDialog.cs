/*
 * Runs a host-settings popup where the player types a numeric PIN and a rank on the touch keyboard
 * and picks one of two mutually exclusive limit checkboxes. show() instantiates the prefab, and
 * Start then wires the tap handlers, starts the open animation and resets the checkboxes. Each
 * frame, Update filters the open keyboard's text to digits. Once that keyboard reports done,
 * Update stores the text and shows it on a label. Tapping the search button starts the close
 * animation, and ShowEnd and CloseEnd step the state on to stay and end, which callers can poll
 * through isEnd before reading Pin, Rank and LimitFriends.
 */
using UnityEngine;

public class HostSettingDialog : MonoBehaviour {
    public	Animator		animator;

    [SerializeField]
    TextMesh				numLabel;
    [SerializeField]
    TextMesh                playerRank;
	[SerializeField]
	Control					rankBox;
    [SerializeField]
    Control        			searchButton;
    [SerializeField]
    Checkbox      			chkLimitNone;
    [SerializeField]
    Checkbox       			chkLimitFriend;
    [SerializeField]
    private  UnityEngine.Canvas limit;
    [SerializeField]
    private UnityEngine.UI.InputField inputRankFields;

    private eStatus _animationStatus = eStatus._none;

    TouchScreenKeyboard _passwordKeyboard;
    TouchScreenKeyboard _rankKeyboard;
    string _inputPasswordText = string.Empty;
    string _inputRankText = "1";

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
            return _animationStatus;
        }
        set
        {
            // Setting the same state again is ignored, so the animator is only told about a real
            // change.
            if (_animationStatus == value) { return; }
            _animationStatus = value;
            ChangeDialogAnimation(_animationStatus);
        }
    }

    public bool isEnd
    {
        get
        {
            return AnimeState == eStatus.end;
        }
    }

    public bool LimitFriends
    {
        get
        {
            return chkLimitFriend.isChecked;
        }
        set
        {
            chkLimitFriend.isChecked = value;
        }
    }

    public string Pin
    {
        get
        {
            return _inputPasswordText;
        }
    }

    public long Rank
    {
        get
        {
            // Only digits reach this text, at most three of them, so the value ranges from 0 to
            // 999, and an empty string reads as 1; for example "045" parses to 45.
            return string.IsNullOrEmpty(_inputRankText) ? 1 : long.Parse(_inputRankText);
        }
    }

    // アニメーション処理
    void ChangeDialogAnimation(eStatus status)
    {
        // override animation speed
        if (animator.speed != 1f)
        {
            animator.speed = 1f;
        }

        // _none and end both send 0, so the animator returns to its idle value after closing;
        // close_out also hides the limit canvas before the close animation plays.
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
            limit.gameObject.SetActive(false);

            animator.SetInteger("state", 3);
            break;

        case eStatus.end:
            animator.SetInteger("state", 0);
            break;
        }
    }

    /// <summary>
    /// Returns right after instantiation, before Start has run, so a value set through LimitFriends
    /// at this point is overwritten when Start resets the checkboxes.
    /// </summary>
    public static HostSettingDialog show(GameObject prefab)
    {
        var obj = GameObject.Instantiate(prefab) as GameObject;
        var script = obj.GetComponent<HostSettingDialog>();

        return script;
    }

    void Start()
    {
        CommonDialog.ChildUnifyChk(gameObject);

        rankBox.onTapedEvent += this.OnTappedTextBox;
        // Both checkboxes share one handler and are assigned with =, which replaces any earlier
        // subscriber; the other controls add their handlers with +=.
        chkLimitNone.onTapedEvent = OnTappedLimitCheckbox;
        chkLimitFriend.onTapedEvent = OnTappedLimitCheckbox;
        searchButton.onTapedEvent += OnTappedButton;
        AnimeState = eStatus.open_in;

        chkLimitNone.isChecked = true;
        chkLimitFriend.isChecked = false;
    }

    void OnTappedTextBox(Control sender, int id, int status)
    {
        switch (id)
        {
            // The ids come from the tapped control: 2 opens the PIN keyboard seeded with the
            // current PIN, 3 opens the rank keyboard, and any other id only logs.
            case 2:
                {
                    _passwordKeyboard = TouchScreenKeyboard.Open(_inputPasswordText, TouchScreenKeyboardType.NumberPad, false, false);
                }
                break;
            case 3:
                {
                    _rankKeyboard = TouchScreenKeyboard.Open(_inputRankText, TouchScreenKeyboardType.NumberPad, false, false);
                }
                break;
        }
        Debug.Log("テキストボックスをタップ");
    }

    void OnTappedLimitCheckbox(Control sender, int id, int status)
    {
        // Makes the pair act like radio buttons: the tapped box ends up checked and the other
        // cleared, so tapping an already checked box leaves it checked.
        if (sender == chkLimitFriend)
        {
            chkLimitFriend.isChecked = true;
            chkLimitNone.isChecked = false;
        }
        else
        {
            chkLimitFriend.isChecked = false;
            chkLimitNone.isChecked = true;
        }
    }

    // 検索ボタンをタップ
    void OnTappedButton(Control sender, int id, int status)
    {
        AnimeState = eStatus.close_out;
    }

    // キーボード処理
    void Update()
    {
        // パスワードのキーボード
        if (_passwordKeyboard != null)
        {
            string text = _passwordKeyboard.text;
            // The live keyboard text is rewritten every frame, so non-digits vanish as they are
            // typed and the PIN cannot grow past four digits.
            _passwordKeyboard.text = CorrectionKeyboardText( text , 4 );
            if (_passwordKeyboard.done)
            {
                _inputPasswordText = _passwordKeyboard.text;
                numLabel.text = _inputPasswordText;
                _passwordKeyboard = null;
            }
            
        }
        // ランクのキーボード
        else if (_rankKeyboard != null)
        {
            // Runs only while no PIN keyboard is open; the rank is capped at three digits, and an
            // empty result falls back to "1".
            string text = _rankKeyboard.text;
            _rankKeyboard.text = CorrectionKeyboardText( text , 3 );
            if (_rankKeyboard.done)
            {
                _inputRankText = _rankKeyboard.text;
                if (string.IsNullOrEmpty(_inputRankText))
                {
                    _inputRankText = "1";
                }
                playerRank.text = _inputRankText;
                _rankKeyboard = null;
            }
        }
    }
    
    /// <summary>
    /// Keeps the digits in order and stops once length of them are collected; for example, "12a345"
    /// with length 4 gives "1234", and text with no digits gives an empty string.
    /// </summary>
    private string CorrectionKeyboardText( string text , int length )
    {
        string buf = string.Empty;

        foreach( char c in text )
        {
            if( c >= '0' && c <= '9' )
            {
                buf += c;
            }

            if( buf.Length >= length )
            {
                break;
            }
        }

        return buf;
    }

    public void destroy()
    {
        GameObject.Destroy(this.gameObject);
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
}
