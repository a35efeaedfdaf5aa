using UnityEngine;

/// <summary>
/// フレンド検索結果ダイアログ.
/// </summary>
public class FriendResultDialog : CommonDialog
{
	/// <summary>
	/// 表示テキスト種別.
	/// </summary>
	public enum TextKind {
		_none_,				///< 未設定.
		SearchNoFind,		///< 検索結果はありません.
		FriendMax,			///< フレンド上限数オーバー.
		FriendAlready,		///< 既にフレンド.
		SelfId,				///< 自身のID.
		FriendRequest,		///< 入力したプレイヤーにフレンド申請を送りました！
		PlayerMax,			///< プレイヤーID上限数オーバー.
	}

	/// <summary>
	/// Defaults to _none_ until show assigns a kind.
	/// </summary>
	TextKind _text_kind;
	/// <summary>
	/// 表示テキスト種別.
	/// </summary>
	public TextKind textKind
	{
		get {
			return _text_kind;
		}
		set {
			_text_kind = value;
		}
	}

	/// <summary>
	/// 生成.
	/// </summary>
	/// <param name="prefab"> 生成元プレハブ. </param>
	/// <param name="kind"> 表示テキスト種別.</param>
	public static FriendResultDialog show(GameObject prefab, TextKind kind)
	{
		// The dialog only stores the kind here; whatever reads textKind must run after this
		// returns, so it sees the value rather than _none_.
		GameObject dialog = GameObject.Instantiate(prefab) as GameObject;
		FriendResultDialog result = dialog.GetComponent<FriendResultDialog>();
		result.textKind = kind;
		return result;
	}
}
