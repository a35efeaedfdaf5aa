using UnityEngine;
using pot;

/// <summary>
/// The three achievement stars of the selected map, lit by the player's clear record.
/// </summary>
public class AchievementPlate : MonoBehaviour {

	[SerializeField] private GameObject star_1;
	[SerializeField] private GameObject star_2;
	[SerializeField] private GameObject star_3;

	public static AchievementPlate show( GameObject prefab ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		return obj.GetComponent<AchievementPlate>();
	}

	public void SetAchievement( int reference_map_id ) {
		EAchievement ae = UsrData.StageClear.getAchievements( reference_map_id );
		star_1.SetActive( ( ae & EAchievement.ACHEVEMENT_1 ) != 0 );
		star_2.SetActive( ( ae & EAchievement.ACHEVEMENT_2 ) != 0 );
		star_3.SetActive( ( ae & EAchievement.ACHEVEMENT_3 ) != 0 );
	}
}
