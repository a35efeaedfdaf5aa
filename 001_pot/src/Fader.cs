/*
 * Fades the screen by animating the alpha of a child sprite named fadePlane between opaque and
 * clear over duralation seconds. Start widens the object to the camera aspect and indexes the
 * children by name. fadeIn and fadeOut only pick a state and a starting progress. Update then
 * advances that progress each frame and writes the colour to the sprite. The fader starts in
 * cover, fully opaque, and Color, covered and stay dereference fadePlane, so Start must have run
 * before they are used.
 */
using UnityEngine;
using System.Collections.Generic;

//! フェーダー
public class Fader : MonoBehaviour {
	enum State{
		_none_,
		fadeIn,
		stay,
		fadeOut,
		cover,
	};

	private GameObject fadePlane;
	public Camera fadeCamera;
	[SerializeField]
	private GameObject loadingIcon;

	private Dictionary< string , GameObject > items = new Dictionary< string , GameObject >();

	private Vector4 color = new Vector4( 0.0f , 0 , 0 , 1 );
	public Vector4 Color{
		get{return color;}
		set
		{
			color = value;
			fadePlane.GetComponent<SpriteRenderer>().color = color; 
		}
	}
	private State state = State.cover;
	private float time;
	private float duralation = 0.25f;
	
	void Start () {
		// A 5:3 camera keeps scale 1, while a camera with aspect about 1.778 widens the object to
		// about 1.067.
		float scale =  fadeCamera.aspect /( 5f /3f );
		gameObject.transform.localScale = new Vector3( scale , 1 , 1 );
		

		for( int i = 0 ; i < transform.childCount ; i++ )
		{
			GameObject go = transform.GetChild( i ).gameObject;
			// Dictionary.Add throws on a repeated key, so child names must be unique.
			items.Add( go.name , go );
		}

		fadePlane = items[ "fadePlane" ];
		fadePlane.GetComponent<SpriteRenderer>().color = color; 

	}
	
	void Update () {
		switch( state )
		{
		case State.fadeIn:
			// time is progress from 0 to 1. With duralation 0.25 at 60 frames per second, each
			// frame adds about 0.067, so a fade lasts about 15 frames. Clamp makes time exactly 1
			// at the end, which the == test relies on.
			time = Mathf.Clamp( time + ( Time.deltaTime / duralation ) , 0 , 1 );
			color.w = 1f - time;
			
			if( time == 1 )
			{
				color.w = 0;
				state = State.stay;
			}
			fadePlane.GetComponent<SpriteRenderer>().color = color; 
			break;
			
		case State.fadeOut:
			time = Mathf.Clamp( time + ( Time.deltaTime / duralation ) , 0 , 1 );
			color.w = time;
			
			if( time == 1 )
			{
				color.w = 1;
				state = State.cover;
			}
			fadePlane.GetComponent<SpriteRenderer>().color = color;
			break;
		}
	}
	
	public bool isStay
	{
		get{
			return (state == State.stay);
		}
	}
	
	public bool isCoverd
	{
		get{
			return (state == State.cover);
		}
	}
	
	public void covered()
	{
		state = State.cover;
		color.w = 1;
		fadePlane.GetComponent<SpriteRenderer>().color = color;
	}
	
	public void stay()
	{
		state = State.stay;
		color.w = 0;
		fadePlane.GetComponent<SpriteRenderer>().color = color;
	}
	
	public void fadeIn()
	{
		if( state == State.fadeIn || state == State.stay ) return;

		// Reversing mid-fade keeps the alpha continuous: a fade-out at time 0.3 (alpha 0.3)
		// becomes a fade-in at time 0.7, which is again alpha 0.3.
		if( state == State.fadeOut ) time = Mathf.Clamp( 1f - time , 0 , 1 );
		else time = 0;
		
		if (loadingIcon != null) {
			loadingIcon.GetComponent<Animator>().SetInteger("state",2);
		}
		
		state = State.fadeIn;	
	}
	
	public void fadeOut()
	{
		if( state == State.fadeOut || state == State.cover ) return;
		if( state == State.fadeIn ) time = Mathf.Clamp( 1f - time , 0 , 1 );
		else time = 0;
		
		state = State.fadeOut;
	}
}
