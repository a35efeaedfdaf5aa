/*
 * A dropped item or box that picks its sprite from the item kind, and destroys itself after a
 * countdown. Init decides the look. For an orb with no attribute it first rolls an attribute from
 * 1 to 5. doUpdate must be called every frame from outside, because Update is empty.
 */
using UnityEngine;

public class DropObjectPrefab : MonoBehaviour {

		[SerializeField] private Sprite[] box_sprites = null;
		[SerializeField] private Sprite[] item_sprites = null;
		[SerializeField] private Sprite[] orb_sprites = null;
		[SerializeField] private SpriteRenderer drop_box = null;
	    private pot.UsrItemContainer chip_item = null;
		public pot.UsrItemContainer ChipItem {
				get {
						return chip_item;
				}
		}
		private	pot.CharaAttributeKind	attribute = pot.CharaAttributeKind._none_;
		public pot.CharaAttributeKind Attribute{
				get {
						return attribute;
				}
		}

		private		bool	deleteFlag = false;
		public		bool	isDelete{
			get {
				return deleteFlag;
			}
		}
		/// <summary>
		/// Seconds left before the object destroys itself, counted down in doUpdate.
		/// </summary>
		private		float	destroyDlay = 5.0f;

		public void Init(pot.UsrItemContainer item, pot.CharaAttributeKind zoksuei) {
				chip_item = item;
				attribute = zoksuei;
				switch(chip_item.itemKind) {
				case pot.ItemKind.orb:
						if(attribute == pot.CharaAttributeKind._none_) {
								// With no attribute given, one roll of 0 to 99 steps the attribute
								// up once per 20: 0 to 19 gives one step, and 80 to
								// 99 gives five.
								for(int i = pot.Env.Random.Next(0, 100); i >= 0; i -= 100/5) {
									attribute = (pot.CharaAttributeKind)((int)attribute+1);
								}
						}
						// Attribute values start at 1 for orbs, so value 1 uses orb_sprites[0].
						drop_box.sprite = orb_sprites[(int)Attribute - 1];
						break;
				case pot.ItemKind.holy_water:
						// Each item kind has a fixed slot in item_sprites, from 0 to 4 in the
						// order of these cases.
						drop_box.sprite = item_sprites[0];
						break;
				case pot.ItemKind.smoke_ball:
						drop_box.sprite = item_sprites[1];
						break;
				case pot.ItemKind.pitfall:
						drop_box.sprite = item_sprites[2];
						break;
				case pot.ItemKind.power_booster:
						drop_box.sprite = item_sprites[3];
						break;
				case pot.ItemKind.vigor_ball:
						drop_box.sprite = item_sprites[4];
						break;
				default:
					// Any other item kind shows its container box, indexed by the container kind
					// minus one.
					drop_box.sprite = box_sprites[(int)item.containerKind - 1];
					break;
				}

		}
		/// <summary>
		/// Counts down by scaled frame time. The first call at or below zero sets the flag and
		/// destroys the object, and later calls do nothing.
		/// </summary>
		public void doUpdate() {
			if(deleteFlag) {
				return;
			}
			if(destroyDlay <= 0.0f) {
				deleteFlag = true;
				Destroy (this.gameObject);
				return;
			}
			destroyDlay -= Time.deltaTime;
		}

		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
	
		}
}
