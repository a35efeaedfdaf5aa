/*
 * Runs a non-modal picker with two scroll wheels, one for a stage number and one for a map number,
 * where slot 0 on either wheel stands for random. The static show factory instantiates the prefab,
 * stores the host-select screen and the starting selection, and builds both wheels.
 * NumberListUpdate fills a wheel with panels, NumberReOrder stacks them, and ScrollPosSet moves a
 * wheel to a slot and records that slot as the selection. Dragging a panel shifts its wheel
 * freely, and Update snaps the wheel on release, rebuilding the map wheel after a stage snap
 * because the map count depends on the stage. AnimeState drives the Animator through opening,
 * staying and closing.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using System;
using pot;

/// <summary>
/// ダイアログ.
/// 
/// 非モーダルDialogの土台クラス.
/// モーダルと違って複雑な思考はAnimatorだけで済む.
/// ClickMaskは持たないのでクリックイベントが必要なら別途用意する.
/// </summary>
public class MultiMapRoomDialog : MonoBehaviour
{
	/// <summary>
	/// Panels are stacked downward by panel_span while the wheel origin moves upward by
	/// separator_scroll. Raising the origin by n × 5.5 therefore brings panel n to the rest
	/// position, so the two magnitudes must stay equal.
	/// </summary>
	private const float panel_span = -5.5f;
	private const float separator_scroll = 5.5f;
	
	//-------------------------------------------------------------------------
	// public
	public enum eStatus
	{
		_none,		/**< 停止中. */
		open_in,	/**< 開いてるよ中. */
		stay,		/**< 開いてるよ. */
		close_out,	/**< 閉じてるよ中. */
		end,	/**< 閉じてるよ. */
	}

	private eStatus status = eStatus._none;
	
	public Animator animator;

	[SerializeField]
	private Control clearButton;
	[SerializeField]
	private Control okButton;
	[SerializeField]
	private Control backButton;
	[SerializeField]
	public TextMesh map_text;
	[SerializeField]
	private GameObject panelPrefab;
	[SerializeField]
	private ScrollPane stageScroll;
	[SerializeField]
	private ScrollPane mapScroll;
	[SerializeField]
	private GameObject stageScrollCamera;
	[SerializeField]
	private GameObject mapScrollCamera;

	private ui_multi_host_select _ui_multi_host_select;

	private int stage_id_select;
	private int map_id_select;
	
	private List<mapNumberPanel> stage_id_list = new List<mapNumberPanel>();
	private List<mapNumberPanel> map_id_list = new List<mapNumberPanel>();
	
	/**
	 * 状態取得
	 * 
	 * 停止中は<b>_none</b>.
	 * 表示開始で<b>open_in</b>.
	 * 表示終了で<b>stay</b>
	 * 
	 * 消失開始で<b>close_out</b>.
	 * 消失終了で<b>end</b>
	 */
	public eStatus AnimeState
	{
		get{ return this.status; }
		set
		{
			// Returns early on an unchanged value so the Animator is not re-triggered. Otherwise
			// it restores normal speed and writes the integer state parameter; _none and end both
			// write 0.
			if (this.status == value)
				return;
			
			this.status = value;
			
			if (this.animator.speed != 1.0f)
				this.animator.speed = 1.0f;
			
			switch (this.status)
			{
			case eStatus._none:
				this.animator.SetInteger ("state", 0);
				break;
			case eStatus.open_in:
				this.animator.SetInteger ("state", 1);
				break;
			case eStatus.stay:
				this.animator.SetInteger ("state", 2);
				break;
			case eStatus.close_out:
				this.animator.SetInteger ("state", 3);
				break;
			case eStatus.end:
				this.animator.SetInteger ("state", 0);
				break;
			}
		}
	}
	
	/**
	 * 表示開始
	 */
	public void Show()
	{
		this.AnimeState = eStatus.open_in;
	}
	
	/**
	 * 表示終了 (アニメーションの制御用)
	 */
	public void ShowEnd()
	{
		stageScrollCamera.SetActive(true);
		mapScrollCamera.SetActive(true);
		this.AnimeState = eStatus.stay;
	}
	
	/**
	 * 消失開始
	 */
	public void Close()
	{
		this.AnimeState = eStatus.close_out;
	}
	
	/**
	 * 消失終了 (アニメーションの制御用)
	 */
	public void CloseEnd()
	{
		this.AnimeState = eStatus.end;
	}

	/// <summary>
	/// Unity runs Start after show has returned, so the fields that show sets are in place before
	/// the buttons are hooked up and the open animation begins.
	/// </summary>
	private void Start()
	{
		this.clearButton.onTapedEvent += this.onTapedClearEvent;
		this.okButton.onTapedEvent += this.onTapedOkEvent;
		this.backButton.onTapedEvent += this.onTapedBackEvent;
		
		//最初は出す.
		this.AnimeState = eStatus.open_in;
	}
	
	private void Update(){
		if(stageScroll.ReleaseFlag){
			stageScroll.ReleaseFlag = false;
			Vector3 OriginPos = stageScroll.origin.localPosition;
			// Adding half a slot before truncating rounds to the nearest slot. An origin y of 8.0
			// gives (8.0 + 2.75) / 5.5 = 1.95, truncated to 1, while 8.5 gives 2.04, so 2.
			// Clamping to the stage count keeps the wheel off the two trailing padding panels.
			int num = (int)((OriginPos.y+2.75f)/separator_scroll);
			int stageMax = StageAllNumGet();
			if(num > stageMax){
				num = stageMax;
			}
			ScrollPosSet(num, eNumberPanel.stage);
			
			// The map count depends on the stage just snapped to. It is compared with the number
			// of map panels currently built, and when they differ the map selection is clamped to
			// the new count and the map wheel is rebuilt.
			int mapMax = MapAllNumGet(stage_id_select);
			if( mapMax+1 != map_id_list.Count ){
				if(map_id_select > mapMax){
					map_id_select = mapMax;
				}
				NumberListUpdate(eNumberPanel.map);
			}
		}
		if(mapScroll.ReleaseFlag){
			mapScroll.ReleaseFlag = false;
			Vector3 OriginPos = mapScroll.origin.localPosition;
			int num = (int)((OriginPos.y+2.75f)/separator_scroll);
			int mapMax = MapAllNumGet(stage_id_select);
			// As with the stage wheel, the map wheel is clamped here, so it cannot rest on a
			// padding panel.
			if(num > mapMax){
				num = mapMax;
			}
			ScrollPosSet(num, eNumberPanel.map);
		}
	}
	
	public static MultiMapRoomDialog show(GameObject prefab, ui_multi_host_select multi_host_select, int stage_id_select, int map_id_select){
		GameObject dialogCmnObject = Instantiate(prefab) as GameObject;
		MultiMapRoomDialog dialogCmn = dialogCmnObject.GetComponent<MultiMapRoomDialog>();
		
		dialogCmn._ui_multi_host_select = multi_host_select;
		dialogCmn.stageScroll.ReleaseFlagHold = true;	//マウスを一度離すまで操作を開始しない
		dialogCmn.mapScroll.ReleaseFlagHold = true;	//マウスを一度離すまで操作を開始しない

		dialogCmn.stage_id_select = stage_id_select;
		dialogCmn.map_id_select = map_id_select;
		
		// The stage wheel is built first because the map count is looked up from stage_id_select.
		dialogCmn.NumberListUpdate( eNumberPanel.stage );
		dialogCmn.NumberListUpdate( eNumberPanel.map );
		
		return dialogCmn;
	}
	
	/// <summary>
	/// Destroys the wheel's existing panels, then appends one panel for each index from 0 to the
	/// item count inclusive, plus two blank padding panels. With 3 stages that gives panels 0, 1, 2
	/// and 3 and two pads, six in all; index 0 is labelled blank.
	/// </summary>
	private void NumberListUpdate(eNumberPanel type){
		int num = 0;
		if( type == eNumberPanel.stage ){
			stage_id_list.ForEach( (r) => Destroy( r.gameObject ) );
			stage_id_list.Clear();
			num = StageAllNumGet() +1;
		}
		else
		if( type == eNumberPanel.map ){
			map_id_list.ForEach( (r) => Destroy( r.gameObject ) );
			map_id_list.Clear();
			num = MapAllNumGet(stage_id_select) +1;
		}
		for(int i=0; i<num; i++){
			AppendStageNumberPanel(i, type);
		}
		for(int i=0; i<2; i++){
			AppendStageNumberPanel(0, type);
		}
		NumberReOrder(type);
	}
	
	private void AppendStageNumberPanel(int num, eNumberPanel type){
		GameObject g = Instantiate(panelPrefab) as GameObject;
		mapNumberPanel panel = g.GetComponent<mapNumberPanel>();
		
		if(num > 0)	panel.MapNumber = num.ToString();
		else panel.MapNumber = "　";
		
		if( type == eNumberPanel.stage ){
			g.transform.parent = stageScroll.origin;
			panel.controlOnMoved = StageNumberPanelOnMoved;
			stage_id_list.Add(panel);
		}
		else
		if( type == eNumberPanel.map ){
			g.transform.parent = mapScroll.origin;
			panel.controlOnMoved = MapNumberPanelOnMoved;
			map_id_list.Add(panel);
		}
	}
	
	/// <summary>
	/// Stacks the panels in list order at y = i × -5.5 and resets the pane's origin and bounds to
	/// the new content. It then scrolls back to the stored selection, which ScrollPosSet records
	/// again.
	/// </summary>
	private void NumberReOrder(eNumberPanel type){
		List<mapNumberPanel> list = stage_id_list;
		if( type == eNumberPanel.map ){
			list = map_id_list;
		}
		int i = 0;
		foreach(mapNumberPanel panel in list){
			Vector3 pos = panel.transform.localPosition;
			pos.x = 0;
			pos.z = 0;
			pos.y = (i * panel_span);
			panel.transform.localPosition = pos;
			i ++;
		}
		
		if( type == eNumberPanel.stage ){
			stageScroll.InitOriginUpdateBounds();
			ScrollPosSet(stage_id_select, eNumberPanel.stage);
		}
		else
		if( type == eNumberPanel.map ){
			mapScroll.InitOrigin();
			mapScroll.updateBounds();
			ScrollPosSet(map_id_select, eNumberPanel.map);
		}
	}
	
	/// <summary>
	/// Moves the whole stage wheel by the vertical drag delta; snapping waits until Update sees the
	/// release.
	/// </summary>
	private void StageNumberPanelOnMoved(Control sender, Vector2 pos, Vector2 dif){
		Vector3 appearPos = stageScroll.origin.localPosition;
		appearPos.y += dif.y;
		stageScroll.origin.localPosition = appearPos;
	}
	private void MapNumberPanelOnMoved(Control sender, Vector2 pos, Vector2 dif){
		Vector3 appearPos = mapScroll.origin.localPosition;
		appearPos.y += dif.y;
		mapScroll.origin.localPosition = appearPos;
	}
	
	/// <summary>
	/// Places the wheel so that slot num sits at the rest position (y = num × 5.5, so slot 3 gives
	/// 16.5) and stores num as the selection that OK later reports. num is not range-checked here.
	/// </summary>
	private void ScrollPosSet(int num, eNumberPanel type){
		if( type == eNumberPanel.stage ){
			Vector3 appearPos = stageScroll.origin.localPosition;
			appearPos.y = num*separator_scroll;
			stageScroll.origin.localPosition = appearPos;
			stage_id_select = num;
		}
		else
		if( type == eNumberPanel.map ){
			Vector3 appearPos = mapScroll.origin.localPosition;
			appearPos.y = num*separator_scroll;
			mapScroll.origin.localPosition = appearPos;
			map_id_select = num;
		}
	}
	
	//------------------------------
	protected virtual List<MstStageData> collectStages()
	{
		return MstData.LibraryQuestStage.StageData.Where( u => true ).ToList();
	}
	//------------------------------
	protected virtual List<MstStageData> collectMaps(int stage_id)
	{
		return MstData.LibraryQuestStage.StageData.Where( u =>  u.StageID == stage_id ).ToList();
	}

	/** ステージ一覧の最大値を取得 */
	private int StageAllNumGet(){
		List<MstStageData> stages = this.collectStages();
		
		int max_stage_num = 0;
		foreach (var item in stages)
		{
			if( item.StageID / 100 != 7 ) continue;
			max_stage_num ++;
		}
		
		return max_stage_num;
	}
	/** マップ一覧の最大値を取得 */
	private int MapAllNumGet(int stage_id){
		// A selection of 0 (random) or below is looked up as stage 1, then offset into the 700
		// range, so 2 becomes 702. The result totals the MapData entries across every matching
		// stage row.
		if(stage_id < 1) stage_id = 1;
		stage_id += 700;
		List<MstStageData> maps = this.collectMaps(stage_id);
		
		int max_map_num = 0;
		foreach (var item in maps)
		{
			foreach (var map in item.MapData)
			{
				max_map_num ++;
			}
		}
		
		return max_map_num;
	}
	//-------------------------------------------------------------------------
	public void destroy()
	{
		GameObject.Destroy(this.gameObject);
	}
	
	/**
	 * ダイアログは終了状態か.
	 */
	public bool isEnd
	{
		get { return this.status == eStatus.end; }
	}
	
	/**
	 * リセットボタン
	 */
	private void onTapedClearEvent(Control sender, int id, int status)
	{
		//ゼロを入力したというのは、ランダムモードにしたという事
		stage_id_select = 0;
		map_id_select = 0;
		ScrollPosSet(stage_id_select, eNumberPanel.stage);
		ScrollPosSet(map_id_select, eNumberPanel.map);
	}

	/**
	 * OKボタン
	 */
	private void onTapedOkEvent(Control sender, int id, int status)
	{
		stageScrollCamera.SetActive(false);
		mapScrollCamera.SetActive(false);
		_ui_multi_host_select.OnTappedMapOkButton(stage_id_select, map_id_select);
		this.AnimeState = eStatus.close_out;
	}
	
	/**
	 * 戻るボタン
	 */
	private void onTapedBackEvent(Control sender, int id, int status)
	{
		stageScrollCamera.SetActive(false);
		mapScrollCamera.SetActive(false);
		this.AnimeState = eStatus.close_out;
	}

	public enum eNumberPanel {	
		stage,
		map
	};
}
