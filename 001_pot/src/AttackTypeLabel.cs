/*
 * Shows an attack-type label sprite chosen by character attribute and attack type, and lets
 * callers change the label's color and alpha separately.
 */
using UnityEngine;

public class AttackTypeLabel : MonoBehaviour {

    [SerializeField] private pot.CharaAttributeKind disposition = pot.CharaAttributeKind.Fire;
    [SerializeField] ResLevelSet[] spriteSets;
	[SerializeField] Transform left;
	[SerializeField] SpriteRenderer text;
	[SerializeField] int value;
	ResLevelSet res;

    /// <summary>
    /// Changes only the alpha and keeps the current RGB; textColor does the reverse.
    /// </summary>
    public void textTransparency(float a)
    {
        if (text == null)
        {
            return;
        }
        text.color = new Color(text.color.r, text.color.g, text.color.b, a);
    }

    public void textColor(Color color)
    {
        if (text == null)
        {
            return;
        }
        text.color = new Color(color.r, color.g, color.b, text.color.a);
    }

    //現在のキャラによりラベルをかえる
    public void setValue(pot.CharaAttributeKind disposition, pot.DollAttackType attack_type) {
        this.disposition = disposition;
        value = DollAttackTypeSpriteNumber(attack_type);
        res = spriteSets[(int)disposition - 1];

        if (value < 0)
            value = 0;
        if (value >= res.spriteNumbers.Length)
            value = res.spriteNumbers.Length - 1;
        text.sprite = res.spriteNumbers[value];
    }
    
    /// <summary>
    /// Maps fighter through healer to 0–5; any other type falls back to 0.
    /// </summary>
    public static int DollAttackTypeSpriteNumber(pot.DollAttackType attack_type) {
        switch(attack_type) {
            case pot.DollAttackType.fighter:
                return 0;
            case pot.DollAttackType.rider:
                return 1;
            case pot.DollAttackType.magic_knight:
                return 2;
            case pot.DollAttackType.wizard:
                return 3;
            case pot.DollAttackType.hunter:
                return 4;
            case pot.DollAttackType.healer:
                return 5;
        }
        return 0;
    }
}
