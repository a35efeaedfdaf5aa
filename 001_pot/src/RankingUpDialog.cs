/*
 * Ranking-up dialog. The ranking type picks the title sprite from title_sprites by index, and the
 * number is shown through the headerNum display.
 */
using UnityEngine;

/// <summary>
/// ランキングアップダイアログ
/// </summary>
public class RankingUpDialog : CommonDialog
{
	[SerializeField]
	private headerNum num;

	[SerializeField]
	private Sprite[] title_sprites;

	public static RankingUpDialog show( GameObject prefab, int ranking_type, int  num )
	{
		GameObject obj	= Instantiate( prefab ) as GameObject;
		RankingUpDialog dlg = obj.GetComponent<RankingUpDialog>();

		dlg.Init( ranking_type, num );
		return dlg;
	}

	public void Init( int type, int num )
	{
		VauleSprite.sprite = title_sprites[ type ];
		this.num.setValue( num );
	}
}
