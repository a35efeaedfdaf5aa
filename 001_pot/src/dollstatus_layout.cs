/*
 * Fills a doll status screen from either master class-change data or a user unit, passing the data
 * to the details, information, status and skill sub-views. For a user unit it also links the
 * details button and the details close event to DetailsActive, which shows or hides the details
 * panel, and it spawns a rarity-based effect.
 */
using UnityEngine;

public class dollstatus_layout : MonoBehaviour {

	public delegate void ObjectActiveEvent(bool flag);

	[SerializeField]
	private dollstatus_details	details;
	[SerializeField]
	private SpriteRenderer charaBackSprite;
	[SerializeField]
	private dollstatus_information information;
	[SerializeField]
	private dollstatus_statusvlaue chara_statusVlaue;
	[SerializeField]
	private dollstatus_skill chara_skill;
	[SerializeField]
	private TextButton details_button;

	[SerializeField]
	private Transform description;

	private GameObject effect_obj;

	/// <summary>
	/// Write-only. It is ignored when no details panel is set.
	/// </summary>
	public bool FavariteButton
	{
		set 
		{ 
			if (details == null)	return;
			if (value)	details.ShowFavoriteButton();
			else		details.HideFavoriteButton();
		}
	}

	public void init( pot.MstClassChangeListData mst_data )
	{
		this.information.setAlignment(mst_data.Zokusei);
		this.information.setNameBackSprite(pot.RarityKind.N, mst_data.Zokusei);
		this.charaBackSprite.sprite = RuntimeData.GetCCMaterialUnitSprite(mst_data.ResName);

		details.init(mst_data);
		if (details_button != null)
		{
			details_button.gameObject.SetActive(false);
		}

		//details画面のDescriptionの位置をフォルダ直下に変更
		if(description != null)
		{
			description.parent = this.transform;
		}

		chara_statusVlaue.init(mst_data);
	}

	public void init( pot.UsrUnitData unit )
	{
		details.init(unit);
		details.onDetailsActive = DetailsActive;

		this.information.setAlignment( unit.MstUnitData.Zokusei );
		this.information.setNameBackSprite( unit.MstUnitData.Rarity, unit.MstUnitData.Zokusei );
		this.charaBackSprite.sprite = RuntimeData.GetDollSprite( unit.MstID ).Sprite;

		chara_statusVlaue.init( unit );
		chara_skill.init( unit );

		details_button.onTapedEvent += detailsbutton_onTaped;

		// Any previous effect is destroyed first, so repeated init calls leave at most one.
		if(effect_obj != null)
		{
			GameObject.Destroy(effect_obj);
			effect_obj = null;
		}

		//CCエフェクト
		if (unit != null)
		{
			int effect_id = 0;
			pot.MstDollStatusEffectData mstDse = pot.MstData.LibraryDollStatusEffectData.Get (unit.MstUnitData.Rarity);

			// With no effect data for this rarity, the method ends without creating an effect.
			if (mstDse == null)
			{
				return;
			}
			effect_id = mstDse.CC_BeforeId;

			// An ID of 0 or less means no effect. A created effect is moved to this object's layer
			// so it draws with the screen.
			if (effect_id > 0)
			{
				effect_obj = EffectManager.createEffect(effect_id, (int)unit.MstUnitData.Zokusei, new Vector3(0.0f, 0.0f, -29.0f), Quaternion.identity, this.transform);
				GameObjectCommon.ChildLayerUnifyAll(effect_obj, gameObject.layer);
			}
		}
	}

	public void detailsbutton_onTaped(Control sender, int id, int status)
	{
		DetailsActive(true);
	}

	private void DetailsActive(bool flag)
	{
		if (details != null)
		{
			details.gameObject.SetActive( flag );
		}
	}

}
