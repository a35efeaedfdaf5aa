/*
 * Tracks the soul items sent toward one gathering spot and forwards each arrival to
 * onSoulGetEvent. Add prepares a soul and starts its move, doUpdate prunes destroyed souls, and
 * SoulItemClear makes every remaining soul arrive at once.
 */
using UnityEngine;
using System.Collections.Generic;


//魂を吸い取るやつ
public class SoulMain {

	public List<SoulItem> soulItem;
	//魂の集まる場所
	GameObject soulSpotPos;

    public delegate void SoulGetEvent();
    public SoulGetEvent onSoulGetEvent;


	public void Init( GameObject soulSpot, Vector3 screenCenter ){
		soulItem = new List<SoulItem>();
		soulSpotPos = soulSpot ;
	}

	//魂をリストに追加
	public void Add(GameObject soul){
        
        //魂の親をスクリーンにする
		GameObjectCommon.AllScreenParent(soul);
		soul.transform.localPosition = new Vector3( soul.transform.localPosition.x ,  soul.transform.localPosition.y , soul.transform.localPosition.z ) ; 
        SoulItem soulItemScript = soul.GetComponent<SoulItem>();

		soulItemScript.Init(soul.transform.localPosition, soulSpotPos);
        soulItemScript.Timer = 1.0f;
        // Binds the delegate held at this moment. onSoulGetEvent must therefore be set before Add,
        // and later reassignments do not reach souls already added.
        soulItemScript.onSoulGetEvent = onSoulGetEvent.Invoke;
		soulItem.Add( soulItemScript );

	}

	public void doUpdate(){
		//削除すべきものリスト
		List<SoulItem> delList = new List<SoulItem>();

		foreach(SoulItem soul in soulItem){
			// Destroyed souls compare equal to null in Unity, and they are removed after the scan.
			if( soul == null ){
				delList.Add(soul);
			}
		}
        foreach(SoulItem soul in delList){
            soulItem.Remove(soul);
        }
	}

	//出現してる魂を取得
	public void SoulItemClear(){
        doUpdate();
        foreach ( SoulItem soul in soulItem ){
            if( soul != null ){
                soul.SoulGetDelete();
            }
        }
        // Objects destroyed during this frame may stay listed until Unity finishes destroying
        // them; a later doUpdate removes them.
        doUpdate();
	}

	public bool SoulItmeSetActive{
		set{
			foreach(SoulItem soul in soulItem){
				soul.gameObject.SetActive( value );
			}
		}
	}

}
