/*
 * Conversation dialog showing a support character sprite and a text. show copies the sprite, the
 * resource sprite and the animation id from the given CharaSprite. Each part is set only when its
 * target is present. Update then advances the character's sprite animation every frame.
 */
using UnityEngine;

/// <summary>
/// なんかですダイアログで使用するスプライト
/// </summary>
public class SupportCharaDialog : CommonDialog {

	/// <summary>
	/// 支援キャラクターのスプライト
	/// </summary>
	[SerializeField]
	SupportChara support_chara;
	
	/// <summary>
	/// 会話ダイアログを表示
	/// </summary>
	/// <param name="prefab"></param>
	/// <param name="charaSprite"></param>
	/// <param name="str"></param>
	/// <returns></returns>
	public static SupportCharaDialog show( GameObject prefab, CharaSprite charaSprite, string str )
	{

		GameObject obj = Instantiate( prefab, Vector3.zero, Quaternion.identity ) as GameObject;
		SupportCharaDialog support_chara_dialog = obj.GetComponent<SupportCharaDialog>();
		// charaSprite is read only inside this check and must be non-null when the target sprite
		// exists.
		if( support_chara_dialog.support_chara != null &&
			support_chara_dialog.support_chara.SupportCharaSprite != null )
		{
			support_chara_dialog.support_chara.SupportCharaSprite.sprite		= charaSprite.sprite;
			support_chara_dialog.support_chara.SupportCharaSprite.ResSprite		= charaSprite.ResSprite;
			support_chara_dialog.support_chara.SupportCharaSprite.AnimId		= charaSprite.AnimId;
		}
		if( support_chara_dialog.ValueText != null )
		{
			support_chara_dialog.ValueText.text	= str;
		}
		return support_chara_dialog;
	}

	/// <summary>
	/// フレーム毎の処理
	/// </summary>
	void Update()
	{
		if( support_chara != null &&
			support_chara.SupportCharaSprite != null )
		{
			// Advances the animation by a fixed 0.03 step each frame, so its speed follows the
			// frame rate.
			support_chara.SupportCharaSprite.doUpdateSprite( 0.03f );
		}
	}
}
