/*
 * One static call instantiates the caption and sets it up from a stage record. The title comes
 * from the library text table keyed by the record's Text, and the mode turns on exactly one of the
 * two frames.
 */
using UnityEngine;
using pot;

/// <summary>
/// Caption of a map or stage: its title, and a dimmed look when not active.
/// </summary>
public class MapCaption : MonoBehaviour {

	public enum eShowMode {
		map,
		stage,
	}

	[SerializeField] private TextMesh title_text;
	[SerializeField] private GameObject map_frame;
	[SerializeField] private GameObject stage_frame;
	[SerializeField] private GameObject inactive_cover;

	public static MapCaption show( GameObject prefab, MstStageManagementData data, eShowMode mode, bool show_title, bool active ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		MapCaption caption = obj.GetComponent<MapCaption>();

		caption.title_text.text = MstData.LibraryTextData[ data.Text ];
		// show_title only hides the text object; the title string is set either way.
		caption.title_text.gameObject.SetActive( show_title );
		caption.map_frame.SetActive( mode == eShowMode.map );
		caption.stage_frame.SetActive( mode == eShowMode.stage );
		caption.inactive_cover.SetActive( !active );

		return caption;
	}
}
