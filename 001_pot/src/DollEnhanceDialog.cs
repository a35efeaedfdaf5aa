/*
 * Two component holders. DollEnhance_BaseInfo exposes stat displays and text meshes indexed by
 * kind, and DollEnhance_MateInfo forwards material setup and clearing to UnitMaterial and gives
 * one tap handler to all its remove buttons.
 */
using UnityEngine;
using System.Collections.Generic;

public class DollEnhance_BaseInfo : MonoBehaviour
{
	[SerializeField]
	private List<TextMesh> value_text = new List<TextMesh>();
	
	public headerNum nowLevel;
	public headerNum maxLevel;
	public headerNum nowHp;
	public headerNum nowAtk;
	public headerNum nowDef;
	public headerNum upLevel;
	public headerNum upHp;
	public headerNum upAtk;
	public headerNum upDef;
	public headerNum nextExp;
    public headerNum getExp;
    public headerNum maxExp;
	public SpriteRenderer cardSprite;
	public Control baseCardButton;

	public enum tKind {
		nowLevel = 0,
		maxLevel,
		nowHp,
		nowAtk,
		nowDef,
		upLevel,
		upHp,
		upAtk,
		upDef,
		nextExp,
		getExp,
        maxExp
	}
	
	public TextMesh valueText(tKind textKind)
	{
		// Casts tKind to its value, so value_text must list its meshes in enum order, nowLevel at
		// 0 through maxExp at 11.
		return value_text[((int)textKind)];
	}
	
	public TextMesh valueText(int num)
	{
		return value_text[num];
	}

	public void TextClear() {
		foreach(TextMesh tmp in value_text) {
			tmp.text = "0";
		}
	}
}

public class DollEnhance_MateInfo : MonoBehaviour
{
	public UnitMaterial unitMaterial;
	public headerNum coin_text;
	public List<Control> removeButton = new List<Control>();

	public void Init(List<pot.UsrUnitData> unit, Control.Event taped, int cnt) {
		unitMaterial.Init(unit, taped, cnt);
	}

	public void Reset() {
		unitMaterial.UnitObjClear();
	}
	
	public void setTapedEvent(Control.Event taped) {
		// Assigns rather than adds, replacing any earlier handler on each button.
		foreach(Control tmp in removeButton) {
			tmp.onTapedEvent = taped;
		}
	}

}
