/*
 * Button that shows a mode label sprite. Setting mode outside the sprite array's range is ignored,
 * and any valid value swaps the label sprite.
 */
using UnityEngine;

//ソートボタン
public class SortButton : CtrlButton
{
    [SerializeField]
    private SpriteRenderer modeText;
    [SerializeField]
    private Sprite[] modeTextSprites;

    private int m_mode = 2;
    public int mode
    {
        get { return m_mode; }
        set
        {
            if (value >= 0 && value < modeTextSprites.Length)
            {
                m_mode = value;
                modeText.sprite = modeTextSprites[m_mode];
            }
        }
    }
}
