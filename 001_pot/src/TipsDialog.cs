using UnityEngine;

/// <summary>
/// なんかですダイアログ
/// </summary>
public class TipsDialog : CommonDialog {

    /// <summary>
    /// テキストの属性
    /// </summary>
    [SerializeField]
    TextMesh title;

    public TextMesh ValueTitle {
        get { return title; }
        set { title = value; }
    }

    /// <summary>
    /// ダイアログを表示
    /// </summary>
    /// <param name="prefab"></param>
    /// <param name="title"></param>
    /// <param name="text"></param>
    /// <returns></returns>
    public static TipsDialog show( GameObject prefab, string title, string text )
	{
        GameObject obj = Instantiate( prefab ) as GameObject;
        TipsDialog buttonDialog = obj.GetComponent<TipsDialog>();
		// The title fields are filled only when the text label exists; title and title_label are
		// then assumed to be set.
		if( buttonDialog.ValueText != null )
		{
			buttonDialog.ValueText.text = text;
			buttonDialog.title.text		= title;
            buttonDialog.title_label.text = pot.MstData.LibraryTextData[ "dt4301t" ];
		}
        return buttonDialog;
    }

    /// <summary>
    /// タップイベント
    /// </summary>
    /// <param name="sender">Processが取れます</param>
    /// <param name="id"></param>
    /// <param name="status"></param>
    protected override void onTapedEvent( Control sender, int id, int status )
	{
       _result = CommonDialog.eResult.ok;
    }

}
