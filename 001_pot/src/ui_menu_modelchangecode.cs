using UnityEngine;
using pot;

/// <summary>
/// 機種変更コード (その他メニュー 5): issues a transfer code (migration/create). The player ID and the
/// code, entered on the other device's title (ui_data_migration), move the account there.
/// </summary>
public class ui_menu_modelchangecode : ui_template
{
	[SerializeField] private TextMesh player_id_text = null;
	[SerializeField] private TextMesh code_text = null;
	[SerializeField] private TextButton issue_button = null;

	protected override bool onInit()
	{
		base.onInit();
		this.commonButtons.show(commonButtons.eState.menu);

		player_id_text.text = Env.PlayerID.ToString();
		code_text.text = string.Empty;
		issue_button.onTapedEvent = (Control sender, int id, int status) => {
			issue_button.Grayed = true;
			UsrData.migrationCreate(delegate(int result_status, object result, object usr_data) {
				issue_button.Grayed = false;
				if (result_status == 1)
				{
					code_text.text = (string)JsonValue.get(result as System.Collections.Generic.Dictionary<string, object>, "code", string.Empty);
				}
			}, null);
		};
		return true;
	}
}
