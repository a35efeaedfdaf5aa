/*
 * Drives two horizontally scrolling strips: the frame strip under select_origin, one page per
 * stage group spaced by spaec, and the scene strip under scene_origin, spaced by scene_spaec. A
 * support character walks along the scene strip. Init wires the touch callbacks and spacing.
 * UpdateBuonds must then receive the lists so it can compute scroll limits, hook up scene taps and
 * snap every position through ScenesPosReset. Per frame, doUpdate eases the scene strip and walks
 * the character toward tap_indent, while doUpdateFrameScroll snaps the frame strip, toggles arrows
 * and scales frames. A scene tap asks onChangeStage for approval before tap_indent moves.
 */
using UnityEngine;
using System.Diagnostics;
using System.Collections.Generic;

public class StageSelectScroll : MonoBehaviour {
	public Transform SelectOrigin{
		get{
			return select_origin;
		}
	}
	public Transform SceneOrigin{
		get{
			return scene_origin;
		}
	}


	/// <summary>
	/// Reads true only when showing is enabled and both the character and its sprite exist. Setting
	/// it also toggles the character object's active state when one is assigned.
	/// </summary>
	public bool SupportCharaShow{
		get{
			if( support_chara_show == false ){
				return false;
			}
			if( support_chara == null || support_chara.SupportCharaSprite == null ){
				return false;
			}
			return true;
		}
		set{
			support_chara_show = value;
			if( support_chara != null )support_chara.gameObject.SetActive(support_chara_show);
		}
	}

	[SerializeField] Control scroll_control;
	[SerializeField] Control senecs_control;
	[SerializeField] Transform select_origin;
	[SerializeField] Transform scene_origin;
	[SerializeField] GameObject stageSelectObject;
	[SerializeField] SpriteRenderer arrow_rgiht;
	[SerializeField] SpriteRenderer arrow_left;
	[SerializeField] SupportChara support_chara;

	/// <summary>
	/// focus is true while the frame strip is dragged. velosity decays by 0.9 each frame, and
	/// page_min/page_max bound the strip in page units.
	/// </summary>
	bool focus = false;
	float velosity = 0;
	float page_max = 5;
	float page_min = 0;

	/// <summary>
	/// These are the scene strip's counterparts. scene_min_pos and scene_max_pos are the drag
	/// clamps computed in UpdateBuonds.
	/// </summary>
	bool scene_focus = false;
	float scene_max=5;
	Vector3 scene_min_pos= new Vector3( 0,0,0);
	Vector3 scene_max_pos= new Vector3( 0,0,0);
	float scene_velosity = 0;

	bool support_chara_show = true;

	List<pot.StageGroupData> stageSelectFrameList = new List<pot.StageGroupData>();
	List<StageScene> stageSceneList = new List<StageScene>();
	List<Transform> frameTransform = new List<Transform>();

	/// <summary>
	/// This is the width of one frame page; Init replaces this default and scene_spaec's.
	/// </summary>
	float spaec = 50;
	/// <summary>
	/// min_scenes_indent is the number of slots kept before the focused scene, and show_scenes is
	/// the visible slot count. rev_next_scenes is a trailing slot added into every clamp:
	/// UpdateBuonds sets it to 0 when end is true and to 1 otherwise.
	/// </summary>
	int min_scenes_indent = 2;

	int show_scenes = 5;
	int rev_next_scenes = 1;
	float scene_spaec = 14.1f;

	float speed = 50.0f;
	/// <summary>
	/// wait_chara is true while the character rests at target_indent. A new target indent clears
	/// it.
	/// </summary>
	bool  wait_chara = true;
	int select_stage = 0;
	int junp_id = -1;

	public void SelectSceneShow(){
		stageSelectObject.SetActive(true);
	}
	public void SelectSceneHide(){
		stageSelectObject.SetActive(false);
	}
	/// <summary>
	/// This must run before UpdateBuonds. With a null charaSprite the character is hidden and
	/// SupportCharaShow stays false. Otherwise the character's sprite, resource and animation are
	/// copied from charaSprite.
	/// </summary>
	public void Init(
		 CharaSprite charaSprite
		 ,float stageSelectFrame_posX
		 ,float stageScene_posX
		 ){
		scroll_control.controlOnPressed = new Control.controlTouchEvent( select_onPressed );
		scroll_control.controlOnReleased = new Control.controlTouchEvent( select_onReleased );
		scroll_control.controlOnMoved = new Control.controlTouchEvent( select_onMoved );

		senecs_control.controlOnPressed = new Control.controlTouchEvent( scenes_onPressed );
		senecs_control.controlOnReleased = new Control.controlTouchEvent( scenes_onReleased );
		senecs_control.controlOnMoved = new Control.controlTouchEvent( scenes_onMoved );


		if( charaSprite == null ){
			support_chara_show = false;
			support_chara.gameObject.SetActive(false);
		}else{
			support_chara.SupportCharaSprite.sprite = charaSprite.sprite;
			support_chara.SupportCharaSprite.ResSprite = charaSprite.ResSprite;
			support_chara.SupportCharaSprite.AnimId = charaSprite.AnimId;
		}

		spaec =  stageSelectFrame_posX;
		scene_spaec = stageScene_posX;
	}
	/// <summary>
	/// These bounds are negated to match select_origin's x, which grows more negative as pages
	/// advance.
	/// </summary>
	public float page_min_for_mapscroll{
		get{
			return -page_min;
		}
	}
	public float page_max_for_mapscroll{
		get{
			return -page_max;
		}		
	}
	
	/// <summary>
	/// When end is false, the last scene is locked. page_max counts the frames plus rev_cnt, and
	/// scene_max is never below show_scenes.
	/// </summary>
	public void UpdateBuonds( int rev_cnt,List<pot.StageGroupData> frame_list ,List<StageScene> scene_list ,int stage_indent ,bool end){
		if( end ){
			rev_next_scenes = 0;
			full_show = true;
		}else{
			if( scene_list != null && scene_list.Count > 0){
				scene_list[ scene_list.Count-1].StageLock = true;
			}
			rev_next_scenes = 1;
			full_show = false;
		}

		page_max = frame_list.Count + rev_cnt;
		scene_max = scene_list.Count;
		if( scene_max < show_scenes ){
			scene_max = show_scenes;
		}
		
		Vector3 ofs = scene_origin.localPosition;
		scene_min_pos = ofs;
		// Example with scene_spaec 14.1 and 8 scenes: the minimum x is -((8-5+2)*14.1) = -70.5 and
		// the maximum is -28.2. With 3 scenes, scene_max is raised to 5, both limits become -28.2
		// and the strip cannot be dragged.
		scene_min_pos.x = -((scene_max  - show_scenes + min_scenes_indent)* scene_spaec );
		scene_max_pos= ofs;
		scene_max_pos.x = -(min_scenes_indent * scene_spaec );
		if( scene_max_pos.x < scene_min_pos.x ){
			scene_min_pos.x = scene_max_pos.x;
		}


		Logger.Log( scene_min_pos + ":" + scene_max_pos );
		stageSelectFrameList = frame_list;
		stageSceneList = scene_list;


		// Scene tap controls share the strip's drag handlers, so dragging on a scene scrolls the
		// strip.
		foreach( var x in stageSceneList ){
			if( x == null )continue;
			x.TapControlOnPressed = new Control.controlTouchEvent( scenes_onPressed );
			x.TapControlOnReleased = new Control.controlTouchEvent( scenes_onReleased );
			x.TapControlOnMoved = new Control.controlTouchEvent( scenes_onMoved );
			x.TapControlOnTapedEvent = new Control.Event( scenes_onTaped );
		}
		frameTransform = new List<Transform>();
		// frameTransform is rebuilt from select_origin's direct children so that
		// doUpdateFrameScroll can scale each frame.
		foreach( Transform child in select_origin ){
			if( select_origin == child )continue;
			frameTransform.Add(child);
		}
		
		// tap_indent seeds the selected scene, and ScenesPosReset places everything at it without
		// easing.
		tap_indent = stage_indent;
		 ScenesPosReset( tap_indent ,scene_spaec );
	}
	/// <summary>
	/// Returns the position of the first group whose StageID equals stage_id + 1, and null entries
	/// are not counted. If none matches, the error is logged and the count of non-null entries is
	/// returned.
	/// </summary>
	public int convertStageIndent(int stage_id ){
		int cnt= 0;
		bool isFound = false;

		UnityEngine.Debug.Log(stage_id+1);
		foreach( var x in stageSelectFrameList	)
		{
			if( x == null )continue;
			if(x.StageID == stage_id+1){
				isFound = true;
				break;
			}
			cnt++;
		}
		if( !isFound ){
			UnityEngine.Debug.LogError("ない");
		}
		return cnt;
	}
	public void doUpdate(){
		doUpdateScenesScroll();
	}
	public void doUpdateFrameScroll(){

		Vector3 pos = select_origin.localPosition;
		// pos_f is the page index at the strip's center, and it rises as x goes negative.
		float pos_f = -(pos.x / spaec);

		// When not dragged, the strip snaps. Past a bound, half of the overshoot is pulled back.
		// Inside the bounds, the fractional part moves 40% of the way to the nearest page. Example
		// with spaec 50: x -130 gives pos_f 2.6 and f 0.6, so x moves by -8 to -138, toward page
		// 3.
		if( focus == false ){
			velosity = velosity * 0.9f;
			pos_f = -(pos.x / spaec);
			float f = pos_f % 1.0f;

			if( pos_f > page_max)
			{
				f = (pos_f-page_max) * 0.5f * spaec;
			}
			else if( pos_f < page_min){
				f = (pos_f-page_min) * 0.5f * spaec;
			}else if( f > 0.5f ){
				f = -((1.0f-f) * 0.4f* spaec);
			}else{
				f = (f) * 0.4f * spaec;
			}
			
			// The velocity term is scaled by deltaTime against a 60 fps frame.
			pos.x += f + (velosity * (Time.deltaTime/0.016666668f) );
			
			select_origin.localPosition = pos;
		}
		if(select_stage != (int)Mathf.Clamp(pos_f+0.5f,0,page_max) ){

		}
		// This is the rounded, clamped page: pos_f 2.6 gives 3. The left arrow hides at page 0 and
		// the right arrow at page_max.
		if( (int)Mathf.Clamp(pos_f+0.5f,0,page_max) <= 0){
			if( arrow_left != null ){
				arrow_left.enabled = false;
			}
		}else{
			arrow_left.enabled = true;
		}
		if( (int)Mathf.Clamp(pos_f+0.5f,0,page_max) >= page_max){
			if( arrow_rgiht != null ){
				arrow_rgiht.enabled = false;
			}
		}else{
			arrow_rgiht.enabled = true;
		}

		// The current frame page drives the scene strip and the character.
		ScenesScroll( (int)Mathf.Clamp(pos_f+0.5f,0,page_max) ,scene_spaec);
		if( SupportCharaShow ){
		}

		// Frames within 4 pages of center scale from 1.0 down toward 0.8. The distance is divided
		// by 15 and floored at 1, then scale = 0.2/that + 0.8. A distance of 30 gives 0.9, and any
		// distance up to 15 gives 1.0. Frames farther out stay at 0.8.
		foreach( Transform child in frameTransform ){
			if( child == null )continue;
			Vector3 my_pos = select_origin.localPosition;
			my_pos.x += child.localPosition.x;
			float sx =my_pos.x;
			if( sx < 0 )sx *= -1;

			float nr = 15.0f;
			float min_line = 0.8f;

			Vector3 scale = new Vector3(min_line,min_line,1.0f);

			if(sx < spaec*4 ){
				sx /= nr;
				if( sx <= 1 ){
					sx = 1;
				}
				scale.x = ((1.0f - min_line) / sx) + min_line;
				if( scale.x < min_line ){
					scale.x = min_line;
				}
				scale.y = scale.x;
			}
			child.localScale = scale;
		}
	}

	/// <summary>
	/// Snapping and inertia apply only when there are more scenes than visible slots.
	/// </summary>
	private bool SceneScroll{
		get{
			if( scene_max <= show_scenes ){
				return false;
			}
			return true;
		}
	}
	public void doUpdateScenesScroll(){
		
		Vector3 pos = scene_origin.localPosition;
		float pos_f = -(pos.x / scene_spaec);

		// A pending jump takes priority. Each frame, the strip closes deltaTime*speed/scene_spaec
		// of the remaining gap, and the jump ends within 0.01 slots of JunpId.
		if( junp_on == true )
		{
			if( pos_f + 0.01f > JunpId && pos_f - 0.01f < JunpId ){
				junp_on = false;
			}else{
				pos.x -= Time.deltaTime * speed * (JunpId-pos_f);
			}
			scene_origin.localPosition = pos;

		}else if( scene_focus == false && SceneScroll)
		{
			scene_velosity = scene_velosity * 0.9f;
			pos_f = -(pos.x / scene_spaec);
			float f = pos_f % 1.0f;
			
			if( pos_f > page_max)
			{
				f = (pos_f-scene_max) * 0.5f * scene_spaec;
			}
			else if( pos_f < page_min){
				f = (pos_f-page_min) * 0.5f * scene_spaec;
			}else if( f > 0.5f ){
				f = -((1.0f-f) * 0.4f* scene_spaec);
			}else{
				f = (f) * 0.4f * scene_spaec;
			}
			
			pos.x += f + (scene_velosity * (Time.deltaTime/0.016666668f) );
			
			scene_origin.localPosition = pos;
		}

		// The character walks toward tap_indent every frame, whatever the strip is doing.
		SupportCharaDash(tap_indent ,scene_spaec) ;

	}

	/// <summary>
	/// While the character rests and indent has not changed, this only stops walk animations.
	/// Otherwise it moves the character toward indent and the strip toward the clamped indent. Both
	/// moves are proportional to the remaining distance.
	/// </summary>
	public void ScenesScroll(int indent,float scroll_spaec ){
		if( wait_chara ){
			if( target_indent == indent ){
				switch( support_chara.SupportCharaSprite.AnimId ){
				case ResUnitSprite.EAnim.WALK_L_ANIM:
				case ResUnitSprite.EAnim.WALK_R_ANIM:
					support_chara.SupportCharaSprite.AnimId = ResUnitSprite.EAnim.STAND_L_ANIM;
					break;
				}
				return;
			}else{
				wait_chara = false;
				target_indent = indent;
			}
		}
		
		Vector3 pos_ch = support_chara.transform.localPosition;
		Vector3 pos_sp = scene_origin.localPosition;

		float pos_ch_f = Mathf.Clamp(pos_ch.x / scroll_spaec ,0,scene_max);
		float pos_sp_f = Mathf.Clamp(-(pos_sp.x / scroll_spaec) ,0,scene_max);


		int target_indent_rev = indent;

		//以下エラー対策
		if( indent-min_scenes_indent < 0 ){
			indent = min_scenes_indent;
		}

		// Example with end set and scene_max 10: indents from 7 up map to MaxSecneId, which is 7.
		if( indent + rev_next_scenes + ((show_scenes-min_scenes_indent)) >= scene_max ){
			indent = MaxSecneId;
			if( indent-min_scenes_indent < 0 ){
				indent = min_scenes_indent;
			}
		}

		pos_ch.x -= Time.deltaTime * speed * (pos_ch_f-target_indent_rev);
		pos_sp.x += Time.deltaTime * speed * (pos_sp_f-indent);


		// Within 0.1 units of its target, the character snaps onto it and rests.
		if( pos_ch.x+0.1f > (target_indent_rev) * scene_spaec && pos_ch.x-0.1f < (target_indent_rev) * scene_spaec ){
			pos_ch.x = (target_indent_rev) * scene_spaec;
			wait_chara = true;
			support_chara.SupportCharaSprite.AnimId = ResUnitSprite.EAnim.STAND_L_ANIM;
		}
		// The walk direction comes from this frame's move in hundredths of a unit. Truncation
		// treats moves under 0.01 as standing, a rightward move plays WALK_R_ANIM, and a leftward
		// move plays WALK_L_ANIM.
		int dif = (int)((support_chara.transform.localPosition.x - pos_ch.x) * 100);
		if( dif == 0 ){
			support_chara.SupportCharaSprite.AnimId = ResUnitSprite.EAnim.STAND_L_ANIM;
		}else if( dif < 0 ){
			support_chara.SupportCharaSprite.AnimId = ResUnitSprite.EAnim.WALK_R_ANIM;
		}else{
			support_chara.SupportCharaSprite.AnimId = ResUnitSprite.EAnim.WALK_L_ANIM;
		}
		support_chara.transform.localPosition = pos_ch;
		scene_origin.localPosition = pos_sp;
	}	
	/// <summary>
	/// This is ScenesScroll's character movement without moving the strip, and it returns at once
	/// while the character is hidden. It shares wait_chara and target_indent with ScenesScroll.
	/// </summary>
	public void SupportCharaDash(int indent,float scroll_spaec ){
		if( SupportCharaShow == false ){
			return;
		}
		if( wait_chara ){
			if( target_indent == indent ){
				switch( support_chara.SupportCharaSprite.AnimId ){
				case ResUnitSprite.EAnim.WALK_L_ANIM:
				case ResUnitSprite.EAnim.WALK_R_ANIM:
					support_chara.SupportCharaSprite.AnimId = ResUnitSprite.EAnim.STAND_L_ANIM;
					break;
				}
				return;
			}else{
				wait_chara = false;
				target_indent = indent;
			}
		}
		
		Vector3 pos_ch = support_chara.transform.localPosition;

		float pos_ch_f = Mathf.Clamp(pos_ch.x / scroll_spaec ,0,scene_max);

		int target_indent_rev = indent;
		
		pos_ch.x -= Time.deltaTime * speed * (pos_ch_f-target_indent_rev);

		if( pos_ch.x+0.1f > (indent) * scene_spaec && pos_ch.x-0.1f < (indent) * scene_spaec ){
			pos_ch.x = (indent) * scene_spaec;
			wait_chara = true;
			support_chara.SupportCharaSprite.AnimId = ResUnitSprite.EAnim.STAND_L_ANIM;
		}
		int dif = (int)((support_chara.transform.localPosition.x - pos_ch.x) * 100);
		if( dif == 0 ){
			support_chara.SupportCharaSprite.AnimId = ResUnitSprite.EAnim.STAND_L_ANIM;
		}else if( dif < 0 ){
			support_chara.SupportCharaSprite.AnimId = ResUnitSprite.EAnim.WALK_R_ANIM;
		}else{
			support_chara.SupportCharaSprite.AnimId = ResUnitSprite.EAnim.WALK_L_ANIM;
		}
		support_chara.transform.localPosition = pos_ch;
	}	
	/// <summary>
	/// Places everything instantly: the character at the indent slot, the scene strip at the
	/// clamped indent, and the frame strip at the unclamped indent page. Example with indent 0 and
	/// scene_spaec 14.1: the character is at x 0, the strip at -28.2 because of the clamp to 2, and
	/// the frame strip at 0.
	/// </summary>
	public void ScenesPosReset(int indent,float scroll_spaec ){
		Vector3 pos_ch = support_chara.transform.localPosition;
		Vector3 pos_sp = scene_origin.localPosition;
		Vector3 pos_se = select_origin.localPosition;


		pos_sp.x = -min_scenes_indent * scroll_spaec;
		scene_origin.localPosition = pos_sp;


		int target_indent_rev = indent;
		int indent_org = indent;
		//以下エラー対策
		if( indent-min_scenes_indent < 0 ){
			indent = min_scenes_indent;
		}else if( indent + rev_next_scenes + ((show_scenes-min_scenes_indent)) >= scene_max ){
			indent = MaxSecneId;
			if( indent-min_scenes_indent < 0 ){
				indent = min_scenes_indent;
			}
		}

		pos_ch.x = target_indent_rev * scroll_spaec;
		pos_sp.x = -indent * scroll_spaec;
		pos_se.x = -indent_org * spaec;


		support_chara.transform.localPosition = pos_ch;
		scene_origin.localPosition = pos_sp;
		select_origin.localPosition = pos_se;
	}

	/// <summary>
	/// focus suspends frame snapping while a drag is in progress. Dragging moves the strip by dif.x
	/// and zeroes velosity.
	/// </summary>
	void select_onPressed( Control sender,Vector2 pos,Vector2 dif ){
		focus = true;
	}
	void select_onReleased( Control sender,Vector2 pos,Vector2 dif ){
		focus = false;
	}
	protected virtual void select_onMoved( Control sender,Vector2 pos,Vector2 dif ){
		Vector3 ofs = select_origin.localPosition;
		ofs.x += dif.x;
		select_origin.localPosition = ofs;
		velosity = 0;
	}

	void scenes_onPressed( Control sender,Vector2 pos,Vector2 dif ){
		// Pressing the scene strip cancels any jump in progress.
		junp_on =false;
		scene_focus = true;
	}
	void scenes_onReleased( Control sender,Vector2 pos,Vector2 dif ){
		scene_focus = false;
	}
	protected virtual void scenes_onMoved( Control sender,Vector2 pos,Vector2 dif ){
		Vector3 ofs = scene_origin.localPosition;
		ofs.x += dif.x;


		// The whole vector is replaced, so y and z also take the values stored in UpdateBuonds.
		if( ofs.x < scene_min_pos.x ){
			ofs = scene_min_pos;
		}
		if( ofs.x > scene_max_pos.x ){
			ofs = scene_max_pos;
		}

		scene_origin.localPosition = ofs;
		scene_velosity = 0;
	}
	bool full_show = false;
	/// <summary>
	/// The setter applies the same clamp as ScenesPosReset, which keeps a jump target inside the
	/// scrollable range.
	/// </summary>
	int JunpId{
		get{
			return junp_id;
		}
		set{
			junp_id = value;
			if( junp_id-min_scenes_indent < 0 ){
				junp_id = min_scenes_indent;
			}else if( junp_id + rev_next_scenes + ((show_scenes-min_scenes_indent)) >= scene_max ){
				junp_id = MaxSecneId;
				if( junp_id-min_scenes_indent < 0 ){
					junp_id = min_scenes_indent;
				}
			}
		}
	}
	/// <summary>
	/// Example: scene_max 10 with end set gives 10-0-2-1 = 7.
	/// </summary>
	int MaxSecneId{
		get{
			int te = (int)(scene_max - rev_next_scenes - 2);
			if( full_show ){
				te--;
			}
			return te;
		}
	}
	public void ScenesJunp( int id ){
		junp_on = true;
		JunpId = id;
	}
	public void ScenesJunpEnd( ){
		junp_on = true;
		// Targets the last scene before the trailing slot: with 8 scenes and one trailing slot
		// this gives 6, and JunpId then clamps it.
		JunpId = stageSceneList.Count - rev_next_scenes - 1;
	}
	public UiQuestPrefab.changeStage onChangeStage;
	int tap_indent = 0;
	int target_indent = 0;
	bool junp_on = false;
	/// <summary>
	/// Tapping the current scene does nothing. A lower id requests leftShow/rightClose, and a
	/// higher id requests rightShow/leftClose. tap_indent changes only when onChangeStage returns
	/// true, so without a handler taps are ignored. Once it changes, SupportCharaDash walks the
	/// character to the new slot.
	/// </summary>
	void scenes_onTaped( Control sender,int id , int status){
		if( tap_indent == id ){
			return;
		}
		MapSelectScene.eStatus left_status  = MapSelectScene.eStatus._none_;
		MapSelectScene.eStatus right_status = MapSelectScene.eStatus._none_;

		if( tap_indent > id ){
			left_status = MapSelectScene.eStatus.leftShow;
			right_status = MapSelectScene.eStatus.rightClose;
		}else{
			left_status = MapSelectScene.eStatus.rightShow;
			right_status = MapSelectScene.eStatus.leftClose;
		}

		if( onChangeStage != null ){
			UnityEngine.Debug.Log( tap_indent );
			if( onChangeStage(left_status,right_status,id) ){
				tap_indent = id;
			}
		}
	}
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	
	}
}
