/*
 * Builds and orders a vertical list of friend plates from friend data. create instantiates one
 * plate per entry as a child on the same layer. It then calls sort, which puts friends before
 * other statuses and favourites first within each group, and restacks the plates 11 units apart.
 * The set...TapedEvent methods give each plate's button its list index as Id, so a tap can be
 * mapped back through getFriendStatusAt or getFriendPlateToButtonId. They must run after sort so
 * the indexes match the order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pot;

//*フレンド選択のスクロールバー処理用スクリプト*//

//フレンドのリストを作る
//フレンドの数だけフレンドリストの部品もつくる

public class friendList_select : MonoBehaviour
{
	// フレンドリストの部品
	[SerializeField] GameObject friendPrefab;
	
	// 自分のフレンドリスト
	List<FriendPlate> friendList = new List<FriendPlate>();
	
	// 自分のフレンドリスト
	public List<FriendPlate> FriendList{
		get{return friendList;}
	}
	
	public FriendPlate getFriendPlateToButtonId( int i )
	{
		foreach( FriendPlate v in friendList ) {
			// Nullチェック
			if ( v == null ) {
				continue;
			}
			
			// Ids equal list indexes once setSelectTapedEvent has run.
			if ( v.Button.Id == i ) {
				return v;
			}
		}
		return null;
	}
	
	/// <summary>
	/// フレンドの状態を取得する
	/// </summary>
	/// <param name="i"> 取得したいフレンドの間接参照番号 </param>
	public UsrFriendStatus getFriendStatusAt( int i )
	{
		// 上限に達しているかチェック
		if ( i >= friendList.Count ) {
			return null;
		}
		
		// Nullチェック
		if ( friendList[i] == null ) {
			return null;
		}
		
		// プレイヤー情報保存
		UsrFriendStatus player_info = friendList[i].FriendStatus;
		
		// プレイヤー情報を返す
		return player_info;
	}
	
	
	// フレンド数取得
	public int FriendNum{
		get{return friendList.Count;}
	}
	
	
	// 自分のフレンドリストの更新
	public void prefab_clear() {
		// グラフィックの更新
		foreach (FriendPlate v in friendList) {
			// Detaching first takes the plate out of this object's children at once, since Destroy
			// only removes it at the end of the frame.
			v.gameObject.transform.parent = null;
			Destroy(v.gameObject);
		}
		
		// フレンドリストペーシスのほうも表記の更新
		friendList.Clear();
	}
	
	//フレンドリストを作成する
	public void create(UsrLibraryFriendStatus friens)
	{
		int i = 0;
		foreach ( UsrFriendStatus f in friens.Data ) {
			// 一応フレンドリスト生成用のデータ
			Vector3 vec;
			vec = new Vector3();
			// Each row sits 11 units below the previous one, so the third plate starts at y = -22.
			vec.y = i * -11;
			
			//フレンドリストを作る
			GameObject friend_list = GameObject.Instantiate( friendPrefab, vec, Quaternion.identity ) as GameObject;
			//自身の子に付ける
			GameObjectCommon.ObjectParent( gameObject, friend_list );
			
			//フレンドリストのレイヤー付けをする
			friend_list.layer = gameObject.layer;
			GameObjectCommon.ChildLayerUnify( friend_list, (int)gameObject.layer );
			//自分の取得を行う
			FriendPlate fl = friend_list.GetComponent<FriendPlate>();
			
			fl.Init(f);
			
			//フレンドリストに部品を入れる
			friendList.Add( fl );
			i++;
		}
		
		//フレンドリスト部品をソートする
		sort();
	}
	
	//フレンドリストの部品をソートする
	public void sort()
	{
		//フレンドの状態と、お気に入りならリストの前に入るように
		friendList.Sort ((a, b) => 
		{
			int status = 0;
			// Friend status decides first and favourite breaks ties, and because List.Sort is not
			// stable, plates equal on both may change places.
			status = cmp_status(a, b);
			
			if(status == 0)
			{
				status = cmp_favorite(a, b);
			}

			return status;
		} );
		
		//ソートが終わったら位置を調整する
		int j = 0;

		Vector3 vec;
		vec = new Vector3();
		foreach( FriendPlate f in friendList ) {
			// A null entry is skipped without advancing j, so it leaves no gap in the stack.
			vec.y = j * -11;
			
			// Nullチェック
			if ( f == null ) {
				continue;
			}
			
			//ソートした後の座標を戻す
			f.transform.localPosition = vec;
			j++;
		}
	}

	public int cmp_favorite(FriendPlate a, FriendPlate b)
	{
		int _a = (a.FriendStatus.Favorite == true ? 1 : 0);
		int _b = (b.FriendStatus.Favorite == true ? 1 : 0);

		// Returns -1 when only a is a favourite, which puts a earlier, and equal flags give 0.
		return _b - _a;
	}

	public int cmp_status(FriendPlate a, FriendPlate b)
	{
		int _a = (a.FriendStatus.FriendStatus == pot.FriendStatus.friend ? 1 : 0);
		int _b = (b.FriendStatus.FriendStatus == pot.FriendStatus.friend ? 1 : 0);

		return _b - _a;
	}
	
	//スクロールバーの処理の為
	public void setScroll(Control c)
	{
		// 子オブジェクトをすべてチェックして＆触りたい削除済みかもしれない
		foreach( FriendPlate v in friendList ) {
			
			if ( v.Button != null ) {
				// Forwarding touches to the scroll control lets a drag that starts on a plate's
				// button still scroll the list.
				v.Button.controlOnMoved    = new Control.controlTouchEvent(c.onMoved);
				v.Button.controlOnPressed  = new Control.controlTouchEvent(c.onPressed);
				v.Button.controlOnReleased = new Control.controlTouchEvent(c.onReleased);
			}
			
			if ( v.YesButton != null ) {
				v.YesButton.controlOnMoved    = new Control.controlTouchEvent(c.onMoved);
				v.YesButton.controlOnPressed  = new Control.controlTouchEvent(c.onPressed);
				v.YesButton.controlOnReleased = new Control.controlTouchEvent(c.onReleased);
			}

			if ( v.NoButton != null ) {
				v.NoButton.controlOnMoved    = new Control.controlTouchEvent(c.onMoved);
				v.NoButton.controlOnPressed  = new Control.controlTouchEvent(c.onPressed);
				v.NoButton.controlOnReleased = new Control.controlTouchEvent(c.onReleased);
			}
		}
	}

	// ユーザー選択が選ばれたときのハンドル
	public void setSelectTapedEvent( Control.Event taped ){
		int i = 0;
		foreach( FriendPlate v in friendList ) {
			v.Button.onTapedEvent = taped;
			// Id is the list position after sorting, which is the index getFriendStatusAt expects.
			v.Button.Id = i;
			i++;
		}
	}
	
	public void setYesButtonTapedEvent( Control.Event taped ){
		int i = 0;
		foreach( FriendPlate v in friendList ) {
			v.YesButton.onTapedEvent = taped;
			v.YesButton.Id = i;
			i++;
		}
	}
	
	public void setNoButtonTapedEvent( Control.Event taped ){
		int i = 0;
		foreach( FriendPlate v in friendList ) {
			v.NoButton.onTapedEvent = taped;
			v.NoButton.Id = i;
			i++;
		}
	}
	
	/// <summary>
	/// ユーザー選択が選ばれたときのハンドル
	/// </summary>
	public void SelectTaped(int i)
	{
		Logger.Log(friendList[i]);
	}
}
