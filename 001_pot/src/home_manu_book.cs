/*
 * Drives a paged menu book: flicks set the Animator state to -1 or 1 and onChanged resets it to 0,
 * while onChangePage steps a wrapping page index that picks the item sprite, title and info text.
 * A page's quest prefab is instanced under item_anim in place of the item sprite, hidden on a
 * flick and destroyed on the next page change.
 */
using UnityEngine;

public class home_manu_book : Control {
	[SerializeField] private SpriteRenderer menuBook;				// 本体
	[SerializeField] private SpriteRenderer menuItem;				// アイテム
	[SerializeField] private SpriteRenderer menuText;				// アイテムタイトル
	[SerializeField] private GameObject menuInfo;					// 情報枠
	[SerializeField] private TextMesh menuInfo_text;				// 情報テキスト
	[SerializeField] private Sprite[] items;						// アイテム
	[SerializeField] private Sprite[] itemTitles;					// タイトル
	[SerializeField] private GameObject[] quest_items;				// Q1以外の
	[SerializeField] private Transform item_anim;

	private string[] page_text;
	/// <summary>
	/// Starts at 1, so Init opens on the second page.
	/// </summary>
	private int page = 1;

	private GameObject quest_object;

	public void flickLeft() {
		gameObject.GetComponent<Animator>().SetInteger("state",-1);
	}
	public void flickRight() {
		gameObject.GetComponent<Animator>().SetInteger("state",1);
	}

	public void Init() {
		page_text = new string[3];
		if(pot.MstData.LibraryHomeTextData != null) {
			page_text[0] = pot.MstData.LibraryHomeTextData.Get("ht_e1").Sentence;
			page_text[1] = pot.MstData.LibraryHomeTextData.Get("ht_q1").Sentence;
			page_text[2] = pot.MstData.LibraryHomeTextData.Get("ht_g1").Sentence;
			if(menuInfo_text != null) {
				menuInfo_text.text = page_text[page];
			}
		}
		onChangePage(0);
	}

	public override void onStart() {
		// Routes flicks and taps on the item sprite to this book's handlers.
		menuItem.gameObject.GetComponent<global::Control>().controlOnFlicked = this.onFlicked;
		menuItem.gameObject.GetComponent<global::Control>().controlOnTaped = this.onTaped;
		base.onStart();
	}

	public override void onTaped(Control sender, Vector2 pos, Vector2 dif) {
		if(controlOnTaped != null) {
			controlOnTaped(sender, pos, dif);
		}
	}

	public override void onFlicked(Control sender, Vector2 pos, Vector2 dif) {
		if(quest_object != null) {
			quest_object.SetActive(false);
		}
		base.onFlicked(sender, pos, dif);
	}

	public void onChangePage(int lr) {
		// Wraps around: with three items, page 0 and lr -1 gives 2, page 2 and lr 1 gives 0; lr 0
		// just redraws.
		page += lr;
		if(page < 0) {
			page = items.Length - 1;
		}
		if(page >= items.Length) {
			page = 0;
		}
		menuItem.enabled = true;
		menuItem.sprite = items[page];
		menuText.sprite = itemTitles[page];
		if(page_text != null) {
			menuInfo_text.text = page_text[page];
		}
		if(quest_items != null) {
			menuInfo_text.text = page_text[page];
		}
		if(quest_items != null && quest_items.Length > page) {
			// Keeps a single quest instance by destroying the previous one first.
			if(quest_object != null) {
				Destroy(quest_object);
				quest_object = null;
			}
			if(quest_items[page] != null) {
				quest_object = Instantiate(quest_items[page]) as GameObject;
				quest_object.transform.parent = item_anim;
				quest_object.transform.localPosition = Vector3.zero;
				// Pages without a prefab keep the item sprite, which was re-enabled above.
				menuItem.enabled = false;
			}
		}
	}

	public void onChanged() {
		gameObject.GetComponent<Animator>().SetInteger("state",0);
	}
}
