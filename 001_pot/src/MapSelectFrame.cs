/*
 * Lays out one stage group's maps as MapSelectCrystal markers on a dot diagram and tracks which
 * marker is selected. Init picks a dot set prefab by map count and shows or hides the event
 * period. It creates one marker per map, with its open flag decided by the stage's connection
 * kind, then selects the starting map through buttonSelect. buttonSelect ends in ChangeMapStatus,
 * which clears the previous clear state on every marker, marks the chosen one and refreshes the
 * shared map name, stamina and wave display. Each marker keeps its list index as its button Id,
 * matching the indent used throughout.
 */
using UnityEngine;

using System;


using System.Collections.Generic;



public class MapSelectFrame : MonoBehaviour {

	[SerializeField]

	GameObject mapCaptionPrefab;

	[SerializeField]

	GameObject dotIconPrefab;



	[SerializeField]

	List<TextButton> button;



	[SerializeField]

	GameObject captionPos1;

	[SerializeField]

	GameObject captionPos2;



	[SerializeField]

	SpriteRenderer stage_name;

	[SerializeField]

	SpriteRenderer back_sprite;



	[SerializeField]

	SpriteRenderer map_name;

	[SerializeField]

	headerNum stamina;

	[SerializeField]

	headerNum wave;



	[SerializeField]

	SpriteRenderer Difficulty;

	[SerializeField]

	List<Sprite> DifficultySprite;



	[SerializeField]

	private Transform map_select_origin;



	[SerializeField]

	private List<GameObject> map_dot_set_prefab;

	/// <summary>
	/// Map counts are clamped to 3..7 and the dot set prefab list is indexed from 3, so it needs
	/// five entries: 9 maps use index 4, and 1 map uses index 0.
	/// </summary>
	private int mapDotSetMin = 3;

	private int mapDotSetMax = 7;

	private MapDotSet map_dot_set;



	[SerializeField]

	private MapSelectFrameEventInfo eventInfo;



	List<MapSelectCrystal> map_caption_list = new List<MapSelectCrystal>();

	private pot.StageGroupData stage_data;

	/// <summary>
	/// Static, so the last indent passed to ChangeMapStatus is shared by every frame instance.
	/// </summary>
	static public int MapIndent = 0;

	[SerializeField]

	public bool checkStage_1_flag = false;

	/// <summary>
	/// Indexed by (int)DayOfWeek, which counts from Sunday as 0.
	/// </summary>
	static string[] dayOfWeek = new string[] { "日", "月", "火", "水", "木", "金", "土" };



	public List<MapSelectCrystal> MapCaptionList {

		get { return map_caption_list; }

	}



	public int NewMapButtonNumber {

		get {

			// Counts markers that are present and not locked, then subtracts one, floored at 0.
			// With 4 markers of which 3 are unlocked this gives 2; with none unlocked, or an empty
			// list, it gives 0.
			if (map_caption_list == null || map_caption_list.Count <= 0) {

				return 0;

			}

			int i = 0;

			foreach (MapSelectCrystal msc in map_caption_list) {

				if (msc == null || msc.Button.state == MapSelectButton.eState.locked) {

					continue;

				}

				i++;

			}



			//クリアしていない一つ次のステージを表示する

			if (i < 1) {

				i ++;

			}



			return i - 1;

		}



	}



	// 現在選ばれてるクリアステージボタン

	// 進行形

	public int NowSelectMapIndent {

		get {

			if (map_caption_list == null) {

				return 0;

			}

			int i = 0;

			foreach (MapSelectCrystal msc in map_caption_list) {



				// Returns the index of the first marker in the clear state, or the list count when
				// none is clear.
				if (msc.Button.state == MapSelectButton.eState.clear) {

					return i;

				}

				i++;

			}

			return i;

		}

	}



	public pot.StageGroupData StageData{

		get{return stage_data;}

	}



	public static MapSelectFrame show(GameObject prefab, pot.StageGroupData sgd, Control.Event taped_event, int map_indent, int open_adv_map, bool hold) {

		GameObject gameObj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;



		MapSelectFrame mapSelectFrame = gameObj.GetComponent<MapSelectFrame>();

		mapSelectFrame.Init(sgd, taped_event, map_indent, open_adv_map, hold);



		return mapSelectFrame;

	}



	public virtual void Init(pot.StageGroupData sgd, Control.Event taped_event, int map_indent, int open_adv_map, bool hold) {

		stage_data = sgd;

		// ドット図キャプション

		float addX = 15f;

		Vector3 counterPos = new Vector3(-addX, 0, -0.01f);



		int num = mapDotSetMin;

		if (stage_data != null) {

			num = stage_data.MapCount;

		}

		if (num < mapDotSetMin) {

			num = mapDotSetMin;

		}

		if (num > mapDotSetMax) {

			num = mapDotSetMax;

		}

		// Event times come from the first map of the group. A period is shown only when both ends
		// are set: as weekly text with the start weekday when AutoCycle is nonzero, otherwise as
		// full start and end dates.
		pot.MstStageManagementData mmd = stage_data.Data[0];

		DateTime start = mmd.StratDateTime;

		DateTime end = mmd.EndDateTime;

		if (start != DateTime.MinValue && end != DateTime.MaxValue) {

			if (mmd.AutoCycle != 0) {

				eventInfo.show( string.Format("毎週{0}曜日 {1} ～ {2}", dayOfWeek[(int)start.DayOfWeek], start.ToString("HH:mm"), end.ToString("HH:mm") ) );

			}
			else {

				eventInfo.show( string.Format("{0}({1}){2} ～ {3}({4}){5}", start.ToString("M月d日"), dayOfWeek[(int)start.DayOfWeek], start.ToString("HH:mm"), end.ToString("M月d日"), dayOfWeek[(int)end.DayOfWeek], end.ToString("HH:mm") ) );
			}
		}
		else {
			eventInfo.hide();
		}
		map_dot_set = MapDotSet.show(map_dot_set_prefab[num - mapDotSetMin]);

		map_dot_set.transform.parent = map_select_origin;

		map_dot_set.transform.localPosition = Vector3.zero;



		// ウィーク管理

		if (Difficulty != null) {

			Difficulty.gameObject.SetActive(false);



			// Only sheets other than 1 to 3 move the stage title, which shifts left to x -2.4 when
			// hold is true.
			switch (stage_data.HeaderData.SheetId) {



			case 1:

				break;

			case 2:

				break;

			case 3:

				break;



			default:

				if(hold)
				{

					stage_name.gameObject.transform.localPosition = new Vector3(-2.4f, 10.7f, -0.1f);

				} else
				{
					stage_name.gameObject.transform.localPosition = new Vector3(0.0f, 10.7f, -0.1f);

				}

				break;



			}

		}



		int minNum = 999;

		int msc_num = 0;

		stage_name.sprite = findTitle(stage_data.HeaderData);

		back_sprite.sprite = findBack(stage_data.HeaderData);



		List<GameObject> eeee = new List<GameObject>();

		pot.StageConnectionKind kind = pot.StageConnectionKind.none;

		pot.MstStageInstituteData instituteData = pot.MstData.LibraryStageInstituteData.Get(stage_data.HeaderData.SheetId);

		if(instituteData != null) {

			kind = instituteData.ConnectionKind;

		}

		checkStage_1_flag = false;

		foreach (var m in stage_data.Data) {



            bool openFlag = true;



			// Under straight_load a map stays locked while its ReferenceMapID exceeds
			// open_adv_map; plural_select and none leave every map open.
			switch (kind) {

			case pot.StageConnectionKind.plural_select:

				break;

			case pot.StageConnectionKind.straight_load:

				if(m.ReferenceMapID > open_adv_map) {

					openFlag = false;

				}

				break;

			}

			// Maps 101 and 102 are always opened, and their presence makes buttonSelect skip index
			// 0.
			if(m.MapId == 101 || m.MapId == 102) {

				openFlag = true;

                checkStage_1_flag = true;

			}

			MapSelectCrystal msc = MapSelectCrystal.show(mapCaptionPrefab, m, MapSelectCrystal.eShowMode.map, true, openFlag, hold);



			// Markers sit on the dot set's base points in list order, and that index doubles as
			// the button Id.
			msc.transform.parent = map_dot_set.getBasePoint(msc_num);

			msc.transform.localPosition = Vector3.zero;

			msc.Button.Id = msc_num;

			if (openFlag) {

				msc.Button.onTapedEvent = taped_event.Invoke;

			}

			else if (minNum > msc_num) {

				// minNum only decreases while msc_num rises, so MapHide runs once, for the first
				// locked marker.
				minNum = msc_num;

				map_dot_set.MapHide(minNum);

			}



			map_caption_list.Add(msc);

			eeee.Add(msc.gameObject);





			counterPos.x = counterPos.x + addX;



			msc_num++;

		}

		// Selection needs the full marker list, so it runs after the loop.
		buttonSelect(map_indent);

		if (button != null ) {

			// Tab buttons only forward taps when hold is true. button[0] is shown or hidden either
			// way, so the list needs at least one entry.
			if (hold) {

				foreach (TextButton b in button) {

					if (b == null) {

						continue;

					}

					b.onTapedEvent = button_onTaped;

				}

				button[0].gameObject.SetActive(true);

			} else {

				button[0].gameObject.SetActive(false);//フレーム → マップセレクト時のタブボタンの表示

			}

		}

	}



	public void ChangeMapStatus(int indent) {

		// indent must be a valid index into both the marker list and stage_data.Data, which line
		// up one to one.
		MapIndent = indent;



		// 初期化

		buttonSelectReset();

		// ボタンの状態変化

		MapCaptionList[indent].ButtonStateChange(MapSelectButton.eState.clear);



		// スプライトの変更

		pot.MstMapData mmd = pot.MstData.LibraryQuestStage.getMap (stage_data.Data [indent].MapId);



		map_name.sprite = findMapName(stage_data.Data[indent]);	// マップ画像

		stamina.setValue(mmd.Stamina);

		wave.setValue(mmd.MapSelectEncountNum);

	}



	/// <summary>

	/// indentの場所を選択する。

	/// </summary>

	public void buttonSelect(int indent) {

		if (map_caption_list == null) {

			return;

		}

		// 初期化

		buttonSelectReset();



		int num = indent;

		if (num < 0) {

			num = 0;

		}

		// Indents at or past the last reachable marker select that marker, so indent 5 with three
		// unlocked markers selects index 2. Negative indents become 0 first.
		if (num >= NewMapButtonNumber ) {

			Debug.Log ("channjige" + NewMapButtonNumber);

			MapCaptionList [NewMapButtonNumber].ButtonStateChange (MapSelectButton.eState.clear);
			ChangeMapStatus (NewMapButtonNumber);

		} else {

            // When map 101 or 102 is present, a request for index 0 moves to index 1.
            if (num == 0 && checkStage_1_flag) {

                num++;

            }



			MapCaptionList[num].ButtonStateChange(MapSelectButton.eState.clear);



			ChangeMapStatus(num);

		}

	}



	/// <summary>

	/// 選択状態をリセットする

	/// </summary>

	public void buttonSelectReset() {

		foreach (MapSelectCrystal button in MapCaptionList) {

			button.selectReset();

		}

	}



	// タップボタンの処理

	public void button_onTaped(Control c, int id, int status) {

		// Only id 1 does anything: it opens the ranking event page through ui_root.showUrl.
		switch (id) {

		case 1:

			ui_root.instance.showUrl (pot.Env.wevBaseUrl + "/menu/ranking_event", "イベント説明");

			break;

		}



	}



	/// <summary>
	/// Loads the title sprite named by ResStageName from the quest bundle, or returns null when
	/// that bundle is not loaded.
	/// </summary>
	public static Sprite findTitle(pot.MstStageManagementData mmd) {



		var stageName = string.Format( mmd.ResStageName);

		var assetBundle_mapSelect = RuntimeData.GetBundle("quest");

		if (assetBundle_mapSelect != null) {

			return assetBundle_mapSelect.Load (stageName, typeof(Sprite)) as Sprite;

		}



		return null;





	}

	/// <summary>
	/// Frame sprites come from the mapSelect bundle by ResStageframeName; returns null when the
	/// bundle is missing.
	/// </summary>
	public static Sprite findBack(pot.MstStageManagementData mmd) {



		var assetBundle_mapSelect = RuntimeData.GetBundle("mapSelect");



		if (assetBundle_mapSelect == null) {

			return null;

		}

		var imgName = string.Format(mmd.ResStageframeName);



		return assetBundle_mapSelect.Load(imgName, typeof(Sprite)) as Sprite;

	}



	public static Sprite findMapName(pot.MstStageManagementData msmd) {



		var mapName = string.Format(msmd.ResMapName);

		var assetBundle_mapSelect = RuntimeData.GetBundle("quest");

		if (assetBundle_mapSelect != null) {

			return assetBundle_mapSelect.Load (mapName, typeof(Sprite)) as Sprite;

		}



		return null;

	}



}
