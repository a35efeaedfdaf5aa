/*
 * Builds a scrollable grid of unit cards, followed by coordinate material cards, under itemBase.
 * showBox and showBoxMultiple instantiate the cards, place them row by row with line_cards per
 * row, set the scroll limit and scrollbar, and then call sort, which reorders cardList and lays
 * every card out again through DressFunc. Every card forwards its press, move, release and tap to
 * this box. onUpdate then scrolls by the drag delta, lets the motion decay and springs the content
 * back inside top, end and initialPos. Tutorial flags on ui_root decide which units are listed and
 * which cards may be tapped. Selections and presses are passed on through the CardEvent delegates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ExitGames.Client.Photon;

public class unitBox : Control
{
	public Camera camera2d;
	public GameObject unitBoxCard;
	public GameObject ccMaterialCard; // コーディネートカード
	public GameObject itemBase;
	private Rect rect;			// 描画範囲
	private int line_cards = 6;	// 列あたりの要素
	private List<unitBoxCard> cardList = new List<unitBoxCard>();
	private List<CcMaterialCard> materialList = new List<CcMaterialCard>();
	// ユニットボックスの描画開始地点
	private const float startWidth = 1.0f;
	private const float startHeight = -5.0f;
	/// <summary>
	/// Narrower grids start further right by one CardShiftX for each column under NormalLineCards;
	/// with line_cards 4 the start x is 1 + 9 * 2 = 19.
	/// </summary>
	private Vector3 StartDrawPos
	{
		get
		{
			Vector3 ret = new Vector3(startWidth, startHeight, 0);
			if (line_cards != NormalLineCards)
				ret.x += CardShiftX * (NormalLineCards - line_cards);
			return ret;
		}
	}	
	/// <summary>
	/// Scroll bounds in itemBase's local space; onStart treats a y of 0 as not yet set.
	/// </summary>
	private Vector3 top = Vector3.zero, end = Vector3.zero;
	private Vector3 initialPos = Vector3.zero;
	private int[] tutorialEnhanceUnit = new int[] { 13000400, 220001400, 23000500, 42000500, 21000500, 21000500, 21000500, 21000500 };
	// カードをタップした時
	public delegate void CardEvent(long idCard, unitBoxCard objCard);
	public CardEvent onSelectCardEvent;							// カード選択時
	public CardEvent onPressedCardEvent;					// カードが押された時
	public CardEvent startDragCard;


	public List<unitBoxCard> CardList{
		get { return cardList; }
	}

	// ユニットボックスの総アイテム数
	public int TotalCardCount
	{
		get
		{
			int count = 0;
			if(cardList != null)
				count += cardList.Count;
			if(materialList != null)
				count += materialList.Count;
			return count;
		}
	}
	
	[SerializeField]
	private Scrollbar scrollbar;
	
	/// <summary>
	/// Only unit cards receive the value; material cards are not affected.
	/// </summary>
	public bool HoldEvent
	{
		set
		{
			foreach(unitBoxCard card in cardList)
				card.HoldEvent = value;
		}
	}
	
	/// <summary>
	/// Holds the last drag delta and is divided by 1.25 each frame while not dragged, for example
	/// 4, then 3.2, then 2.56.
	/// </summary>
	private float velocity;	  // 慣性用の速度
	private bool focused;	  // ボックスがユーザーに操作されている
	private unitBoxCard selectedCard;
	private float aspect;

	// スクロールの可動域
	public float ScrollRange
	{ get{ return end.y - top.y; } }
		
	public const int NormalLineCards = 6;	// 通常
	public const int PartyLineCards = 4;	// 編集
	public const int EnhancePartyLineCards = 5;	// エンハンス
	public const int RebirthPartyLineCards = 5;	// エヴォ
	public const int EnhanceBaseUnitLineCards = 7;	// エンハンスの対象
	public const int RebirthBaseUnitLineCards = 7;	// 進化対象
	public const int ClassChangeBaseLineCards = 7;	// クラスチェンジ対象
	public const int DollBoxLineCards = 7;				// void召喚
	public const int DollSaleLineCards = 7;				// 召喚球売却
	/// <summary>
	/// The values equal the column-count constants, 4 and 7.
	/// </summary>
	public enum CardStatus { base_datekama = PartyLineCards, rebirth = RebirthBaseUnitLineCards }	// showBox の列数
	/// <summary>
	/// Column and row spacing in local units; rows go downward because CardShiftY is negative.
	/// </summary>
	private const float CardShiftX = 9.0f, CardShiftY = -8.3f;
	private float coordinateY;

	/// <summary>
	/// With the prefab set to null, later calls to showBoxMultiple skip material cards, and because
	/// materialList is emptied, DressFunc no longer places any.
	/// </summary>
	public void CCMaterialCardHide()
	{
		ccMaterialCard = null;
		if(materialList != null)
		{
			foreach(CcMaterialCard mcc in materialList){
				if(mcc == null){
					continue;
				}
				UnityEngine.Object.Destroy(mcc.gameObject);
			}
			materialList.Clear();
		}
	}

	public override void onAwake()
	{
		if (ui_root.instance != null)
			camera2d = ui_root.instance.controlCamera;
	}

	/// <summary>
	/// Each bound takes itemBase's local position only if its y is still 0, so a non-zero end
	/// already set by showBoxMultiple is kept.
	/// </summary>
	public override void onStart()
	{
		if(top.y ==0)
			top = itemBase.transform.localPosition;
		if(end.y ==0)
			end = itemBase.transform.localPosition;
		if(initialPos.y ==0)
			initialPos = itemBase.transform.localPosition;
        initViewport();
		updateViewport();
        
        // 装備用のテュートリアル
        if(ui_root.instance.checkIsTutorial == true) {
            // The tutorial list starts empty here, so in tutorial mode no units are shown until an
            // overload with a list supplies them.
            if(ui_root.instance.checkTutorial_party == false && ui_root.instance.checkTutorial_party_now ||
               ui_root.instance.checkTutorial_enhance == false && ui_root.instance.checkTutorial_enhance_now ||
               ui_root.instance.checkTutorial_rebirth == false && ui_root.instance.checkTutorial_rebirth_now ||
               ui_root.instance.checkTutorial_quest_2 == false && ui_root.instance.checkTutorial_quest_2_now) {
				tutorial_list = new List<pot.UsrUnitData>();
            }
        }
	}

	
	// 指定したユーザーが対象のリストを対象の並び順で返します.
	public List<pot.UsrUnitData> getUnitDataByOder(SortDialog.eResult eSort)
	{
		List<pot.UsrUnitData> list = new List<pot.UsrUnitData>();

		if(ui_root.instance.checkIsTutorial == true) {
            if(ui_root.instance.checkTutorial_party == false && ui_root.instance.checkTutorial_party_now ||
               ui_root.instance.checkTutorial_enhance == false && ui_root.instance.checkTutorial_enhance_now ||
               ui_root.instance.checkTutorial_rebirth == false && ui_root.instance.checkTutorial_rebirth_now) {
				foreach(pot.UsrUnitData unit in tutorial_list) {
					if (unit == null || unit.isDevelop)
						continue;
					list.Add(unit);
				}
			}
		} else {
			foreach (pot.UsrUnitData unit in pot.UsrData.Unit.Data)
			{
				if (unit == null || unit.isDevelop)
					continue;
				
				list.Add(unit);
			}
		}


		return list;
	}

	/// <summary>
	/// The stored list is read by getUnitDataByOder only in tutorial mode.
	/// </summary>
	public void showBox(int line, int box, SortDialog.eResult eSort, List<pot.UsrUnitData> list)
	{
		tutorial_list = list;
		showBox(line, box, eSort);
	}
	/// <summary>
	/// Existing cards are not removed, so calling this again adds more cards to cardList.
	/// </summary>
	public void showBox(int line, int box, SortDialog.eResult eSort = SortDialog.eResult._none_)
	{
		line_cards = line;
		coordinateY = 0;
		showBoxMultiple(line, box, eSort, coordinateY);
	}

	public void showBoxMultiple(int line, int box, SortDialog.eResult eSort, float cY, List<pot.UsrUnitData> list)
	{
		tutorial_list = list;
		showBoxMultiple(line, box, eSort, cY);
	}

	public void showBoxMultiple(int line, int box, SortDialog.eResult eSort, float cY)
	{
		line_cards = line;
		coordinateY = cY;
		List<pot.UsrUnitData> unitDataBox = getUnitDataByOder(eSort);
		int count = 0;
		int countIndex=0;
		Vector3 pos = StartDrawPos;
		end = pos;
		foreach (pot.UsrUnitData unit in unitDataBox)
		{
			GameObject obj = Instantiate(unitBoxCard) as GameObject;
			obj.transform.parent = itemBase.transform;
			obj.transform.localPosition = pos;
			obj.layer = itemBase.layer;
			// Children take itemBase's layer as well, so the whole card is on the same layer as
			// the box.
			for (int it=obj.transform.childCount,i=0; i<it; i++)
			{
				Transform tr = obj.transform.GetChild(i);
				tr.gameObject.layer = itemBase.layer;
			}
			
			unitBoxCard tmp = obj.GetComponent<unitBoxCard>();
			tmp.UnitData = unit;
			// lastIndex follows list order here; DressFunc rewrites it after sorting, and the
			// tutorial tap checks compare against it.
			tmp.lastIndex = countIndex++;

			tmp.controlOnPressed	+= onPressed;
			tmp.controlOnReleased	+= onReleased;
			tmp.controlOnMoved		+= onMoved;
			tmp.controlOnTaped		+= onTaped;
			
			tmp.onTapedEvent += this.card_onTaped;
			
			cardList.Add(tmp);
			pos.x += CardShiftX;
			
			// With 6 columns the sixth card wraps count to 0, which moves x back to the start and
			// y down by 8.3.
			count = (count + 1) % (line_cards);
			if (count == 0)
			{
				pos.x = StartDrawPos.x;
				pos.y += CardShiftY;
			}
		}

		// Material cards continue the same grid after the last unit card and skip entries that are
		// null, have Id 0 or have Num <= 0.
		if (ccMaterialCard != null)
		{
			foreach (pot.UsrCcMaterialData unit in pot.UsrData.CcMaterial.Data)
			{
				if (unit == null)
					continue;
				if ((int)unit.Id == 0)
					continue;
				if (unit.Num <= 0)
					continue;

				CcMaterialCard obj = CcMaterialCard.show(ccMaterialCard, unit);
				obj.transform.parent = itemBase.transform;
				obj.transform.localPosition = pos;
				obj.gameObject.layer = itemBase.layer;

				obj.TapControl.controlOnPressed += onPressed;
				obj.TapControl.controlOnReleased += onReleased;
				obj.TapControl.controlOnMoved += onMoved;
				obj.TapControl.controlOnTaped += onTaped;

				obj.TapControl.onTapedEvent += this.card_onTaped;

				materialList.Add(obj);
				pos.x += CardShiftX;

				count = (count + 1) % (line_cards);
				if (count == 0)
				{
					pos.x = StartDrawPos.x;
					pos.y += CardShiftY;
				}
			}
		}

		// The row count rounds up: 13 cards at 6 per row give (13 + 5) / 6 = 3 rows, and with
		// end.y at -5 the result is -(-5 - 42 + 28) = 19. DressFunc, called through sort below,
		// recomputes end with other factors.
		end.y = -(end.y - (TotalCardCount + line_cards - 1) / line_cards * 14 + 28f);
		end.y += coordinateY;
		if (scrollbar != null)
		{
			scrollbar.Init(26f + ScrollRange - coordinateY * 2, 26f - coordinateY * 2, coordinateY);
		}
		
		// Applies the saved sort mode, which also relays the cards and sets end and the scrollbar
		// again.
		sort(pot.UsrData.LocalSettings.UsrCardSortMode);
		// コモンボタンにソートシンボルを更新
		if(ui_root.instance != null && ui_root.instance.commonButtons != null)
			ui_root.instance.commonButtons.SortMode = pot.UsrData.LocalSettings.UsrCardSortMode;
	}
	
	// アニメーションをしないカードを送ります
	public List<pot.UsrUnitData> GrayedCardList
	{
		set
		{
			if (value == null)
				return;
			foreach(pot.UsrUnitData unit in value)
			{
				foreach(unitBoxCard card in CardList)
				{
					if(unit == card.UnitData)
					{
						card.Grayed = true;
					}
				}
			}
		}
	}
	
	// アニメーションをしないカードを送ります
	public void setGrayedCard(bool flag, pot.UsrUnitData unit)
	{
		if(unit == null)
			return;
		foreach(unitBoxCard card in CardList)
		{
			if(unit == card.UnitData)
			{
				card.Grayed = flag;
			}
		}
	}

	/// <summary>
	/// Every card is first ungrayed, so only the listed units stay gray afterwards.
	/// </summary>
	public void setGrayedCardList(bool falg, List<pot.UsrUnitData> list)
	{
		ClearGrayedCard();
		GrayedCardList = list;
	}

	//アニメーションがしないカードをリセット
	public void ClearGrayedCard()
	{
		foreach(unitBoxCard card in CardList)
		{
			card.Grayed = false;
		}
	}

	/// <summary>
	/// While no drag is active, the content moves by the decaying velocity and then closes 10% of
	/// its distance to a violated bound each frame; for example with top.y 0 and pos.y -10 it moves
	/// to -9. If end.y is below initialPos.y, the content is pulled toward initialPos from either
	/// side instead of toward end.
	/// </summary>
	public override void onUpdate()
	{
		updateViewport();

		if (!focused)
		{
			Vector3 pos = itemBase.transform.localPosition;
			
			velocity /= 1.25f;

			pos += new Vector3(0.0f, velocity, 0.0f);

			if (top.y > pos.y)
				pos.y += (top.y - pos.y) * 0.1f;
	
			if (end.y < initialPos.y)
			{
				if (initialPos.y > pos.y)
					pos.y += (initialPos.y - pos.y) * 0.1f;
				if (initialPos.y < pos.y)
					pos.y += (initialPos.y - pos.y) * 0.1f;
			}
			else if (end.y < pos.y)
				pos.y += (end.y - pos.y) * 0.1f;

			itemBase.transform.localPosition = pos;
		}
        // While one of these tutorial steps is pending, the scrollbar value is not updated.
        if(ui_root.instance.checkIsTutorial == true) {
            if(ui_root.instance.checkTutorial_party == false && ui_root.instance.checkTutorial_party_now ||
               ui_root.instance.checkTutorial_enhance == false && ui_root.instance.checkTutorial_enhance_now ||
               ui_root.instance.checkTutorial_rebirth == false && ui_root.instance.checkTutorial_rebirth_now ||
               ui_root.instance.checkTutorial_quest_2 == false && ui_root.instance.checkTutorial_quest_2_now) {
                return;
            }
        }
		if (scrollbar != null)
			scrollbar.BarValue = (itemBase.transform.localPosition.y - (top.y));
	}

	/// <summary>
	/// Setting focused stops the inertia and spring in onUpdate; only a unitBoxCard sender raises
	/// onPressedCardEvent.
	/// </summary>
	public override void onPressed(Control sender, Vector2 pos, Vector2 dif)
	{
		focused = true;
		card_onPressed(sender);
	}
	
	public override void onReleased(Control sender, Vector2 pos, Vector2 dif)
	{
		focused = false;
		if (selectedCard != null)
			selectedCard.visibled = true;
	}
	
	/// <summary>
	/// This moves the world position, while onUpdate works in local position; the delta is kept in
	/// velocity so the motion continues after release.
	/// </summary>
	public override void onMoved(Control sender, Vector2 pos, Vector2 dif)
	{
 		itemBase.transform.position += new Vector3(0.0f, dif.y, 0.0f);
		
		velocity = dif.y;
	}

	private void card_onPressed(Control sender)
	{
		if (sender != null)
		{
 			unitBoxCard card = sender as unitBoxCard;
			if (card != null)
			{
				if (onPressedCardEvent != null)
					onPressedCardEvent(card.UnitData.UnitID, card);
				return;
			}
		}
	}
	
	/// <summary>
	/// Each pending tutorial check runs in turn, so a tap must pass all of them. For enhance,
	/// substep 6 allows lastIndex 1 and substeps 13 to 16 allow indices 2 to 5 and set
	/// isTutorialTap. For rebirth, substep 106 allows index 1 and 114 allows index 2. For party,
	/// only substep 4 with index 1 or substep 5 with index 7 passes. Any other substep blocks the
	/// tap. For example, enhance substep 14 with lastIndex 3 passes. Indices are sorted positions,
	/// because DressFunc renumbers them.
	/// </summary>
	private void card_onTaped(Control sender, int id, int status)
	{
		if (sender != null)
		{
			unitBoxCard card = sender as unitBoxCard;
			//テュートリアル制御
			if(card != null && ui_root.instance.checkIsTutorial) {
                if(!ui_root.instance.checkTutorial_enhance && ui_root.instance.checkTutorial_enhance_now) {
                    //パーティ編成上に固定で出ているキャラ以外はタップ出来ない
                    bool checkExit = false;
                    switch(pot.UsrData.LocalSettings.TutorialSubStep) {
                    case 6:
                        if(card.lastIndex != 1) checkExit = true;
                        break;
                    case 13:
                        if(card.lastIndex != 2) checkExit = true;
                        else ui_root.instance.isTutorialTap = true;
                        break;
                    case 14:
                        if(card.lastIndex != 3) checkExit = true;
                        else ui_root.instance.isTutorialTap = true;
                        break;
                    case 15:
                        if(card.lastIndex != 4) checkExit = true;
                        else ui_root.instance.isTutorialTap = true;
                        break;
                    case 16:
                        if(card.lastIndex != 5) checkExit = true;
                        else ui_root.instance.isTutorialTap = true;
                        break;
                    default:
                        checkExit = true;
                        break;
                    }
                    if(checkExit) return;
                }
                 if(!ui_root.instance.checkTutorial_rebirth && ui_root.instance.checkTutorial_rebirth_now) {
                    //エヴォ編成上に固定で出ているキャラ以外はタップ出来ない
                    switch(pot.UsrData.LocalSettings.TutorialSubStep) {
                    case 106:
                        if(card.lastIndex != 1) return;
                        else ui_root.instance.isTutorialTap = true;
                        break;
                    case 114:
                        if(card.lastIndex != 2) return;
                        else ui_root.instance.isTutorialTap = true;
                        break;
                    default:
                        return;
                    }
                }

                if(!ui_root.instance.checkTutorial_party && ui_root.instance.checkTutorial_party_now) {
                    if(pot.UsrData.LocalSettings.TutorialSubStep <= 3) return;
                    else if(pot.UsrData.LocalSettings.TutorialSubStep == 4 && card.lastIndex != 1) return;
                    else if(pot.UsrData.LocalSettings.TutorialSubStep == 5 && card.lastIndex != 7) return;
                    else if(pot.UsrData.LocalSettings.TutorialSubStep >= 6) return;
                }
			}
			// For a material card card is null here, so no select event is raised.
			if (onSelectCardEvent != null && card != null)
				onSelectCardEvent(card.UnitData.UnitID, card);
			return;
		}
	}
	
	private void initViewport()
	{
	}
	
	private void updateViewport()
	{
	}

	private List<pot.UsrUnitData> tutorial_list;

	/// <summary>
	/// Only cardList is reordered; material cards keep their order after the unit cards.
	/// </summary>
	public void sort(SortDialog.eResult eSort)
	{
		sortFunc(eSort);
		DressFunc();
	}

	/// <summary>
	/// Returns a positive value when only b is a favorite, so favorites sort first.
	/// </summary>
	private int cmp_favorite(unitBoxCard a, unitBoxCard b){
		int fa = (a.UnitData.Favorite)?(1):(0);
		int fb = (b.UnitData.Favorite)?(1):(0);
		return fb - fa;
	}
	/// <summary>
	/// A newer GetDate on b puts b first, so the newest cards lead.
	/// </summary>
	private int cmp_date(unitBoxCard a, unitBoxCard b){
		if(b.UnitData.GetDate == a.UnitData.GetDate){
			return 0;
		}else if(b.UnitData.GetDate > a.UnitData.GetDate){
			return 1;
		}else{
			return -1;
		}
	}
	private int cmp_attribute(unitBoxCard a, unitBoxCard b){
		return (int)a.UnitData.MstUnitData.Zokusei - (int)b.UnitData.MstUnitData.Zokusei;
	}
	private int cmp_rarity(unitBoxCard a, unitBoxCard b){return (int)a.UnitData.MstUnitData.Rarity - (int)b.UnitData.MstUnitData.Rarity;}
	private int cmp_number(unitBoxCard a, unitBoxCard b){return a.UnitData.MstUnitData.Number - b.UnitData.MstUnitData.Number;}
	private int cmp_index(unitBoxCard a, unitBoxCard b){return a.lastIndex - b.lastIndex;}

	private SortDialog.eResult lastSort = SortDialog.eResult._none_;

	/// <summary>
	/// Every case breaks ties by ascending Number. Rarity, level, HP, attack, defense, range and
	/// speed sort in descending order; cost, attribute and type sort in ascending order. A mode
	/// without a case, _none_ included, leaves the order unchanged but is still saved in lastSort.
	/// </summary>
	public void sortFunc(SortDialog.eResult eSort)
	{
		lastSort = eSort;
		
		switch (eSort)
		{
			case SortDialog.eResult.favorite:
				cardList.Sort((a, b)=>{
					int ret = cmp_favorite(a, b);
					if(ret == 0){
						ret = a.Number - b.Number;
					}
					return ret;
				});
			break;
		case SortDialog.eResult.acquisitionDate:
			cardList.Sort((a, b)=>{
				int ret = cmp_date(a, b);
				if(ret == 0){
					ret = a.Number - b.Number;
				}
				return ret;
			});
			break;
		case SortDialog.eResult.rarity:
			cardList.Sort((a, b)=>{
				int ret = cmp_rarity(b, a);
				if(ret == 0){
					ret = a.Number - b.Number;
				}
				return ret;
			});
			break;
		case SortDialog.eResult.level:
			cardList.Sort((a, b)=>{
				int ret = b.UnitData.Level - a.UnitData.Level;
				if(ret == 0){
					ret = a.Number - b.Number;
				}
				return ret;	});
			break;
		case SortDialog.eResult.cost:
			cardList.Sort((a, b)=>{
				int ret =a.UnitData.Cost - b.UnitData.Cost;
				if(ret == 0){
					ret = a.Number - b.Number;
				}
				return ret;	});
			break;
		case SortDialog.eResult.attribute:
			cardList.Sort((a, b)=>{
				int ret =cmp_attribute(a, b);
				if(ret == 0){
					ret = a.Number - b.Number;
				}
				return ret;	});
			break;
		case SortDialog.eResult.hp:
			cardList.Sort((a, b)=>{
				int ret =b.UnitData.Ability.Hp - a.UnitData.Ability.Hp;
				if(ret == 0){
					ret = a.Number - b.Number;
				}
				return ret;	});
			break;
		case SortDialog.eResult.attack:
			cardList.Sort((a, b)=>{
				int ret =b.UnitData.Ability.Attack - a.UnitData.Ability.Attack;
				if(ret == 0){
					ret = a.Number - b.Number;
				}
				return ret;	});
			break;
		case SortDialog.eResult.defense:
			cardList.Sort((a, b)=>{
				int ret = b.UnitData.Ability.Defence - a.UnitData.Ability.Defence;
				if(ret == 0){
					ret = a.Number - b.Number;
				}
				return ret;	});
			break;
		case SortDialog.eResult.type:
			cardList.Sort((a, b)=>{
				int ret =(int)a.UnitData.MstUnitData.Type - (int)b.UnitData.MstUnitData.Type;
				if(ret == 0){
					ret = a.Number - b.Number;
				}
				return ret;	});
			break;
		case SortDialog.eResult.range:
			cardList.Sort((a, b)=>{
				int ret =(int)(b.UnitData.MstUnitData.AttackRange - a.UnitData.MstUnitData.AttackRange);
				if(ret == 0){
					ret = a.Number - b.Number;
				}
				return ret;	});
			break;
		case SortDialog.eResult.speed:
			cardList.Sort((a, b)=>{
				int ret =b.UnitData.Ability.Speed - a.UnitData.Ability.Speed;
				if(ret == 0){
					ret = a.Number - b.Number;
				}
				return ret;	});
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Renumbers lastIndex in sorted order and places every card again, with material cards after
	/// the last unit card. With 13 cards, 6 per row and a start y of -5, end.y becomes -(-5 - 3 *
	/// 8.3 + 16.6) = 13.3, plus coordinateY.
	/// </summary>
	public void DressFunc()
	{
		int limit = 0, cardNo=0;
		Vector3 pos = StartDrawPos;
		end = pos;
		end.y = -(end.y - (TotalCardCount + line_cards - 1) / line_cards * 8.3f + 16.6f);
		end.y += coordinateY;
		// カードリストをソートして再配置
		foreach (unitBoxCard card in cardList)
		{
			card.lastIndex = cardNo++;
			card.gameObject.transform.localPosition = pos;
			// Each card is given the current sort mode.
			card.StatusValue = lastSort;
			pos.x += 9.0f;
			limit = (limit + 1) % line_cards;
			if (limit == 0)
			{
				pos.x = StartDrawPos.x;
				pos.y += CardShiftY;
			}
		}

		// カードリストの最後にマテリアルカードを配置
		foreach(CcMaterialCard card in materialList){
			card.transform.localPosition = pos;
			pos.x += 9.0f;
			limit = (limit + 1) % line_cards;
			if (limit == 0)
			{
				pos.x = StartDrawPos.x;
				pos.y += CardShiftY;
			}
		}
		
		ScrollBarRefresh();
	}

	/// <summary>
	/// Unlike the call in showBoxMultiple, this Init call passes no coordinateY argument.
	/// </summary>
	public void ScrollBarRefresh(){
		if(scrollbar != null)
		{
			scrollbar.Init(26f + ScrollRange - coordinateY * 2, 26f - coordinateY * 2);
		}
	}

	public void FavoriteChk()
	{
		// ボックス内のカードすべてにデータを再設定する処理
		foreach (unitBoxCard card in cardList)
		{
			// Assigning the same object runs the card's UnitData setter again.
			card.UnitData = card.UnitData;
		}
	}	
	
	// パーティ編成で出現する、グレーかノーマルかを判断する関数
	public void PartyComplete(bool flag)
	{
		foreach (unitBoxCard unit in cardList)
		{
			if( unit.Cond == global::unitBoxCard.CardPhase.Normal )
				unit.GrayedChange( flag );
			
			if( unit.Cond == global::unitBoxCard.CardPhase.Selected )
				unit.GrayedChange( !flag );//選択状態にしたほうのは、逆めに変更することで一枚だけ色が変化しないようにする
			
		}
	}
}
