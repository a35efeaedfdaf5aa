/*
 * Keeps the single object the player is dragging, either a tower character or an item to place,
 * and moves it with the first touch. Add, OldAdd and ItemAdd each create that object only when
 * nothing is already held. doUpdate follows the touch until ReleaseFunc sets releaseFlag and
 * reports the held object through onRelease. HoldCharaPrefabDel then notifies onCardRelease,
 * clears the flag and deletes the held object so that a new one can be taken.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlHoldChara : MonoBehaviour
{
	public MainHold.ReleaseEvent onRelease;
	public ControlCard.TouchRelease_CardEvent onCardRelease;
	public GameObject holdCharaObject;
	int holdIndex;
	bool releaseFlag;
	List<HoldCharaPrefab>holdCharaPrefab = new List<HoldCharaPrefab>();
	public List<HoldCharaPrefab> stack_list = new List<HoldCharaPrefab>();

	public Camera uiCamera{
		get{ return ui_root.instance.controlCamera; }
	}

	// 配置されているキャラの配置カードを持っているカウント
	public int HoldCharaCount{
		// Destroyed Unity objects compare equal to null, so only live entries are counted. The
		// list can still hold dead entries until Del clears it.
		get{ 
			int count = 0;
			foreach( HoldCharaPrefab c in holdCharaPrefab ){
				if( c == null ){
					continue;
				}
				count++;
			}
			return count;
		}
	}

	// 持たれているキャラカードのプレハブ
	public HoldCharaPrefab NowHoldChara{
		get{
			foreach( HoldCharaPrefab c in holdCharaPrefab ){
				if( c == null ){
					continue;
				}
				return c;
			}
			return null;
		}
	}

	public void Init ()
	{
	}

	public void Add (TowerCharaPrefab holdChara,BattleCardPrefab card,ObjectHoldKind hold,Vector3 scale)
	{
		// Returns without effect while something is already held, which keeps at most one live
		// held object.
		if (HoldCharaCount >= 1) {
			return;
		}

		GameObject obj = Instantiate(holdCharaObject,Vector3.zero,Quaternion.identity) as GameObject;
		// The instance is kept inactive while it is parented, initialised, placed at the touch
		// point and scaled, and is shown only afterwards.
		obj.SetActive(false);
		GameObjectCommon.ObjectParent(this.gameObject,obj);
		Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;

		HoldCharaPrefab hcp = obj.GetComponent<HoldCharaPrefab>();
		hcp.Init(holdChara,card,hold);
		hcp.TouchPositon = uiCamera.ScreenToWorldPoint(touch.getPosition(0));
		// Giving the prefab Del as its delete callback lets it clear this whole hold list.
		hcp.onDelete = Del;

		obj.transform.localScale = scale;
		
		obj.SetActive(true);
		holdCharaPrefab.Add(obj.GetComponent<HoldCharaPrefab>());
	}

	public void OldAdd (TowerCharaPrefab holdChara,ObjectHoldKind hold,Vector3 scale)
	{
		if (HoldCharaCount >= 1) {
			return;
		}

		GameObject obj = Instantiate(holdCharaObject,Vector3.zero,Quaternion.identity) as GameObject;
		obj.SetActive(false);
		GameObjectCommon.ObjectParent(this.gameObject,obj);
		Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;

		HoldCharaPrefab hcp = obj.GetComponent<HoldCharaPrefab>();
		hcp.Init(holdChara,null,hold);
		hcp.TouchPositon = uiCamera.ScreenToWorldPoint(touch.getPosition(0));
		hcp.onDelete = Del;
		
		obj.transform.localScale = scale;
		
		obj.SetActive(true);
		holdCharaPrefab.Add(obj.GetComponent<HoldCharaPrefab>());
	}

	// アイテムを配置する時に使われる配置物を持つ処理
	public void ItemAdd( ItemObj io ){
		
		if (HoldCharaCount >= 1) {
			return;
		}
		
		GameObject obj = Instantiate(holdCharaObject,Vector3.zero,Quaternion.identity) as GameObject;
		obj.SetActive(false);
		GameObjectCommon.ObjectParent(this.gameObject,obj);
		Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
		
		obj.GetComponent<HoldCharaPrefab>().Init(io);
		obj.GetComponent<HoldCharaPrefab>().TouchPositon = uiCamera.ScreenToWorldPoint(touch.getPosition(0));
		obj.GetComponent<HoldCharaPrefab>().onDelete = Del;

		
		obj.SetActive(true);
		holdCharaPrefab.Add(obj.GetComponent<HoldCharaPrefab>());
	}

	public void Del ()
	{
		foreach(HoldCharaPrefab h in holdCharaPrefab)
		{
			if(h!=null)
			{
				h.Del();
			}
		}
		holdCharaPrefab.Clear();
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void doUpdate ()
	{
		// Once released, the object stays where it was let go until HoldCharaPrefabDel resets the
		// flag.
		if (releaseFlag)
						return;

		if(HoldCharaCount != 1){
			return;
		}
		
		Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;

		foreach(HoldCharaPrefab cp in holdCharaPrefab){
			cp.TouchPositon = uiCamera.ScreenToWorldPoint(touch.getPosition(0));
		}
	}

	public void ReleaseFunc()
		{
		if( HoldCharaCount != 1 ){
			return;
		}

				releaseFlag = true;
				// onRelease is called without a null check, so it must be assigned before any
				// release.
				onRelease(holdCharaPrefab[0]);
	}
	public void HoldCharaPrefabDel ()
	{
		if(onCardRelease != null){
			onCardRelease ();
		}
		releaseFlag = false;
		Del();
	}
}
