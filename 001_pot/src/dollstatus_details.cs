/*
 * Detail panel for one doll. It either shows master class-change data with the panel, favorite
 * button and small character hidden, or a user unit with favorite toggling and a close button.
 * Closing does not hide the panel itself: it raises onDetailsActive(false) so the owning layout
 * can deactivate it.
 */
using UnityEngine;

public class dollstatus_details : MonoBehaviour {

	[SerializeField]
	private dollstatus_information infomation;
	[SerializeField]
	private dollstatus_smallChara chara_smallAnime;
	[SerializeField]
	private Control favoriteButton = default;

	[SerializeField]
	private SpriteRenderer star_mark;

	[SerializeField]
	private System.Collections.Generic.List<Sprite> favoriteSprite;
	
	private CharaSprite chara_sprite;
	private pot.UsrUnitData unit;

	public dollstatus_layout.ObjectActiveEvent onDetailsActive;



	/// <summary>
	/// Leaves the panel inactive; it is shown later through the layout's details button.
	/// </summary>
	public void init( pot.MstClassChangeListData mst_data )
	{
		infomation.init(mst_data);
		this.gameObject.SetActive(false);
		HideFavoriteButton();
		chara_smallAnime.gameObject.SetActive(false);
	}

	public void init( pot.UsrUnitData unit )
	{
		this.unit = unit;
		infomation.init(unit);
		SetFavorite(unit.Favorite);
		chara_smallAnime.init(unit);
		chara_smallAnime.CharaCloseButton.onTapedEvent = closeButton_onTaped;
		favoriteButton.onTapedEvent = favoriteButton_onTaped;
	}

	private void closeButton_onTaped(Control sender, int id, int status)
	{
		if ( onDetailsActive != null ){
			onDetailsActive(false);
		}
	}

	/// <summary>
	/// Flips the stored favorite flag on the unit and then redraws the button and star to match.
	/// </summary>
	void favoriteButton_onTaped(Control sender, int id, int status)
	{
		unit.Favorite = !unit.Favorite;
		SetFavorite(unit.Favorite);
	}

	/// <summary>
	/// favoriteSprite must hold at least two sprites: index 0 for a favorite, index 1 for a
	/// non-favorite.
	/// </summary>
	public void SetFavorite(bool flag)
	{
		if (flag) {
			favoriteButton.gameObject.GetComponent<SpriteRenderer>().sprite = favoriteSprite[0];
			star_mark.enabled = true;
		}
		else {
			favoriteButton.gameObject.GetComponent<SpriteRenderer>().sprite = favoriteSprite[1];
			star_mark.enabled = false;
		}
	}

	public void ShowFavoriteButton()
	{
		favoriteButton.gameObject.SetActive (true);
	}

	public void HideFavoriteButton()
	{
		favoriteButton.gameObject.SetActive (false);
	}


}
