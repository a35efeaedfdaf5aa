/*
 * Keeps the battle map as a grid of MapPrefab tiles and decides where a held character or item may
 * go. Init builds the tiles row by row into mapPrefab. BoundCreate later indexes that list as row
 * * Width + column to gather every block of tiles a layout could cover, and a callback filters
 * each block through the CharaMapPutKind flag rules. BoundChk then picks the surviving block the
 * dragged area overlaps most, which drives the placement marker, tile highlights and release
 * callbacks. MapRect wraps one such block and answers availability, place kind and position
 * questions over its tiles. Init must run before any placement query, since those read map_data
 * and mapPrefab.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Calrivio;

using pot;

public class ControlMap : MonoBehaviour
{
	/// <summary>
	/// Raised from doUpdate with the tile under a press; while it is null, doUpdate ignores
	/// touches.
	/// </summary>
	public MainMap.MapSelectEvent onSelect;
	public MainMap.MapSelectEvent onMove;
	public MainBattleChara.BattleEffectCreator onBattleEffectCreator;
	public MainMap.MapFocusReleaseEvent onFocusRelease;
	public MainMap.MapOutofReleaseEvent onOutofRelease;
	/// <summary>
	/// Invoked when a hold is released over putCancelArea, either from HoldCharaRelese or directly
	/// from MapHandDropCheck.
	/// </summary>
	public MainMap.MapHandDropEvent onMapHandDrop;
	
	public Camera uiCamera;
	
	[SerializeField]
	GameObject attackCirclePrefab = null;
	/// <summary>
	/// Template instantiated once per tile in Init; it must carry a MapPrefab component.
	/// </summary>
	public GameObject mapObject = null;
	/// <summary>
	/// Placement marker that CharaPutPosInit sizes and CharaPutPosUpdate moves onto the best block.
	/// </summary>
	public PutPlace put_place;
	
	/// <summary>
	/// Enabled only around the OverlapPoint test in HoldCharaRelese, and disabled again on every
	/// path out of that test.
	/// </summary>
	[SerializeField]
	BoxCollider2D	cardArea = null;
	/// <summary>
	/// Enabled only around each OverlapPoint test in HoldCharaRelese and MapHandDropCheck, and
	/// disabled again on every path, hit or miss.
	/// </summary>
	[SerializeField]
	BoxCollider2D	putCancelArea = null;
	
	/// <summary>
	/// Set by Init; BoundCreate reads its Width and Height, so placement queries before Init fail.
	/// </summary>
	ResMap map_data = null;
	
	CircleObject circle_object;
	
	/// <summary>
	/// Placement rules combined as bits. The CHARA, ITEM and PLACE pairs form three groups. Without
	/// or, each group with a flag set must pass and a group with no flag passes; with or, any
	/// single satisfied flag is enough. A value of 0 never allows placement.
	/// </summary>
	[Flags]
	public enum CharaMapPutKind {
		// or チェックを入れると いずれか一つにあてはまればOK
		or					= 1,
		// フラグ不許可
		CHARA_not			= 2,
		// フラグ許可
		CHARA_exist			= 4,
		// フラグ不許可
		ITEM_not			= 8,
		// フラグ許可
		ITEM_exist			= 16,
		// 前衛にだけ配置できるかどうか
		PLACE_forward		= 32,
		PLACE_backward		= 64,
		PLACE_soul_crystal	= 128,
	}
	/// <summary>
	/// Outcome chosen by HoldCharaRelese; none falls through to the focus release.
	/// </summary>
	public enum HoldCharaReleseKind {
		none = 0,
		map_hand_drop,
		on_outof_release,
		on_focus_release,
	}
	
	/// <summary>
	/// Tiles in the order Init creates them, so a tile's index equals row * Width + column and
	/// equals its MapNumber; BoundCreate depends on this layout.
	/// </summary>
	List<MapPrefab> mapPrefab = new List<MapPrefab>();
	public List<MapPrefab> MapPrefabData { get { return mapPrefab; } }
	
	/// <summary>
	/// Linear search by MapNumber; returns null when no tile has the number.
	/// </summary>
	public MapPrefab getMapPrefab(int number)
	{
		foreach( MapPrefab mp in mapPrefab )
		{
			if( mp.MapNumber == number )
				return mp;
		}
		return null;
	}
	
	/// <summary>
	/// Picks a random block where the character could be placed, using its bound layout and its own
	/// put rules. Returns null for a null character, an empty rule set or no fitting block. Next(0,
	/// Count) excludes the upper bound, so with three candidates the index is 0, 1 or 2.
	/// </summary>
	public MapRect PsychicsSelect(BaseCharaPrefab bcp) {
		
		if (bcp == null) {
			return null;
		}
		
		List<MapRect> box_mapprefab = new List<MapRect>();
		List<MapRect> ok_mapprefab = new List<MapRect>();
		
		CharaMapPutKind cmpk = CharaParameterToCharaMapPutKind(bcp.getCharaParameter());
		
		if (cmpk == 0) {
			return null;
		}
		
		box_mapprefab = this.BoundCreate(bcp.boundLayout, onBoundCreateCheck_CharaPut, cmpk);
		foreach( MapRect mr in box_mapprefab )
		{
			if( mr == null )
			{
				continue;
			}
			ok_mapprefab.Add( mr );
		}
		
		if (ok_mapprefab.Count <= 0) {
			return null;
		}
		
		return ok_mapprefab[pot.Env.Random.Next(0, ok_mapprefab.Count)];
	}
	
	/// <summary>
	/// Item holds use the item's target rules, tower creation and deletion use the held character's
	/// parameter, and anything else (or missing data) gives 0, which makes every put check fail.
	/// </summary>
	public static ControlMap.CharaMapPutKind HoldCharaPrefabToCharaMapPutKind(HoldCharaPrefab hcp) {
		ControlMap.CharaMapPutKind return_value = (ControlMap.CharaMapPutKind)0;
		
		if (hcp == null) {
			return return_value;
		}
		
		switch (hcp.charaHoldKind) {
		case ObjectHoldKind.ItemCreate:
			if(hcp.itemObj == null) {
				return return_value;
			}
			return ItemObjToCharaMapPutKind(hcp.itemObj);
		case ObjectHoldKind.TowerCreate:
		case ObjectHoldKind.TowerDelete:
			if (hcp.HoldCharaParameter == null) {
				return return_value;
			}
			return CharaParameterToCharaMapPutKind(hcp.HoldCharaParameter);
		default:
			return return_value;
		}
	}
	
	/// <summary>
	/// Every non-null parameter gets CHARA_not, so the tile must be free for a character. Fusion
	/// types add CHARA_exist, and since or is not set, either condition satisfies the character
	/// group. forward adds PLACE_forward and any other position PLACE_backward. Without doll type
	/// data only CHARA_not is returned, so any place kind passes.
	/// </summary>
	public static ControlMap.CharaMapPutKind CharaParameterToCharaMapPutKind(CharaParameter cp) {
		// and で条件成立（通常ならコンストラクト時点で　ORかけている状態）
		ControlMap.CharaMapPutKind return_value = (ControlMap.CharaMapPutKind)0;
		
		if (cp == null) {
			return return_value;
		}
		
		return_value |= ControlMap.CharaMapPutKind.CHARA_not;
		
		MstDollTypeData dollTypeData = pot.MstData.LibraryDollTypeData.Get(cp.dollAttackType);

		if (dollTypeData == null) {
			return return_value;
		}

		if (dollTypeData.isFusion) {
			return_value |= ControlMap.CharaMapPutKind.CHARA_exist;
		}
		
		switch (pot.MstData.LibraryDollTypeData.Get(cp.dollAttackType).PutPosition) {
		case PutPosition.forward:
			return_value |= ControlMap.CharaMapPutKind.PLACE_forward;
			break;
		case PutPosition.backward:
			return_value |= ControlMap.CharaMapPutKind.PLACE_backward;
			break;
		default:
			return_value |= ControlMap.CharaMapPutKind.PLACE_backward;
			break;
		}
		return return_value;
	}
	
	/// <summary>
	/// floor items need a tile without an item and a Floot place. soul_crystal items set or, so
	/// they pass on a tile already holding a character (with base_put allowed) or on any Treasure
	/// tile. Other targets return 0 and cannot be placed anywhere.
	/// </summary>
	public static ControlMap.CharaMapPutKind ItemObjToCharaMapPutKind(ItemObj item) {
		ControlMap.CharaMapPutKind return_value = (ControlMap.CharaMapPutKind)0;
		
		if (item == null || item.ItemData == null) {
			return return_value;
		}
		
		switch (item.ItemData.Target) {
		case ItemTarget.floor:
			return_value |= ControlMap.CharaMapPutKind.ITEM_not;
			return_value |= ControlMap.CharaMapPutKind.PLACE_forward;
			break;
		case ItemTarget.soul_crystal:
			return_value |= ControlMap.CharaMapPutKind.or;
			return_value |= ControlMap.CharaMapPutKind.CHARA_exist;
			return_value |= ControlMap.CharaMapPutKind.PLACE_soul_crystal;
			break;
		case ItemTarget.friends_doll:
		case ItemTarget.without:
		default:
			
			break;
		}
		
		return return_value;
	}
	
	/// <summary>
	/// True only when every bit of flag is set, so passing a combined value checks all of its bits.
	/// </summary>
	public static bool CharaMapPutKindHasFlag(ControlMap.CharaMapPutKind cmpk, ControlMap.CharaMapPutKind flag) {
		return ((cmpk & flag) == flag);
	}
	
	/// <summary>
	/// Reads both the character and the item availability of the block by switching RectKind
	/// temporarily, then restores it so the caller's kind is unchanged.
	/// </summary>
	public static bool CharaMapPutKind_PutCheck(ControlMap.CharaMapPutKind cmp_kind, MapRect mr) {
		if (mr == null) {
			return false;
		}

		// 退避
		MapRect.MapRectKind bc_kind = mr.RectKind;
		// true を取得
		mr.RectKind = MapRect.MapRectKind.chara;
		bool chara_put; chara_put = mr.CharaPutUseChk();

		mr.RectKind = MapRect.MapRectKind.item;
		bool item_put; item_put = mr.CharaPutUseChk();

		// 戻す
		mr.RectKind = bc_kind;

		// mPlaceKind is ERROR for mixed place kinds, which matches no PLACE flag.
		return CharaMapPutKind_PutCheck(cmp_kind, mr.mPlaceKind, chara_put, item_put, mr.BaseCharaPut);
	}

	public static bool CharaMapPutKind_PutCheck(ControlMap.CharaMapPutKind cmp_kind, MapPrefab mp) {
		
		if (mp == null) {
			return false;
		}
		

		return CharaMapPutKind_PutCheck(cmp_kind, mp.placeKind, mp.CharaPut, mp.ItemPut, mp.BaseCharaPut);
	}

	/// <summary>
	/// Evaluates the groups in the order character, item, place. Example without or:
	/// CHARA_not|PLACE_backward on a free SetTower tile passes the character group, passes the item
	/// group by having no item flag, then matches SetTower. With or, put_ok is never reset, so one
	/// satisfied flag in any group yields true.
	/// </summary>
	static bool CharaMapPutKind_PutCheck(ControlMap.CharaMapPutKind cmp_kind, MapConst.PlaceKind place, bool chara_put, bool item_put, bool base_put) {
		
		// 0 means the hold has no rule set, which never allows a put.
		if (cmp_kind == 0) {
			return false;
		}
		
		bool cmpk_or					= ControlMap.CharaMapPutKindHasFlag(cmp_kind, ControlMap.CharaMapPutKind.or);
		bool cmpk_CHARA_not				= ControlMap.CharaMapPutKindHasFlag(cmp_kind, ControlMap.CharaMapPutKind.CHARA_not);
		bool cmpk_CHARA_exist			= ControlMap.CharaMapPutKindHasFlag(cmp_kind, ControlMap.CharaMapPutKind.CHARA_exist);
		bool cmpk_ITEM_not				= ControlMap.CharaMapPutKindHasFlag(cmp_kind, ControlMap.CharaMapPutKind.ITEM_not);
		bool cmpk_ITEM_exist			= ControlMap.CharaMapPutKindHasFlag(cmp_kind, ControlMap.CharaMapPutKind.ITEM_exist);
		bool cmpk_PLACE_forward			= ControlMap.CharaMapPutKindHasFlag(cmp_kind, ControlMap.CharaMapPutKind.PLACE_forward);
		bool cmpk_PLACE_backward		= ControlMap.CharaMapPutKindHasFlag(cmp_kind, ControlMap.CharaMapPutKind.PLACE_backward);
		bool cmpk_PLACE_soul_crystal	= ControlMap.CharaMapPutKindHasFlag(cmp_kind, ControlMap.CharaMapPutKind.PLACE_soul_crystal);
		
		// 判定チェック
		bool put_ok = false;
		
		// キャラ判定
		if (cmpk_CHARA_not && chara_put) {
			put_ok = true;
		}
		// CHARA_exist asks for a tile already taken by a character, and base_put must still allow
		// it.
		if (cmpk_CHARA_exist && !chara_put && base_put) {
			put_ok = true;
		}
		// Non-or mode: the group must pass on its own, and put_ok is cleared so the next group
		// starts fresh.
		if (!cmpk_or) {
			// or じゃない;
			if (!cmpk_CHARA_not && !cmpk_CHARA_exist) {
				put_ok = true;
			}
			if (!put_ok) {
				return false;
			}
			put_ok = false;
		}

		// アイテム判定
		if (cmpk_ITEM_not && item_put) {
			put_ok = true;
		}
		if (cmpk_ITEM_exist && !item_put && base_put) {
			put_ok = true;
		}
		if (!cmpk_or) {
			// or じゃない;
			if (!cmpk_ITEM_not && !cmpk_ITEM_exist) {
				put_ok = true;
			}
			if (!put_ok) {
				return false;
			}
			put_ok = false;
		}
		
		// PLACE_forward maps to Floot, PLACE_backward to SetTower and PLACE_soul_crystal to
		// Treasure.
		if (cmpk_PLACE_forward && place == MapConst.PlaceKind.Floot) {
			put_ok = true;
		}
		if (cmpk_PLACE_backward && place == MapConst.PlaceKind.SetTower) {
			put_ok = true;
		}
		if (cmpk_PLACE_soul_crystal && place == MapConst.PlaceKind.Treasure) {
			put_ok = true;
		}
		
		if (!cmpk_or) {
			// or じゃない;
			if (!cmpk_PLACE_forward && !cmpk_PLACE_backward && !cmpk_PLACE_soul_crystal) {
				put_ok = true;
			}
		}
		
		return put_ok;
		
	}
	
	// Use this for initialization
	public void Init(ResMap resMap, MainBattleChara.BattleEffectCreator effect_creator) {
		
		// Init creates one tile per grid cell, row h outer and column w inner, numbering them 0 to
		// Width*Height-1 in that order, and parents each under this object with local z fixed at
		// 0. The root BoxCollider2D is then sized to the grid: a 4 by 3 map gets size (4, 3) and
		// center (1.5, 2).
		map_data = resMap;
		
		int n = 0;
		float z = 0.0f;
		
		// Wraps the given creator in a new delegate that each tile receives in its Init call.
		onBattleEffectCreator = new MainBattleChara.BattleEffectCreator(effect_creator);
		
		for( int h = 0; h < resMap.Attribute.Height; ++h )
		{
			for( int w = 0; w < resMap.Attribute.Width; ++w )
			{
				Vector3 pos = resMap.Attribute.convertLocation( w, h );
				GameObject obj = GameObject.Instantiate( mapObject, pos, Quaternion.identity ) as GameObject;
				GameObjectCommon.ObjectParent( this.gameObject, obj );
				
				pos = obj.transform.localPosition;
				pos.z = z;
				obj.transform.localPosition = pos;
				
				// The cell attribute is passed as an int together with the running tile number.
				obj.GetComponent<MapPrefab>().Init( (int)resMap.Attribute[w,h], n, onBattleEffectCreator );
				mapPrefab.Add( obj.GetComponent<MapPrefab>() );
				n++;
			}
		}
		
		Vector2 size;
		size.x = map_data.Attribute.Width;
		size.y = map_data.Attribute.Height;
		
		this.gameObject.GetComponent<BoxCollider2D>().size = size;
		
		// size is reused here as the collider center.
		size.x = map_data.Attribute.Width / 2f - 0.5f;
		size.y = (map_data.Attribute.Height+1) / 2f;
		this.gameObject.GetComponent<BoxCollider2D>().center = size;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// On a press of touch 0, converts the screen position to world space through uiCamera and
	/// requires it to lie in the whole-map collider. The first child whose collider contains the
	/// point is then reported through onSelect, and the search stops there.
	/// </summary>
	public void doUpdate()
	{
		Calrivio.peripheral.Touch t = Calrivio.peripheral.Touch.Instance;
		if( t.isPressed(0) && onSelect != null )
		{
			Vector2 pos = uiCamera.ScreenToWorldPoint( t.getPosition(0) );
			
			if( !this.gameObject.collider2D.OverlapPoint( pos ) )
			{
				return;
			}
			foreach( Transform child in this.transform )
			{
				if( child.gameObject.collider2D.OverlapPoint( pos ) )
				{
					onSelect.Invoke( child.gameObject.GetComponent<MapPrefab>() );
					break;
				}
			}
		}
	}
	//+++++++++++++++++
	public void HoldCharaRelese(HoldCharaPrefab hcp) {
		
		// Decides what releasing a held object means. If no block fits and the touch lies in
		// putCancelArea, it becomes a hand drop. Otherwise a touch outside cardArea first tries
		// MapHandDropCheck, which fires onMapHandDrop itself and returns, and else becomes an
		// out-of-area release. Inside cardArea, MapHandDropCheck is tried once more. Anything left
		// becomes a focus release.
		MapRect hold_free_rect;
		
		ControlMap.HoldCharaReleseKind resul_go = ControlMap.HoldCharaReleseKind.none;
		
		if (BoundChk(hcp, out hold_free_rect) == false && hcp != null) {
			//タッチ位置を使用して陣・カードの消す処理が搭載されているか
			Vector2 pos = GameObjectCommon.allCamera.WorldToScreenPoint(hcp.TouchPositon);
			pos	= GameObjectCommon.allCamera.ScreenToWorldPoint(pos);
			
			putCancelArea.enabled = true;
			if (putCancelArea.OverlapPoint( pos )) {
				putCancelArea.enabled = false;
				// 戻す
				resul_go = ControlMap.HoldCharaReleseKind.map_hand_drop;
			}
			putCancelArea.enabled = false;
			
		}
		
		if ((resul_go == ControlMap.HoldCharaReleseKind.none) && (hcp != null) ) {
			// The touch position goes to screen space and back through the same camera before the
			// collider test.
			Vector2 pos = GameObjectCommon.allCamera.WorldToScreenPoint(hcp.TouchPositon);
			pos	= GameObjectCommon.allCamera.ScreenToWorldPoint(pos);
			
			cardArea.enabled = true;
			if (!cardArea.OverlapPoint( pos )) {
				cardArea.enabled = false;
				
				// 消す処理
				if (MapHandDropCheck(hcp)) {
					return;
				}
				
				resul_go = ControlMap.HoldCharaReleseKind.on_outof_release;
			}
			cardArea.enabled = false;
			
			// 消す処理
			if (resul_go == ControlMap.HoldCharaReleseKind.none && MapHandDropCheck(hcp)) {
				return;
			}
		}

		// A focus release is chosen only when its handler exists; with no handler, the default
		// case below does nothing.
		if ((resul_go == ControlMap.HoldCharaReleseKind.none) && (onFocusRelease != null)) {
			resul_go = ControlMap.HoldCharaReleseKind.on_focus_release;
		}
		
		switch(resul_go) {
		case ControlMap.HoldCharaReleseKind.map_hand_drop:
			if (onMapHandDrop != null) {
				onMapHandDrop.Invoke();
			}
			break;
		case ControlMap.HoldCharaReleseKind.on_outof_release:
			if (onOutofRelease != null) {
				onOutofRelease.Invoke();
			}
			break;
		default:
			if (onFocusRelease != null) {
				onFocusRelease.Invoke();
			}
			break;
		}
		
	}
	
	/// <summary>
	/// Tests the touch against putCancelArea and, on a hit, invokes onMapHandDrop itself before
	/// returning true, so callers must not raise it again. A null hold returns false.
	/// </summary>
	public bool MapHandDropCheck(HoldCharaPrefab hcp) {
		if (hcp == null) {
			return false;
		}
		
		Vector2 pos = GameObjectCommon.allCamera.WorldToScreenPoint(hcp.TouchPositon);
		pos	= GameObjectCommon.allCamera.ScreenToWorldPoint(pos);
		
		putCancelArea.enabled = true;
		if (putCancelArea.OverlapPoint( pos )) {
			if (onMapHandDrop != null) {
				onMapHandDrop.Invoke();
			}
			putCancelArea.enabled = false;
			return true;
		}
		putCancelArea.enabled = false;
		
		return false;
	}
	
	/// <summary>
	/// Highlights every single tile that passes the hold's put rules; hcp must not be null, and a
	/// hold without CharaPara shows nothing. Tiles are checked one by one, not as blocks of the
	/// hold's layout.
	/// </summary>
	public void CharaPutShowStart(HoldCharaPrefab hcp) {
		
		if (hcp.CharaPara == null) {
			return;
		}
		
		ControlMap.CharaMapPutKind cmpk = ControlMap.HoldCharaPrefabToCharaMapPutKind(hcp);
		
		foreach( MapPrefab attr in mapPrefab ) {
			if (ControlMap.CharaMapPutKind_PutCheck(cmpk, attr)) {
				attr.PutShow();
			}
		}
	}
	
	/// <summary>
	/// Same highlighting for an item's rules; for a null item or a target without rules the kind is
	/// 0 and no tile is shown.
	/// </summary>
	public void PutShowStart(ItemObj io) {
		
		ControlMap.CharaMapPutKind cmpk = ControlMap.ItemObjToCharaMapPutKind(io);
		
		foreach( MapPrefab attr in mapPrefab ) {
			if (attr.BaseCharaPut == false) {

			}
			
			if (ControlMap.CharaMapPutKind_PutCheck(cmpk, attr)) {
				attr.PutShow();
			}
		}
	}
	
	/// <summary>
	/// Hides the highlight on every tile, undoing both show methods.
	/// </summary>
	public void PutShowEnd()
	{
		foreach( MapPrefab attr in mapPrefab )
		{
			attr.PutHidden();
		}
	}
	//+++++++++++++++++
	public void CharaPutPosInit(HoldCharaPrefab hcp)
	{
			// Sets the marker's sprite scale to the layout size in tiles, so a 2 by 1 layout gives
			// scale x 2 and y 1; z scale is kept.
			Rect layout = hcp.boundLayout;
		put_place.gameObject.SetActive( true );
		Vector3 scale = put_place.SpriteTransform.localScale;
		scale = put_place.SpriteTransform.localScale;
		scale.x = layout.width;
		scale.y = layout.height;
		put_place.SpriteTransform.localScale = scale;
	}
	
	/// <summary>
	/// Shows the marker at the center of the best block for the hold, or at the Treasure tile's
	/// center when the block covers one, keeping the marker's own z; hides it when no block fits.
	/// </summary>
	public void CharaPutPosUpdate(HoldCharaPrefab hcp)
	{
		if( hcp == null )
			return;
		
		MapRect rc;
		
		if (!BoundChk(hcp, out rc)) {
			put_place.Hide();
		}
		else {
			put_place.Show();
			Vector3 pos;
			if (rc.isSoulCrystal) {
				// 帰還の泉の上にある場合固定
				pos = rc.SoulCrystalRect.center;
				pos.z = put_place.gameObject.transform.localPosition.z;
			} else {
				pos = rc.rect.center;
				pos.z = put_place.gameObject.transform.localPosition.z;
				if( hcp.charaHoldKind == ObjectHoldKind.TowerDelete ) {
				}
			}
			put_place.gameObject.transform.localPosition = pos;
		}
	}
	
	public void CharaPutPosEnd()
	{
		put_place.Hide();
	}
	
	/// <summary>
	/// Refreshes the highlights for the hold's rules (item rules when it carries an item) and marks
	/// every tile of the best block as WidePut. It then clears WidePut on all other tiles, so only
	/// the current block stays enlarged.
	/// </summary>
	public void FramePutUpdate( HoldCharaPrefab hcp )
	{
		if( hcp == null )
			return;
		
		if( hcp.charaHoldKind == ObjectHoldKind.TowerDelete )
		{
		}
		
		// アイテム置きの場合 チェック判定変更
		if( hcp.itemObj == null )
		{
			CharaPutShowStart(hcp);
		}
		else
		{
			PutShowStart(hcp.itemObj);
		}

		//set rec map
		MapRect rc = null;
		
		// 置いている位置を大きくする フレーム表示もつける
		if (!BoundChk(hcp, out rc))
		{
		}
		else
		{
			rc.WidePut = true;
		}
		
		// 非表示
		foreach( MapPrefab attr in mapPrefab )
		{
			if (!attr.WidePut)
			{
				continue;
			}
			
			// rc is null when no block fits, and then every WidePut tile is cleared.
			if (rc != null && rc.MapPrefabEquals(attr))
			{
				continue;
			}

			attr.WidePut = false;
		}
	}
	
	public void ItemUpdate(){
	}

	//マップの置き場の情報をください
	public bool BoundChk(HoldCharaPrefab hcp, out MapRect result) {
		if (hcp == null) {
			result = null;
			return false;
		}

		ControlMap.CharaMapPutKind charaPutKind;
		charaPutKind = ControlMap.HoldCharaPrefabToCharaMapPutKind(hcp);

		switch( hcp.charaHoldKind ) {
		case ObjectHoldKind.ItemCreate:
			return BoundChk(this.BoundCreate( hcp.boundLayout, onBoundCreateCheck_ItemSet , charaPutKind ), hcp.boundLayout, hcp.boundArea, out result );
		case ObjectHoldKind.TowerCreate:
		case ObjectHoldKind.TowerDelete:
		default:
			return BoundChk(this.BoundCreate( hcp.boundLayout, onBoundCreateCheck_CharaPut, charaPutKind ), hcp.boundLayout, hcp.boundArea, out result );
		}
	}
	/// <summary>
	/// Builds a layout from the unit's place pattern (1x1, 2x1, 1x2 or 2x2 tiles), centered at (x,
	/// y), and uses that same rect as the touched area. cp and its unit data must not be null.
	/// </summary>
	public bool BoundChk(CharaParameter cp, float x, float y, out MapRect result) {
		Rect layout = new Rect(0,0,1,1);
		
		switch( cp.usrUnit.MstUnitData.PlacePattern )
        {
        case PlacePattern.Normal:
        default:
			layout.width	= 1;
			layout.height	= 1;
            break;
        case PlacePattern.Horizontal:
			layout.width	= 2;
			layout.height	= 1;
            break;
        case PlacePattern.Virtical:
			layout.width	= 1;
			layout.height	= 2;
            break;
        case PlacePattern.Box:
			layout.width	= 2;
            layout.height	= 2;
            break;
        }

		layout.center = new Vector2(x,y);
		
		ControlMap.CharaMapPutKind charaPutKind;
		charaPutKind = ControlMap.CharaParameterToCharaMapPutKind(cp);
		
		return BoundChk(this.BoundCreate( layout, onBoundCreateCheck_CharaPut , charaPutKind ), layout, layout, out result );
	}
	
	/// <summary>
	/// Always reports no block and a null result.
	/// </summary>
	public bool BoundChk(ItemObj item_obj, out MapRect result) {
		result = null;
		return false;
	}

	/// <summary>
	/// Among the candidate blocks that overlap _boundArea, picks the one with the largest overlap;
	/// on ties the earlier block wins. _boundLayout is not read. Fails with a null result when
	/// there are no candidates or the summed overlap of all blocks is under 0.05.
	/// </summary>
	bool BoundChk(List<MapRect> mapRectList, Rect _boundLayout, Rect _boundArea, out MapRect result) {

		MapRect w_result = null;
		result = w_result;

		if (mapRectList.Count <= 0) {
			Debug.Log( "何もない");
			return false;
		}
		
		Rect w_bound_Area = _boundArea;
		
		float maxRectSizeMeasure = 0;
		
		float totalRectSizeMeasure = 0;

		// The overlap test uses strict comparisons, so blocks that only share an edge with the
		// area are skipped.
		foreach(var m in mapRectList) {
			// 矩形状の情報が 触っている所
			if (m.rect.xMin < w_bound_Area.xMax && m.rect.yMin < w_bound_Area.yMax &&
			    w_bound_Area.xMin < m.rect.xMax && w_bound_Area.yMin< m.rect.yMax)
			
			{
				Rect result_rect = new Rect(0,0,0,0);
				
				// 矩形に 4点ある。
				List<Vector2> posList = new List<Vector2>();
				// Corners in the order xMin/yMin, xMax/yMin, xMin/yMax, xMax/yMax; the switch
				// below pairs each with the opposite corner of the area.
				posList.Add(new Vector2(
					m.rect.xMin, 
					m.rect.yMin));
				posList.Add(new Vector2(
					m.rect.xMax, 
					m.rect.yMin));
				posList.Add(new Vector2(
					m.rect.xMin, 
					m.rect.yMax));
				posList.Add(new Vector2(
					m.rect.xMax, 
					m.rect.yMax));
				
				// どれかが
				int n = 0;
				// If no corner lies inside, n ends at 4 and the switch leaves refpos at zero. The
				// overlap is then taken from the intersection of the two rects.
				foreach(var pos in posList) {
					if(w_bound_Area.Contains(pos))
					{
						break;
					}
					n++;
				}
				
				// 一番
				Vector2 refpos = new Vector2();
				// Example: block [0,1]x[0,1] and area [0.5,1.5]x[0.3,1.3]. Only the fourth corner
				// (1,1) lies in the area, so n is 3 and refpos is (0.5, 0.3). The overlap is then
				// 0.5 by 0.7, giving 0.35.
				switch(n) {
				case 0:
					refpos = new Vector2(w_bound_Area.xMax, w_bound_Area.yMax);
					break;
				case 1:
					refpos = new Vector2(w_bound_Area.xMin, w_bound_Area.yMax);
					break;
				case 2:
					refpos = new Vector2(w_bound_Area.xMax, w_bound_Area.yMin);
					break;
				case 3:
					refpos = new Vector2(w_bound_Area.xMin, w_bound_Area.yMin);
					break;
				}
				
				// 矩形の 幅と高さ情報

				float l = (n < posList.Count) ? posList[n].x : Mathf.Max( m.rect.xMin, w_bound_Area.xMin );
				float r = (n < posList.Count) ? refpos.x : Mathf.Min( m.rect.xMax, w_bound_Area.xMax );
				result_rect.width = System.Math.Abs( l - r );
				
				l = (n < posList.Count) ? posList[n].y : Mathf.Max( m.rect.yMin, w_bound_Area.yMin );
				r = (n < posList.Count) ? refpos.y : Mathf.Min( m.rect.yMax, w_bound_Area.yMax );
				result_rect.height = System.Math.Abs( l -r );
				
				float v = result_rect.width * result_rect.height;

				totalRectSizeMeasure += v;

				if( maxRectSizeMeasure < v ) {
					maxRectSizeMeasure = v;
					w_result = m;
				}
			}
		}
		
		// The threshold applies to the total of all blocks, not to the chosen block's own overlap.
		if( totalRectSizeMeasure < 0.05f ) return false;
		result = w_result;
		
		return true;
	}

	// delegateはメソッドを包む方法転送とかに似てる
	//+++++++
	delegate bool BoundCreateCheck(ref MapRect mapRect, MapConst.PlaceKind place, ControlMap.CharaMapPutKind cmp_kind);
	
	// マップの矩形情報を作る（キャラが置けるかのMapRect判定のメソッドをBoundCreateCheckで渡す
	List<MapRect> BoundCreate(Rect rect, BoundCreateCheck checkEvent, ControlMap.CharaMapPutKind cmp_kind) {
		// Anchors a candidate block at every tile index i, skipping it when it would run past the
		// right edge or when the anchor's PosY is below height - 1. It collects the first row i to
		// i + width - 1, then for each of those adds the tiles 1 to height - 1 rows further along
		// the list. Example: width 2, height 2, Width 5 and i = 6 give tiles 6, 7, 11, 12.
		var mapRectList = new List<MapRect>();
		//map prefab is attribute is rect
		// マップの数だけ 置けるか矩形を作って返していく
		for(int i = 0;i < map_data.Attribute.Width * map_data.Attribute.Height; i++) {
			//control over side
			if( mapPrefab[i].PosX + (int)rect.width > (int)map_data.Attribute.Width ) {
				continue;
			}

			if( mapPrefab[i].PosY < ((int)rect.height - 1) ) {
				continue;
			}
			
			MapRect mapRect = new MapRect();
			mapRect.mapPre.Add(mapPrefab[i]);
			
			for(int j = 0; j < (int)rect.width - 1; j++)
			{
				mapRect.mapPre.Add(mapPrefab[i+(j+1)]);
			}
			
			int count = mapRect.mapPre.Count;
			
			for(int j = 0; j < count; j++)
			{
				for(int k = 0; k < (int)rect.height - 1; k++)
				{
					mapRect.mapPre.Add(mapPrefab[i+j+((k+1) * (int)map_data.Attribute.Width)]);
				}
			}
			
			// The block rect takes the layout size and is centered on the anchor tile's center,
			// moved right by (width - 1)/2 and down by (height - 1)/2. For a 2 by 2 layout and
			// anchor center (3, 5) that is (3.5, 4.5).
			mapRect.rect = rect;
			Vector2 pos;
			pos = mapPrefab[i].boundLayout.center;
			
			pos.x += (rect.width -1) * 0.5f;
			pos.y -= (rect.height -1) * 0.5f;

			mapRect.rect.center = pos;
			// A null callback keeps every block that fits the grid.
			if( checkEvent != null && !checkEvent( ref mapRect,mapPrefab[i].placeKind, cmp_kind ) ) continue;
			
			mapRectList.Add(mapRect);
		}
		
		return mapRectList;
	}
	
	/// <summary>
	/// Checks the block as a character placement: RectKind is set to chara first, and the put check
	/// reads both kinds and then restores chara.
	/// </summary>
	private bool onBoundCreateCheck_CharaPut(ref MapRect mapRect, MapConst.PlaceKind place, ControlMap.CharaMapPutKind cmp_kind) {
		
		mapRect.RectKind = MapRect.MapRectKind.chara;
		
		if (!mapRect.AllPlaceSame) {
		}
		
		if (mapRect.mPlaceKind == MapConst.PlaceKind.ERROR) {
		}
		
		bool result;
		result = CharaMapPutKind_PutCheck(cmp_kind, mapRect);

		return result;
	}
	
	/// <summary>
	/// Runs the character-style check with the same rules, then leaves the block in item mode, so
	/// later CharaPut and CharaPutUseChk calls on it read ItemPut.
	/// </summary>
	private bool onBoundCreateCheck_ItemSet(ref MapRect mapRect, MapConst.PlaceKind place, ControlMap.CharaMapPutKind cmp_kind) {

		bool result;
		
		result = onBoundCreateCheck_CharaPut(ref mapRect, place, cmp_kind);
		
		// なんかキャラにしか使われないはずの関数がアイテムでも使われてるがな
		mapRect.RectKind = MapRect.MapRectKind.item;
		
		return  result;
	}
	
	private bool onBoundCreateCheck_FlootItemSet_old(ref MapRect mapRect, MapConst.PlaceKind place, ControlMap.CharaMapPutKind cmp_kind) {
		mapRect.RectKind = MapRect.MapRectKind.item;
		if (place != MapConst.PlaceKind.Floot) {
			return false;
		}
		
		if (!mapRect.CharaPutUseChk()) {
			return false;
		}
		
		return true;
	}
	
	private bool onBoundCreateCheck_HolyWaterItemSet_old(ref MapRect mapRect, MapConst.PlaceKind place, ControlMap.CharaMapPutKind cmp_kind) {
		if (place == MapConst.PlaceKind.Treasure) {
			mapRect.RectKind = MapRect.MapRectKind.item;
			return true;
		}
		
		mapRect.RectKind = MapRect.MapRectKind.chara;
		if (mapRect.CharaPutUseChk()) {
			return false;
		}

		mapRect.RectKind = MapRect.MapRectKind.item;
		return true;
	}
	
	//+++++++
	
	delegate bool SelectPutCheck(MapRect mapRect);
}

/// <summary>
/// A block of tiles handled as one placement target. map_rect_kind selects whether availability
/// reads and writes go to each tile's CharaPut or its ItemPut.
/// </summary>
public class MapRect {
	public enum MapRectKind {
		chara = 0,
		item = 1,
	}

	MapRectKind map_rect_kind = 0;
	
	// match rect list
	public List<MapPrefab> mapPre = new List<MapPrefab>();
	
	public Rect rect = new Rect();
	
	public MapRect() {
	}
	
	/// <summary>
	/// True if the two blocks share any tile, compared by reference.
	/// </summary>
	public bool SameMapPrefabCheck(MapRect target) {
		foreach (var m in mapPre) {
			foreach (var t in target.mapPre) {
				if (m == t) {
					return true;
				}
			}
		}
		return false;
	}

	public MapRectKind RectKind {
		set {
			map_rect_kind = value;
		}
		get {
			return map_rect_kind;
		}
	}
	
	/// <summary>
	/// Kinds other than chara and item fall back to CharaPut.
	/// </summary>
	bool GetKindPut(MapPrefab mp) {
		if( map_rect_kind == MapRectKind.chara ) {
			return mp.CharaPut;
		} else
		if( map_rect_kind == MapRectKind.item ) {
			return mp.ItemPut;
		}
		return mp.CharaPut;
	}
	
	// テストの
	public List<int> MapNumbers
	{
		get
		{
			List<int> result = new List<int>();
			foreach(var m in mapPre) {
				if (m == null) {
					continue;
				}
				result.Add(m.MapNumber);
			}
			return result;
		}
	}
	
	/// <summary>
	/// Writes to the same flag that GetKindPut reads for the current kind.
	/// </summary>
	void SetKindPut(ref MapPrefab mp, bool value ) {
		if( map_rect_kind == MapRectKind.chara ) {
			mp.CharaPut = value;
		} else
		if( map_rect_kind == MapRectKind.item ) {
			mp.ItemPut = value;
		} else {
			mp.CharaPut = value;
		}
	}
	
	/// <summary>
	/// Wall serves as the not-yet-seen marker, so leading Wall tiles are passed over: Wall, Floot
	/// gives true, while Floot, Wall gives false. An empty block gives true.
	/// </summary>
	public bool AllPlaceSame
	{
		get
		{
			MapConst.PlaceKind placeKind = MapConst.PlaceKind.Wall;
			foreach(var m in mapPre)
			{
				if(placeKind == MapConst.PlaceKind.Wall)
				{
					placeKind = m.placeKind;
				}
				else
				{
					if(placeKind != m.placeKind)
						return false;
				}
			}
			return true;
		}
	}
	
	/// <summary>
	/// True only when every tile exists and allows a base character; an empty block gives true.
	/// </summary>
	public bool BaseCharaPut {
		get	{
			foreach(var m in mapPre) {
				if( m == null ) {
					return false;
				}
				
				if (!m.BaseCharaPut) {
					return false;
				}
			}
			return true;
		}
	}
	
	/// <summary>
	/// Reading is always true on a block with a Treasure tile; otherwise all tiles must be
	/// available for the current kind. Writing sets that kind's flag on every tile.
	/// </summary>
	public bool CharaPut
	{
		get
		{
			if (isSoulCrystal) {
				return true;
			}
			return CharaPutUseChk();
		}
		set
		{
			foreach(var m in mapPre)
			{
				MapPrefab mp = m;
				SetKindPut( ref mp,value);
			}
		}
	}
	
	//map prefab is placecheck
	public MapConst.PlaceKind mPlaceKind
	{
		// The shared place kind of the non-null tiles; ERROR when they differ, or when the block
		// is empty or all null.
		get
		{
			MapConst.PlaceKind placeKind = MapConst.PlaceKind.ERROR;
			
			foreach(var m in mapPre)
			{
				if (m == null) {
					continue;
				}
				
				else if(placeKind == MapConst.PlaceKind.ERROR)		{
					placeKind = m.placeKind;
				}
				else if(placeKind != m.placeKind) {
					return MapConst.PlaceKind.ERROR;
				}
			}
			return placeKind;
		}
	}
	
	/// <summary>
	/// One entry per tile that has an effect, so tiles sharing an effect list it more than once.
	/// </summary>
	public List<MstMapSpecialEffect> MapSpecialEffectList
	{
		get
		{
			var result = new List<MstMapSpecialEffect>();
			
			foreach(var m in mapPre)
			{
				if(m == null || m.MapSpecialEffect == null)
					continue;
				result.Add(m.MapSpecialEffect);
			}
			return result;
		}
	}
	
	/// <summary>
	/// Write-only; sets WidePut on every tile of the block.
	/// </summary>
	public bool WidePut
	{
		set {
			foreach(var m in mapPre) {
				m.WidePut = value;
			}
		}
	}
	
	/// <summary>
	/// The first tile's location, or zero for an empty block.
	/// </summary>
	public Vector2 location {
		get
		{
			if(mapPre == null)
				return Vector3.zero;
			if(mapPre.Count <= 0)
				return Vector3.zero;
			return mapPre[0].location;
		}
	}
	
	/// <summary>
	/// Mean of the tiles' world positions, skipping null tiles; tiles at x 0 and x 1 give x 0.5.
	/// </summary>
	public Vector3 WorldPos
	{
		get
		{
			if(mapPre == null)
				return Vector3.zero;
			
			var box_pos = new List<Vector3>();
			foreach(var m in mapPre)
			{
				if (m == null) {
					continue;
				}
				box_pos.Add(m.transform.position);
			}
			
			if(box_pos.Count <= 0)
				return Vector3.zero;
			
			if(box_pos.Count == 1)
				return box_pos[0];
			
			Vector3 result = Vector3.zero;
			
			foreach(var p in box_pos)
			{
				result.x += p.x;
				result.y += p.y;
				result.z += p.z;
			}
			
			result.x /= box_pos.Count;
			result.y /= box_pos.Count;
			result.z /= box_pos.Count;
			
			return result;
		}
	}
	
	/// <summary>
	/// True if any tile is a Treasure place.
	/// </summary>
	public bool isSoulCrystal
	{
		get
		{
			if(mapPre == null)
				return false;
			
			foreach(var m in mapPre)
			{
				if(m.placeKind == MapConst.PlaceKind.Treasure)
				{
					return true;
				}
			}
			
			return  false;
		}
	}
	
	/// <summary>
	/// Bounds of the first Treasure tile, or an empty Rect when there is none.
	/// </summary>
	public Rect SoulCrystalRect
	{
		get
		{
			Rect result = new Rect();
			foreach(var m in mapPre)
			{
				if(m.placeKind == MapConst.PlaceKind.Treasure)
				{
					return m.boundLayout;
				}
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// All tiles must be available for the current kind; an empty block passes.
	/// </summary>
	public bool CharaPutUseChk()
	{
		foreach(var m in mapPre)
		{
			if( !GetKindPut( m ) ) {
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Reference membership test for a single tile.
	/// </summary>
	public bool MapPrefabEquals(MapPrefab target)
	{
		foreach(var m in mapPre)
		{
			if(m == target)
				return true;
		}
		return false;
	}
}
