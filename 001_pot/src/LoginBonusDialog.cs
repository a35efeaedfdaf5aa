using UnityEngine;
using System.Collections.Generic;
using pot;

/// <summary>
/// Login bonus calendar: one LoginBonusCard a table entry, days before today stamped, today's
/// stamp animated by NextStampAnime. ChangeBonusInfo shows the caption of the bonus kind
/// (0 continuous, 1 total, 2 event, 3 vip) and, if given, its title plate.
/// </summary>
public class LoginBonusDialog : CommonDialog {

	[SerializeField] private GameObject cardPrefab;
	[SerializeField] private Transform card_parent;
	[SerializeField] private float card_pitch_x = 9f;
	[SerializeField] private float card_pitch_y = -11f;
	[SerializeField] private int card_columns = 5;
	[SerializeField] private GameObject[] bonus_info = new GameObject[0];
	[SerializeField] private SpriteRenderer title_plate;
	[SerializeField] private SpriteRenderer stamp_flame;
	[SerializeField] private TextButton ok_button;
	[SerializeField] private float stamp_anime_time = 1f;

	private List<LoginBonusCard> cards = new List<LoginBonusCard>();
	private float stamp_timer = -1f;

	/// <summary>
	/// True once the stamp animation of NextStampAnime has had its time.
	/// </summary>
	public bool isAnimeEnd {
		get { return stamp_timer >= stamp_anime_time; }
	}

	public static LoginBonusDialog show( GameObject prefab, List<UsrLoginBonusItem> table, int day, string title ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		LoginBonusDialog dlg = obj.GetComponent<LoginBonusDialog>();

		dlg.text_label.text = title;
		dlg.ok_button.Id = (int)eResult.ok;
		dlg.ok_button.onTapedEvent += dlg.onTapedEvent;
		for( int i = 0; i < table.Count; i++ ) {
			LoginBonusCard card = LoginBonusCard.show( dlg.cardPrefab, table[i], table[i].Day );
			card.transform.parent = dlg.card_parent;
			card.transform.localPosition = new Vector3( ( i % dlg.card_columns ) * dlg.card_pitch_x, ( i / dlg.card_columns ) * dlg.card_pitch_y, 0f );
			dlg.cards.Add( card );
		}

		return dlg;
	}

	/// <summary>
	/// Day of the table the login day falls on; tables shorter than the login count repeat.
	/// </summary>
	int TableDay( int day ) {
		int last = 0;
		foreach( LoginBonusCard card in cards ) {
			last = System.Math.Max( last, card.Day );
		}
		if( last > 0 && day > last ) {
			return ( day - 1 ) % last + 1;
		}
		return day;
	}

	public void SetStampDay( int day ) {
		int table_day = TableDay( day );
		foreach( LoginBonusCard card in cards ) {
			if( card.Day < table_day && !card.isStamp ) {
				card.SetStamp();
			}
		}
	}

	public void NextStampAnime( int day ) {
		int table_day = TableDay( day );
		foreach( LoginBonusCard card in cards ) {
			if( card.Day == table_day && !card.isStamp ) {
				card.StampAnime();
			}
		}
		stamp_timer = 0f;
	}

	public void ChangeBonusInfo( int kind, Sprite sprite ) {
		for( int i = 0; i < bonus_info.Length; i++ ) {
			bonus_info[i].SetActive( i == kind );
		}
		if( sprite != null ) {
			title_plate.sprite = sprite;
		}
	}

	public void ChangeBonusFlame( Sprite sprite ) {
		if( sprite != null ) {
			stamp_flame.sprite = sprite;
		}
	}

	void LateUpdate() {
		if( stamp_timer >= 0f && stamp_timer < stamp_anime_time ) {
			stamp_timer += Time.deltaTime;
		}
	}
}
