/*
 * Shows a level as a prefix sprite plus up to three digit sprites, taken from the sprite set
 * chosen by the attribute kind. The row is centred by moving `left`.
 */
using UnityEngine;

public class LevelLabel : MonoBehaviour
{
    [SerializeField] private ResLevelSet[] spriteSets;

    [SerializeField] private Transform left;
    [SerializeField] private SpriteRenderer level;
    [SerializeField] private SpriteRenderer[] numbers;

    private ResLevelSet res;

    [SerializeField] private pot.CharaAttributeKind disposition = pot.CharaAttributeKind.Fire;
    [SerializeField] private int value = 999;

    public void setValue(pot.CharaAttributeKind disposition, int value)
    {
        this.disposition = disposition;
        this.value = value;

        // The kind's numeric value is shifted down by one, so a value of 1 selects the first set.
        res = spriteSets[(int)disposition - 1];

        level.sprite = res.spritePrefix;

        // Full width with three digits. Each missing leading digit removes 0.265625. For example,
        // a value of 7 gives 0.765625, which places `left` at -0.3828125.
        float width = 1.296875f;
        int i = 0;
        if (value >= 100)
        {
            numbers[i].sprite = res.spriteNumbers[(value / 100) % 10];
            i++;
        }
        else
        {
            width -= 0.265625f;
        }
        if (value >= 10)
        {
            numbers[i].sprite = res.spriteNumbers[(value / 10) % 10];
            i++;
        }
        else
        {
            width -= 0.265625f;
        }
        numbers[i].sprite = res.spriteNumbers[(value / 1) % 10];
        i++;
        for (int j = 0; j < i; j++)
        {
            numbers[j].enabled = true;
        }

        // Digit renderers beyond those used are hidden.
        for (; i < numbers.Length; i++)
        {
            numbers[i].enabled = false;
        }
        left.localPosition = new Vector3(-width / 2, 0.0f, 0.0f);
    }
}
