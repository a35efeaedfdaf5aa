/*
 * Builds and drives a scrollable grid of library cards. showBox and showBoxMultiple create one
 * bookBoxCard under itemBase for each master unit with a positive Number, fill it from the
 * player's book data when the unit is owned, and wire its touch events back to this box. sort then
 * reorders cardList, and DressFunc re-lays the grid and sets the stat each card shows. Each frame
 * onUpdate applies fling inertia, pulls itemBase back between top.y and end.y, and feeds the
 * scrollbar. Card presses and taps reach listeners as onPressedCardEvent and onSelectCardEvent
 * with the unit's MstID.
 */
using UnityEngine;
using System.Collections.Generic;
using pbrTest;

public class bookBox : Control
{
    /// <summary>
    /// csにオブジェクトを紐付けする時の保険を掛けとく
    /// </summary>
    public override void onAwake()
    {
        // 万が一上手く行かない場合に機能しない状況を少しでも減らす
        if( ui_root.instance != null )
        { camera2d = ui_root.instance.controlCamera; }

    }

    /// <summary>
    /// PrefabにオブジェクトをSerializeしておく
    /// </summary>
	public Camera camera2d;
	public GameObject bookBoxCard;
	public GameObject itemBase;
    /// <summary>
    /// Cards per row. It is also the modulo in the layout loops and the divisor in the end.y
    /// formula, so it must be nonzero.
    /// </summary>
    [SerializeField] private int line_cards = 7;
    /// <summary>
    /// The x step between neighbouring cards, with virticalGap as the y step between rows, both in
    /// itemBase local units.
    /// </summary>
    [SerializeField] private float horizontaGap = (9f);
    [SerializeField] private float virticalGap = (9f);
    private List<bookBoxCard> cardList = new List<bookBoxCard>();
    /// <summary>
    /// Scroll bounds for itemBase's local y: top is the starting rest position and end the furthest
    /// allowed shift. A y of exactly 0 is read as not set yet in onStart.
    /// </summary>
    private Vector3 top = Vector3.zero;
    private Vector3 end = Vector3.zero;
    private Rect rect;
    [SerializeField]
    private Scrollbar scrollbar;

    /// <summary>
    /// データを取得。自作ファイル名：unitListBox.csの参照していたプロパティを使用
    /// </summary>
    /// <value>The card list.</value>
    public List<bookBoxCard> CardList
    {
        get { return cardList; }
    }

    /// <summary>
    /// スクロール範囲を取得
    /// </summary>
    public float ScrollRange
    {
        // Distance itemBase may travel; for example, top.y 0 and end.y 18 give 18.
        get { return this.end.y - this.top.y; }
    }

	public override void onStart() {
		// A y of 0 counts as unset, so bounds already written by showBoxMultiple before onStart
		// survive. Otherwise both bounds start at itemBase's current position, giving a range of
		// 0.
		if (this.top.y == 0f)
			this.top = this.itemBase.transform.localPosition;
		if (this.end.y == 0f)
			this.end = this.itemBase.transform.localPosition;
        this.initViewport();
        this.updateViewport();
	}

	public override void onUpdate()
	{
		this.updateViewport ();
		// Inertia and the bounce run only while no finger is down; while pressed, onMoved moves
		// the content directly.
		if (!this.focused) {
            Vector3 newPos = this.itemBase.transform.localPosition;
			// Velocity decays by a factor of 1.25 per frame, for example 10, 8, 6.4, so a fling
			// slows down without a timer.
			this.velocity /= 1.25f;
			newPos += new Vector3 (0f, this.velocity, 0f);
			// Past a bound, the content is pulled back a tenth of the overshoot each frame. For
			// example, 20 below top.y moves up 2, which gives an eased bounce instead of a hard
			// clamp.
			if (this.top.y > newPos.y)
				newPos.y += (this.top.y - newPos.y) * 0.1f;
			if (this.end.y < newPos.y)
				newPos.y += (this.end.y - newPos.y) * 0.1f;
			this.itemBase.transform.localPosition = newPos;
		}
        // スライダーの移動
        if (this.scrollbar != null)
        {
            // BarValue is the scroll offset from top: 0 at the start and ScrollRange at the end.
            this.scrollbar.BarValue = this.itemBase.transform.localPosition.y - this.top.y;
        }
	}

	/// <summary>
	/// True between a press and a release on this box or on any wired card; it suspends inertia in
	/// onUpdate.
	/// </summary>
	private bool focused;

    /// <summary>
    /// The last drag delta in y, reused as the fling speed after release.
    /// </summary>
    private float velocity;

	public override void onPressed( Control sender, Vector2 pos, Vector2 dif )
	{
        this.focused = true;
        
        // Cards forward their presses with themselves as sender, so a press on a card reaches
        // listeners through card_onPressed.
        this.card_onPressed(sender);
    }


	public override void onReleased( Control sender, Vector2 pos, Vector2 dif )
	{
		this.focused = false;

        if (this.selectedCard != null)
        {
            this.selectedCard.visibled = true;
        }
    }

	public override void onMoved( Control sender, Vector2 pos, Vector2 dif )
	{
        // A drag moves itemBase by the pointer's y delta and keeps that delta as the velocity for
        // the fling after release.
        this.itemBase.transform.position += new Vector3 (0f, dif.y, 0f);
        this.velocity = dif.y;
	}

    /// <summary>
    /// カードをタッチ時の処理
    /// </summary>
    /// <param name="sender"></param>
    private void card_onPressed(Control sender)
    {
        // Only bookBoxCard senders raise the event; a press on the box itself, or a null sender,
        // does nothing.
        if (sender != null)
        {
            bookBoxCard item = sender as bookBoxCard;

            if (item != null){
                if (this.onPressedCardEvent != null){
                    this.onPressedCardEvent(item.UnitData.MstID, item);
                }
                return;
            }
        }
    }


    /// <summary>
    /// Hooked to each card's onTapedEvent in showBoxMultiple. It raises onSelectCardEvent with the
    /// card's book MstID and the card, and ignores id and status.
    /// </summary>
    private void card_onTaped(Control sender, int id, int status)
    {
        if (sender != null)
        {
            bookBoxCard item = sender as bookBoxCard;

            if (item != null){
                if (this.onSelectCardEvent != null){
                    this.onSelectCardEvent(item.UnitData.MstID, item);
                }
                return;
            }
        }
    }

	private float aspect;
	/// <summary>
	/// Offset added to end.y and taken off the scrollbar sizing. It is kept so that DressFunc and
	/// ScrollBarRefresh reuse the value given to showBoxMultiple.
	/// </summary>
	private float coordinateY;

	private void initViewport()
	{
	}

	private void updateViewport()
	{
	}

    /// <summary>
    /// The mode last passed to sortFunc; DressFunc pushes it to every card so each card shows the
    /// matching stat.
    /// </summary>
    private SortDialog.eResult lastSort;

    /// <summary>
    /// 入力データを取得
    /// </summary>
    /// <param name="eSort"></param>
    /// <returns></returns>
    public Dictionary<int, pot.UsrBookUnitData>  getUnitDataByOder(SortDialog.eResult eSort) {
		// ブックハンターの状況のデータの保持している部分
		return pot.UsrData.Book.Data;
    }

    

    /// <summary>
    /// カードの詳細を開く時に通常実施
    /// </summary>
    /// <param name="box"></param>
    /// <param name="eSort"></param>
	public void showBox(int box, SortDialog.eResult eSort) {
        // showBox always uses an offset of 4, while showBoxMultiple accepts any offset.
        this.coordinateY = 4;
        showBoxMultiple(box, eSort, this.coordinateY );
        // 表示日時の確定と保存
		pot.UsrData.Book.LastDate = ui_root.instance.GetNowTime();
    }
    
    /// <summary>
    /// 追加設定してきました
    /// </summary>
    /// <param name="box"></param>
    /// <param name="eSort"></param>
    /// <param name="cY"></param>
    public void showBoxMultiple( int box, SortDialog.eResult eSort, float cY)
    {
        this.coordinateY = cY;
        int lineCounter = 0;
        int cardCounter = 0;
        // Layout starts at x 0, y -5. end is reset to this point, so the end formula below starts
        // from -5.
        Vector3 position = new Vector3( 0f, -5f, 0f );
        this.end = position;

        foreach ( var val in pot.MstData.LibraryUnit.Data)
        {
            // Master entries with a Number of 0 or less get no card.
            if (val.Number <= 0){
                continue;
            }
            GameObject go = Object.Instantiate(this.bookBoxCard) as GameObject;
            // Parenting under itemBase makes the card scroll with it. The layer is copied so the
            // card and its direct children share itemBase's layer.
            go.transform.parent = this.itemBase.transform;
            go.transform.localPosition = position;
            go.layer = this.itemBase.layer;
            // The bound comes from the card's own child count, matching the indexing on the card.
            for( int i = 0, end = go.transform.childCount;  i< end; i++)
            {
                Transform child = go.transform.GetChild(i);
                child.gameObject.layer = this.itemBase.layer;
            }

            bookBoxCard item = go.GetComponent<bookBoxCard>();
            // Owned units get full book data, which also sets master data and builds the card art.
            // Unowned units get only master data, so their UnitData stays null.
            if (pot.UsrData.Book.contains(val.Id)){
                pot.UsrBookUnitData ubud = pot.UsrData.Book.Data[val.Id];
                item.UnitData = ubud;
                // New marks cards opened less than 24 hours before the current time; a card opened
                // 23 hours ago is new, one opened 25 hours ago is not.
                item.New = ( ( ui_root.instance.GetNowTime() - ubud.OpenDate < System.TimeSpan.FromHours(24) ) ? true : false );
            }
            else {
                item.MstUnitData = val;
            }
            // lastIndex holds the creation order here; DressFunc rewrites it after sorting.
            item.lastIndex = cardCounter++;
            
            // Each card's touch events route to this box's handlers, so dragging on a card scrolls
            // the grid and pressing a card sets focused.
            item.controlOnPressed += new Control.controlTouchEvent(this.onPressed);
            item.controlOnReleased += new Control.controlTouchEvent(this.onReleased);
            item.controlOnMoved += new Control.controlTouchEvent(this.onMoved);
            item.controlOnTaped += new Control.controlTouchEvent(this.onTaped);
            item.onTapedEvent += new Control.Event(this.card_onTaped);
            // Cards are appended; cardList is not cleared here, so earlier entries stay in the
            // list.
            this.cardList.Add(item);

            position.x += this.horizontaGap;
            // Wraps after line_cards cards. With 7 per row and a gap of 9, cards 0 to 6 sit at y
            // -5 with x 0 to 54, and card 7 starts the next row at x 0, y -14.
            lineCounter = ( lineCounter + 1 ) % this.line_cards;
            if (lineCounter == 0)
            {
                position.x = 0f;
                position.y -= this.virticalGap;
            }

        }

        // 【余白入れてます】スクロールできる最下部の設定
        this.end.y = -( end.y - (this.cardList.Count + (this.line_cards - 1)) / this.line_cards * this.virticalGap + this.virticalGap * 2);
        this.end.y += cY;

        // スクロールバー用土台初期化
        if (this.scrollbar != null)
        {
            // The scrollbar is sized from ScrollRange, so this must run after end.y is final; cY
            // is taken off twice and also passed through.
            this.scrollbar.Init( ( 40f + this.ScrollRange - cY * 2 ), 40f - cY * 2, cY );
        }

        // Sorting also re-lays the grid and recomputes end.y, so the layout built above is
        // replaced by one in sorted order.
        this.sort(eSort);
    }


    /// <summary>
    /// Write-only. It grays each card whose UnitData matches an entry and ignores null. Cards not
    /// listed keep their current gray state, so call ClearGrayedCard first to replace a whole
    /// selection.
    /// </summary>
    public List<pot.UsrBookUnitData> GrayedCardList
    {
        set{
            if (value == null){
                return;
            }

            foreach (pot.UsrBookUnitData val in value)
            {
                foreach (bookBoxCard card in this.CardList)
                {
                    if (val == card.UnitData){
                        card.Grayed = true;

                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets or clears gray on cards whose UnitData matches unit. A null unit returns at once, so
    /// unowned cards, whose UnitData is null, cannot be targeted.
    /// </summary>
    public void setGrayedCard(bool flag, pot.UsrBookUnitData unit)
    {
        if ( unit == null )
        {
            return;
        }

        foreach ( bookBoxCard card in this.CardList )
        {
            if ( unit == card.UnitData )
            {
                card.Grayed = flag;
            }
        }
    }

    /// <summary>
    /// Removes gray from every card, whatever its Cond.
    /// </summary>
    public void ClearGrayedCard()
    {
        foreach(bookBoxCard card in this.CardList )
        {
            card.Grayed = false;
        }
    }

    #region sort function

    /// <summary>
    /// Reorders cardList and then moves every card to its new grid cell; sortFunc alone changes
    /// only the list order.
    /// </summary>
    public void sort(SortDialog.eResult eSort)
    {
        sortFunc(eSort);
        DressFunc();
    }

    public void sortFunc(SortDialog.eResult eSort)
    {
        Debug.Log(eSort);
        this.lastSort = eSort;
        switch (eSort)
        {
            // favorite and level leave the current order unchanged.
            case SortDialog.eResult.favorite:                   // お気に入り順(デフォ)
                break;
            // Ascending by Number.
            case SortDialog.eResult.number:                 // 図鑑順
                this.cardList.Sort(delegate(bookBoxCard a, bookBoxCard b)
                {
                    int rt = a.Number - b.Number;
                    if (rt == 0){
                        rt = a.Number - b.Number;
                    }
                    return rt;
                });
                break;
            case SortDialog.eResult.acquisitionDate:             // 獲得順
                // Newest OpenDate first. Unowned cards have the default DateTime, the earliest
                // possible value, so they come last, ordered by Number.
                this.cardList.Sort(delegate(bookBoxCard a, bookBoxCard b)
                {
                    int rt = b.OpenDate.CompareTo(a.OpenDate);
                    if (rt == 0){
                        rt = a.Number - b.Number;
                    }
                    return rt;
                });
                break;
            case SortDialog.eResult.rarity:                 // レアリティ
                // Descending modes (rarity, hp, attack, defense, range, speed) subtract a's value
                // from b's. Ascending modes (cost, attribute, type) subtract b's from a's. Every
                // tie falls back to ascending Number.
                this.cardList.Sort(delegate(bookBoxCard a, bookBoxCard b)
                {
                    int rt = (int)b.MstUnitData.Rarity - (int)a.MstUnitData.Rarity;
                    if (rt == 0){
                        rt = a.Number - b.Number;
                    }
                    return rt;
                });
                break;
            case SortDialog.eResult.level:                         // LV順(Lv無)
                break;
            case SortDialog.eResult.cost:                        // コスト順
                this.cardList.Sort(delegate(bookBoxCard a, bookBoxCard b)
                {
                    // Uses the card's Cost, which prefers the user unit cost over the master cost.
                    int rt = a.Cost - b.Cost;
                    if (rt == 0){
                        rt = a.Number - b.Number;
                    }
                    return rt;
                });
                break;
            case SortDialog.eResult.attribute:       // 属性順
                this.cardList.Sort(delegate(bookBoxCard a, bookBoxCard b)
                {
                    int rt = (int)a.MstUnitData.Zokusei - (int)b.MstUnitData.Zokusei;
                    if (rt == 0){
                        rt = a.Number - b.Number;
                    }

                    return rt;
                });
                break;
            case SortDialog.eResult.hp:                        // HP順
                this.cardList.Sort(delegate(bookBoxCard a, bookBoxCard b)
                {
                    int rt = b.MstUnitData.Hp - a.MstUnitData.Hp;
                    if (rt == 0){
                        rt = a.Number - b.Number;
                    }
                    return rt;
                });
                break;
            case SortDialog.eResult.attack:                       // Atk順
                this.cardList.Sort(delegate(bookBoxCard a, bookBoxCard b)
                {
                    int rt = b.MstUnitData.Attack - a.MstUnitData.Attack;
                    if (rt == 0){
                        rt = a.Number - b.Number;
                    }
                    return rt;
                });
                break;
            case SortDialog.eResult.defense:                       // Def順
                this.cardList.Sort(delegate(bookBoxCard a, bookBoxCard b)
                {
                    int rt = b.MstUnitData.Defence - a.MstUnitData.Defence;
                    if (rt == 0){
                        rt = a.Number - b.Number;
                    }
                    return rt;
                });
                break;
            case SortDialog.eResult.type:                      // タイプ順
                this.cardList.Sort(delegate(bookBoxCard a, bookBoxCard b)
                {
                    int rt = (int)a.MstUnitData.Type - (int)b.MstUnitData.Type;
                    if (rt == 0){
                        rt = a.Number - b.Number;
                    }
                    return rt;
                });
                break;

            case SortDialog.eResult.range:                     // 射程順
                this.cardList.Sort(delegate(bookBoxCard a, bookBoxCard b)
                {
                    // The float range difference is truncated to int, so gaps under 1 count as
                    // ties; for example, 1.5 against 1.2 gives 0 and falls back to Number.
                    int rt = (int)(b.MstUnitData.AttackRange - a.MstUnitData.AttackRange);
                    if (rt == 0){
                        rt = a.Number - b.Number;
                    }
                    return rt;
                });
                break;
            case SortDialog.eResult.speed:                       // 速度順
                this.cardList.Sort(delegate(bookBoxCard a, bookBoxCard b)
                {
                    int rt = b.MstUnitData.MoveSpeed - a.MstUnitData.MoveSpeed;
                    if (rt == 0){
                        rt = a.Number - b.Number;
                    }
                    return rt;

                });
                break;
        }
    }

    // 配置なおしを行う
    public void DressFunc()
    {
        // Recomputes end.y with the same formula as showBoxMultiple, but with the stored
        // coordinateY. It then places the cards in list order from x 0, y -5.
        int lineCounter = 0;
        int cardCounter = 0;
        Vector3 position = new Vector3( 0f, -5f, 0f );
        this.end = position;

        // 【余白入れてます】スクロールできる最下部の設定
        this.end.y = -( end.y - (this.cardList.Count + (this.line_cards - 1)) / this.line_cards * this.virticalGap + this.virticalGap * 2);
        this.end.y += this.coordinateY;
        
        foreach (bookBoxCard card in this.cardList)
        {
            card.lastIndex = cardCounter++;

            card.gameObject.transform.localPosition = position;
            // Each card shows the stat for the last sort mode; see bookBoxCard.StatusValue.
            card.StatusValue = this.lastSort;
            position.x += this.horizontaGap;
            lineCounter = ( lineCounter + 1 ) % this.line_cards;
            if (lineCounter == 0)
            {
                position.x = 0f;
                position.y -= this.virticalGap;
            }
        }

        // スクロールバー用土台初期化
        this.ScrollBarRefresh();
    }

    public void ScrollBarRefresh()
    {
        // スクロールバー用土台初期化
        if (this.scrollbar != null)
        {
            // Uses the two-argument Init, unlike the three-argument call in showBoxMultiple; the
            // sizing comes from the current ScrollRange and coordinateY.
            this.scrollbar.Init( (40f + this.ScrollRange - this.coordinateY*2), 40f - this.coordinateY*2 );
        }
    }

    /// <summary>
    /// Reassigning UnitData reruns its setter on each card, refreshing master and user unit data.
    /// The card art is kept because it is built only when absent, and unowned cards get null again.
    /// </summary>
    public void FavoriteChk()
    {
        foreach(bookBoxCard card in this.cardList)
        {
            card.UnitData = card.UnitData;
        }
    }
    //パーテイ編成のときぼかししたいので、いじる
    public void PartyComplete(bool flag){
        // Normal cards take flag as their gray tint and Selected cards the opposite. Grayed cards
        // are skipped, and only the colour changes, not Cond.
        foreach(bookBoxCard card  in this.cardList){
            if (card.Cond == global::bookBoxCard.CardPhase.Normal){
                card.GrayedChange(flag);
            }
            if (card.Cond == global::bookBoxCard.CardPhase.Selected){
                card.GrayedChange(!flag);
            }

        }
    }
    #endregion

    /// <summary>
    /// Listener signature: the unit's MstID and the card that raised the event.
    /// </summary>
    public delegate void CardEvent(long idCard, bookBoxCard objCard);
    public CardEvent onSelectCardEvent;
    public CardEvent onPressedCardEvent;

    public CardEvent startDragCard;

    private bookBoxCard selectedCard = null;
}
