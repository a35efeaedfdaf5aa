/*
 * Provides the unit detail screen and its sub-panels. The static show overloads store a unit or a
 * class-change material in static fields and fade to the "ui_dollstatus" scene; the dollstatus
 * hooks then copy that data into the instance, queue asset bundles, wait for loading to finish and
 * hand the data to the layout. ui_dollstatus_coll builds the same screen from a prefab after a
 * long press on a unit card. The smaller components fill in the name and experience bar, stats,
 * skill names and an animated mini character. event_doll_party totals the stats of a deck plus an
 * optional friend unit.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using Boomlagoon.JSON;
using pot;

public class dollstatus : SceneBase {
	/// <summary>
	/// Holds the unit handed to show or summonShow. It is static so it outlives the call until a
	/// scene instance exists; onStart copies it into selectUnit only when no unit was set directly.
	/// </summary>
	protected static UsrUnitData		s_data				= null;
	/// <summary>
	/// Holds the class-change material set by show(CC_Material). The other entry points clear it,
	/// and onInit clears it after use, so a later unit display never picks up a stale material.
	/// </summary>
	private static MstClassChangeListData	s_mate				= null;

	/// <summary>
	/// Runs once in place of the default back navigation; onBackTaped invokes it and then clears
	/// it.
	/// </summary>
	public static	Control.Event		onBackEvent			= null;

	/// <summary>
	/// Runs once when the screen finishes falling; onFalled invokes it and then clears it.
	/// ui_dollstatus_coll assigns it when it creates the screen.
	/// </summary>
	public static	Control.Event		onEnd				= null;

	[SerializeField] private dollstatus_layout	layout				= null;

	[SerializeField] private GameObject	informationObject			= null;
	private unitBoxCard selectCard			= null;

	private UsrUnitData					selectUnit			= null;
	CharaSprite							chara_sprite		= null;

	//*****************************************************


	protected static bool favorite_button = true;

	/// <summary>
	/// Stores the favorite-button flag statically. onInit reads it once and then resets it to true,
	/// so callers that never pass the flag get the button.
	/// </summary>
	public static void show(UsrUnitData data, bool favorite = true)
	{
		s_data = data;
		s_mate = null;
		favorite_button = favorite;
		ui_root.instance.fadeToEnd("ui_dollstatus", false);
	}

	/// <summary>
	/// Clears s_data, so onLoad falls back to a random owned unit for resource loading while onInit
	/// shows the material instead of that unit.
	/// </summary>
	public static void show(CC_Material type)
	{
		s_data = null;
		s_mate = MstData.LibraryClassChangeListData.Get(type);
		ui_root.instance.fadeToEnd("ui_dollstatus", false);
	}

	/// <summary>
	/// Builds the screen from a prefab instead of fading through ui_root. It sets SelectUnit
	/// directly so onStart keeps this unit, and it starts with the information panel hidden.
	/// </summary>
	static public dollstatus summonShow(GameObject prefab, UsrUnitData data)
	{
		GameObject obj = Object.Instantiate(prefab) as GameObject;

		dollstatus ds = obj.GetComponent<dollstatus>();
		s_data = data;
		s_mate = null;

		ds.SelectUnit = data;
		ds.InfoShow(false);
		return ds;
	}

	protected dollstatus_layout Layout {
		get {
			return layout;
		}
	}

	public unitBoxCard SelectCard {
		get {
			return selectCard;
		}
		set {
			selectCard = value;
		}
	}

	public UsrUnitData SelectUnit {
		get {
			return selectUnit;
		}
		set {
			selectUnit = value;
		}
	}

	//代理出力

	public void close()
	{
		// Hides the shared buttons before fall(), so they are gone before the screen starts
		// leaving.
		commonButtons.hide();

		fall();
	}

	//SceneBaseイベント

	public override void dispose()
	{
		// Unloads the unit and doll sprites by selectUnit.MstID, so selectUnit must be non-null
		// when the scene is disposed.
		UsrData.kickServerData();

		RuntimeData.unloadUnitSprite(selectUnit.MstID);
		RuntimeData.unloadDollSprite(selectUnit.MstID);
		base.dispose();
	}

	protected override bool onStart()
	{
		// A unit set through SelectUnit, as summonShow and ui_dollstatus_coll do, takes priority
		// over the static s_data.
		if (selectUnit == null) {
			selectUnit = s_data;
		}
		return base.onStart();
	}

	protected override bool onLoad()
	{


		// Falls back to a random owned unit. Random.Next(0, Count) returns an index from 0 to
		// Count-1, so this needs at least one owned unit.
		if (selectUnit == null) {
			System.Random rnd = new System.Random();
			selectUnit = UsrData.Unit.Data[rnd.Next(0, UsrData.Unit.Data.Count)];
		}

		// The two card bundles are requested on every load, whatever is being shown.
		RuntimeData.requestLoadBundle("card");
		RuntimeData.requestLoadBundle("card_01");

		// A material needs its own bundle and a matching "_name" bundle;
		// dollstatus_information.init(MstClassChangeListData) reads the name sprite from the
		// second one.
		if (s_mate != null) {
			RuntimeData.requestLoadBundle(s_mate.ResName);
			RuntimeData.requestLoadBundle(s_mate.ResName + "_name");
		}

		// Queues the unit, card and doll resources plus the "<ResName>_name" bundle that
		// dollstatus_information uses for the name sprite.
		if (selectUnit != null) {
			RuntimeData.requestLoadUnit(selectUnit.MstUnitData);
			RuntimeData.requestLoadCard(selectUnit.MstUnitData);
			RuntimeData.requestLoadDoll(selectUnit.MstUnitData);
			string name = selectUnit.MstUnitData.ResName + "_name";
			RuntimeData.requestLoadBundle(name);
		}

		// Starts the queued loads as a coroutine; onLoading reports completion by polling
		// RuntimeData.isLoading.
		StartCoroutine(RuntimeData.loadResource());

		return true;
	}

	protected override bool onLoading()
	{
		// Returns true only after every requested bundle has finished loading.
		return !RuntimeData.isLoading;
	}

	protected override bool onInit()
	{
		// Saves the current HUD state before the calls below hide the header, shortcut and telop
		// bars.
		root.HUD_save();

		if (informationObject.activeSelf) {
			commonButtons.showBackButtonOnly();
		}
		// A pending material takes precedence over the unit and is cleared here so it is used only
		// once.
		if (s_mate != null) {
			layout.init(s_mate);
			s_mate = null;
		} else {
			layout.init(selectUnit);
		}
		// Consumes the favorite flag set by show and restores the default of true.
		layout.FavariteButton = favorite_button;
		favorite_button = true;


		headerBar.hide();
		commonButtons.show(global::commonButtons.eState.none);

		shortcutBar.hide();
		telopBar.hide();

		// During the tutorial, unless it is the rebirth tutorial, opening this screen advances a
		// rebirth tutorial step.
		if (ui_root.instance.checkIsTutorial && !ui_root.instance.checkTutorial_rebirth) {
			ui_rebirth_result.tutorial_scene_3_6.StepAdd();
		}

		return base.onInit();
	}

	protected override bool onActivate()
	{
		// Presents this scene as a popup over the current one.
		root.popup(this);
		return true;
	}

	protected override bool onUpdate()
	{		
		return base.onUpdate();
	}

	/// <summary>
	/// Shrinks a TextMesh horizontally so its rendered width fits showLength. The width is
	/// truncated to an int first. For example, a width of 250.7 becomes 250, and with showLength
	/// 200 the x scale is multiplied by 200/250 = 0.8. When it shrinks, y and z are copied from
	/// this component's own transform, not the text's.
	/// </summary>
	void TextScaleChk(TextMesh textMesh, float showLength){
		Vector3 getObjScale = textMesh.gameObject.transform.localScale;
		Vector2 getTextSize = textMesh.GetComponent<MeshRenderer>().bounds.size;
		int setTextSize = 0;
		setTextSize = (int)getTextSize.x;
		if(setTextSize > showLength)
		{
			getObjScale.x *= (showLength / setTextSize);

			getObjScale.y = gameObject.transform.localScale.y;
			getObjScale.z = gameObject.transform.localScale.z;
		}

		textMesh.gameObject.transform.localScale = getObjScale;
	}

	public void AllShow(bool flag)
	{
		gameObject.SetActive(flag);
	}

	/// <summary>
	/// commonButtons is checked for null because summonShow calls this right after instantiation.
	/// Showing the panel leaves only the back button; hiding it hides all common buttons.
	/// </summary>
	public void InfoShow(bool flag)
	{
		if (commonButtons != null) {
			if (flag) {
				commonButtons.showBackButtonOnly();
			} else {
				commonButtons.hide();
			}
		}
		informationObject.SetActive(flag);
	}

	//イベント

	public override void onBackTaped()
	{
		// A registered one-shot handler replaces the default fade back to the previous scene.
		if (onBackEvent != null) {
			onBackEvent(null, 0, 0);
			onBackEvent = null;
		} else {
			Debug.Log("ui_dollstatus.onBackTaped()");
			root.fadeToBack();
		}
	}

	protected override bool onFalled()
	{
		// Fires and clears the one-shot end handler each time the screen finishes falling.
		if (onEnd != null) {
			onEnd(null, 0, 0);
			onEnd = null;
		}
		return true;
	}
}//end of class dollstatus

/// <summary>
/// Repeats much of the dollstatus logic as a plain MonoBehaviour. Its dispose, onLoad and onFalled
/// are ordinary methods, not SceneBase overrides.
/// </summary>
public class dollstatus_enhance : MonoBehaviour {

	//Editorセット

	[SerializeField] private Control charaCloseButton = null;
	[SerializeField] private Control favoriteButton = null;
	[SerializeField] private Control charaOpenButton = null;
	private unitBoxCard selectCard			= null;

	public static Control.Event onBackEvent			= null;

	public static Control.Event onEnd				= null;
	
	[SerializeField] private SpriteRenderer charaBackSprite 	= null;

	[SerializeField] private SpriteRenderer	star_mark			= null;
	/// <summary>
	/// Index 0 is the favorite-on sprite and index 1 the favorite-off sprite, so the list needs at
	/// least two entries.
	/// </summary>
	[SerializeField] private List<Sprite> favoriteSprite = null;
	
	[SerializeField] private dollstatus_information			chara_information	= null;
	
	[SerializeField] private dollstatus_statusvlaue chara_statusVlaue = null;
	
	[SerializeField] private dollstatus_smallChara chara_smallAnime = null;
	[SerializeField] private dollstatus_skill chara_skill = null;

	[SerializeField] private GameObject	informationObject			= null;

	private UsrUnitData					selectUnit			= null;
	CharaSprite							chara_sprite		= null;
	
	bool charaTaped = false;
	float animeTime = 0.0f;
	public ResUnitSprite.EAnim animId = ResUnitSprite.EAnim.STAND_R_ANIM;
	//*****************************************************
	
	//プロパティ
	public unitBoxCard SelectCard {
		get {
			return selectCard;
		}
		set {
			selectCard = value;
		}
	}

	public UsrUnitData SelectUnit {
		get {
			return selectUnit;
		}
		set {
			selectUnit = value;
		}
	}

	//ステータスに直接設定
	public void SetFavorite(bool flag)
	{
		// Keeps the button sprite and the star mark in agreement with one flag.
		if (flag) {
			favoriteButton.gameObject.GetComponent<SpriteRenderer>().sprite = favoriteSprite[0];
			star_mark.enabled = true;
		} else {
			favoriteButton.gameObject.GetComponent<SpriteRenderer>().sprite = favoriteSprite[1];
			star_mark.enabled = false;
		}
	}

	//代理出力

	public void close()
	{
	}

	//SceneBaseイベント

	public void dispose()
	{
		// Releases the same sprites that onLoad requested, keyed by selectUnit.MstID.
		RuntimeData.unloadUnitSprite(selectUnit.MstID);
		RuntimeData.unloadDollSprite(selectUnit.MstID);
	}

	/// <summary>
	/// Unlike dollstatus.onLoad, this requests no card or material bundles, only the unit's own
	/// resources.
	/// </summary>
	protected bool onLoad()
	{
		if (selectUnit == null) {
			System.Random rnd = new System.Random();
			selectUnit = UsrData.Unit.Data[rnd.Next(0, UsrData.Unit.Data.Count)];
		}
		
		RuntimeData.requestLoadUnit(selectUnit.MstUnitData);
		RuntimeData.requestLoadCard(selectUnit.MstUnitData);
		RuntimeData.requestLoadDoll(selectUnit.MstUnitData);
		string name = selectUnit.MstUnitData.ResName + "_name";
		RuntimeData.requestLoadBundle(name);
		
		
		StartCoroutine(RuntimeData.loadResource());
		
		return true;
	}

	public void onInit(UsrUnitData unit)
	{
		selectUnit = unit;
	}

	/// <summary>
	/// Refreshes the stats panel and the skill names from the same unit.
	/// </summary>
	public void SetUnitData(UsrUnitData unit_data)
	{
		chara_statusVlaue.init(unit_data);
		chara_skill.init(unit_data);
	}
	
	protected bool doActivate()
	{
		return true;
	}
	
	public void doUpdate()
	{
	}

	/// <summary>
	/// The setter forwards the value to chara_sprite, so the stored id and the playing animation
	/// change together.
	/// </summary>
	public ResUnitSprite.EAnim AnimId {
		get {
			return animId;
		}
		set {
			animId = value;
			chara_sprite.AnimId = value;
		}//end set{
	}//end AnimID{

	/// <summary>
	/// Any animation other than the left-facing stand plays until it ends. Then the unit returns to
	/// standing, the timer resets and charaTaped is cleared so the next tap is accepted.
	/// </summary>
	public void AnimeFunc() {
		if (chara_sprite.AnimId != ResUnitSprite.EAnim.STAND_L_ANIM) {
			if (chara_sprite.isEnd) {
				AnimId = ResUnitSprite.EAnim.STAND_L_ANIM;
				animeTime = 0.0f;
				charaTaped = false;
			}
			animeTime += Time.deltaTime;
		}
	}

	private void charaCloseButton_onTaped(Control sender, int id, int status)
	{
		chara_smallAnime.gameObject.SetActive(false);
		charaOpenButton.gameObject.SetActive(true);
	}
	private void favoriteButton_onTaped(Control sender, int id, int status)
	{
		// Toggles the unit's own favorite flag first, then mirrors it onto the list card when one
		// is attached, and finally updates the button sprite and star.
		selectUnit.Favorite = !selectUnit.Favorite;
		if (selectCard != null) {
			selectCard.Favorite = selectUnit.Favorite;
			Debug.Log("okinibutton");
			Debug.Break();
		}

		SetFavorite(selectUnit.Favorite);
	}
	private void charaOpenButton_onTaped(Control sender, int id, int status)
	{
		chara_smallAnime.gameObject.SetActive(true);
		charaOpenButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// charaTaped blocks repeat taps until AnimeFunc sees the attack animation end.
	/// </summary>
	private void chara_onTaped(Control sender, int id, int status)
	{
		if (charaTaped) {
			return;
		}

		charaTaped = true;
		AnimId = ResUnitSprite.EAnim.ATACK_F_ANIM;
	}

	void TextScaleChk(TextMesh textMesh, float showLength){
		Vector3 getObjScale = textMesh.gameObject.transform.localScale;
		Vector2 getTextSize = textMesh.GetComponent<MeshRenderer>().bounds.size;
		int setTextSize = 0;
		setTextSize = (int)getTextSize.x;
		if(setTextSize > showLength)
		{
			getObjScale.x *= (showLength / setTextSize);
			
			getObjScale.y = gameObject.transform.localScale.y;
			getObjScale.z = gameObject.transform.localScale.z;
		}
		
		textMesh.gameObject.transform.localScale = getObjScale;
	}

	/// <summary>
	/// Removes CR and LF characters, then deletes every "説明文：" marker followed by three digits. If
	/// nothing is left, for example when the input is only "説明文：012", fixed sample text is returned
	/// instead.
	/// </summary>
	string SkillDescription(string des) {
		StringBuilder str = new StringBuilder();
		des = des.Replace("\r","").Replace("\n","");
		str.Append(System.Text.RegularExpressions.Regex.Replace(des,"説明文：\\d\\d\\d",""));
		if(str.ToString() == string.Empty)
			str.Append("説明文をこの領域に表示１２３４５６７８９０あいうえおＡＢＣＤＥＦ");
		return str.ToString();
	}

	public void AllShow(bool flag)
	{
		gameObject.SetActive(flag);
	}

	public void InfoShow(bool flag)
	{
		informationObject.SetActive(flag);
	}

	//イベント

	public void onBackTaped()
	{
		// Because this class is not a SceneBase, the default back path goes through
		// ui_root.instance.
		if (onBackEvent != null) {
			onBackEvent(null, 0, 0);
			onBackEvent = null;
		} else {
			Debug.Log("ui_dollstatus.onBackTaped()");
			ui_root.instance.fadeToBack();
		}
	}
	
	protected bool onFalled()
	{
		if (onEnd != null) {
			onEnd(null, 0, 0);
			onEnd = null;
		}
		return true;
	}
}
public class dollstatus_information : MonoBehaviour {

	//Editormeata
	[SerializeField] private BarGage exp_bar = null;
	[SerializeField] private SpriteRenderer nameSprite = null;
	[SerializeField] private SpriteRenderer alignment = null;	//属性
	[SerializeField] private SpriteRenderer nameBG = null;	//駒名背景
	
	/// <summary>
	/// Indexed by attribute kind minus one; setAlignment and setNameBackSprite both clamp to this
	/// list's size.
	/// </summary>
	[SerializeField] private List<Sprite> alignmentSprites = null;		//属性アイコン
	[SerializeField] private List<Sprite> nameBackSprites_n = null;		//駒名背景
	[SerializeField] private List<Sprite> nameBackSprites_sr = null;		//駒名背景

	//*****************************************************

	//代理出力

	//開始イベント
	public void init(MstClassChangeListData mst_data)
	{
		// Clears the old name sprite before loading, so a missing "_name" bundle leaves the name
		// blank instead of showing the previous unit's name.
		if (mst_data == null) {
			return;
		}
		
		if (nameSprite != null) {
			nameSprite.sprite = null;
		}

		string res_name = mst_data.ResName + "_name";
		AssetBundle bundle = RuntimeData.GetBundle(res_name);
		if (bundle != null) {
			nameSprite.sprite = bundle.Load(res_name, typeof(Sprite)) as Sprite;
		}
	}
	public void init(UsrUnitData unit)
	{
		if(unit != null)
		{
			// A unit at max level shows a full bar; otherwise the bar shows
			// StatusCalculate.SurplusExpRate for the current level.
			if(unit.isLevelMax){
				exp_bar.value = 1;
			}
			else{
				exp_bar.value = StatusCalculate.SurplusExpRate(unit);		
			}
		}
		
		// Loads the sprite named "<ResName>_name" from the bundle of the same name that the
		// screen's onLoad requested.
		string res_name = unit.MstUnitData.ResName + "_name";
		AssetBundle bundle = RuntimeData.GetBundle(res_name);
		if (bundle != null) {
			nameSprite.sprite = bundle.Load(res_name, typeof(Sprite)) as Sprite;
		}
	}
	public void setAlignment(CharaAttributeKind zokusei)
	{
		// Attribute kinds start at 1. For example, kind 3 selects index 2. Any result outside the
		// list falls back to index 0.
		int attrId = (int)zokusei - 1;
		if (attrId >= alignmentSprites.Count || attrId < 0) {
			attrId = 0;
		}

		alignment.sprite = alignmentSprites[attrId];
	}
	public void setNameBackSprite(RarityKind rarity,CharaAttributeKind zokusei)
	{
		List<Sprite> colorSprites = null;
		// N and SR have their own background sets; any other rarity uses the N set.
		switch (rarity) {
		case RarityKind.N:
			colorSprites = nameBackSprites_n;
			break;
		case RarityKind.SR:
			colorSprites = nameBackSprites_sr;
			break;		
		default:
			colorSprites = nameBackSprites_n;
			break;
		}
		// The attribute index is computed and clamped against alignmentSprites in the same way as
		// setAlignment.
		int attrId = (int)zokusei - 1;
		if (attrId >= alignmentSprites.Count || attrId < 0) {
			attrId = 0;
		}

		nameBG.sprite = colorSprites[attrId];
	}
}//end of class dollstatus_information
public class dollstatus_skill : MonoBehaviour
{
	
	[SerializeField] TextMesh skillName = null;
	[SerializeField] TextMesh aoutSkillName = null;
	
	//代理出力
	public void init(UsrUnitData unit)
	{
		// Both the active skill and the auto skill pass through the same formatter used elsewhere
		// for skill names.
		MstSkillData skill = unit.MstUnitData.SkillData;
		skillName.text = CommonStringFormat.SkillNameTextMesh(skill);
		
		MstSkillData auto_skill = unit.MstUnitData.AutoSkillData;
		aoutSkillName.text = CommonStringFormat.SkillNameTextMesh(auto_skill);
	}
}//end of class dollstatus_skill{}
public class dollstatus_smallChara : MonoBehaviour {
	//Editmeata
	[SerializeField] GameObject miniChara = null;

	[SerializeField] public CharaSprite chara = null;
	[SerializeField] public Control charaTaped	= null;
	private bool tapeFlag = false;
	[SerializeField] private Control charaCloseButton = null;
	[SerializeField] private Control charaOpenButton = null;

	UsrUnitData unit = null;

	bool initialized = false;
	float animeTime = 0.0f;

	//プロパティ
	public Control CharaCloseButton {
		get {
			return charaCloseButton;				
		}
		set {
			charaCloseButton = value;		
		}	
	}	
	public bool TapeFlag {
		get {
			return tapeFlag;				
		}
		set {
			tapeFlag = value;		
		}	
	}	
	//代理出力
	//小キャラ初期化
	public void init(UsrUnitData unit)
	{
		// Shows frame 3 of the unit sprite set as the first frame and hands over the full set for
		// animation. The unit sprite must already be loaded. initialized is set last so Update
		// does nothing until everything is wired.
		this.unit = unit;
		chara.sprite = RuntimeData.GetUnitSprite(unit.MstID).Sprites[3];
		chara.ResSprite = RuntimeData.GetUnitSprite(unit.MstID);

		charaTaped.onTapedEvent = new Control.Event(chara_onTaped);
		charaCloseButton.onTapedEvent = new Control.Event(charaCloseButton_onTaped);
		charaOpenButton.onTapedEvent = new Control.Event(charaOpenButton_onTaped);
		initialized = true;
	}	
	private void Update(){
		if (initialized) {
			// Advances the sprite by a fixed 0.03 each frame, independent of the frame time.
			chara.doUpdateSprite(0.03f);
			AnimeFunc();
		}
	}

	public ResUnitSprite.EAnim animId{
		get {
			return chara.AnimId;				
		}
		set {
			chara.AnimId = value;		
		}		
	}

	public void AnimeFunc() {
		// After any non-standing animation ends, the mini character returns to the left-facing
		// stand and the timer restarts.
		if (chara.AnimId != ResUnitSprite.EAnim.STAND_L_ANIM) {
			if (chara.isEnd) {
				animId = ResUnitSprite.EAnim.STAND_L_ANIM;
				animeTime = 0.0f;
			}
			
			animeTime += Time.deltaTime;
		}	
	}	
	//イベント
	private void chara_onTaped(Control sender, int id, int status) {
		// Taps are ignored while the attack animation plays. tapeFlag is set but never cleared in
		// this class; others read and reset it through TapeFlag.
		if (chara.AnimId == ResUnitSprite.EAnim.ATACK_F_ANIM) {
			return;
		}
		
		chara.AnimId = ResUnitSprite.EAnim.ATACK_F_ANIM;
		tapeFlag = true;
		
	}	
	
	private void charaCloseButton_onTaped(Control self, int id, int status) {
		// Close and open are a pair: one hides the mini character and shows the open button, the
		// other reverses both.
		miniChara.gameObject.SetActive(false);
		charaOpenButton.gameObject.SetActive(true);
	}
	private void charaOpenButton_onTaped(Control self, int id, int status) {
		miniChara.gameObject.SetActive(true);
		charaOpenButton.gameObject.SetActive(false);
	}
}//end of class dollstatus_smallChara

public class dollstatus_statusvlaue : MonoBehaviour {
	
	//Editorメタ

	[SerializeField] private CardPrefab card = null;
	[SerializeField] private headerNum		hp_value = null;
	[SerializeField] private headerNum		at_value = null;
	[SerializeField] private headerNum		df_value = null;
	[SerializeField] private headerNum		mdf_value = null;
	[SerializeField] private headerNum		range_value = null;
	[SerializeField] private headerNum		exp_value = null;
	[SerializeField] private headerNum		exp_remain = null;
	[SerializeField] private headerNum		LevelMax_value= null;
	
	[SerializeField] private EnumValueLabel put_position_vlaue = null;
	[SerializeField] private EnumValueLabel place_type_value = null;
	
	[SerializeField] private TextMesh doll_type_description = null;
	[SerializeField] private TextMesh doll_special_description = null;

	//プロパティ
	public int Hp{
		// Each setter skips its label when it is missing, but the getters read the label without a
		// null check.
		get{	return hp_value.value;		}
		set{ if (hp_value != null){ hp_value.value = value; } }
	}
	public int Attack {
		get { return at_value.value; }
		set{ if (at_value != null){ at_value.value = value;	} }
	}
	public int Defence {
		get{ return df_value.value;	}
		set{ if (df_value != null){	df_value.value = value;	} }	
	}
	public int MagicDefence {
		get{ return mdf_value.value;}
		set{ if (mdf_value != null){ mdf_value.value = value; } }	
	}
	public int Range {
		get{ return range_value.value;	}
		set{ if (range_value != null){ range_value.value = value; } }	
	}
	public int Exp {
		get{ return exp_value.value; }
		set{ if ( exp_value != null){ exp_value.value = value; } }
	}
	public int ExpRemain {
		get{ return exp_remain.value; }
		set{ if ( exp_remain != null){ exp_remain.value = value; } }
	}
	public int LevelMax {
		get{ return LevelMax_value.value;}
		set{ if( LevelMax_value != null){ LevelMax_value.value = value; } }
	}
	public int PutPosition { 
		get{ return put_position_vlaue.Value;}
		set{ if(put_position_vlaue != null){ put_position_vlaue.setValue(value);} }	
	}
	public int PlaceType {
		get{ return place_type_value.Value; }
		set{ if(place_type_value != null){place_type_value.setValue(value);} }

	}
	public string DollTypeDescription{
		get{ 
			// The description properties read as empty and ignore writes when their TextMesh is
			// missing.
			if( doll_type_description == null ) return string.Empty;
			return doll_type_description.text;
		}
		set{
			if(doll_type_description == null) return;
			doll_type_description.text = value;
		}

	}
	public string DollSpecialDescription{
		get{ 
			if( doll_special_description == null ) return string.Empty;
			return doll_special_description.text; 
		}
		set{
			if(doll_special_description == null) return;
			doll_special_description.text = value;
		}

	}

	
	//開始イベント
	public void init(MstClassChangeListData cc)
	{
		// A material only supplies the special description; every other label keeps its current
		// value.
		if (cc == null) {
			return;
		}
		DollSpecialDescription = cc.Explain;
	}
	public void init(UsrUnitData unit)
	{
		//ステータス設定
		if( card != null ) card.Init (unit);
		// Copies the unit's computed ability values directly into the labels.
		Hp 				= unit.Ability.Hp;
		Attack 			= unit.Ability.Attack;
		Defence 		= unit.Ability.Defence;
		MagicDefence 	= unit.Ability.MagicDefence;
		// Attack range is shown scaled by 100 and truncated to an int; for example, 1.25 shows as
		// 125.
		Range 			= (int)(unit.MstUnitData.AttackRange * 100);
		// Shows experience gained within the current level alongside the experience still needed,
		// both from StatusCalculate.
		Exp 			= StatusCalculate.SurplusExp(unit);
		ExpRemain 		= StatusCalculate.ToMaxExp(unit);
		LevelMax		= unit.MaxLevel;

		MstDollTypeData doll_type_data = MstData.LibraryDollTypeData.Get(unit.MstUnitData.DollType);
		// Without doll-type data, the put position and both descriptions keep their previous
		// values.
		if (doll_type_data != null) {
			PutPosition = (int)doll_type_data.PutPosition;
			DollTypeDescription = CreateDollTypeText(doll_type_data,unit);
			DollSpecialDescription = parseDollSpecialText(doll_type_data.Explain);			
		}

		
		// Looks up the melee and ranged attacks by id; a missing entry leaves that target at
		// _none_.
		MstAttackData proximityAtkData = MstData.LibraryAttack[unit.MstUnitData.ProximityAtkId];
		MstAttackData farAtkData = MstData.LibraryAttack[unit.MstUnitData.FarAtkId];
		
		pot.PlaceType
			nearTarget = pot.PlaceType._none_, 
			farTarget = pot.PlaceType._none_,
			placeTarget = pot.PlaceType._none_;
		
		if (proximityAtkData != null) {
			nearTarget = proximityAtkData.AttackTarget;
		}
		if (farAtkData != null) {
			farTarget = farAtkData.AttackTarget;
		}
		
		// A target of "all" on either attack wins. Otherwise the two targets are combined as
		// flag-like values; for example, ground 1 with air 2 gives 3, so a unit hitting both shows
		// the combined kind.
		if (nearTarget == pot.PlaceType.all || farTarget == pot.PlaceType.all) {
			placeTarget = pot.PlaceType.all;
		} else {
			placeTarget = (pot.PlaceType)((int)nearTarget | (int)farTarget);
		}
		// The combined target is shown through the EnumValueLabel as its integer value.
		PlaceType = (int)placeTarget;
	}
	
	//代理出力
	public string CreateDollTypeText(MstDollTypeData type_data , UsrUnitData unit)
	{
		// Builds three lines: the type name; the put-position name with the block count; and the
		// remaining limit-break count. For example: type name, then "<position>  ブロック数 2", then
		// "限界突破 残 3 回".
		if (type_data == null) {
			return string.Empty;
		}
		
		System.Text.StringBuilder text = new System.Text.StringBuilder();	
		text.AppendFormat("{0}",GetValueEnum.GetDollTypeName(type_data.Type));
		text.Append("\n");
		text.AppendFormat ("{0}  ブロック数 {1}", GetValueEnum.GetPutPositionName(type_data.PutPosition), type_data.BlockNum);
		text.Append("\n");
		text.AppendFormat("限界突破 残 {0} 回",StatusCalculate.RebirthNum(unit));		
		return text.ToString();
	}
	
	/// <summary>
	/// Returns the text unchanged, so the special description shows exactly as stored.
	/// </summary>
	public string parseDollSpecialText(string text)
	{	
		return text;	
	}
}
/// <summary>
/// Opens a unit's detail screen on a long press. setUnitBoxCard records the card and starts press
/// timing, doUpdate returns true once the press is long enough, and the caller then calls
/// dollStatusCreate to build the screen from the recorded card.
/// </summary>
public class ui_dollstatus_coll : MonoBehaviour
{
	public delegate void StatusShowEvent();

	//PrefabメタデータSet
	public GameObject	dollstatusPrefab 		= null;
	//呼び出し時のイベント	onEndEventは生成後に必ず呼ぶ
	public Control.Event		onEndEvent				= null;		

	public StatusShowEvent	onStatusShowEvent		= null;

	unitBoxCard	 _unitCard = null;

	long _idCard;

	GameObject dollstatusObject = null;	
	private	LongPressCheck longPressCheck = new LongPressCheck();	

	public void setTouthDelay(float time)
	{
		longPressCheck.TouthDelay = time;
	}

	public bool doUpdate()
	{

		// Resets the checker on success so one press reports true only once.
		if( longPressCheck.doUpdateTouchChk() == true)
		{

			longPressCheck.forceReset();
			return true;
		}
	
		return false;
	}

	//タッチ時のイベント
	public void setUnitBoxCard(long idCard , unitBoxCard unitBoxCard)
	{
		// Stores the pressed card until DollStatusCreate consumes it.
		_unitCard = unitBoxCard;
		_idCard = idCard;
		longPressCheck.setTouthPressed();

	}

	//駒詳細生成
	public dollstatus DollStatusCreate(long idCard , unitBoxCard objCard)
	{
		// A null card returns null and leaves the pending card and id as they are.
		if( objCard == null)
		{
			return null;
		}
		dollstatusObject = Object.Instantiate(dollstatusPrefab) as GameObject;
		dollstatus	dollStatusComp = dollstatusObject.GetComponent<dollstatus>();
		
		// The screen is parented under this object. Its unit comes from the card, so
		// dollstatus.onStart ignores the static s_data.
		dollstatusObject.transform.parent = this.transform;
		dollstatusObject.GetComponent<dollstatus>().SelectCard = objCard;
		dollstatusObject.GetComponent<dollstatus>().SelectUnit = objCard.UnitData;

		
		// onEnd is static, so the handler of the most recently created screen is the one that
		// runs.
		dollstatus.onEnd = onEndEvent;

		// Clears the pending card so a later dollStatusCreate without a new press gets null.
		_unitCard = null;
		_idCard = 0;

		return dollStatusComp;
	}
	            
	public void dollStatusCreate()
	{
		DollStatusCreate(_idCard,_unitCard);			
	}

	public void dollStatusDestroy()
	{
		// Destroys only the last created screen; the reference is then cleared so repeat calls do
		// nothing.
		if( dollstatusObject != null){
			Object.Destroy(dollstatusObject);
			dollstatusObject = null;
		}
	}

	public void close()
	{
		// Closes through dollstatus.close, which hides the common buttons and starts the fall.
		if (dollstatusObject != null) {
			dollstatusObject.GetComponent<dollstatus>().close();
		}
	}
}
/// <summary>
/// Holds a serialized dot sprite renderer; Start and Update are empty.
/// </summary>
public class dotIcon : MonoBehaviour {

	[SerializeField] private SpriteRenderer dot = null;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/// <summary>
/// Panel that fills deck summary parameters from ten deck card slots and, when an eleventh slot
/// exists, a friend unit.
/// </summary>
public class event_doll_party : Control
{
	public delegate void ViewFriendEvent (bool value);

	[SerializeField] private dollmenu_party_parameters	parameters = null;

	[SerializeField] private Control panelBase = null;


	[SerializeField] private card_0[] card = null;
	UsrDeckData deck = null;

	UsrUnitData friend_unit = null;

	ViewFriendEvent view_friend = null;

	//*****************************************************

	//プロパティ
	public UsrUnitData FriendUnit {
		get {
			return friend_unit;
		}
		set {
			friend_unit = value;
			// The friend occupies slot 10 only when exactly eleven cards are assigned. Any set
			// recomputes the totals.
			if(card.Length == 11 && friend_unit != null){ 
				card_0 dollCard = card[10];
				dollCard.Id = 10;
				dollCard.friend_init(friend_unit,10);
			}			
			update();
		}
	}	

	public ViewFriendEvent ViewFriend {
		set {
			view_friend = value;
		}
	}	

	//代理出力
	public void init(int deckNum)
	{
		// Slots 0 to 9 get their ids. A non-zero requested friend id pulls the friend unit from
		// the candidate list into slot 10.
		deck = UsrData.Deck.Data[deckNum];

		for (int cardID = 0; cardID < 10; cardID++) {
			card_0 dollCard = card[cardID];
			dollCard.Id = cardID;

			dollCard.CardId = cardID;
		}
		if(card.Length == 11 && UsrData.GameRequest.FriendID != 0){ 
			UsrFriendStatus data = UsrData.FriendCanditate[UsrData.GameRequest.FriendID];
			friend_unit = data.Unit;
			card_0 dollCard = card[10];
			dollCard.Id = 10;
			dollCard.friend_init(data.Unit,10);
		}
		
		update();
	}

	/// <summary>
	/// Only slots 0 to 7 are initialized from the deck and counted. The friend adds to the overall
	/// totals but not to the per-attribute sums.
	/// </summary>
	private void update()
	{
		int totalCost = 0;
		int totalHp = 0;
		int totalAtk = 0;
		int totalDef = 0;
		int totalMagicDef = 0;

		int[] totalAtkAttr = new int[10];
		int[] totalDefAttr = new int[10];
		
		for (int i = 0; i < 8; i++) {
			card[i].init(deck, i);

			if (deck.Units[i] != null) {
				UsrUnitData unit = deck.Units[i];
				totalCost += unit.Cost;
				totalHp += unit.Ability.Hp;
				totalAtk += unit.Ability.Attack;
				totalDef += unit.Ability.Defence;
				totalMagicDef += unit.Ability.MagicDefence;
				// Per-attribute sums use attribute kind minus one as the index. For example, two
				// attribute-2 units with attacks of 100 and 50 give totalAtkAttr[1] = 150.
				totalAtkAttr[(int)(unit.MstUnitData.Zokusei)-1] += unit.Ability.Attack;
				totalDefAttr[(int)(unit.MstUnitData.Zokusei)-1] += unit.Ability.Defence;
			}
		}
		
		if (friend_unit != null) {
			totalCost += friend_unit.Cost;
			totalHp += friend_unit.Ability.Hp;
			totalAtk += friend_unit.Ability.Attack;
			totalDef += friend_unit.Ability.Defence;
			totalMagicDef += friend_unit.Ability.MagicDefence;
		}		

		parameters.cost = totalCost;
		parameters.hp = totalHp;
		parameters.totalAtk = totalAtk;
		parameters.totalDef = totalDef;
		parameters.totalMagicDef = totalMagicDef;

		// The leader's auto skill comes from deck slot 0. The formatter is called with null when
		// there is no leader or no skill.
		if(deck.Units[0] != null && deck.Units[0].AutoSkill != null){
			parameters.skil = CommonStringFormat.SkillNameTextMesh(deck.Units[0].AutoSkill);
			parameters.SkillName = CommonStringFormat.SkillNameTextMesh(deck.Units[0].AutoSkill);
		}else{
			parameters.skil = CommonStringFormat.SkillNameTextMesh(null);
			parameters.SkillName = CommonStringFormat.SkillNameTextMesh(null);
		}
		if(friend_unit != null && friend_unit.AutoSkill != null){
			parameters.FriendSkillName = CommonStringFormat.SkillNameTextMesh(friend_unit.AutoSkill);
		}else{
			parameters.FriendSkillName = CommonStringFormat.SkillNameTextMesh(null);
		}

		// Only the first five attribute sums of the ten-slot arrays are copied to the parameters.
		for (int i = 0; i < 5; i++) {
			parameters.atk[i] = totalAtkAttr[i];
			parameters.dfn[i] = totalDefAttr[i];
		}	
	}
	
	private void AnimeShow()
	{
		if (panelBase != null) {
			panelBase.gameObject.SetActive(true);
		}
		// Animator state 0 shows the panel and state 1 hides it; panelBase is toggled first when
		// present.
		gameObject.GetComponent<Animator>().SetInteger("state", 0);
	}

	private void AnimeHide()
	{
		if (panelBase != null) {
			panelBase.gameObject.SetActive(false);
		}
		gameObject.GetComponent<Animator>().SetInteger("state", 1);
	}
}
/// <summary>
/// Exposes a sprite renderer and an animator as public fields; Start and Update are empty.
/// </summary>
public class ChestCard : MonoBehaviour {

	public SpriteRenderer nomal;
	public Animator animator;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
