/*
 * Turns the party scene like a carousel. Dragging on this object's 2D collider spins the base and
 * the table, and two other groups turn at fixed ratios of that angle. After release the spin
 * coasts and settles onto 72-degree steps. A tap casts a ray from the 3D camera and switches the
 * unit it hits to ATACK_F.
 */
using UnityEngine;
using System.Collections.Generic;
using SMVC.Views;
using sportsmasterDefine;

public class HomePartyView : MonoBehaviour 
{
	public Camera camera3d;
	public Transform partyBase;
	public Transform table_main;
	public Transform G_A;
	public List<HomePartyUnit> partyUnits = new List<HomePartyUnit>();
	public Transform[] G_B;
	private Dictionary<string, GameObject> items = new Dictionary<string, GameObject>();
	public Camera	controlCamera{ 
		get{ return ui_root.instance.controlCamera; }
	}

	void collectItems( Transform transform, string path )
	{
		for(int i = 0; i < transform.childCount; i ++ )
		{
			var child = transform.GetChild(i).gameObject;
			// Dictionary.Add throws if two children give the same path plus name.
			items.Add( path + child.name, child );

			Debug.Log(child.name);

		}
	}
	// Use this for initialization
	void Start () 
	{
	}
		
	Vector2 lastPos = Vector2.zero;
	bool focus = false;
	float verocity = 0;
	// Update is called once per frame
	void Update () 
	{
		Calrivio.peripheral.Touch touch=Calrivio.peripheral.Touch.Instance;
		if(touch.isReleased(0))
		{
			focus=false;
		}

		if(touch.isPressed(0))
		{
			lastPos = controlCamera.ScreenToWorldPoint(touch.getPosition(0));
			// Focus starts only when the press lands on this object's collider; a release clears
			// it.
			if (gameObject.collider2D.OverlapPoint(lastPos)) {
				focus = true;
			}
		}

		if( focus && Calrivio.peripheral.Touch.Instance.isMoved(0) )
		{
			var newPos = (Vector2)controlCamera.ScreenToWorldPoint( Calrivio.peripheral.Touch.Instance.getPosition(0));
			var deltaPos = newPos - lastPos;
			// A drag across the view's half-height turns the base 180 degrees. With
			// orthographicSize 5, a dx of 0.5 gives -18 for the base, 40.5 for G_B and -30.375 for
			// G_A.
			var angl = -(180 * deltaPos.x) /controlCamera.orthographicSize;
			var angl2 = angl * (-2.25f);
			var angl3 = angl2 * (-0.75f);
			partyBase.Rotate( new Vector3(0, angl,0));
			table_main.Rotate( new Vector3(0, angl, 0));
			G_A.Rotate( new Vector3(0, angl3,0));
			foreach( var v in G_B )
			{
				v.Rotate( new Vector3(0,angl2,0));
			}

			// Stored negated, so that -verocity keeps turning in the same direction after release.
			verocity = -angl;
			lastPos = newPos;
		}
		else
		{
			var next = partyBase.localRotation.eulerAngles.y;
			// Signed offset from the nearest multiple of 72 degrees, taken at one twentieth. At 80
			// degrees it is 0.4, which pulls the base back toward 72.
			var div = ((next / 72 + 0.5f) % 1 - 0.5f) / 20 * 72;
			// The coasting speed is divided by 1.25 every frame.
			verocity /= 1.25f;
			var verocity2 = -verocity - div;
			var verocity3 = verocity2 * (-2.25f);
			var angl = verocity3 * (-0.75f);


			partyBase.Rotate( new Vector3(0, verocity2,0));
			table_main.Rotate( new Vector3(0, verocity2, 0));
			G_A.Rotate( new Vector3(0, angl,0));
			foreach( var v in G_B )
			{
				v.Rotate( new Vector3(0,verocity3,0));
			}
		}


		//	クリックチェック
		if(touch.isTaped(0)){
			Vector3 v_pos = touch.getPosition(0);
			v_pos.z = camera3d.transform.localPosition.z;
			Ray ray = camera3d.ScreenPointToRay( v_pos);
			RaycastHit hitInfo;
			if( Physics.Raycast(ray, out hitInfo) ){
				// The hit unit then plays ATACK_F until that animation ends, and afterwards
				// returns to standing.
				hitInfo.collider.gameObject.GetComponent<HomePartyUnit>().AnimId = ResUnitSprite.EAnim.ATACK_F_ANIM;
			}
		}

		
	}
}
