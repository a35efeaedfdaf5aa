/*
 * Shows one unit's battle card and stat numbers in a panel, or a placeholder when no unit is set.
 * SetUnitData, Init and FriendInit all end in showUpdate. showUpdate destroys the previous card,
 * then either hides the stats and detail button, or spawns a new card under dpParent and fills the
 * five headerNum displays. Init and FriendInit differ only in the flag that holding the card later
 * passes to dollstatus.show, while the detail button always passes true.
 */
using pot;
using UnityEngine;

public class UnitDetail : MonoBehaviour {
    #region Methods
	/**
	 * プレハブで設定した変数を利用可能にする
	 */
	[SerializeField]
	GameObject battleCardPrefab;			// バトルカード

	[SerializeField]
	TextButton detail_button;				// 詳細ページのボタン
	[SerializeField]
	Transform	dpParent;
	[SerializeField]
	SpriteRenderer	notDp;
	[SerializeField]
	headerNum textHp;
	[SerializeField]
	headerNum textAttack;
	[SerializeField]
	headerNum textDefence;
	[SerializeField]
	headerNum textMagicDefence;
	[SerializeField]
	headerNum textRange;

	[SerializeField]
	Control unitCardButton;

	/// <summary>
	/// The card spawned by the last showUpdate; it is destroyed at the start of the next one, so at
	/// most one card lives under dpParent.
	/// </summary>
	CardPrefab	card_prefab;	// バトルカードの変数

	public UsrUnitData UnitData
	{
		get { return _unit_data; }
		set { _unit_data = value; }
	}
	pot.UsrUnitData _unit_data;

	/// <summary>
	/// These write-only setters do nothing when the display is unassigned, and showUpdate
	/// overwrites their values whenever it runs.
	/// </summary>
	public int AttackText {
		set{
			if( textAttack == null ) return;
			textAttack.setValue(value);
		}
	}
	
	public int DefenceText {
		set{
			if( textDefence == null ) return;
			textDefence.setValue(value);
		}
	}
	
	public int MagicDefenceText {
		set{
			if( textMagicDefence == null ) return;
			textMagicDefence.setValue(value);
		}
	}

	public int RangeText {
		set{
			if( textRange == null ) return;
			textRange.setValue(value);
		}
	}
	
	public bool DetailButton
	{
		set{
			if( detail_button == null) return;
			detail_button.gameObject.SetActive(value);
		}
	}

	void Start()
	{
		// The card hold handler is wired only when unitCardButton is assigned.
		detail_button.onTapedEvent = this.onDetailButtonTaped;

		if (unitCardButton != null)
			unitCardButton.onHoldedEvent = this.UnitCard_onHolded;
	}

	/// <summary>
	/// Passed to dollstatus.show when the card is held; Init sets it true and FriendInit false.
	/// </summary>
	bool favorite_button = true;

	/**
	 * 初期化処理
	 */
	public void Init()
	{
		favorite_button = true;
		this.showUpdate();
	}

	public void FriendInit()
	{
		favorite_button = false;
		this.showUpdate();
	}

	/**
	 * ユニットの登録
	 */
	public void SetUnitData(UsrUnitData unit)
	{
		this.UnitData = unit;

		this.showUpdate();
	}

	public void showUpdate() {
		if( card_prefab != null )
			Destroy( card_prefab.gameObject );

		if (this.UnitData == null) {
			notDp.enabled = true;
			detail_button.gameObject.SetActive(false);

			textHp.gameObject.SetActive(false);
			textAttack.gameObject.SetActive(false);
			textDefence.gameObject.SetActive(false);
			textMagicDefence.gameObject.SetActive(false);
			textRange.gameObject.SetActive(false);

			return;
		}
		notDp.enabled = false;
		detail_button.gameObject.SetActive(true);

		card_prefab = CardPrefab.show( battleCardPrefab, this.UnitData, false );
		card_prefab.transform.parent = dpParent;
		card_prefab.transform.localPosition = Vector3.zero;
		GameObjectCommon.ChildLayerUnifyAll(card_prefab.gameObject, gameObject.layer);

		textHp.gameObject.SetActive(true);
		textAttack.gameObject.SetActive(true);
		textDefence.gameObject.SetActive(true);
		textMagicDefence.gameObject.SetActive(true);
		textRange.gameObject.SetActive(true);

		textHp.setValue (this.UnitData.Ability.Hp);
		textAttack.setValue (this.UnitData.Ability.Attack);
		textDefence.setValue (this.UnitData.Ability.Defence);
		textMagicDefence.setValue (this.UnitData.Ability.MagicDefence);
		// Range is scaled by 100 and truncated, so an AttackRange of 1.5 shows as 150.
		textRange.setValue ((int)(this.UnitData.MstUnitData.AttackRange * 100));
	}
	
	/**
	 * 詳細ページのボタンを押されたか
	 */
	void onDetailButtonTaped(Control sender, int id, int status)
	{
		if (UnitData == null) {
			return;
		}
		
		dollstatus.show (UnitData, true);
	}//onDetailButtonTaped

	/**
	 * ユニットカードを押されたか
	 */
	public void UnitCard_onHolded(Control sender, int id, int status) {
		if (UnitData == null) {
			return;
		}

		dollstatus.show (UnitData, favorite_button);
	}//UnitCard_onHolded
	#endregion
}//UnitDetail
