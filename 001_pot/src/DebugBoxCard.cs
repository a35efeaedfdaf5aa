/*
 * Represents one card in the debug grid. show instantiates the prefab. Init stores the master
 * unit, builds a user unit from its id for DebugBox's stat formulas, and places a card display
 * under card_parent.
 */
using UnityEngine;

public class DebugBoxCard : MonoBehaviour 
{
	//----------------------------------------------------------------------
	// SerializeField
	//----------------------------------------------------------------------
	[SerializeField]
	private Transform	card_parent;		//カードの親
	[SerializeField]
	private GameObject	cardObject;			//カード表示オブジェクト
	
	//----------------------------------------------------------------------
	// private 変数
	//----------------------------------------------------------------------
	[SerializeField]
	private Control		tap;				//タップオブジェクト
	private CardPrefab	card_prefab;		//カードプレハブ
	private pot.MstUnitData	mst_unit = null;	//アイテム情報
	private pot.UsrUnitData usr_unit = null;

	//----------------------------------------------------------------------
	// public property
	//----------------------------------------------------------------------
	public Control Tap
	{
		get {return tap;}
	}
	public pot.MstUnitData mstUnit
	{
		get {return mst_unit;}
	}
	public pot.UsrUnitData usrUnit
	{
		get { return usr_unit; }
	}

	//----------------------------------------------------------------------
	// 初期化処理
	//----------------------------------------------------------------------
	public static DebugBoxCard show(GameObject prefab, pot.MstUnitData mst)
	{
		// The prefab must carry a DebugBoxCard component on its root object.
		GameObject obj = Instantiate(prefab) as GameObject;
		DebugBoxCard card = obj.GetComponent<DebugBoxCard>();
		card.Init(mst);
		return card;
	}
	//----------------------------------------------------------------------
	// 表示処理
	//----------------------------------------------------------------------
	public void Init(pot.MstUnitData mst)
	{
		mst_unit = mst;

		if(mst_unit != null){
			// usrUnit is built from the master id and feeds DebugBox's stat formulas; with a null
			// master it stays unset, and those formulas then score 0.
			usr_unit =  pot.UsrUnitData.createBookUnitData(mst.Id,-1);
		}
		
		// A null master leaves the card with no display object and card_prefab unset.
		if(mst_unit == null){
			return;
		}

		//カードプレハブの配置
		card_prefab = CardPrefab.show(cardObject,
		                              pot.UsrUnitData.createStandalone(mst.Id, 0),
		                              false);
		// The position is set after reparenting, so it is interpreted relative to card_parent.
		card_prefab.transform.parent = card_parent;
		card_prefab.transform.localPosition = Vector3.zero;
		card_prefab.ColliderHit = false;
	}
}
