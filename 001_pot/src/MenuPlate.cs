/*
 * Drives an animated menu plate built from several __menuPlate variants, carrying either a sprite
 * or TextMesh text. The button handler setters hand one handler to every variant that has that
 * button, while the getters read only the first variant. show applies content at once when the
 * plate is in none, and otherwise stores it and sets the animator parameter to 3 as hide does.
 * Update copies the playing clip into state and, on reaching the none clip, replays the stored
 * show.
 */
using UnityEngine;

using System.Collections.Generic;

//! メニュープレート
public class MenuPlate : MonoBehaviour {
	public enum eState{
		none,
		show,
		stay,
		hide,
	}

	private static Dictionary<string,int> qn;

	[SerializeField]
	private TextMesh textMesh;
	[SerializeField]
	private Animator animator;

	[SerializeField]
	private __menuPlate[] menuPlates;
	/// <summary>
	/// Content waiting for the plate to reach none, where null means nothing is queued.
	/// </summary>
	private Sprite nextSprite;
	private int nextType;

	private string nextText;

	private float width = 33.7f;
	private float left = -24.0f;

	private eState _state;
	public eState state{
		get{return _state;}
		set{_state = value;}
	}

    public Control.Event onBackButtonTaped
    {
		get
		{
			// This needs at least one entry in menuPlates.
			return menuPlates[0].back.onTapedEvent;
		}

        set
        {
            foreach( __menuPlate md in menuPlates )
            {
                if (md.back != null) md.back.onTapedEvent = value;
            }
        }
    }

    public Control.Event onSortButtonTaped
    {
		get
		{
			return menuPlates[0].sort.onTapedEvent;
		}

        set
        {
            foreach (__menuPlate md in menuPlates)
            {
                if (md.sort != null) md.sort.onTapedEvent = value;
            }
        }
    }


    public Control.Event onRemoveButtonTaped
    {
        set
        {
            foreach( __menuPlate md in menuPlates )
            {
                if (md.remove != null) md.remove.onTapedEvent = value;
            }
        }
    }
    
    public Control.Event onRecipAllButtonTaped
    {
        set
        {
            foreach( __menuPlate md in menuPlates )
            {
                if (md.reciptAll != null) md.reciptAll.onTapedEvent = value;
            }
        }
    }
    
    public Control.Event onGachaButtonTaped
    {
        set
        {
            foreach( __menuPlate md in menuPlates )
            {
                if (md.gacha != null) md.gacha.onTapedEvent = value;
            }
        }
    }
    
    public Sprite textSprite
    {
		get
		{
            return menuPlates[0].text;
		}

        set
        {
            foreach( __menuPlate md in menuPlates )
            {
                md.text = value;
            }
        }
    }

	private float calcLeft(){
		Bounds tb = textMesh.GetComponent<Renderer>().bounds;
		// The left edge comes from the text's local x and its world-space renderer width: x 10 and
		// width 6 give -24 - 4 - 3.2 = -31.2.
		left = -24.0f -(textMesh.transform.localPosition.x - tb.size.x) - 3.2f;
		return left;
	}

	public string text
	{
		get
		{
			return textMesh.text;
		}

		set
		{
			textMesh.text = value;
		}
	}

	public void show ( Sprite sprite , int type){
		if( _state == eState.none ){

			// Every variant is hidden and only the first is shown, so content always starts on
			// menuPlates[0].
			foreach (__menuPlate md in menuPlates) {
				md.hide();
			}
			menuPlates[0].show();
			textSprite = sprite;
			animator.SetInteger("state",1);
		}else{
			nextSprite = sprite;
			nextType = type;
			animator.SetInteger("state",3);
		}
	}

	public void show ( string text ){
		if( _state == eState.none )
		{
			foreach (__menuPlate md in menuPlates) {
				md.hide();
			}
			menuPlates[0].show();
			// Clears the sprite on every variant before the text is set.
			textSprite = null;
			textMesh.text = text;
			animator.SetInteger("state",1);
		}else{
			nextText = text;
			animator.SetInteger("state",3);
		}
	}
	
	public void show ()
	{
		// Replays the show animation with whatever content is set, regardless of the state.
		animator.SetInteger("state",1);
	}
	
	public void hide (){
		animator.SetInteger("state",3);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if( animator.GetCurrentAnimationClipState(0).Length > 0 )
		{
			// Only the first clip on layer 0 is checked, and these names must match the animator's
			// clips.
			switch( animator.GetCurrentAnimationClipState( 0 )[ 0 ].clip.name )
			{
			case "menu_plate_none":
				_state = eState.none;
				// show does not change _state, so if both a sprite and a text are queued, both are
				// applied in this frame and the text is set last.
				if( nextSprite != null ){
					show( nextSprite , nextType );
					nextSprite = null;
				}
				if ( nextText != null ){
					show( nextText );
					nextText = null;
				}
				break;
			
			case "menu_plate_show":
				_state = eState.show;
				break;
			
			case "menu_plate_stay":
				_state = eState.stay;
				break;

			case "menu_plate_hide":
				_state = eState.hide;
				break;
			}
		}
	}
}
