/*
 * Holds the widgets of the result info panel and hands them to the result scene: the exp bar, the
 * coin, exp and next-exp texts, and the map and stage name renderers. It can show or hide the coin
 * text and the exp group, and it can create the bonus dialog under itself.
 */
using UnityEngine;

/// <summary>
/// リザルトシーンの情報ダイアログ
/// </summary>
public class ui_result_Info : CommonDialog
{
	[SerializeField]
	private GameObject expBarObj;

    /// <summary>
    /// EXPバー
    /// </summary>
    [SerializeField]
    private BarGage expBar;

    /// <summary>
    /// 獲得コイン
    /// </summary>
    [SerializeField]
    private TextMesh coin_text;

    /// <summary>
    /// 獲得経験値
    /// </summary>
    [SerializeField]
    private TextMesh exp_text;

    /// <summary>
    /// 次回までの経験値
    /// </summary>
    [SerializeField]
    private TextMesh nextExp_text;

	[SerializeField]
	private GameObject plus_text;

	[SerializeField]
	private GameObject ato_text;

	[SerializeField]
	private SpriteRenderer map_name;

	[SerializeField]
	private SpriteRenderer stage_name;

	[SerializeField]
	private GameObject result_bouns_dialog_prefab;	// 戦闘報酬ボーナスダイアログ
	
	public BarGage ExpBar
	{
		get{ return expBar; }
	}
	
	public TextMesh CoinText
	{
		get{ return coin_text; }
	}
	
	public TextMesh ExpText
	{
		get{ return exp_text; }
	}
	
	public TextMesh NextExpText
	{
		get{ return nextExp_text; }
	}
	
	/// <summary>
	/// The setters replace the renderer reference itself, while the result scene only assigns a
	/// sprite to the renderer.
	/// </summary>
	public SpriteRenderer MapName
	{
		get{ return map_name; }
		set{ map_name = value; }
	}

	public SpriteRenderer StageName
	{
		get{ return stage_name; }
		set{ stage_name = value; }
	}

	// コイン獲得描画
	public void CoinTextShow()
	{
		// Does nothing when coin_text is not assigned, and CoinTextHide below behaves the same
		// way.
		if( coin_text == null )
			return;
		
		coin_text.gameObject.SetActive( true );
	}
	
	// コイン獲得描画
	public void CoinTextHide()
	{
		if( coin_text == null )
			return;
		
		coin_text.gameObject.SetActive( false );
	}

	public void ExpTextShow()
	{
		// Each of the five parts is toggled on its own and unassigned ones are skipped, so a panel
		// without some of them still works.
		if( expBarObj != null )
			expBarObj.SetActive( true );
		
		if( exp_text != null )
			exp_text.gameObject.SetActive( true );

		if( nextExp_text != null )
			nextExp_text.gameObject.SetActive( true );

		if( plus_text != null )
			plus_text.SetActive( true );

		if( ato_text != null )
			ato_text.SetActive( true );
	}

	public void ExpTextHide()
	{
		if( expBarObj != null )
			expBarObj.SetActive( false );

		if( exp_text != null )
			exp_text.gameObject.SetActive( false );

		if( nextExp_text != null )
			nextExp_text.gameObject.SetActive( false );

		if( plus_text != null )
			plus_text.SetActive( false );

		if( ato_text != null )
			ato_text.SetActive( false );
	}

	public void ResultBounsDailogShow()
	{
		GameObject go = Instantiate( result_bouns_dialog_prefab ) as GameObject;
		CommonDialog dialog = go.GetComponent<CommonDialog>();
		// The prefab's local position is read before parenting and written back afterwards, so the
		// dialog keeps that offset relative to this panel. The new dialog is not stored anywhere.
		Vector3 pos = dialog.transform.localPosition;
		dialog.transform.parent = base.transform;
		dialog.transform.localPosition = pos;
	}
}
