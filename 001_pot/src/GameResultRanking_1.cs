/*
 * Writes three treasure counts, three treasure points and the earned point value into their
 * TextMesh fields as plain integer strings, then activates its own GameObject, so the panel stays
 * hidden until init has run.
 */
using UnityEngine;
using pot;

public class GameResultRanking_1 : MonoBehaviour
{
	[SerializeField]
	private TextMesh treasureNumA;
	[SerializeField]
	private TextMesh treasureNumB;
	[SerializeField]
	private TextMesh treasureNumC;
	[SerializeField]
	private TextMesh treasurePointA;
	[SerializeField]
	private TextMesh treasurePointB;
	[SerializeField]
	private TextMesh treasurePointC;
	[SerializeField]
	private TextMesh getPoinValue;
	
	


	public void init(
		int numA
	,	int numB
	,	int numC
	,	int pointA
	,	int pointB
	,	int pointC
	,	int getPoinValue
	)
	{
		treasureNumA.text = numA.ToString();
		treasureNumB.text = numB.ToString();
		treasureNumC.text = numC.ToString();
		
		treasurePointA.text = pointA.ToString();
		treasurePointB.text = pointB.ToString();
		treasurePointC.text = pointC.ToString();
		
		// The this. prefix is needed because the parameter has the same name as the field.
		this.getPoinValue.text = getPoinValue.ToString();
		
		
		this.gameObject.SetActive(true);
	}
}
