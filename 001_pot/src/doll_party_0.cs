/*
 * Drives a party-edit panel. init picks the deck to show (a generated deck during the early
 * tutorial, otherwise an entry from a supplied library deck or the player's decks), wires touch
 * handlers onto ten deck cards plus an optional eleventh friend card, and loads map and stage name
 * sprites. update redraws the first eight slots and pushes summed cost, HP and attack/defence
 * totals into the parameters display; it runs after deck changes. Card-select callbacks write the
 * chosen unit into the slot at edit_index, then restore the panel. The Animator integer "state"
 * records whether the panel (0) or a select dialog (1) is showing.
 */
using System.Collections.Generic;
using UnityEngine;

using pot;

public class doll_party_0 : Control
{
	[SerializeField]
    private dollmenu_party_parameters parameters;//パーティーのパラメータ表示
	[SerializeField]
	private Control panelBase;//Baseパネル
	[SerializeField]
	private card_0[] card;//デッキのカードとフレンドのカード
	[SerializeField]
	private SpriteRenderer map_name;
    [SerializeField]
    private SpriteRenderer stage_name;
	private UsrDeckData deck;
	/// <summary>
	/// Added to update's totals but not to the per-attribute arrays.
	/// </summary>
	private UsrUnitData friend_unit = null;//フレンドのユニット
	private int select_deck_id;
	public ui_dollmenu_party.onObjectShow onPagesShow;
	private cardSelectDialog card_select_dialog;
	private partyCardSelectDialog party_card_select_dialog;
	/// <summary>
	/// The deck slot that card-select callbacks write into.
	/// </summary>
	private int edit_index;

	public UsrUnitData FriendUnit
	{
		get {
			return friend_unit;
		}
		set {
			friend_unit = value;
			// Card 10 is rewired only when the layout has eleven cards and the friend is non-null.
			// update runs in every case, so the totals follow the new friend, including null.
			if( (this.card.Length == 11) && (this.friend_unit != null ) ) {
				var target = this.card[10];
				target.Id = 10;
            	target.controlOnFlicked = new controlTouchEvent( this.onFlicked );
            	target.controlOnMoved = new controlTouchEvent( this.onMoved );
            	target.controlOnPressed = new controlTouchEvent( this.onPressed );
            	target.controlOnReleased = new controlTouchEvent( this.onReleased );
				target.friend_init(this.friend_unit , 10 );
			}
			update();
		}
	}
	//friendのカード表示切替
	public delegate void ViewFriendEvent(bool value);
	private ViewFriendEvent view_friend;
	public ViewFriendEvent ViewFriend
	{
		set {
			view_friend = value;
		}
	}
	//チュートリアルデッキ.
	private UsrDeckData tutorial_deck = null;
	private UsrLibraryDeckData usrDeckData;
	//チュートリアルでのユニットID
	private int[] tutorialFirstPartyUnitID = new int[]{31000800, 11000200};
	/// <summary>
	/// The first entry is built with 5 instead of 1, and the repeated ID yields two separate unit
	/// objects.
	/// </summary>
	private int[] tutorialFirstPartyUnitID2 = new int[]{23000500, 31000800, 11000200, 21000500, 21000500};
	/// <summary>
	/// deckNum selects a deck from deckdata, or from the player's own decks when deckdata is null.
	/// In the tutorial, until the quest-2 tutorial flag is set, deck 0 is replaced by a generated deck.
	/// </summary>
	public void init (int deckNum, bool change = true, UsrLibraryDeckData deckdata = null)//デッキ情報初期化。
	{
        // The generated deck replaces deck 0 only while the tutorial runs and the quest-2 tutorial
        // flag is clear; usrDeckData is not assigned on this path.
        if (ui_root.instance.checkIsTutorial == true && deckNum == 0 && ui_root.instance.checkTutorial_quest_2 == false)
        {
			//チュートリアル用のデッキを作成
			if(ui_root.instance.checkTutorial_quest_2 == false)
			{
				select_deck_id = 0;
				if(ui_root.instance.checkTutorial_party == true && ui_root.instance.checkTutorial_party_now == true || ui_root.instance.checkTutorial_quest_2 == false){
				tutorial_deck = new UsrDeckData(0);
				
				int i = 0;
				// Later tutorial steps (TutorialStep above 3, or TutorialStep 3 with TutorialStep2
				// above 3) get the five-unit list, and earlier ones get the two-unit list. i fills
				// slots from 0.
				if(3 < pot.UsrData.LocalSettings.TutorialStep 
				 ||(3 == pot.UsrData.LocalSettings.TutorialStep  && 3 < pot.UsrData.LocalSettings.TutorialStep2 )
				)
				{
					foreach(var unit_id in tutorialFirstPartyUnitID2)
					{
						var data = pot.MstData.GetUnit(unit_id);
						CharaParameter param = new CharaParameter();
						pot.UsrUnitData unit;
						if(i == 0)
						{
							param = new CharaParameter(data,5);
							unit = new UsrUnitData(param, 5);
						}
						else
						{
							param = new CharaParameter(data,1);
							unit = new UsrUnitData(param, 1);
						}
						tutorial_deck.setUnit(i++,unit);
					}
				}
				else
				{
					foreach(var unit_id in tutorialFirstPartyUnitID)
					{
						var data = pot.MstData.GetUnit(unit_id);
						CharaParameter param = new CharaParameter();
						
						param = new CharaParameter(data,1);
						pot.UsrUnitData unit = new UsrUnitData(param, 1);
						tutorial_deck.setUnit(i++,unit);
					}
				}
				}
				deck = tutorial_deck;
			}
        }
		else
		{
			//借り入れ読み出し専用デッキ設定
			if(deckdata != null)
			{
				this.usrDeckData = deckdata;
			}
			else
			{
				this.usrDeckData = pot.UsrData.Deck;
			}
			this.select_deck_id = deckNum;
			// An out-of-range deckNum is only logged; the indexing on the next line still runs.
			if(this.usrDeckData.Data.Count <= deckNum)
			{	//データ参照エラー
				Debug.LogError(	this.usrDeckData.Data.Count );
			}
			deck = this.usrDeckData.Data[deckNum];
		}
		int index;
		for (index = 0; index < 10; index++)
		{
			var target = this.card[index];
			target.Id = index;
			target.CardId = index;
			target.onTapedEvent += this.card_onTaped;
			target.controlOnFlicked = new controlTouchEvent( this.onFlicked );
			target.controlOnMoved = new controlTouchEvent( this.onMoved );
			target.controlOnPressed = new controlTouchEvent( this.onPressed );
			target.controlOnReleased = new controlTouchEvent( this.onReleased );
		}
		// A nonzero FriendID selects a candidate. friend_unit is assigned directly rather than
		// through FriendUnit, so totals are only refreshed by the update call below.
		if( (this.card.Length == 11) && (UsrData.GameRequest.FriendID != 0 )) {
			var candidate = UsrData.FriendCanditate[UsrData.GameRequest.FriendID];
			friend_unit = candidate.Unit;
			var target = this.card[10];
			target.Id = 10;
            target.controlOnFlicked = new controlTouchEvent( this.onFlicked );
            target.controlOnMoved = new controlTouchEvent( this.onMoved );
            target.controlOnPressed = new controlTouchEvent( this.onPressed );
            target.controlOnReleased = new controlTouchEvent( this.onReleased );
			target.friend_init(candidate.Unit , 10 );
		}
		this.panelBase.controlOnFlicked = new controlTouchEvent( this.onFlicked );
		this.panelBase.controlOnMoved = new controlTouchEvent( this.onMoved );
		this.panelBase.controlOnPressed = new controlTouchEvent( this.onPressed );
		this.panelBase.controlOnReleased = new controlTouchEvent( this.onReleased );
        this.update();//デッキ情報を更新

		// The sprites come from the "quest" asset bundle. With no stage-management entry for
		// ReferenceMapID both are cleared, while a missing bundle leaves them unchanged.
		MstStageManagementData statusManege = MstData.LibraryStageManagementData.Get( UsrData.GameRequest.ReferenceMapID );
		if( statusManege!=null ){
			AssetBundle ab = RuntimeData.GetBundle( "quest" );
			if( ab!=null ){
				if( map_name!=null ){
					map_name.sprite =
						ab.Load( statusManege.ResMapName, typeof(Sprite) ) as Sprite;
				}
				if( stage_name!=null ){
					stage_name.sprite =
						ab.Load( statusManege.ResStageName, typeof(Sprite) ) as Sprite;
				}
			}
		}else{
			if( map_name!=null ){
				map_name.sprite = null;
			}
			if( stage_name!=null ){
				stage_name.sprite = null;
			}
		}
	}
	public void SetMapNameSprite(string bundleName)
	{
		AssetBundle ab = RuntimeData.GetBundle( "quest" );
		if ( ab == null || map_name == null ) {
			return;
		}
		Sprite sp =  ab.Load( bundleName, typeof(Sprite) ) as Sprite;
		map_name.sprite = sp;
	}
	
	public void SetStageNameSprite(string bundleName)
	{
		AssetBundle ab = RuntimeData.GetBundle( "quest" );
		if ( ab == null || stage_name == null ) {
			return;
		}
		Sprite sp =  ab.Load( bundleName, typeof(Sprite) ) as Sprite;
		stage_name.sprite = sp;
	}
	
	public delegate void onPartyDecision( List<pot.UsrUnitData> units );
	private ui_tutorial_party.TutorialEvent tutorial_event;
	public void setTutorialEvent(ui_tutorial_party.TutorialEvent _event)
	{
		tutorial_event = _event;
	}
	private void update()
	{
		UsrUnitData _bused_unit;
		int cost = 0;
		int hp = 0;
		int[] zokusei_atk = new int[10];//属性別の攻撃力
		int[] zokusei_def = new int[10];//属性別の防御力
		int total_atk = 0;
		int total_def = 0;
		int total_magic_def = 0;
		
		int i, j;
		// Only slots 0-7 are initialised and summed, and empty slots are skipped.
		for (i = 0; i < 8; i++)//味方8人分
		{
			this.card[i].init(this.deck, i);
			this.card[i].cardRemoveEvent = card_onRemove;
			if( this.deck.Units[i] != null ) {
				_bused_unit = this.deck.Units[i];
				cost += _bused_unit.Cost;
				hp += _bused_unit.Ability.Hp;
				total_atk += _bused_unit.Ability.Attack;
				total_def += _bused_unit.Ability.Defence;
				total_magic_def += _bused_unit.Ability.MagicDefence;
				// Zokusei starts at 1, hence the -1. For example, an attack-100 unit of Zokusei 1
				// and an attack-50 unit of Zokusei 3 give zokusei_atk[0]=100 and
				// zokusei_atk[2]=50.
				zokusei_atk[(int)_bused_unit.MstUnitData.Zokusei - 1] += _bused_unit.Ability.Attack;
				zokusei_def[(int)_bused_unit.MstUnitData.Zokusei - 1] += _bused_unit.Ability.Defence;
			}
		}
        if( friend_unit != null ) {
        	cost += friend_unit.Cost;
        	hp += friend_unit.Ability.Hp;
        	total_atk += friend_unit.Ability.Attack;
        	total_def += friend_unit.Ability.Defence;
        	total_magic_def += friend_unit.Ability.MagicDefence;
        }
		this.parameters.cost = cost;
		this.parameters.hp = hp;
		this.parameters.totalAtk = total_atk;
		this.parameters.totalDef = total_def;
		this.parameters.totalMagicDef = total_magic_def;

		// Slot 0 is the leader; an empty leader passes null for the skill text.
		if (this.deck.Units[0] != null) {//リーダーのスキル
			this.parameters.skil = CommonStringFormat.SkillNameTextMesh(
				this.deck.Units[0].AutoSkill
			);
			this.parameters.SkillName = CommonStringFormat.SkillNameTextMesh(
				this.deck.Units[0].AutoSkill
			);
		} else {
			this.parameters.skil = CommonStringFormat.SkillNameTextMesh(
				null
			);
			this.parameters.SkillName = CommonStringFormat.SkillNameTextMesh(
				null
			);

		}
		if (friend_unit != null) {
			this.parameters.FriendSkillName = CommonStringFormat.SkillNameTextMesh(
				this.friend_unit.AutoSkill
			);
		}else{
			this.parameters.FriendSkillName = CommonStringFormat.SkillNameTextMesh(
				null
			);
		}
		// Only the first five attributes are copied, into atk/dfn label indices 0-4.
		for (j = 0; j < 5; j++) {
			this.parameters.atk[j] = zokusei_atk[j];
			this.parameters.dfn[j] = zokusei_def[j];
		}
	}
	//=============================================
	private void card_onTaped (Control sender, int id, int status) {
		//今は使われていない
	}

	/// <summary>
	/// Returns to the panel view; SelectDialogActive reads state 0 as no dialog showing.
	/// </summary>
	private void AnimeShow(){
		//隠した時画面ブレがおきる子供が一人の時は消えないので、オブジェクトごと非表示に
		this.panelBase.gameObject.SetActive(true);

		//==ステートマシンをid:0に戻す
		this.gameObject.GetComponent<Animator>().SetInteger("state",0);
	}
	/// <summary>
	/// Makes way for a select dialog by deactivating panelBase and setting state 1.
	/// </summary>
	private void AnimeHide(){
		//隠した時画面ブレがおきる子供が一人の時は消えないので、オブジェクトごと非表示に
		this.panelBase.gameObject.SetActive(false);

		//==ステートマシンを、id:1にする
		this.gameObject.GetComponent<Animator>().SetInteger("state",1);
	}

	/// <summary>
	/// Forwards to whichever dialogs exist. The party dialog also re-registers ui_root events and
	/// reloads its card list.
	/// </summary>
	public void SelectDialogConversionChk(){
		if( card_select_dialog!=null ){
			card_select_dialog.ConversionChk();
		}
		if( party_card_select_dialog!=null ){
			party_card_select_dialog.ConversionChk();
			party_card_select_dialog.InitUiRootEvent();
			party_card_select_dialog.CardShowUpdate();	//リストの値を再取得
		}
	}

	//
	//表示する時はAnimeShow()をコールしてください
	//
	public void SelectDialogHide(){
		if( card_select_dialog!=null ){
			card_select_dialog.hide();
			card_select_dialog = null;
		}
		if( party_card_select_dialog!=null ){
			party_card_select_dialog.hide();
			party_card_select_dialog = null;
		}
		if(view_friend != null)
		{
			view_friend(true);
		}
	}
	
	public bool SelectDialogActive{
		get{
			//現在はステートマシンで判定する。
			Animator animator = this.gameObject.GetComponent<Animator>();
			if( animator.GetInteger("state") == 1 ){
				return( true );
			}else{
				return( false );
			}
		}
	}
	/// <summary>
	/// Copies every slot of usrDeckData's deck at select_deck_id, including null entries.
	/// </summary>
	private List<UsrUnitData> SingleSelect_GrayedUnitCheckEvent(){
		List<UsrUnitData> unitList = new List<UsrUnitData>();
		foreach( UsrUnitData unit in usrDeckData.Data[select_deck_id].Units ){
			unitList.Add( unit );
		}
		return( unitList );
	}

	/// <summary>
	/// Writes straight into the deck without calling update. A null objCard clears the slot, and
	/// the dialog's base unit follows the change.
	/// </summary>
	private void partyCardSelectDialog_ChangeCardEvent(long idCard, unitBoxCard objCard){
		//選択したカードをデッキに格納
		UsrUnitData _insert_unit = null;
		if( objCard != null ){
			_insert_unit = objCard.UnitData;
		}else{
			_insert_unit = null;
		}
		this.deck.setUnit(this.edit_index, _insert_unit);
		if( party_card_select_dialog!=null ){
			party_card_select_dialog.SetBaseUnit( _insert_unit );
		}
	}

	/// <summary>
	/// Order: restore the common buttons and pages, store the unit, hide the dialog, show the
	/// panel, notify the tutorial of step7, then refresh the totals.
	/// </summary>
	private void cardSelectDialog_CardEvent(long idCard, unitBoxCard objCard)
	{
		ui_root.instance.commonButtons.show(commonButtons.eState.doll_party);//デッキ編成シーンでは共通機能を表示
		this.onPagesShow(true);//パーティシーンを復活させる
		Debug.Log(idCard);
		//決定ボタンでデッキに格納
		this.deck.setUnit(this.edit_index, objCard.UnitData);
		this.SelectDialogHide();
		this.AnimeShow();
		if(tutorial_event != null)
		{
			tutorial_event(ui_tutorial_party.TutorialPhase.step7);
		}
		this.update();
	}
	private void cardSelectDialog_Cancel()
	{
		ui_root.instance.commonButtons.show(commonButtons.eState.doll_party);//デッキ編成シーンでは共通機能を表示
		this.onPagesShow(true);//パーティシーンを復活させる
		this.SelectDialogHide();
		this.AnimeShow();
		this.update();
	}
	//指定されたカードをデッキからクリアする
	private void card_onRemove(Control sender, int deck_id, int index, long card_id)
	{
		this.deck.setUnit(index, null);
		this.update();
	}
	//決定ボタンを押したときに、リーダのカードがセットされていなければ何もしない
	private void cardSelectDialog_onDecision(List<UsrUnitData> units)
	{
		if (units[0] == null) {
			Debug.Log("リーダーが選択されていません");
			return;
		}
		ui_root.instance.commonButtons.show(commonButtons.eState.doll_party);//デッキ編成シーンでは共通機能を表示
		this.onPagesShow(true);//パーティシーンを復活させる
		//書き換え可能エリアの変更
		int index = 0;
		// Units fill deck.Units from slot 0 in list order, so the list must be no longer than the
		// deck.
		foreach (UsrUnitData _deck_unit in units) {
			this.deck.Units[index] = _deck_unit;
			index++;
		}
		//ダイアログを閉じてアニメの設定を変更する
		this.SelectDialogHide();
		this.panelBase.enabled = true;
		// Sets state 0 directly rather than via AnimeShow, so panelBase is enabled but not
		// reactivated.
		this.gameObject.GetComponent<Animator>().SetInteger("state",0);
		//表示情報の更新
		this.update();
	}

}
