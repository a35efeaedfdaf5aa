/*
 * Shows an acquisition banner. The static helpers turn a container into a TelopKind, an item into
 * a RarityKind, or a rarity into a doll TelopKind. The show overloads instantiate the prefab at a
 * position and call Init. Init picks the banner sprite by the kind's number, sets the text, and
 * sets the rarity label.
 */
using UnityEngine;
using pot;

public class AcquireTelop : CommonDialog {
	public enum TelopKind {
		_none_ = 0,
		coin,
		gachaticket,
		stone,
		powerbooster,
		none_doll,
		holy_water,
		sc_full,
		smokeball,
		vigorous,
		N_doll,
		HN_doll,
		R_doll,
		HR_doll,
		SR_doll,
		SSR_doll,
		L_doll,
		wood_box,
		bronze_box,
		silver_box,
		gold_box,
	};

	[SerializeField]
	Sprite[] res_sprite;
	[SerializeField]
	DollRarityLabel rarity_label;

	/// <summary>
	/// A null item, a _none_ container, or any container kind other than the four boxes gives
	/// _none_, which leaves the prefab's sprite unchanged in Init.
	/// </summary>
	public static TelopKind GetTelopKind(UsrItemContainer item) {
		if(item == null) {
			return TelopKind._none_;
		}
		switch(item.containerKind) {
			case ContainerKind._none_: return TelopKind._none_;
			case ContainerKind.wood: return TelopKind.wood_box;
			case ContainerKind.bronze: return TelopKind.bronze_box;
			case ContainerKind.silver: return TelopKind.silver_box;
			case ContainerKind.gold: return TelopKind.gold_box;
		}

		return TelopKind._none_;
	}

	/// <summary>
	/// Only unit and spirit items carry a rarity, read from their unit master data; other item
	/// kinds and null give _none_.
	/// </summary>
	public static RarityKind GetRarity(UsrItemContainer item) {
		if(item == null) {
			return RarityKind._none_;
		}

		switch(item.itemKind) {
			case ItemKind.unit:
			case ItemKind.spirit_N:
			case ItemKind.spirit_R:
			case ItemKind.spirit_HR:
			case ItemKind.spirit_SR:
			case ItemKind.spirit_SP:
			return item.unitData.MstUnitData.Rarity;
		}
		return RarityKind._none_;
	}

	    /// <summary>
        /// コンテナ種別からレアリティを指定できるよう、結果報酬テロップの画像の指定方法を合わせる
        /// </summary>
    public static TelopKind ToRarityGetTelopKind(RarityKind rarity) {
        // Rarities without a case here, such as HR, fall through to none_doll. That is the one
        // kind whose rarity Init keeps for the label.
        switch (rarity) {
            case RarityKind.N: return TelopKind.N_doll;
            case RarityKind.HN: return TelopKind.HN_doll;
            case RarityKind.R: return TelopKind.R_doll;
            case RarityKind.SR: return TelopKind.SR_doll;
            case RarityKind.SSR: return TelopKind.SSR_doll;
        }
        return TelopKind.none_doll;
    }

    public static AcquireTelop show(GameObject prefab, Vector3 pos, TelopKind kind, RarityKind rarity = RarityKind._none_) {
		GameObject obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		AcquireTelop script = obj.GetComponent<AcquireTelop>();
		script.Init(kind, rarity, string.Empty);

		return script;
	}

	public static AcquireTelop show(GameObject prefab, Vector3 pos, string str) {
		GameObject obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		AcquireTelop script = obj.GetComponent<AcquireTelop>();
		script.Init(TelopKind._none_, RarityKind._none_, str);

		return script;
	}

	public void Init(TelopKind kind, RarityKind rarity, string str) {
		if (VauleSprite.sprite != null) {
			// Kinds are numbered from 1 after _none_, so res_sprite is one behind: coin (1) uses
			// res_sprite[0] and gold_box (20) uses res_sprite[19]. _none_ (0) keeps the prefab's
			// sprite.
			if ((int)kind - 1 >= 0) {
				VauleSprite.sprite = res_sprite[(int)kind - 1];
			}
		}
		if (ValueText != null) {
			ValueText.text = str;
		}

		// The rarity label is cleared for every kind except none_doll, so a rarity passed with a
		// coin or box shows nothing.
		if (kind != TelopKind.none_doll) {
			rarity = RarityKind._none_;
		}
		if (rarity_label != null) {
		    rarity_label.setValue(rarity);
		}
	}
}
