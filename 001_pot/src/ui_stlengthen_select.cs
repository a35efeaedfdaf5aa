using UnityEngine;
using pot;

/// <summary>
/// 強化用素材選択の状態を追加しておく　カードの管理情報も組み込んでおく
/// </summary>
public class ui_stlengthen_select : MonoBehaviour
{
	/// <summary>
	/// Assigned in the inspector; setUnitBoxEvent uses it without a null check.
	/// </summary>
	public unitBox unitBox;

	// Use this for initialization
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	/// <summary>
	/// 選択した際の処理
	/// </summary>
	/// <param name="onTapedEvent">カード選択時のイベント</param>
	public void setUnitBoxEvent( unitBox.CardEvent onTapedEvent)
	{
		//カードが選択されたら（変更）
		unitBox.onSelectCardEvent		+= onTapedEvent.Invoke;
		// The handler is added with +=, so calling this again registers it a second time and
		// tapping a card fires it twice.
		unitBox.showBox( 6, 0, SortDialog.eResult._none_);
	}
}
