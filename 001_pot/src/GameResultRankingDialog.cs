/*
 * Instantiates a ranking result dialog from a prefab and forwards the three counts, three points
 * and the earned point value to its GameResultRanking_1 child, which fills its texts and activates
 * itself. Returns null when the prefab has no GameResultRankingDialog component.
 */
using UnityEngine;

public class GameResultRankingDialog : CommonDialog
{

	[SerializeField]
	private GameResultRanking_1 ranking_1;
	

	public static CommonDialog show(
		GameObject prefab
	,	int numA
	,	int numB
	,	int numC
	,	int pointA
	,	int pointB
	,	int pointC
	,	int getPoinValue
	)
	{
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		GameResultRankingDialog dialog = obj.GetComponent<GameResultRankingDialog>();
		
		if (dialog != null) {
			dialog.init(
				numA
			,	numB
			,	numC
			,	pointA
			,	pointB
			,	pointC
			,	getPoinValue
			);
		}
		
		return (dialog);
	}
	
	private void init(
	int numA
	,	int numB
	,	int numC
	,	int pointA
	,	int pointB
	,	int pointC
	,	int getPoinValue
	)
	{
		ranking_1.init(
		numA
		,	numB
		,	numC
		,	pointA
		,	pointB
		,	pointC
		,	getPoinValue
		);
	}
}
