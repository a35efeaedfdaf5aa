/*
 * Base dialog that plays open, stay and close animations and records which button closed it. The
 * show overloads instantiate a prefab and may fill its value text or sprite. Start gives child
 * renderers SpriteAlpha, hooks each TextButton's tap to onTapedEvent, and begins open_in. The
 * AnimeState setter keeps the Animator's "state" integer and the buttons' fading in step. A tap
 * stores its id as result and starts close_out. CloseEnd only marks end, so removing the object is
 * left to destroy.
 */
using UnityEngine;
using System.Collections.Generic;
using pot;

public class CommonDialog : MonoBehaviour {
	/// <summary>
	/// Several names share one value: ok and button01 are the same result, as are cansel, button02
	/// and back. noButton (100) is the id that taps ignore.
	/// </summary>
	public enum eResult {
		_none_ = 0,
		ok = 1,
        button01 = 1,
		cansel = 2,
        button02 = 2,
        back = 2,
		yes = 3,
        button03 = 3,
		no = 4,
        button04 = 4,
		ignore = 5,
        button05 = 5,
		retry = 6,
        button06 = 6,
        noButton = 100
	}

	public enum eStatus {
		_none = 0,
		open_in,		// 表示(アニメ先頭)
		stay,			// 表示
		close_out,		// 退出
		end,			// 終了
	}

	protected eStatus _status;
	/// <summary>
	/// When true, a dialog that has reached end ignores every later state change.
	/// </summary>
	protected bool end_re = false;
	/// <summary>
	/// When true, the dialog refuses to enter stay and remains in its previous state.
	/// </summary>
	protected bool stay_invalid = false;
	
	public Animator animator;

    [SerializeField]
    TextMesh value_text;
    [SerializeField]
    SpriteRenderer value_sprite;
	[SerializeField] CardPrefab unit_card;

	[SerializeField] protected Sprite gyaedSprite;

    [SerializeField]
    public TextMesh title_label;
    [SerializeField]
    public TextMesh text_label;
	[SerializeField]
	public TextMesh other_label;

    [SerializeField]
    protected List<TextButton> buttons = new List<TextButton>();
    protected List<SpriteAlpha> buttons_spriteAlpha = new List<SpriteAlpha>();

	bool is_move = false;
	protected eResult _result;

	public eStatus AnimeState {
		get { return _status; }
		set {
			// The checks run in order: a locked end, an unchanged state, then a blocked stay. Each
			// one returns before state, speed or sprites change.
			if (_status == eStatus.end && end_re) {
				return;
			}
			if (_status == value) {
				return;
			}
			if ( stay_invalid && value == eStatus.stay) {
				return;
			}

			_status = value;

			if(animator != null){
				if (animator.speed != 1) { animator.speed = 1; }
			}
			// While staying, button SpriteAlphas are reset and switched off, so buttons show at
			// full colour; in any other state they follow the fading animation again.
			if( _status  == eStatus.stay ){
				foreach( SpriteAlpha sprite in buttons_spriteAlpha ){
					if( sprite==null) 
						continue;
					sprite.resetColor();
					sprite.enabled = false;
					sprite.AlphaControl = false;
				}
			}else{
				foreach( SpriteAlpha sprite in buttons_spriteAlpha ){
					if( sprite==null) 
						continue;
					sprite.enabled = true;
					sprite.AlphaControl = true;
				}
			}
			// Without an Animator the state and button sprites still change, but no animation is
			// driven.
			if ( animator == null){
				return;
			}
			switch (_status) {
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

    public TextMesh ValueText {
        get { return value_text; }
        set { value_text = value; }
    }

    public SpriteRenderer VauleSprite {
        get { return value_sprite; }
        set { value_sprite = value; }
    }

    public CardPrefab UnitCard {
        get { return unit_card; }
        set { unit_card = value; }
    }

    public bool isMove
    {
        get { return is_move; }
        set { is_move = value; }
    }

    public void Show() {
		AnimeState = eStatus.open_in;
	}

	public virtual void ShowEnd() {
		AnimeState = eStatus.stay;
	}
	
	public void Close() {
		AnimeState = eStatus.close_out;
	}
	
	public void CloseEnd() {
		AnimeState = eStatus.end;
	}

	public static CommonDialog show(GameObject prefab) {
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		CommonDialog script = obj.GetComponent<CommonDialog>();

		return script;
	}

	public static CommonDialog show(GameObject prefab, string str) {
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		CommonDialog script = obj.GetComponent<CommonDialog>();

		if (script.ValueText != null) {
			script.ValueText.text = str;
		}

		return script;
	}

	public static CommonDialog show(GameObject prefab, Sprite sprite) {
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		CommonDialog script = obj.GetComponent<CommonDialog>();

		// The sprite is set whenever the prefab has a sprite renderer assigned.
		if (script.VauleSprite != null) {
			script.VauleSprite.sprite = sprite;
		}

		return script;
	}

	public void destroy() {
		Destroy(this.gameObject);
	}

	public bool isEnd {
		get { return _status == eStatus.end; }
	}

	public bool isStay {
		get { return _status == eStatus.stay; }
	}

    public eResult result
    {
		get { return _result; }
		set { _result = value; }
    }
	
	protected virtual void onTapedEvent(Control sender, int id, int status) {
		// Taps are ignored during tutorial step 5 until sub-step 29 is reached.
		if( UsrData.LocalSettings.isTutorial && UsrData.LocalSettings.TutorialStep == 5 && ( UsrData.LocalSettings.TutorialSubStep < 29 )){
			return;
		}
		// Id 100 is noButton, so such a tap neither sets a result nor closes the dialog.
		if( id == 100 ){
			return;
		}

		_result = (eResult)id;
		AnimeState = eStatus.close_out;
	}

	// Use this for initialization
	void Start () {
		ChildUnifyChk(this.gameObject);
		// The SpriteAlpha list is filled before open_in is set, so the first state change already
		// reaches the buttons. A button without SpriteAlpha adds null, which the setter skips.
		foreach( TextButton button in buttons ){
			SpriteAlpha sprite = button.GetComponent<SpriteAlpha>();
			buttons_spriteAlpha.Add( sprite );
			button.onTapedEvent += onTapedEvent;
		}
		AnimeState = eStatus.open_in;
		// Subclasses override onStart to run setup after buttons are hooked and opening has begun.
		onStart();
	}
	protected virtual void onStart(){
	}

	/// <summary>
	/// Walks the whole child tree depth first, so nested sprite renderers at any depth end up with
	/// an initialised SpriteAlpha.
	/// </summary>
	public static void ChildUnifyChk(GameObject obj) {
		int childCount = obj.transform.childCount;

		for(int i = 0; i < childCount; ++i) {
			Transform child = obj.transform.GetChild(i);

			// Sprite and text children only get a SpriteAlpha if they have none; a sprite child's
			// own SpriteAlpha is initialised as well.
			if(child.GetComponent<SpriteRenderer>() != null ||
			   (child.GetComponent<TextMesh>() != null && child.gameObject.GetComponent<SpriteAlpha>() == null)) {
				if(child.gameObject.GetComponent<SpriteAlpha>() == null) {
					child.gameObject.AddComponent<SpriteAlpha>();
				}
				child.gameObject.GetComponent<SpriteAlpha>().Init();
			}

			int w_childCount = child.childCount;
			if (w_childCount > 0) {
				ChildUnifyChk(child.gameObject);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// While isMove is set the dialog rises one local unit per frame, so its speed depends on
		// the frame rate.
		if( is_move ){
				Transform t = this.gameObject.transform;
				Vector3 v = t.localPosition;
				v.y++;
				this.gameObject.transform.localPosition = v;
		}
	}
}
