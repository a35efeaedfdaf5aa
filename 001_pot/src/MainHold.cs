/*
 * Wraps a ControlHoldChara that holds characters and items during battle. Adds pass along the
 * stored character scale, queries about the current held character return empty defaults when
 * nothing is held, and the control's release callback is re-raised as onRelease. Init installs
 * that callback, so it must run first.
 */
using UnityEngine;

public class MainHold : MonoBehaviour {
	public delegate void ReleaseEvent (HoldCharaPrefab hcp);
	public ReleaseEvent onRelease;

	public ControlHoldChara		controlHoldChara;

	/// <summary>
	/// Stays zero until CharaScale is set; each add passes the value current at call time.
	/// </summary>
	private Vector3 chara_scale = Vector3.zero;
	public Vector3 CharaScale{
		set{ chara_scale = value; }
	}
	

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Init(){
		controlHoldChara.Init ();
		controlHoldChara.onRelease = controlHoldCharaon_onRelease;
	}
	
	/// <summary>
	/// 基地ホールの表示管理
	/// </summary>
	/// <param name="flag">
	/// true はい／false いいえ。
	/// </param>
	public void ActiveChk(bool flag){
		if(flag == true){
			//	ON.
			gameObject.SetActive (true);
		}else{
			//	OFF.
			gameObject.SetActive (false);
		}
	}

	public bool isHoldCharaChk(){
		if (controlHoldChara.HoldCharaCount < 1) {
			return false;
		}
		return true;
	}


	/// <summary>
	/// With nothing held this returns null, and HoldCharaCost returns 0 in the same case.
	/// </summary>
	public CharaParameter HoldCharaData(){
		if (controlHoldChara.HoldCharaCount < 1) {
			return null;
		}
		return controlHoldChara.NowHoldChara.HoldCharaParameter;
	}

	public int HoldCharaCost(){
		if (controlHoldChara.HoldCharaCount < 1) {
			return 0;
		}
		return controlHoldChara.NowHoldChara.Cost;
	}

	/// <summary>
	/// 所持キャラ追加
	/// </summary>
	public void Add(TowerCharaPrefab holdChara, ObjectHoldKind hold){
		// Passes null for the card; CardAdd is the variant that links a battle card.
		controlHoldChara.Add(holdChara ,null, hold, chara_scale);
	}

	public void CardAdd(TowerCharaPrefab holdChara, BattleCardPrefab card, ObjectHoldKind hold)
	{
		controlHoldChara.Add (holdChara, card, hold, chara_scale);
    }


	/// <summary>
	/// アイテム追加
	/// </summary>
	/// <param name="io">Io.</param>
	public void ItemAdd(ItemObj io){
		controlHoldChara.ItemAdd (io);
	}

	/// <summary>
	/// 所持キャラ削除
	/// </summary>
	public void Del(){
		controlHoldChara.Del ();
	}

	private void controlHoldCharaon_onRelease(HoldCharaPrefab hcp){
		onRelease (hcp);
	}

	public void GameRefresh(){
		// Removes the held character objects first, then Del clears the hold.
		controlHoldChara.HoldCharaPrefabDel ();
		Del ();
	}
}
