/*
 * Shows one class-change material as a card. show instantiates the prefab, and Init fills the
 * count and sprite from class-change master data for the material kind, then wires a hold on the
 * tap control to dollstatus.show for that kind. Init takes either a user-owned entry (Id, Num) or
 * a master requirement (MaterialKind, Amount).
 */
using UnityEngine;

public class CcMaterialCard : MonoBehaviour
{
	[SerializeField] private headerNum material_num;
	[SerializeField] private Control tap_control;
	[SerializeField] private SpriteRenderer card_sprite;
	/// <summary>
	/// Kind opened on hold. Init with null leaves this default and wires no hold handler.
	/// </summary>
	private pot.CC_Material type = pot.CC_Material.thread;

	public Control TapControl
	{
		get
		{
			return tap_control;
		}
	}

	public int MaterialNum {
		set {
			// Ignores the count when no number display is attached.
			if(material_num == null) {
				return;
			}
			material_num.setValue(value);
		}
	}

	/**
 * ボタン
 */
	static public CcMaterialCard show(GameObject prefab, pot.UsrCcMaterialData data) {
		GameObject newObj = Instantiate(prefab) as GameObject;

		CcMaterialCard cls = newObj.GetComponent<CcMaterialCard>();
		cls.Init(data);

		return cls;
	}

	static public CcMaterialCard show(GameObject prefab, pot.MstClassChangeMaterialData data) {
		GameObject newObj = Instantiate(prefab) as GameObject;

		CcMaterialCard cls = newObj.GetComponent<CcMaterialCard>();
		cls.Init(data);

		return cls;
	}

	public void Init(pot.UsrCcMaterialData data) {
		if(data == null) {
			return;
		}
		type = data.Id;
		MaterialNum = data.Num;
		pot.MstClassChangeListData tmp = pot.MstData.LibraryClassChangeListData.Get(data.Id);
		card_sprite.sprite = RuntimeData.GetCCMaterialCardSprite(tmp.ResName);
		tap_control.onHoldedEvent = onHold;
	}

	public void Init(pot.MstClassChangeMaterialData data) {
		if(data == null) {
			return;
		}
		type = data.MaterialKind;
		MaterialNum = data.Amount;
		pot.MstClassChangeListData tmp = pot.MstData.LibraryClassChangeListData.Get(data.MaterialKind);
		card_sprite.sprite = RuntimeData.GetCCMaterialCardSprite(tmp.ResName);
		tap_control.onHoldedEvent = onHold;
	}

	void onHold(Control c, int a, int b) {
		dollstatus.show(type);
	}

	public void CardColor(Color color) {
		if(card_sprite == null) {
			return;
		}
		// Copies the four channels into a new Color.
		card_sprite.color = new Color(color.r, color.g, color.b, color.a);
	}
}
