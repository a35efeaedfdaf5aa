/*
 * Places one marker object per distinct map cell and runs the markers each frame. Init must run
 * before Add, since Add converts cell coordinates through the stored map data. doUpdate runs each
 * live marker's main step and drops markers whose objects have been destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
public class SortieMarkManager : MonoBehaviour {

    [SerializeField] GameObject controlSoriteMarkPrefab;

    Calrivio.ResMap map_data;

    Camera main_camera;

    MapCamera map_camera_script;

    List<ControlSortieMark> controlSortieMarks = new List<ControlSortieMark>();

    /// <summary>
    /// Write-only; passes the value on to every live marker.
    /// </summary>
    public bool SortieMarkAnimatorPlay {
        set {
            foreach( ControlSortieMark controlSortieMark in controlSortieMarks ){
                if( controlSortieMark == null ) continue;
                controlSortieMark.SortieMarkAnimatorPlay = value;
            }
        }
    }

    public void Init( Calrivio.ResMap res_map, MapCamera c ){
        map_data = res_map;
        main_camera = c.AllMapCamera;
        map_camera_script = c;
    }

    public void Add( int x, int y ){

        // Duplicates are detected by the converted position, so a second Add for the same cell
        // does nothing.
        Vector2 createPos = map_data.Attribute.convertLocation(x, y);
        foreach( ControlSortieMark controlSortieMark in controlSortieMarks ){
            if( controlSortieMark == null ) continue;
            if( controlSortieMark.CreatePos.x == createPos.x ){
                if( controlSortieMark.CreatePos.y == createPos.y ){
                    return;
                }
            }
        }

        // Creates the marker under this object at its local origin with unit scale; the marker's
        // own Init receives the cell and the map camera script.
        GameObject controlSoruteMarkObject = Instantiate( controlSoriteMarkPrefab, Vector3.zero, Quaternion.identity ) as GameObject;
        controlSoruteMarkObject.transform.parent = this.transform;
        controlSoruteMarkObject.transform.localPosition = Vector3.zero;
        controlSoruteMarkObject.transform.localScale = Vector3.one;
        ControlSortieMark createControlSortieMark = controlSoruteMarkObject.GetComponent<ControlSortieMark>();
        createControlSortieMark.Init( x, y, 2.5f, map_data, map_camera_script );
        controlSortieMarks.Add( createControlSortieMark );
    }

    public void doUpdate(){
        // Destroyed markers are collected and removed after the scan, since the list cannot change
        // inside its own foreach.
        List<ControlSortieMark> eraseControlSortieMarks = new List<ControlSortieMark>();
        foreach( ControlSortieMark controlSortieMark in controlSortieMarks ){
            if( controlSortieMark == null ){
                eraseControlSortieMarks.Add( controlSortieMark );
                continue;
            }
            controlSortieMark.EnemySortieMain();
        }
        foreach( ControlSortieMark controlSortieMark in eraseControlSortieMarks ){
            controlSortieMarks.Remove( controlSortieMark );
        }
    }

}
