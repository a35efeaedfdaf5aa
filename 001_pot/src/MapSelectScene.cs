/*
 * Assembles the map select scene. Init creates a speech dialog, a MapSelectFrame and, outside week
 * events, an achievement plate under objParent, recording each in show_objects so reset can
 * destroy them. updateShow refreshes the dialog text, frame selection, quest button sprite,
 * background and achievements for one map index. A small state machine drives the animator:
 * callers and animation callbacks only write the requested state. Update then copies it into
 * NowAnimeState, whose setter sets the animator integer and, on end, fires onCloseAnimeEvent.
 */
using UnityEngine;


using System.Collections.Generic;



public class MapSelectScene : MonoBehaviour {



	[SerializeField]

	private GameObject mapSelectFramePrefab;

	[SerializeField]

	private GameObject speechDialogPrefab;

	[SerializeField]

	private GameObject achievementPlatePrefab;



	[SerializeField]

	private TextButton button;



	[SerializeField]

	SpriteRenderer back;



	[SerializeField]

	private Transform speechDialogPosition;



	[SerializeField]

	private Transform objParent;



	[SerializeField]

	private Animator animator;



	private List<MapSelectFrame> map_select_frame_list = new List<MapSelectFrame>();

	private List<GameObject> show_objects = new List<GameObject>();



	private SpeechDialog speech_dialog;

	private MapSelectFrame map_select_frame;

	private AchievementPlate achievement_plate;

	private pot.StageGroupData stage_group_data;

	private Control.Event save_taped_event;

	private bool week_event = false;



	[SerializeField]

	public GameObject tutorial_object;

	[SerializeField]

	public GameObject questButton;

	[SerializeField]

	public GameObject questButtonHighlight;

	[SerializeField]

	public Sprite[] questButtonSprite;

	public bool checkStateUseStaminaHalf = true;



	public TextButton AdvButton{

		get{ return button;}

	}



	public enum eStatus {

		_none_,

		rightShow,

		leftShow,

		stay,

		rightClose,

		leftClose,

		end,

	}

	eStatus _status;

	public eStatus AnimeState {

		// Only records the request; Update applies it on the next frame, so several writes in one
		// frame collapse to the last.
		set { _status = value; } 

	}

	eStatus _now_status;

	eStatus NowAnimeState {



		get { return _now_status; }

		// Maps each state to the animator's state integer 0 to 5. end reuses 0 and calls
		// onCloseAnimeEvent, which must be assigned by then.
		set { _now_status = value; 

			switch (_now_status) {

				case eStatus._none_:

					animator.SetInteger("state",0);

					break;

				case eStatus.rightShow:

					animator.SetInteger("state",1);

					break;

				case eStatus.leftShow:

					animator.SetInteger("state",2);

					break;

				case eStatus.stay:

					animator.SetInteger("state",3);

					break;

				case eStatus.rightClose:

					animator.SetInteger("state",4);

					break;

				case eStatus.leftClose:

					animator.SetInteger("state",5);

					break;

				case eStatus.end:

					animator.SetInteger("state",0);

					onCloseAnimeEvent();

					break;

			}

		} 

	}



	void Update() {

		// A state is applied once per change, so the end callback fires once per transition into
		// end.
		if (_status != _now_status) {

			NowAnimeState = _status;

		}

	}



	/// <summary>
	/// Both callbacks go through AnimeState, so their effect lands in the next Update.
	/// </summary>
	void animator_ShowEnd() {

		AnimeState = eStatus.stay;

	}



	void animator_CloseEnd() {



		AnimeState = eStatus.end;

	}



	public delegate void CloseAnimeEvent() ;

	public CloseAnimeEvent onCloseAnimeEvent;



	public bool isEnd {

		get {

			return NowAnimeState == eStatus.end;

		}

	}



	public int NowSelectMapId {

		get {

			// Returns the frame's marker index of the selected map, not a map ID. With nothing
			// selected it is the marker count.
			return map_select_frame.NowSelectMapIndent;

		}

	}



	public void scene_show() {

		gameObject.SetActive(true);

	}



	public void scene_hide() {

		// Destroys the spawned children before hiding; scene_show alone does not rebuild them.
		reset();

		gameObject.SetActive(false);

	}



	public static MapSelectScene show(  GameObject prefab,

										pot.StageGroupData sgd,

										Control.Event taped_event,

										int map_indent,

										int open_adv_map,

										bool week_event,

										bool hold,

										pot.UsrEventRankingData ranking_data) {

		GameObject gameObj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;

		Vector3 pos = gameObj.transform.localPosition;

		// Only x and y are overwritten; z keeps the prefab's value.
		pos.x = 0.4f;
		pos.y = 6.0f;
		gameObj.transform.localPosition = pos;



		MapSelectScene mapSelectScene = gameObj.GetComponent<MapSelectScene>();

		mapSelectScene.Init(sgd, taped_event, map_indent, open_adv_map, week_event, hold, ranking_data);



		return mapSelectScene;

	}



	public void Init(pot.StageGroupData sgd, Control.Event taped_event, int map_indent, int open_adv_map, bool week_event, bool hold, pot.UsrEventRankingData ranking_data) {



		stage_group_data = sgd;

		save_taped_event = taped_event;

		this.week_event = week_event;



		Vector3 speechDialog_pos = speechDialogPosition.localPosition;

		// Starts with empty text, which updateShow supplies later. The third argument is true
		// outside week events.
		speech_dialog = SpeechDialog.showPrincess(speechDialogPrefab, string.Empty, week_event == false , false);



		speech_dialog.transform.parent = objParent;

		speech_dialog.transform.localPosition = speechDialog_pos;



		show_objects.Add(speech_dialog.gameObject);



		// 新規UIから取り込む

		if (this.week_event) {



			// Format templates for rank, percentile, points and clear count. #,0 groups thousands,
			// so rank 12345 reads 12,345.
			string ranking = "{0:#,0}位";

			string percent = "(上位{0}%)";

			string point   = "{0}pt";

			string battle  = "{0}回";

			if (ranking_data != null) {

				pot.UsrEventRankingInfo info = ranking_data.MyRank;

				// A rank of 0 swaps in a fixed label instead of a number, and a ratio of 0 shows a
				// question mark.
				if (info.Rank == 0) {

					ranking = "不参加";

				}

				else {

					ranking = string.Format(ranking, info.Rank);

				}

				if (info.RatioRank == 0) {

					percent = string.Format( percent, "?" );

				}

				else {

					percent = string.Format( percent, info.RatioRank );

				}

				point   = string.Format( point, info.Point );

				battle  = string.Format( battle, info.ClearCount );



			}

			else {

				// Without ranking data, fixed numbers fill the templates.
				ranking = string.Format(ranking, 12345);

				percent = string.Format(percent, 999);

				point   = string.Format(point, 123);

				battle  = string.Format(battle, 99);

			}



			speech_dialog.GetComponent<SpeechDialog>().ChangeFukidasi(ranking,percent,point,battle);

			speech_dialog.transform.localPosition = new Vector3(-25.5f,-12.8f,-0.2f);

		}



		MapSelectFrameAdd(sgd, map_indent, open_adv_map, hold);



		if (!this.week_event) {

			// Placed 35.5 right of the frame's x of -14.4, giving 21.1.
			Vector3 achievement_pos = new Vector3(-14.4f + 35.5f, 5.75f, -0.3f);

			achievement_plate = AchievementPlate.show(achievementPlatePrefab);

			achievement_plate.transform.parent = objParent;

			achievement_plate.transform.localPosition = achievement_pos;



			show_objects.Add(achievement_plate.gameObject);

		}



		Vector3 pos = button.gameObject.transform.localPosition;

		// The advance button sits lower in week events, at y -20.7 instead of -12.7.
		if (this.week_event) {

			pos.y = -20.7f;

		} else {

			pos.y = -12.7f;

		}

		button.gameObject.transform.localPosition = pos;

	}



	public void MapSelectFrameAdd(pot.StageGroupData sgd, int map_indent, int open_adv_map, bool hold) {

		Vector3 map_select_pos = new Vector3(-14.4f, -1.5f, -0.3f);

		// Uses save_taped_event, so Init must store it before this call. A later call replaces
		// map_select_frame, and each frame created is added to show_objects.
		map_select_frame = MapSelectFrame.show(mapSelectFramePrefab, sgd, save_taped_event, map_indent, open_adv_map, hold);

		map_select_frame.transform.parent = objParent;

		map_select_frame.transform.localPosition = map_select_pos;



		show_objects.Add(map_select_frame.gameObject);

	}



	public void doUpdate() {



	}

    public void staminaHalfSpriteChange(bool check)
    {
        // questButtonSprite needs two entries: index 1 for the half-stamina case, index 0
        // otherwise.
        if (check == true)
        {
            questButton.GetComponent<UnityEngine.SpriteRenderer>().sprite = questButtonSprite[1];
            questButtonHighlight.GetComponent<UnityEngine.SpriteRenderer>().sprite = questButtonSprite[1];

        }
        else
        {
            questButton.GetComponent<UnityEngine.SpriteRenderer>().sprite = questButtonSprite[0];
            questButtonHighlight.GetComponent<UnityEngine.SpriteRenderer>().sprite = questButtonSprite[0];
        }
    }



	public void updateShow(int indent) {

		pot.MstMapData mmd2 = pot.MstData.LibraryQuestStage.getMap (stage_group_data.Data[indent].MapId);

		// indent must be valid for stage_group_data.Data. The dialog text is looked up by that
		// map's Text key.
		speech_dialog.TextChange(pot.MstData.LibraryTextData[stage_group_data.Data[indent].Text],false);



		map_select_frame.ChangeMapStatus(indent);

        staminaHalfSpriteChange(pot.MstData.LibraryStageManagementData.checkNowStaminaHalfEventId(stage_group_data.Data[indent].ReferenceMapID));

		back.sprite = findBack(stage_group_data.HeaderData);



		// The achievement plate exists only outside week events, matching Init.
		if (!this.week_event) {

			achievement_plate.SetAchievement(stage_group_data.Data[indent].ReferenceMapID);

		}

	}



	public void reset() {

		foreach (GameObject obj in show_objects) {

			// Unity reports destroyed objects as null, so entries already gone are skipped.
			if (obj == null) {

				continue;

				}

			Destroy(obj);

		}

	}



	public static Sprite findBack(pot.MstStageManagementData msmd) {



		var assetBundle_mapSelect = RuntimeData.GetBundle("mapSelect");



		if (assetBundle_mapSelect == null) {

			return null;

		}

		// The background sprite is ResStagebackName from the mapSelect bundle; returns null when
		// the bundle is missing.
		var imgName = string.Format(msmd.ResStagebackName);



		return assetBundle_mapSelect.Load(imgName, typeof(Sprite)) as Sprite;

	}



}
