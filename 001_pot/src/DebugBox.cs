/*
 * Lays out one debug card per master unit in a grid and reorders that grid on demand. showBox or
 * showBoxMultiple creates the cards from the unit library, places them row by row and wires each
 * card's touch events. The sort methods reorder cardList, and DressFunc then repositions the cards
 * and renumbers their tap ids so that a tap's id indexes cardList. sortDebugFilter also picks at
 * most one unit per base doll type, ranks the picks under four metrics and writes a numbered
 * summary to the Unity log. The metric comparators return the sign of b minus a, so higher values
 * sort first.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugBox : Control
{
	//----------------------------------------------------------------------
	// const
	//----------------------------------------------------------------------
	const float startWidth = 1; //カードの開始位置（横方向）
	const float startHeight = -5; //カードの開始位置（縦方向）

	const float CardShiftX = 9f; //カードの移動量（横方向）
	const float CardShiftY = -8.3f; //カードの移動量（縦方向）


	//----------------------------------------------------------------------
	// SerializeField
	//----------------------------------------------------------------------
	[SerializeField]
	GameObject	debugBoxCardPrefab;				//カード表示用プレハブ
	[SerializeField]
	Transform	itemBase;			//アイテム表示の土台

	//--------------------------------------------------------------------
	// イベント定義
	//--------------------------------------------------------------------
	public delegate void CardEvent( long idCard, DebugBoxCard objCard ); 
	/// <summary>
	/// Vertical offset added to end.y after the row-count formula; showBox resets it to 0.
	/// </summary>
	float coordinateY;

	//--------------------------------------------------------------------
	// public 変数
	//--------------------------------------------------------------------
	public CardEvent   onSelectCardEvent      = null; //カードが選択された時のイベント
	/// <summary>
	/// Keys for sortDebugFilter. The rank loop walks every value below max, so max counts the
	/// kinds; as a sort key it picks no metric, and setRank ignores it.
	/// </summary>
	public enum DebugSortKind{
		rHp,
		c_rHp,
		dps,
		c_dps,
		max,
	};

	//----------------------------------------------------------------------
	// private 変数
	//----------------------------------------------------------------------
	int line_cards = 6;									//一行のカード数
	Vector3 end = Vector3.zero;							//終端位置
	List<DebugBoxCard> cardList = new List<DebugBoxCard>();	//カード情報
	private SortDialog.eResult lastSort;

	//----------------------------------------------------------------------
	// get property(staticじゃないわよ）
	//----------------------------------------------------------------------
	private Vector3 StartDrawPos {
		get {
			Vector3 Pos = new Vector3( startWidth, startHeight, 0.0f );
			return Pos;
		}
	}
	/// <summary>
	/// Returns the live list, which card_onTaped indexes by tap id.
	/// </summary>
	public List<DebugBoxCard> CardList
	{
		get
		{
			return cardList;
		}
	}

	//--------------------------------------------------------------------
	public void showBox( int line, int box, SortDialog.eResult eSort )
	{
		//ダイアログを生成
		line_cards = line;
		// Starts the grid with no vertical offset.
		coordinateY = 0;
		showBoxMultiple(line, box, eSort,coordinateY);
	}

	/// <summary>
	/// Card order on creation follows the order of pot.MstData.LibraryUnit.Data.
	/// </summary>
	public List<pot.MstUnitData> getUnitDataByOder(){
		return pot.MstData.LibraryUnit.Data;
	}
	//--------------------------------------------------------------------
	public void showBoxMultiple( int line, int box, SortDialog.eResult eSort,float cY )
	{
		//ダイアログを生成
		line_cards = line;
		// line sets the cards per row and must be at least 1, because it is the modulo in the row
		// counter and the divisor in the end formula. Cards are appended to cardList, so cards
		// from an earlier call stay in the list and count toward end.y.
		coordinateY = cY;
		List<pot.MstUnitData> datalist = getUnitDataByOder();

		// line_count counts cards within the current row; id_count gives each card its index in
		// cardList.
		int line_count = 0;
		int id_count = 0;

		//カードの描画座標設定
		Vector3 positon = StartDrawPos;
		// end starts at the start position, so its y is -5 when the end formula below runs.
		end = positon;

		//カードを順に表示
		foreach(pot.MstUnitData mstUnit in datalist)
		{
			//カードを生成
			DebugBoxCard card = DebugBoxCard.show(debugBoxCardPrefab, mstUnit);
			// Parenting comes first so that the position is taken relative to itemBase.
			card.transform.parent = itemBase;
			card.transform.localPosition = positon;
			//レイヤーの設定
			GameObjectCommon.ChildLayerUnifyAll( card.gameObject, itemBase.gameObject.layer );
			
			//イベント設定
			card.Tap.Id = id_count++;
			card.Tap.controlOnPressed += new Control.controlTouchEvent(onPressed);
			card.Tap.controlOnReleased += new Control.controlTouchEvent(onReleased);
			card.Tap.controlOnMoved += new Control.controlTouchEvent(onMoved);
			card.Tap.controlOnTaped += new Control.controlTouchEvent(onTaped);
			// This route forwards the tapped card to onSelectCardEvent through card_onTaped.
			card.Tap.onTapedEvent += card_onTaped;
			
			//カードを保存
			cardList.Add(card);
			
			//位置を記憶
			positon.x += CardShiftX;
			// With 6 per row, the sixth card brings the count back to 0, so the seventh card sits
			// at x 1, y -5 - 8.3 = -13.3.
			line_count = (line_count + 1) % line_cards;
			if(line_count == 0)
			{
				positon.x = StartDrawPos.x;
				positon.y += CardShiftY;
			}
		}

		//終端位置を算出
		end.y = -(end.y - ((cardList.Count + (line_cards - 1)) / line_cards) * 14.0f + 28.0f);
		end.y += coordinateY;
	}
	//--------------------------------------------------------------------
	void card_onTaped( Control sender, int id, int status)
	{
		// Without a subscriber the tap is ignored. The first argument is the literal 0, and id
		// must be the card's current index, which DressFunc keeps up to date after each sort.
		if(onSelectCardEvent != null)
			onSelectCardEvent(0, CardList[id]);
	}
	//----------------------------------------------------------
	//	ソート処理
	//----------------------------------------------------------
	public void sort(SortDialog.eResult eSort)
	{
		// sortFunc only reorders the list; DressFunc must follow so that positions and tap ids
		// match the new order.
		sortFunc(eSort);
		DressFunc();
	}
	/// <summary>
	/// Puts the highest HP × defence / 100 first; ties fall to ascending attribute, then ascending
	/// rarity.
	/// </summary>
	private void sortReitoHp() {
		cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
			int result = compRitoHp(a,b);
			if(result == 0){ result = cmp_attribute(a,b); }
			if(result == 0){ result = cmp_rarity(a,b); }
			if(result == 0){ result = cmp_date(a,b); }
			if(result == 0){ result = cmp_index(a,b); }
			return result;
		});
		DressFunc ();
	}
	/// <summary>
	/// Same order, by that value per point of cost.
	/// </summary>
	private void sortCostRaiteHp() {
		cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
			int result = compCostRitoHp(a,b);
			if(result == 0){ result = cmp_attribute(a,b); }
			if(result == 0){ result = cmp_rarity(a,b); }
			if(result == 0){ result = cmp_date(a,b); }
			if(result == 0){ result = cmp_index(a,b); }
			return result;
		});
		DressFunc ();
	}
	/// <summary>
	/// Puts the highest attack per attack-speed unit first.
	/// </summary>
	private void sortDps() {
		cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
			int result = compDps(a,b);
			if(result == 0){ result = cmp_attribute(a,b); }
			if(result == 0){ result = cmp_rarity(a,b); }
			if(result == 0){ result = cmp_date(a,b); }
			if(result == 0){ result = cmp_index(a,b); }
			return result;
		});
		DressFunc ();
	}
	/// <summary>
	/// Puts the highest attack per speed unit per point of cost first.
	/// </summary>
	private void sortCostDps() {
		cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
			int result = compCostDps(a,b);
			if(result == 0){ result = cmp_attribute(a,b); }
			if(result == 0){ result = cmp_rarity(a,b); }
			if(result == 0){ result = cmp_date(a,b); }
			if(result == 0){ result = cmp_index(a,b); }
			return result;
		});
		DressFunc ();
	}
	/// <summary>
	/// Puts R-rarity units first, then ascending unit Type, then attribute and rarity.
	/// </summary>
	public void sortRType()
	{
		cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
			int result = compRType(a,b,pot.RarityKind.R);
			if(result == 0){ result = (int)(a.mstUnit.Type - b.mstUnit.Type); }
			if(result == 0){ result = cmp_attribute(a,b); }
			if(result == 0){ result = cmp_rarity(a,b); }
			if(result == 0){ result = cmp_date(a,b); }
			if(result == 0){ result = cmp_index(a,b); }
			return result;
		});
		DressFunc ();
	}

	public void sortDebugFilter(pot.RarityKind rarity,DebugBox.DebugSortKind sort_kind){
		// Sorting the chosen rarity first puts all of its cards ahead of the rest, which lets the
		// scan below stop at the first card of another rarity.
		cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
			return sortDebugFilterEvent(a,b,rarity,sort_kind);
		});

		// list keeps at most one card per base doll type (see Append); str_list drops identical
		// summary lines.
		DebugFilterSortDataList list = new DebugFilterSortDataList();
		HashSet<string> str_list = new HashSet<string>();

		foreach (DebugBoxCard card in cardList) {
			if (card == null) {
				continue;
			}
			// With _none_ every card qualifies; otherwise the break ends the scan at the first
			// card of another rarity. Cards with Number 0 and doll types that checkDollType
			// rejects are skipped.
			if (rarity == pot.RarityKind._none_ || card.mstUnit.Rarity == rarity) {
				if (card.mstUnit.Number == 0) {
					continue;
				}
				if (checkDollType (card.mstUnit.DollType )) {
					list.Append(card);
				}
			} else {
				break;
			}
		}

		//★とかいろいろなもので抽出する場合。数が足りない間はレアリティを変えて追加する
		{
			// While the list holds 16 or fewer picks, the rarities cast from i = 1 to 4 are tried
			// in turn. For each one, cardList is re-sorted with that rarity first and its eligible
			// cards are appended until the count reaches 16.
			int limit_num = 16; //これ以上及第もフィルター処理をする
			for(int i = 1 ; i < 5 ; i++ ) {
				if(list.DataCount <= limit_num){
					cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
						return sortDebugFilterEvent(a,b,(pot.RarityKind)i,sort_kind);
					});
					foreach (DebugBoxCard card in cardList) {
						if (card == null) {
							continue;
						}
						if (card.mstUnit.Number != 0 &&
						    i == (int)card.mstUnit.Rarity &&
						    checkDollType (card.mstUnit.DollType)) {
							list.Append (card);
						}
						if (list.DataCount >= limit_num) {
							break;
						}
					}
				} else {
					break;
				}
			}
		}

		//一度フィルターをかけた地点でもデータ量を多く持っているデータなのでソートをかけ
		{
			// For each metric the picks are sorted with no rarity priority, and each pick stores
			// its 1-based position as its rank; for example, the third-highest DPS pick gets dps =
			// 3.
			for(int i = 0 ; i < (int)DebugSortKind.max ; i ++){
				list.Data.Sort (( DebugFilterSortData a, DebugFilterSortData b )=>{
					return sortDebugFilterEvent(a.card,b.card,pot.RarityKind._none_,(DebugSortKind)i);
				});
				int ran = 1;
				foreach (DebugFilterSortData data in list.Data) {
					if(data == null){
						continue;
					}
					data.setRank((DebugSortKind)i, ran);
					ran ++;
				}
			}
		}

		// The summary lines follow the order of the requested metric.
		list.Data.Sort (( DebugFilterSortData a, DebugFilterSortData b )=>{
			//すきなようにした
			return sortDebugFilterEvent(a.card,b.card,pot.RarityKind._none_,sort_kind);
		});
		foreach (DebugFilterSortData data in list.Data) {
			if(data == null){
				continue;
			}
			// Each line holds the doll type, the resource name, the cost, and each of the four
			// values with its rank in parentheses.
			if(checkDollType (data.Type)){
				str_list.Add (string.Format ("{0} {1}\nR:コスト{2}\nDEFDPS :{3}({7})\nCDEFDPS:{4}({8})\nATKDPS :{5}({9})\nCATKDPS:{6}({10})\n",
				                             data.card.mstUnit.DollType.ToString(),
				                             data.card.mstUnit.ResName,
				                             data.card.usrUnit.Cost,
				                             RaiteHp (data.card.usrUnit),
				                             CostRaiteHp (data.card.usrUnit),
				                             AttackSecond (data.card.usrUnit),
				                             CostAttackSecond(data.card.usrUnit),
				                             data.rHp,
				                             data.c_rHp,
				                             data.dps,
				                             data.c_dps
				                             ));
			}
		}
		
		// Lines are numbered from 1 in the HashSet's enumeration order and logged as one message.
		System.Text.StringBuilder sb = new System.Text.StringBuilder ();
		int cnt = 1;
		foreach (string text in str_list) {
			sb.AppendFormat ("{0}{1}\n",cnt, text);
			cnt ++;
		}
		Debug.Log (sb.ToString ());


		// The passes above left cardList sorted by the last rarity tried, so it is re-sorted by
		// the requested rarity and metric before the layout is refreshed.
		cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
			//すきなようにした
			return sortDebugFilterEvent(a,b,rarity,sort_kind);
		});
		DressFunc ();
	}
	/// <summary>
	/// With rarity _none_ the rarity key is dropped. Otherwise cards of that rarity come first,
	/// then the metric with higher values first, then ascending Type, attribute and rarity.
	/// </summary>
	int sortDebugFilterEvent(DebugBoxCard a ,DebugBoxCard b,pot.RarityKind rarity,DebugSortKind sort_kind){
		int result = compRType(a,b,rarity);
		if(rarity == pot.RarityKind._none_){
			result = 0;//もはやいみないね
		}
		if(result == 0){
			switch(sort_kind){
				case DebugSortKind.rHp :			result = compRitoHp(a,b); break;
				case DebugSortKind.c_rHp :			result = compCostRitoHp(a,b); break;
				case DebugSortKind.dps :			result = compDps(a,b); break;
				case DebugSortKind.c_dps :			result = compCostDps(a,b); break;
			}
		}
		if(result == 0){ result = (int)(a.mstUnit.Type - b.mstUnit.Type); }
		if(result == 0){ result = cmp_attribute(a,b); }
		if(result == 0){ result = cmp_rarity(a,b); }
		if(result == 0){ result = cmp_date(a,b); }
		if(result == 0){ result = cmp_index(a,b); }
		return result;
	}
	/// <summary>
	/// Holds one pick with its 1-based rank under each metric; a rank stays 0 until setRank sets
	/// it.
	/// </summary>
	private class DebugFilterSortData{
		public DebugBoxCard card;
		public int rHp;
		public int c_rHp;
		public int dps;
		public int c_dps;
		public DebugFilterSortData(DebugBoxCard c){
			this.card = c;
		}
		/// <summary>
		/// A null card yields _none_, which checkDollType rejects, so such an entry is left out of
		/// the summary.
		/// </summary>
		public pot.DollAttackType Type{
			get{
				if(card == null){
					return pot.DollAttackType._none_;
				}
				return card.mstUnit.DollType;
			}
		}
		public void setRank(DebugSortKind i,int ran){
			switch (i) {
			case DebugSortKind.rHp:		rHp		= ran;	break;
			case DebugSortKind.c_rHp:	c_rHp	= ran;	break;
			case DebugSortKind.dps:		dps		= ran;	break;
			case DebugSortKind.c_dps:	c_dps	= ran;	break;
			}
		}
	}
	private class DebugFilterSortDataList{
		
		List<DebugFilterSortData> data = new List<DebugFilterSortData>();
		
		public List<DebugFilterSortData> Data{
			get{
				return data;
			}
		}
		
		/// <summary>
		/// Skips null cards and cards whose base doll type is already present, so the list never
		/// holds two cards of one base type.
		/// </summary>
		public void Append(DebugBoxCard card){
			if(card == null){
				return;
			}
			if(ContainsDollType(card.mstUnit.DollType)){
				return;
			}
			this.data.Add (new DebugFilterSortData(card));
		}
		
		public bool ContainsDollType(pot.DollAttackType type){
			foreach (DebugFilterSortData data in this.data) {
				if(data == null){
					continue;
				}
				// Names are compared with Ⅱ and Ⅲ removed, so types whose names differ only by
				// those marks count as one; the scan is linear on every Append.
				string str1 = pot.GetValueEnum.GetDollTypeName(data.Type);
				string str2 = pot.GetValueEnum.GetDollTypeName(type);
				str1 = str1.Replace("Ⅱ", string.Empty);
				str1 = str1.Replace("Ⅲ", string.Empty);
				str2 = str2.Replace("Ⅱ", string.Empty);
				str2 = str2.Replace("Ⅲ", string.Empty);
				if(str1 == str2){
					return true;
				}
			}
			return false;
		}
		
		public int DataCount{
			get{
				return this.data.Count;
			}
		}
	}

	/// <summary>
	/// Only these six doll types count for the debug summary; any other, including _none_, returns
	/// false.
	/// </summary>
	private bool checkDollType(pot.DollAttackType type){
		switch (type) {
			case pot.DollAttackType.fighter:
		case pot.DollAttackType.rider	:
		case pot.DollAttackType.magic_knight:
		case pot.DollAttackType.wizard	:
		case pot.DollAttackType.hunter	:
		case pot.DollAttackType.healer	:
				return true;
		}
		return false;
	}

	private int compRitoHp(DebugBoxCard a ,DebugBoxCard b){
		// This is the sign of b minus a. For example, a at 500 and b at 800 give f = 300 and a
		// result of 1, so b sorts before a. Equal values, including two null units that both score
		// 0, compare equal.
		float f = RaiteHp (b.usrUnit) - RaiteHp (a.usrUnit);
		int result = 0;
		if(f < 0){
			result = -1;
		}else if(f > 0){
			result = 1;
		}else {
			result = 0;
		}
		return result;
	}

	private int compCostRitoHp(DebugBoxCard a ,DebugBoxCard b){
		float f = CostRaiteHp (b.usrUnit) - CostRaiteHp (a.usrUnit);
		int result = 0;
		if(f < 0){
			result = -1;
		}else if(f > 0){
			result = 1;
		}else {
			result = 0;
		}
		return result;
	}

	private int compDps(DebugBoxCard a ,DebugBoxCard b){
		// Same descending sign test, applied to attack per speed unit.
		float f = AttackSecond (b.usrUnit) - AttackSecond (a.usrUnit);
		int result = 0;
		if(f < 0){
			result = -1;
		}else if(f > 0){
			result = 1;
		}else {
			result = 0;
		}
		return result;
	}

	private int compCostDps(DebugBoxCard a ,DebugBoxCard b){
		float f = CostAttackSecond (b.usrUnit) - CostAttackSecond (a.usrUnit);
		int result = 0;
		if(f < 0){
			result = -1;
		}else if(f > 0){
			result = 1;
		}else {
			result = 0;
		}
		return result;
	}

	private int compRType(DebugBoxCard a ,DebugBoxCard b,pot.RarityKind rarity){
		// The value is 1 when the unit has the given rarity. Taking b minus a sorts a matching
		// card before a non-matching one; two matching cards or two non-matching cards tie.
		int num1 = (b.usrUnit.Rarity == rarity ? 1 : 0) ; 
		int num2 = (a.usrUnit.Rarity == rarity ? 1 : 0) ;
		int num = num1 - num2;
		int result = 0;
		if(num < 0){
			result = -1;
		}else if(num > 0){
			result = 1;
		}else {
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Example: Hp 1000 and Defence 50 give 1000 × 50 / 100 = 500. A null unit scores 0.
	/// </summary>
	public static float RaiteHp( pot.UsrUnitData unit){
		if (unit == null) {
			return 0;
		}
		float HP = unit.Ability.Hp;
		float defence = unit.Ability.Defence;
		float raiteHp = HP * defence / 100.0f;
		return raiteHp;
	}

	public static float CostRaiteHp( pot.UsrUnitData unit){
		if (unit == null) {
			return 0;
		}
		// Divides by cost, so a cost-10 unit that scores 500 above gets 50.
		float cost = 1.0F / unit.Cost;
		float raiteHp = RaiteHp (unit);
		float ret = raiteHp * cost;
		return ret;
	}

	public static float AttackSecond( pot.UsrUnitData unit){
		if (unit == null) {
			return 0;
		}
		// Attack divided by AttackSpeedValue: attack 300 at a value of 1.5 gives 200.
		float rate = ( 1.0f / unit.MstUnitData.AttackSpeedValue );
		float attack = unit.Ability.Attack;
		float ret = attack * rate;
		return ret;
	}
	
	public static float CostAttackSecond( pot.UsrUnitData unit){
		if (unit == null) {
			return 0;
		}
		
		float cost = 1.0F / unit.Cost;
		float attack = AttackSecond (unit);
		float ret = attack * cost;
		return ret;
	}

	public void sortFunc(SortDialog.eResult eSort) {
		// Records the order before sorting; a value with no case falls through the switch and
		// leaves cardList unchanged.
		this.lastSort = eSort;
		switch(eSort) {
		//お気に入り優先
		case SortDialog.eResult.favorite:
			cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
				int result = cmp_favorite( a, b );
				if(result == 0){ result = cmp_attribute(a,b); }
				if(result == 0){ result = cmp_rarity(a,b); }
				if(result == 0){ result = cmp_date(a,b); }
				if(result == 0){ result = cmp_index(a,b); }
				return result;
			});
			break;
			//取得日時優先
		case SortDialog.eResult.acquisitionDate:
			cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
				int result = cmp_date( a, b );
				if(result == 0){ result = cmp_attribute(a,b); }
				if(result == 0){ result = cmp_rarity(a,b); }
				if(result == 0){ result = cmp_index(a,b); }
				return result;
			});
			break;
			//レアリティ優先
		case SortDialog.eResult.rarity:
			cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
				// The arguments are swapped so that higher rarity sorts first.
				int result = cmp_rarity( b, a );
				if(result == 0){ result = cmp_attribute(a,b); }
				if(result == 0){ result = cmp_date(a,b); }
				if(result == 0){ result = cmp_index(a,b); }
				return result;
			});
			break;
			//Lv優先
		case SortDialog.eResult.level:
			cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
				int result = 0;
				if(result == 0){ result = cmp_attribute(a,b); }
				if(result == 0){ result = cmp_rarity(a,b); }
				if(result == 0){ result = cmp_date(a,b); }
				if(result == 0){ result = cmp_index(a,b); }
				return result;
			});
			break;
			//コスト優先
		case SortDialog.eResult.cost:
			cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
				// Lower cost first.
				int result = a.mstUnit.Cost - b.mstUnit.Cost;
				if(result == 0){ result = cmp_attribute(a,b); }
				if(result == 0){ result = cmp_rarity(a,b); }
				if(result == 0){ result = cmp_date(a,b); }
				if(result == 0){ result = cmp_index(a,b); }
				return result;
			});
			break;
			//属性
		case SortDialog.eResult.attribute:
			cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
				int result = cmp_attribute( a, b);
				if(result == 0){ result = cmp_rarity(a,b); }
				if(result == 0){ result = cmp_date(a,b); }
				if(result == 0){ result = cmp_index(a,b); }
				return result;
			});
			break;
			//HP
		case SortDialog.eResult.hp:
			cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
				int result = 0;
				if(result == 0){ result = cmp_attribute(a,b); }
				if(result == 0){ result = cmp_rarity(a,b); }
				if(result == 0){ result = cmp_date(a,b); }
				if(result == 0){ result = cmp_index(a,b); }
				return result;
			});
			break;
			//攻撃力
		case SortDialog.eResult.attack:
			cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
				int result = 0;
				if(result == 0){ result = cmp_attribute(a,b); }
				if(result == 0){ result = cmp_rarity(a,b); }
				if(result == 0){ result = cmp_date(a,b); }
				if(result == 0){ result = cmp_index(a,b); }
				return result;
			});
			break;
			//防御力
		case SortDialog.eResult.defense:
			cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
				int result = 0;
				if(result == 0){ result = cmp_attribute(a,b); }
				if(result == 0){ result = cmp_rarity(a,b); }
				if(result == 0){ result = cmp_date(a,b); }
				if(result == 0){ result = cmp_index(a,b); }
				return result;
			});
			break;
			//種類順
		case SortDialog.eResult.type:
			cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
				// Ascending unit Type.
				int result = (int)(a.mstUnit.Type - b.mstUnit.Type);
				if(result == 0){ result = cmp_attribute(a,b); }
				if(result == 0){ result = cmp_rarity(a,b); }
				if(result == 0){ result = cmp_date(a,b); }
				if(result == 0){ result = cmp_index(a,b); }
				return result;
			});
			break;
			//射程順
		case SortDialog.eResult.range:
			cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
				// Taking b minus a puts the longer attack range first.
				int result = (int)(b.mstUnit.AttackRange - a.mstUnit.AttackRange);
				if(result == 0){ result = cmp_attribute(a,b); }
				if(result == 0){ result = cmp_rarity(a,b); }
				if(result == 0){ result = cmp_date(a,b); }
				if(result == 0){ result = cmp_index(a,b); }
				return result;
			});
			break;
			//攻撃速度順
		case SortDialog.eResult.speed:
			cardList.Sort (( DebugBoxCard a, DebugBoxCard b )=>{
				int result = 0;
				if(result == 0){ result = cmp_attribute(a,b); }
				if(result == 0){ result = cmp_rarity(a,b); }
				if(result == 0){ result = cmp_date(a,b); }
				if(result == 0){ result = cmp_index(a,b); }
				return result;
			});
			break;
		}
	}

	//レイアウトを更新
	public void DressFunc()
	{
		//描画パラメーター
		int count = 0;
		// Runs the same grid walk as showBoxMultiple over the existing cards without creating any.
		// Renumbering the tap ids here keeps card_onTaped pointing at the tapped card after a
		// sort.
		int id_count = 0;
		Vector3 Positon = StartDrawPos;
		end = Positon;
		//カードの描画座標設定
		foreach(DebugBoxCard card in cardList)
		{
			// A null entry takes no slot and no id.
			if(card == null)
			{
				continue;
			}
			card.Tap.Id = id_count++;
			
			//位置設定
			card.transform.localPosition = Positon;
			
			//位置を記憶
			Positon.x += CardShiftX;
			count = (count + 1) % line_cards;
			if(count == 0)
			{
				Positon.x = StartDrawPos.x;
				Positon.y += CardShiftY;
			}
		}
		//終端位置を算出
		end.y = -(end.y - ((cardList.Count + (line_cards - 1)) / line_cards) * 14.0f + 28.0f);
		end.y += coordinateY;
	}

	//お気に入り比較
	int cmp_favorite( DebugBoxCard a, DebugBoxCard b )
	{
		return 0;
	}
	//日時比較
	int cmp_date( DebugBoxCard a, DebugBoxCard b )
	{
		return 0;
	}
	//属性比較
	int cmp_attribute( DebugBoxCard a, DebugBoxCard b )
	{
		// Ascending attribute, by enum difference.
		return (int)(a.mstUnit.Zokusei - b.mstUnit.Zokusei);
	}
	//レアリティ比較
	int cmp_rarity( DebugBoxCard a, DebugBoxCard b )
	{
		// Ascending rarity, by enum difference.
		return (int)(a.mstUnit.Rarity - b.mstUnit.Rarity);
	}
	int cmp_number( DebugBoxCard a, DebugBoxCard b)
	{
		return a.mstUnit.Number - b.mstUnit.Number;
	}
	//インデックス比較
	int cmp_index( DebugBoxCard a, DebugBoxCard b)
	{
		return 0;
	}

}
