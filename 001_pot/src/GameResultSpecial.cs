/*
 * Lays out and fills the special-unit result panel from pot.UsrData.GameResult.SpecialUnit. The
 * unit count decides the first row's scale and height and whether the second row is shown. Each
 * specialList entry then gets one unit or is hidden, and the summed unit multipliers scale the
 * earned point.
 */
using UnityEngine;
using pot;

public class GameResultSpecial: MonoBehaviour
{
	[SerializeField]
	private GameResultSpecialList[] specialList;

	[SerializeField]
	private GameObject ListAllGroupObj;
	[SerializeField]
	private GameObject[] ListGroupObj;
	
	[SerializeField]
	private TextMesh getPointValue;

	public void init(
	int getPoint
	)
	{
		// Scale and height are used only for one to four units: counts 1, 2 and 3 have their own
		// values, and 4 keeps the defaults of 0.5 and 8.5.
		int specialUnitCount = pot.UsrData.GameResult.SpecialUnit.Count;
		float resizeX = 0.5f;
		float basePosY = 8.5f;
		switch(specialUnitCount)
		{
		case 1:
			resizeX = 1f;
			basePosY = 3.5f;
			break;
		case 2:
			resizeX = 1f;
			basePosY = 6.5f;
			break;
		case 3:
			resizeX = 0.65f;
			basePosY = 7.5f;
			break;
		}
		
		if(specialUnitCount <= 0)
		{
			// 二段目まるっと非表示
			ListGroupObj[0].SetActive(false);
			ListGroupObj[1].SetActive(false);
		}
		else if(specialUnitCount <= 4)
		{
			// 二段目まるっと非表示
			ListGroupObj[0].SetActive(true);
			ListGroupObj[1].SetActive(false);
			
			
			{
				// For one to four units only the first row is shown: the whole group moves to
				// basePosY, and the row is centred at x 0 and scaled by resizeX. Five or more
				// units show both rows and leave positions untouched.
				Vector3 vPos = ListAllGroupObj.transform.localPosition;
				vPos.y = basePosY;
				ListAllGroupObj.transform.localPosition = vPos;
			}
			{
				Vector3 vPos = ListGroupObj[0].transform.localPosition;
				vPos.x = 0;
				ListGroupObj[0].transform.localPosition = vPos;
			}
			ListGroupObj[0].transform.localScale = new Vector3(resizeX,resizeX,1);
		}
		else
		{
			// 二段目まるっと表示
			ListGroupObj[0].SetActive(true);
			ListGroupObj[1].SetActive(true);
		}
		
		int idx = 0;
		
		float allMgni = 0f;
		
		// 横に３人ずつ並んでる。二段要素分回す
		foreach (GameResultSpecialList data in specialList)
		{
			// Null slots are skipped without advancing idx, so units fill the non-null slots in
			// order.
			if(data == null)continue;
			GameObject baseListObj = data.gameObject;
			
			// 件数分アクティブ、以降は非アクティブ処理
			if(idx < specialUnitCount)
			{
				pot.SpecialUnitData unitData = pot.UsrData.GameResult.SpecialUnit[idx];
				UsrUnitData usrUnit = UsrUnitData.createStandalone((int)unitData.UnitID);
				baseListObj.SetActive(true);
				
				// Magni is a percentage turned into a factor: 150 becomes 1.5, and the factors of
				// all shown units are summed for the point total.
				data.init(usrUnit, unitData.Magni / 100f);
				
				// とれたポイント掛け率を加算
				allMgni += unitData.Magni / 100f;
			}
			else
			{
				// なければ非アクティブ
				baseListObj.SetActive(false);
			}
			++idx;
		}
		
		// ポイント値の格納		
		float allGetPoint = allMgni * getPoint;
		// With factors 1.5 and 0.5 and getPoint 300 this shows 600; fractions are cut off, so 1.25
		// × 333 = 416.25 shows 416.
		this.getPointValue.text = ((int)allGetPoint).ToString();
		
		this.gameObject.SetActive(true);
	}
}
