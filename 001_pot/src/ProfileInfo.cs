/*
 * Fills a profile panel with the player's quest progress and wires its buttons. Init builds one
 * line for each quest sheet from 1 to 3, hides the copy and invite items, keeps the ProfilePlate,
 * and sets the copy and name-change handlers. Tapping name change opens a PlayerNameDialog under
 * this object. Update polls that dialog, and when it ends sends the new name and destroys the
 * dialog, while the reply later writes the name into the status and the plate.
 */
using System;
using UnityEngine;
using pot;

public class ProfileInfo : MonoBehaviour 
{
	[SerializeField] TextMesh stage_names;
	[SerializeField] TextMesh invite;
	[SerializeField] TextMesh oppose_total_record;
	[SerializeField] TextMesh oppose_attackDefence_record;
	[SerializeField] TextMesh guild;
	[SerializeField] TextButton copy_button;

	[SerializeField] TextButton name_change_button;
	[SerializeField] GameObject playerNameDialogPrefab;
	PlayerNameDialog player_name_dailog = null;
	ProfilePlate profile_plate;

	public void Init(ProfilePlate profilePlate)
	{
		string stage1, stage2, stage3;

		// 火
		if ( UsrData.Status.QuestAdvance.SheetAllMapClear(1) )
		{
			// A fully cleared sheet shows fixed text instead of a stage and map name.
			stage1 = MstData.LibraryTextData["mn-41"];
		}
		else
		{
			// The stage is the map id divided by 100, so a map id of 305 names stage 3 and map
			// 305.
			int map = MstData.LibraryStageManagementData.Get(
				UsrData.Status.QuestAdvance.GetAdvance_rMapId(1)).MapId;
			stage1 = string.Format("{0}／{1}",
				MstData.LibraryQuestStage.getStage(map / 100).Title,    // ステージ
				MstData.LibraryQuestStage.getMap(map).Title );          // マップ
		}
		
		// 水
		if ( UsrData.Status.QuestAdvance.SheetAllMapClear(2) )
		{
			stage2 = MstData.LibraryTextData["mn-42"];
		}
		else
		{
			int map = MstData.LibraryStageManagementData.Get(
				UsrData.Status.QuestAdvance.GetAdvance_rMapId(2)).MapId;
			stage2 = string.Format(MstData.LibraryTextData["mn-031"],
				MstData.LibraryQuestStage.getStage(map / 100).Title,                  // ステージ
				MstData.LibraryQuestStage.getMap(map).Title );          // マップ
		}
		
		// 木
		if ( UsrData.Status.QuestAdvance.SheetAllMapClear(3) )
		{
			stage3 = MstData.LibraryTextData["mn-43"];
		}
		else
		{
			int map = MstData.LibraryStageManagementData.Get(
				UsrData.Status.QuestAdvance.GetAdvance_rMapId(3)).MapId;
			stage3 = string.Format(MstData.LibraryTextData["mn-032"],
				MstData.LibraryQuestStage.getStage(map / 100).Title,                  // ステージ
				MstData.LibraryQuestStage.getMap(map).Title );          // マップ
		}
		
		// The three sheet lines are joined with newlines into one label.
		stage_names.text						= stage1 + "\n" + stage2 + "\n" + stage3;
		copy_button.gameObject.SetActive(false);
		invite.gameObject.SetActive(false);
		
		profile_plate							= profilePlate;
		
		copy_button.onTapedEvent	=	delegate(Control sender, int id, int status) {
			appClipboard.set(
				UsrData.Status.InviteCode
			);
		};
		
		name_change_button.onTapedEvent = delegate(Control sender, int id, int status) {
			player_name_dailog = PlayerNameDialog.createDialog(playerNameDialogPrefab);
			
			player_name_dailog.transform.parent = transform;
		};
	}


	public void Update() 
	{
		//「プレイヤー名変更」ダイアログ
		if ( player_name_dailog != null ) {
			// The dialog is destroyed and dropped right after the request is sent, without waiting
			// for the reply, so this branch runs once per finished dialog.
			if ( player_name_dailog.isEnd ) {
				
				// APIを投げる名前を取得
				string name = player_name_dailog.InputtedStr;
				
				// APIを投げる
				UsrData.playerName ( name, UsrData.Status.Zokusei,
					delegate ( int status, System.Object result, System.Object usr_data ) {
						
						UsrData.Status.PlayerName = name;
						
						// ビューを更新
						profile_plate.player_name.text = name;
					},
					null
				);
				
				// 「プレイヤー名変更」ダイアログを破棄
				player_name_dailog.destroy();
				player_name_dailog = null;
			}
		} // if ( player_name_dailog != null ) {
	}
}
