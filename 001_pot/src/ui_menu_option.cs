using UnityEngine;
using pot;

/// <summary>
/// 設定 (その他メニュー 2): BGM and SE on or off, each a ChangeButton pair of OptionButtons. A tap sets
/// the volume in UsrLocalSettings and saves it (UsrData.saveLocalSettings), so it holds after a restart.
/// </summary>
public class ui_menu_option : ui_template
{
	[SerializeField] private OptionButton bgm_on_button = null;
	[SerializeField] private OptionButton bgm_off_button = null;
	[SerializeField] private OptionButton se_on_button = null;
	[SerializeField] private OptionButton se_off_button = null;

	protected override bool onInit()
	{
		base.onInit();
		this.commonButtons.show(commonButtons.eState.menu);

		bgm_on_button.onTapedEvent += (sender, id, status) => { setBgm(1.0f); };
		bgm_off_button.onTapedEvent += (sender, id, status) => { setBgm(0.0f); };
		se_on_button.onTapedEvent += (sender, id, status) => { setSe(1.0f); };
		se_off_button.onTapedEvent += (sender, id, status) => { setSe(0.0f); };
		show();
		return true;
	}

	private void setBgm(float volume)
	{
		UsrData.LocalSettings.SoundnBgmVolume = volume;
		UsrData.saveLocalSettings();
		root.BGM_VOLUME(root.audioSourceBgm);
		show();
	}

	private void setSe(float volume)
	{
		UsrData.LocalSettings.SoundSeVolume = volume;
		UsrData.saveLocalSettings();
		show();
	}

	// 選ばれている側を黒に
	private void show()
	{
		bool bgm = UsrData.LocalSettings.SoundnBgmVolume > 0f;
		bool se = UsrData.LocalSettings.SoundSeVolume > 0f;
		bgm_on_button.Black = bgm;
		bgm_off_button.Black = !bgm;
		se_on_button.Black = se;
		se_off_button.Black = !se;
	}
}
