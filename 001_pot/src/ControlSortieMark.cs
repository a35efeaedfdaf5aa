/*
 * Shows a temporary arrow marker where enemies will sortie on the map and retires it on a timer.
 * Init or Add converts a map cell into a position and arms the show phase. EnemySortieMain is then
 * called each frame and clamps the marker into the camera's map bounds. It also steps a phase
 * machine: create and point the marker, hold it for show_delay, play its close animation, wait for
 * it to finish, then destroy this whole object. sortie_mark holds the single live marker instance
 * that these steps share.
 */
using UnityEngine;
using System;

public class ControlSortieMark : MonoBehaviour {
  [SerializeField] private GameObject sortieMarkObject = null;
  public enum SortieMarkSbuPhase{
		_none = 0,
		init,
		show,
    show_stay,
    close,
    close_stay,
    end,
	}
	/// <summary>
	/// Accepts a new phase only while the machine is idle (_none), or a reset back to _none; any
	/// other write during a running sequence is ignored.
	/// </summary>
	public SortieMarkSbuPhase SortiePahse{ 
		set{
			if( sortie_mark_sbuphase == SortieMarkSbuPhase._none )
				sortie_mark_sbuphase = value;
			else
			if( value == SortieMarkSbuPhase._none )
				sortie_mark_sbuphase = value;
		}
	}
  
  public bool SortieMarkAnimatorPlay{
    set{
      if( sortie_mark == null )
        return;

      sortie_mark.AnimatorPlay = value;
    }
  }

	private Camera main_camera;
	private Calrivio.ResMap map_data;
	private MapCamera map_camera_script;
  private SortieMarkSbuPhase sortie_mark_sbuphase;
  private float show_delay = 2.5f;
  private float show_timer = 0.0f;
  private float posZ = -102.0f;

  private SortieMark sortie_mark = null;
  
  Vector2 createPos = new Vector2();
	

  public void Init( int x, int y, float time, Calrivio.ResMap res_map, MapCamera c ){
		map_data = res_map;
		main_camera = c.AllMapCamera;
		map_camera_script = c;
		Add( x, y );
	}

  public Vector3 CreatePos{
    get{ return new Vector3( createPos.x, createPos.y, posZ ); }
  }

	public void Add( int x, int y ){

    // A previous marker is destroyed only once it has finished; a marker still animating is kept
    // and reused.
    if( sortie_mark != null ){
      if( sortie_mark.isEnd ){
        sortie_mark.destroy();
        sortie_mark = null;
      }
    }

		createPos = map_data.Attribute.convertLocation( x, y ); 
    
    sortie_mark_sbuphase = SortieMarkSbuPhase.show;
	}

	/// <summary>
	/// Each axis is clamped into the camera's map bounds, e.g. createPos.x of -20 with MapMinX -10
	/// puts the marker at x -10; z keeps the marker's current value.
	/// </summary>
	public void viewUpdate(){
    if( sortie_mark == null )
      return;

    Vector3 mapPos = sortie_mark.transform.localPosition;
		
		if( map_camera_script.MapMinX > createPos.x ){
			mapPos.x = map_camera_script.MapMinX;
      sortie_mark.transform.localPosition = mapPos;
		}
		else
		if( map_camera_script.MapMaxX < createPos.x ){
			mapPos.x = map_camera_script.MapMaxX;
      sortie_mark.transform.localPosition = mapPos;
		}
		else {
			mapPos.x = createPos.x;
      sortie_mark.transform.localPosition = mapPos;
		}

		if( map_camera_script.MapMaxY	< createPos.y ){
			mapPos.y = map_camera_script.MapMaxY;
      sortie_mark.transform.localPosition = mapPos;
		}
		else
		if( map_camera_script.MapMinY > createPos.y ){
			mapPos.y = map_camera_script.MapMinY;
      sortie_mark.transform.localPosition = mapPos;
		}
		else {
			mapPos.y = createPos.y;
      sortie_mark.transform.localPosition = mapPos;
		}
  }
  
  public void EnemySortieMain(){
    viewUpdate();
    
    switch( sortie_mark_sbuphase ){
      case SortieMarkSbuPhase._none :
        break;
      case SortieMarkSbuPhase.init :
        sortie_mark_sbuphase = SortieMarkSbuPhase.show;
        break;
      // Creates the marker on the first show frame if none exists, then moves straight to
      // show_stay.
      case SortieMarkSbuPhase.show :
        if( sortie_mark == null )
          EnemySortieMark( createPos );

        sortie_mark_sbuphase = SortieMarkSbuPhase.show_stay;
        break;
      case SortieMarkSbuPhase.show_stay :
        // Accumulates frame time until it exceeds show_delay (2.5), then resets the timer for the
        // next run and starts closing.
        if( show_timer > show_delay ){
          show_timer = 0f;
          sortie_mark_sbuphase = SortieMarkSbuPhase.close;
        }
        else
          show_timer += Time.deltaTime;
        break;
      case SortieMarkSbuPhase.close : 
        sortie_mark.AnimeState = SortieMark.eStatus.close_out;
        sortie_mark_sbuphase = SortieMarkSbuPhase.close_stay;
        break;
      case SortieMarkSbuPhase.close_stay :
        // A marker that is already gone skips the wait and ends the sequence.
        if( sortie_mark == null ){
          sortie_mark_sbuphase = SortieMarkSbuPhase.end;
          break;
        }
        
        if( !sortie_mark.isEnd )
          break;

        GameObject.Destroy( sortie_mark.gameObject );
        sortie_mark = null;
        sortie_mark_sbuphase = SortieMarkSbuPhase.end;
        break;
      case SortieMarkSbuPhase.end :
        // Destroys this controller's own game object, not just the marker.
        destroy();
        break;
    }
  }

  public void EnemySortieMark( Vector2 vec2 ){
    uint dir = (uint)SortieMark.eArrowDir.TOP;
    float tmpNum = 0.0f;
    
		// The edge checks run in sequence and later matches overwrite earlier ones, so an x edge
		// wins over a y edge: a point with x 0 and y 1 points RIGHT. With no match the arrow stays
		// TOP.
		if( vec2.y == map_data.Attribute.Height ){
			dir = (uint)SortieMark.eArrowDir.TOP;
		}
		if( vec2.y == 1 ){
			dir = (uint)SortieMark.eArrowDir.BOTTOM;
		}
		if( vec2.x == map_data.Attribute.Width - 1 ){
			dir = (uint)SortieMark.eArrowDir.LEFT;
		}
		if( vec2.x == 0 ){
			dir = (uint)SortieMark.eArrowDir.RIGHT;
		}
		
		if( sortie_mark == null ){
      sortie_mark = SortieMark.show( 
					sortieMarkObject,
					0.0f );
			// The marker is parented under this object before its local position is set, so the
			// position is relative to this controller.
			sortie_mark.transform.parent = this.transform;
			sortie_mark.transform.localPosition = new Vector3( vec2.x, vec2.y, posZ ); 
			
			EnemySortieMarkRota( dir );
		}
		else {
			sortie_mark.transform.localPosition = new Vector3( vec2.x, vec2.y, posZ );
			EnemySortieMarkRota( dir );
		}
	}
  
  public void destroy(){
	  Destroy( this.gameObject );
  }



//くるっと回転する方向はこちら
	private void EnemySortieMarkRota( uint dir ){

    if( sortie_mark == null )
      return;

		// Maps the arrow direction to a rotation: TOP 0, LEFT 90, BOTTOM 180, RIGHT 270 degrees;
		// unknown values fall back to 0.
		float numb = 0.0f;
		switch( dir ){
			case (uint)SortieMark.eArrowDir.TOP:
				numb = 0.0f;
				break;
			case (uint)SortieMark.eArrowDir.BOTTOM:
				numb = 180.0f;
				break;
			case (uint)SortieMark.eArrowDir.RIGHT:
				numb = 270.0f;
				break;
			case (uint)SortieMark.eArrowDir.LEFT:
				numb = 90.0f;
				break;
			default:
				numb = 0.0f;
				break;
		}
    sortie_mark.Rota = numb;
	}
}
