/*
 * Creates one card per unit under this pane on a five-column grid. Cards sit 9 units apart both
 * ways, starting at (-17, 0, 0), and each card is kept in acqData.
 */
using UnityEngine;
using pot;
using Network;
using System.Collections.Generic;

//合成素材画面で使う販売対象ユニット
public class SaleUnitPane : MonoBehaviour
{
	[SerializeField]
	public GameObject basePrefab;

	protected List<AcquireCard> acqData = new List<AcquireCard>();
	
	public void Init(List<UsrUnitData> unit, bool tap)
	{//tap...強化メニューから来たらfalse、販売リストからだったらtrue
		

		Vector3 baseCardPos = new Vector3(-17f, 0, 0);
		float cardInterbalX = 9f;
		int cardCountX = 5;
		int count = 0;

		foreach (UsrUnitData data in unit)
		{
			if(data != null){
				Vector3 newVec = baseCardPos;
				// Null entries still advance count and leave a gap; the eighth entry (count 7)
				// lands at x = -17 + 2 × 9 = 1, y = -9.
				newVec.x += count % cardCountX * cardInterbalX;
				newVec.y -= count / cardCountX * cardInterbalX;
		


				AcquireCard acqCard = AcquireCard.showUnit(basePrefab, data);
				acqCard.HideTap ();
				acqCard.transform.parent = this.transform;
				GameObjectCommon.ChildLayerUnifyAll(acqCard.gameObject, this.gameObject.layer);

				acqCard.transform.localPosition = newVec;
				
				acqData.Add(acqCard);
			}
			count ++;
		}
	}

}
