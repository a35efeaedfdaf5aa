/*
 * Builds one map marker on the map select screen. show instantiates the prefab at the origin, and
 * Init fills in the map name sprite and the stamina and wave numbers from master data, then sets
 * the button to open or locked. When hold is true, Init also lights up to three stars from the
 * player's achievement flags. It also routes the button's hold event to onHoldedEvent, which
 * reveals the star group and dims the rank plate. The owning frame then drives selection through
 * ButtonStateChange and selectReset.
 */
using UnityEngine;


using System.Collections.Generic;



public class MapSelectCrystal : MonoBehaviour {

	[SerializeField]

	private SpriteRenderer map_name;

	[SerializeField]

	private headerNum stamina;

	[SerializeField]

	private headerNum wave;

	[SerializeField]

	private GameObject statsu_transform;

	[SerializeField]

	private List<GameObject> achievement_star;

	[SerializeField]

	private MapSelectButton map_select_button;

	[SerializeField]

	GameObject selectArrow;

	

	[SerializeField]

	private GameObject rankingRoot;

	[SerializeField]

	private TextMesh rankingDamage;

	[SerializeField]

	private TextMesh rankingCost;



	[SerializeField]

	private GameObject starGroup;

	[SerializeField]

	private GameObject[] star;

	[SerializeField]

	private SpriteRenderer rankPlate;

	[SerializeField]

	private TextMesh rankText;

	[SerializeField]

	private GameObject tutorial_plate;

	[SerializeField]

	private TextMesh tutorialText;



	private pot.MstStageManagementData map_management_data;



	public enum eShowMode {

		_none_,

		stage,

		map,

	}



	private eShowMode show_mode;



	public static MapSelectCrystal show(GameObject prefab, pot.MstStageManagementData mmd, eShowMode mode, bool select ,bool open, bool hold) {

		GameObject gameObj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;



		MapSelectCrystal mapSelectCrystal = gameObj.GetComponent<MapSelectCrystal>();

		mapSelectCrystal.Init(mmd, mode, select, open, hold);



		return mapSelectCrystal;

	}



	public void Init(pot.MstStageManagementData mmd, eShowMode mode, bool select, bool open, bool hold) {

		map_management_data = mmd;

		pot.MstMapData mmd2 = pot.MstData.LibraryQuestStage.getMap(mmd.MapId);



		// スプライトの変更

		map_name.sprite = findMapName(map_management_data);	// マップ画像



		// Init only ever switches the tutorial plate on. It appears for map 101 while the quest 2
		// tutorial flag is unset.
		if (!ui_root.instance.checkTutorial_quest_2_clear)
		{
			if (mmd.MapId == 101)
			{
				tutorial_plate.SetActive(true);
			}
		}



		stamina.setValue(mmd2.Stamina);

		wave.setValue(mmd2.MapSelectEncountNum);

        // ボタンの状態変化

        if (hold)
        {

            //星の表示

            pot.EAchievement ae = pot.UsrData.StageClear.getAchievements(map_management_data.ReferenceMapID);

            // Each star follows one bit of the achievement flags, so flags holding only
            // ACHEVEMENT_1 and ACHEVEMENT_3 light stars 0 and 2.
            star[0].SetActive((ae & pot.EAchievement.ACHEVEMENT_1) != 0);

            star[1].SetActive((ae & pot.EAchievement.ACHEVEMENT_2) != 0);

            star[2].SetActive((ae & pot.EAchievement.ACHEVEMENT_3) != 0);



            map_select_button.onHoldedEvent = onHoldedEvent;
        }

        
		// select only hides or shows the button; the open flag below still sets its state either
		// way.
		map_select_button.gameObject.SetActive(select);
		if (open) {

			map_select_button.state = MapSelectButton.eState.open;

		} else {

			map_select_button.state = MapSelectButton.eState.locked;

		}

        

        
	}



	public MapSelectButton Button {

		get{ return map_select_button; }



	}



	public void ButtonStateChange( MapSelectButton.eState state) {



		map_select_button.state = state;

		// The clear state marks the selected marker, and only that state shows the arrow; open and
		// locked hide it.
		if (state == MapSelectButton.eState.clear) {

			selectArrow.SetActive(true);
		} else {

			selectArrow.SetActive(false);

		}

	}

	public void selectReset() {



		// Only a selected marker goes back to open, so locked markers stay locked through a reset.
		if (map_select_button.state == MapSelectButton.eState.clear) {

			ButtonStateChange(MapSelectButton.eState.open);

		} 

	}



	public static Sprite findMapName(pot.MstStageManagementData mmd) {



		var mapName = string.Format( mmd.ResMapName);

		var assetBundle_mapSelect = RuntimeData.GetBundle("quest");

		// Returns null when the quest bundle is not loaded; the sprite is looked up by ResMapName.
		if (assetBundle_mapSelect != null) {

			return assetBundle_mapSelect.Load (mapName, typeof(Sprite)) as Sprite;

		}



		return null;

	}



	private void onHoldedEvent(Control sender, int id, int status) {

		starGroup.SetActive(true);
		// Alpha 0.3 fades the rank plate and its text behind the stars just shown.
		rankPlate.color = new Color(1.0f, 1.0f, 1.0f, 0.3f);
		rankText.color = new Color(0.0f, 0.0f, 0.0f, 0.3f);
	}
}
