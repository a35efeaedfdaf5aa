using UnityEngine;
using pot;

/// <summary>
/// プロフィール (その他メニュー 3): the player's plate (ProfilePlate) and details (ProfileInfo), where
/// the name is changed through PlayerNameDialog and player/name.
/// </summary>
public class ui_menu_profile : ui_template
{
	[SerializeField] private ProfilePlate profile_plate = null;
	[SerializeField] private ProfileInfo profile_info = null;

	protected override bool onInit()
	{
		base.onInit();
		this.commonButtons.show(commonButtons.eState.user);

		profile_plate.player_name.text = UsrData.Status.PlayerName;
		profile_plate.player_id.text = Env.PlayerID.ToString();
		profile_plate.rank.text = UsrData.Status.Rank.ToString();
		profile_info.Init(profile_plate);
		return true;
	}
}
