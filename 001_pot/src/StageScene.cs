/*
 * Shows one stage tile. Init sets the number labels, loads the scene and object sprites from the
 * mapSelect bundle and shows the rock object when locked. The input properties copy each handler
 * and Id to whichever of tap_control and text_button exist, so callers wire both through one
 * setter.
 */
using UnityEngine;




public class StageScene : MonoBehaviour {



	[SerializeField]

	private SpriteRenderer scene;

	[SerializeField]

	private SpriteRenderer sceneObj;

	[SerializeField]

	private GameObject rock;

	[SerializeField]

	private headerNum stage_number;

	[SerializeField]

	private EnumValueLabel stage_number_midori;



	[SerializeField]

	SupportChara support_chara;



	[SerializeField]

	Control tap_control;

	[SerializeField]

	TextButton text_button;



	private pot.StageGroupData stage_group_data;



	public int ButtonId {

		// Reads only tap_control, while the setter writes to both.
		get { return tap_control.Id; }

		set { if (tap_control != null) {

				tap_control.Id = value;

			}

			if (text_button != null) {

				text_button.Id = value;

			}

		}

	}



	public Control.controlTouchEvent TapControlOnPressed {

		set { if (tap_control != null) {

				tap_control.controlOnPressed = value;

			}

			if (text_button != null) {

				text_button.controlOnPressed = value;

			}

		}

	}



	public Control.controlTouchEvent TapControlOnReleased {

		set { if (tap_control != null) {

				tap_control.controlOnReleased = value;

			}

			if (text_button != null) {

				text_button.controlOnReleased = value;

			}

		}

	}



	public Control.controlTouchEvent TapControlOnMoved {

		set { if (tap_control != null) {

				tap_control.controlOnMoved = value;

			}

			if (text_button != null) {

				text_button.controlOnMoved = value;

			}

		}

	}

	public Control.Event TapControlOnTapedEvent {

		set { if (tap_control != null) {

				tap_control.onTapedEvent = value;

			}

			if (text_button != null) {

				text_button.onTapedEvent = value;

			}

		}

	}



	public bool TapAnime {

		set {

			if (tap_control != null) {

				// True hides both the tap control and the stage_number_midori label; false shows
				// them.
				tap_control.gameObject.SetActive(!value);

			}

			if (stage_number_midori != null) {

				stage_number_midori.gameObject.SetActive(!value);

			}

		}

	}



	public static StageScene show(GameObject prefab, pot.StageGroupData stageGroupData,  bool lockFlag, bool tap_anime) {



		GameObject gameObj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;



		StageScene stageScene = gameObj.GetComponent<StageScene>();

		stageScene.Init(stageGroupData, lockFlag, tap_anime);



		return stageScene;

	}



	public void Init(pot.StageGroupData stageGroupData, bool lockFlag, bool tap_anime) {

		TapAnime = tap_anime;



		stage_group_data = stageGroupData;



		// stage_number_midori gets one less than the stage number, so stage 3 sets it to 2 and
		// stage_number to 3.
		stage_number_midori.setValue(stageGroupData.StageNumber - 1);

		stage_number.setValue(stageGroupData.StageNumber);



		scene.sprite = findScene(stageGroupData);

		sceneObj.sprite = findSceneObj(stageGroupData);



		bool flag = lockFlag;



		// rock is shown exactly when lockFlag is true; StageLock can toggle it later.
		rock.SetActive(flag);

	}



	public bool StageLock {

		set {

			// Does nothing when no rock object is assigned.
			if (rock == null) {

				return;

			}

			rock.SetActive(value); 

		}

	}



	// 背景

	/// <summary>

	/// 共通

	/// </summary>

	Sprite findSceneObj(pot.StageGroupData stage_group) {



		// Returns null when the mapSelect bundle is missing or has no asset named by SceneobjName.
		var report_key = string.Format(stage_group.SceneobjName);

		var assetBundle_mapSelect = RuntimeData.GetBundle("mapSelect");



		if (assetBundle_mapSelect == null) {

			return null;

		}



		var obj = assetBundle_mapSelect.Load(report_key, typeof(Sprite));



		if (obj == null) {

			return null;

		}



		return obj as Sprite;



	}



	/// <summary>

	/// ステージ背景

	/// </summary>

	public static Sprite findScene(pot.StageGroupData stage_group) {



		// Same lookup as findSceneObj but keyed by SceneName, and static, so it can be called
		// without a tile.
		var report_key = string.Format(stage_group.SceneName);



		var assetBundle_mapSelect = RuntimeData.GetBundle("mapSelect");

		if (assetBundle_mapSelect == null) {

			return null;

		}



		var obj = assetBundle_mapSelect.Load (report_key, typeof(Sprite));

		

		if (obj == null) {

			return null;

		}



		return obj as Sprite;



	}



}
